/*
 * Loads the embedded acad.ctb resource bytes once, when the static class is first initialized.
 */
using System;
using VectorDraw.Serialize;

namespace vdxFcnv.Resources
{
    static class ResourcesEx
    {
        const String ResorcePath = @"vdxFcnv.Resources";
        public static byte[] acad_ctb = vdResourceManager.GetResourceBytes(typeof(ResourcesEx), "acad.ctb", ResorcePath);
    }
}
