using System;

namespace RenderFormats.Resources
{
    /// <remarks>
    /// This class  allows to access the "Scripts" resources directory.
    /// </remarks>
    /// <category> Resources Handling</category>
    internal static class ResourcesEx
    {

        /// <summary>
        /// Must match the assembly's default namespace plus folder, since embedded resource names
        /// are built from it; renaming the namespace or folder breaks every lookup.
        /// </summary>
        private const string ResorcePath = "RenderFormats.Resources";

        /// <summary>Returnes the script text with the specific script name.</summary>
        /// <param name="scriptname">The name of the script (file name). </param>
        /// <returns>Returns the script text.</returns>
        internal static String GetJavaScript(String scriptname)
        {
            // The script name is the file name only; the type fixes which assembly is searched.
            return VectorDraw.Serialize.vdResourceManager.GetResourceText(typeof(ResourcesEx), scriptname, ResorcePath, "", false);
        }
    }
}
