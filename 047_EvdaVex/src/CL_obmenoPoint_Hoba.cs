/*
 * Draws a point as a block insert in a VectorDraw document, using the point's own scale and layer,
 * a rotation of 0 and a given colour. The XData attached to the block is fetched for the given
 * application and theme under the same XData ID that GetNew_Point assigns. The handle of the
 * inserted block is then kept on the point's attributes.
 */
using aldenor.GEO;
using aldenor.VDRAW;
using obmeno.PaL;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;

namespace EvdaVex
{
    /// <summary>
    /// Point mit allen Merkmalen.
    /// </summary>
    public class CL_obmenoPoint_Hoba : CL_obmenoPoint
    {

        public CL_obmenoPoint_Hoba() : base() { }
        public CL_obmenoPoint_Hoba(Point3D clNewPoint) : base(clNewPoint)
        {

        }

        /// <summary>
        /// Zeichnet anhand von draw-Optionen den Punkt in Ansicht.
        /// </summary>
        /// <param name="clVdDocument">Ansichtsfenster (Autocad-Ansichtsfenster).</param>
        /// <param name="csBlockPktSymbol">Punktsymbol.</param>
        /// <param name="csApplicationName">Applikationsname.</param>
        /// <param name="csTheme">Thema.</param>
        public void Draw_HobA(vdDocument clVdDocument,
                              string csBlockPktSymbol,
                              string csApplicationName,
                              string csTheme, System.Drawing.Color _color)
        {
            vdHandle vdh = null;
            // Xdata
            aldenor.VDRAW.CL_aldenorXData clXObj = base.Get_XData(csApplicationName, csTheme, (eOBMENO_XDataID)100);
            // A null, empty or whitespace-only point number selects the overload without a number
            // label; any other value is passed on so the block carries the number.
            if (string.IsNullOrWhiteSpace(Attributes.PointNo))
            {
                // Blockeinfuegen ohne Punktnummer:
                vdh = CL_aldenorVDRAW.BlockInsert_HDL(clVdDocument, csBlockPktSymbol,
                                                                obmenoPoint,
                                                                base.Attributes.Scale,
                                                                0,
                                                                base.Attributes.Layername,
                                                                clXObj, _color);
            }
            else
            {
                // Blockeinfuegen mit Punktnummer:
                vdh = CL_aldenorVDRAW.BlockInsert_HDL(clVdDocument, csBlockPktSymbol,
                                                                obmenoPoint,
                                                                base.Attributes.Scale,
                                                                0,
                                                                base.Attributes.Layername,
                                                                base.Attributes.PointNo,
                                                                clXObj, _color);
            }


            // Overwritten on every call, so after repeated drawing only the handle of the last
            // inserted block is kept.
            base.Attributes.m_VdHandle = vdh;
        }


    }
}
