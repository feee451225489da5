// Stand-in for the CAD library's serialize namespace (VectorDraw.Serialize): the library is a whole
// CAD system that no registry serves. Resources are read from the calling assembly's embedded
// resources, named "<path>.<name>".
using System;
using System.Drawing;
using System.IO;

namespace VectorDraw.Serialize
{
    public static class vdResourceManager
    {
        static Stream Open(Type type, string name, string path)
        {
            string full = string.IsNullOrEmpty(path) ? name : path + "." + name;
            return type.Assembly.GetManifestResourceStream(full);
        }

        /// <summary>The text of an embedded resource, or null when the assembly has none of that name.</summary>
        public static string GetResourceText(Type type, string name, string path, string culture, bool throwOnMissing)
        {
            using (var s = Open(type, name, path))
            {
                if (s == null) { if (throwOnMissing) throw new FileNotFoundException(name); return null; }
                using (var r = new StreamReader(s)) return r.ReadToEnd();
            }
        }

        /// <summary>An embedded bitmap, or null when the assembly has none of that name.</summary>
        public static Bitmap GetResourceBitmap(Type type, string name, string path, string culture, bool throwOnMissing)
        {
            var s = Open(type, name, path);
            if (s == null) { if (throwOnMissing) throw new FileNotFoundException(name); return null; }
            using (s) using (var b = new Bitmap(s)) return new Bitmap(b);
        }
    }
}
