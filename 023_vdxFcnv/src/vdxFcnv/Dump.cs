/*
 * Exposes a static StartUp flag whose getter always returns true and whose setter discards any
 * assigned value.
 */
using VectorDraw.Professional.ActionCollection;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.CreationTools;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Serialize;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdPrimaries;

namespace vdxFcnv
{
    public static class Dump
    {
        public static bool StartUp
        {
            get { return true; }
            // Assignments are ignored, so reading StartUp afterwards still yields true.
            set { }
        }
    }
}
