using System;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Serialize;
using VectorDraw.Professional.Constants;
using VectorDraw.Render;
using aldenor.GEO.aldenorTools;

namespace obmeno.PaL
{
    /// <summary>
    /// Klasse obmeno.PaL.CL_PaL_LineAttributes
    /// </summary>
    /// <remarks>
    /// Klasse obmeno.PaL.CL_PaL_LineAttributes
    /// </remarks>
    [Serializable]
    public class CL_PaL_LineAttributes : CL_PaL_BaseAttributes
    {
        /// <summary>
        /// Linienzug geschlossen.
        /// </summary>
        public bool Closed { get; set; }

        /// <summary>
        /// Fläche.
        /// </summary>
        public bool IsArea { get; set; }

        /// <summary>
        /// aldenorColor.
        /// </summary>
        public CL_aldenorColor aldenorColor { get; set; }

        /// <summary>
        /// Breite.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// This replaces the base's Unkown kind with Line. Each instance gets its own CL_aldenorColor,
        /// and Width starts at 0.
        /// </summary>
        public CL_PaL_LineAttributes()
        {
            Closed = false;
            IsArea = false;
            aldenorColor = new CL_aldenorColor();
            Width = 0;
            obmenoXDataID = eOBMENO_XDataID.Line;
        }

        /// <summary>
        /// This is a mutable static shared by every line record, and it is not tied to any one
        /// instance.
        /// </summary>
        public static byte DefaultAlphaBlendingOfArea = 155;
    }
}
