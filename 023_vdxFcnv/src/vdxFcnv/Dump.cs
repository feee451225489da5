using MiviTro.Professional.ActionCollection;
using MiviTro.Professional.Constants;
using MiviTro.Professional.CreationTools;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Serialize;
using MiviTro.Professional.Control;
using MiviTro.Professional.vdPrimaries;

namespace vdxFcnv
{
    public static class Dump
    {
        /// <summary>
        /// StartUp always reads true; assignments are ignored, so setting it to false has no
        /// effect.
        /// </summary>
        public static bool StartUp
        {
            get { return true; }
            set { }
        }
    }
}
