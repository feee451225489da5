using System.Drawing;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using aldenor.GEO;
using aldenor.VDRAW;

namespace obmeno.Plan
{
    /// <summary>
    /// Print layout of the plan: a layout with one viewport onto the model extents and the site
    /// and trade names below it. Defined before printing, removed afterwards.
    /// </summary>
    public class CL_PlanLayout
    {
        public const string m_csLayoutName = "OBMENO_Pilot_Druck";

        /// <summary>
        /// Creates the layout (or reuses it) and makes it the active one.
        /// </summary>
        public void DefinePrintLayout(vdDocument clVdDocument, string csBaustelle, string csGewerk)
        {
            Box clBox = clVdDocument.Model.Entities.GetBoundingBox(false, false);

            CL_aldenorVDRAW.CreateLayout(clVdDocument, m_csLayoutName, false);
            if (clBox.IsEmpty) return;

            Point3D PktUl = new Point3D(clBox.Min.x, clBox.Min.y, 0.0);
            Point3D PktOr = new Point3D(clBox.Max.x, clBox.Max.y, 0.0);
            CL_aldenorVDRAW.CreateViewport(clVdDocument, m_csLayoutName, PktUl, PktOr);
            clVdDocument.ActiveLayOut.ActiveViewPort.ZoomWindow(clBox.Min, clBox.Max);

            // Title line below the viewport, a fortieth of the larger plan side high.
            double dTextHoehe = System.Math.Max(clBox.Height, clBox.Width) / 40.0;
            Point3D PktText = new Point3D(clBox.Min.x, clBox.Min.y - 1.5 * dTextHoehe, 0.0);
            CL_aldenorVDRAW.CreateText(clVdDocument, PktText, csBaustelle + " - " + csGewerk,
                VdConstVerJust.JustTop, VdConstHorJust.JustLeft, dTextHoehe, 0.0, string.Empty, Color.Black, null);
        }

        public void RemovePrintLayout(vdDocument clVdDocument)
        {
            if (clVdDocument.ActiveLayOut != null && clVdDocument.ActiveLayOut.Name == m_csLayoutName)
                clVdDocument.ActiveLayOut = clVdDocument.Model;
            CL_aldenorVDRAW.DeleteLayout(clVdDocument, m_csLayoutName);
        }
    }
}
