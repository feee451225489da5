using System;
using System.Collections.Generic;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Geometry;

namespace obmeno.PaL
{
    public partial class CL_obmenoLineManager
    {
        /// <summary>
        /// Bogen durch die gemessenen Punkte: Kreisbogen in der Ebene durch den ersten, den mittleren
        /// und den letzten Punkt, vom ersten über den mittleren zum letzten Punkt. Er wird als 3D-Polylinie
        /// (Sehnen mit 0.01 Pfeilhöhe) mit dem aktuellen Liniensymbol gezeichnet; ein vorheriger Bogen
        /// (vdArc) wird gelöscht und ersetzt. Liegen die Punkte auf einer Geraden, gibt es keinen Bogen (null).
        /// </summary>
        private void CreateArc_3D(List<Point3D> liPoints, ref vdFigure vdArc)
        {
            if (vdArc != null)
            {
                vdArc.Deleted = true;
                vdArc.Update();
                vdArc.Invalidate();
                vdArc = null;
            }
            if (liPoints.Count < 3) return;

            Point3D A = liPoints[0], B = liPoints[liPoints.Count / 2], C = liPoints[liPoints.Count - 1];
            Point3D a = new Point3D(A); a.Sub(C);
            Point3D b = new Point3D(B); b.Sub(C);
            Point3D axb = a.Kreuzprodukt(b);
            if (axb.Skalarprodukt(axb) <= 1e-12 * a.Skalarprodukt(a) * b.Skalarprodukt(b)) return;
            // Mittelpunkt des Umkreises, wie bei CL_aldenorVDRAW.CreateCircle_3Point
            gPoint clCenter = Globals.getCircleCenFrom3Pts(CL_aldenorVDRAW.New_gPoint(A), CL_aldenorVDRAW.New_gPoint(B), CL_aldenorVDRAW.New_gPoint(C));
            if (clCenter == null) return;
            Point3D M = CL_aldenorVDRAW.New_Point3D(clCenter);

            // Ebene des Bogens: u zum ersten Punkt, n in Laufrichtung A -> B -> C (gegen den Uhrzeigersinn um n)
            Point3D u = new Point3D(A); u.Sub(M);
            double dRadius = u.Length3D();
            u.Divide(dRadius);
            Point3D BA = new Point3D(B); BA.Sub(A);
            Point3D CB = new Point3D(C); CB.Sub(B);
            Point3D n = BA.Kreuzprodukt(CB);
            n.Divide(n.Length3D());
            Point3D v = n.Kreuzprodukt(u);

            Point3D MC = new Point3D(C); MC.Sub(M);
            double dWinkel = Math.Atan2(MC.Skalarprodukt(v), MC.Skalarprodukt(u));
            if (dWinkel <= 0.0) dWinkel += 2.0 * Math.PI;

            double dSehnenWinkel = dRadius > 0.005 ? Math.Acos(1 - 0.01 / dRadius) * 2 : Math.PI / 8;
            int nSegmente = Math.Max(2, Math.Min((int)(dWinkel / dSehnenWinkel) + 1, 20000));

            PolyLine3D clArc = new PolyLine3D();
            for (int i = 0; i <= nSegmente; i++)
            {
                double w = dWinkel * i / nSegmente;
                clArc.Add(new Point3D(M.X + dRadius * (Math.Cos(w) * u.X + Math.Sin(w) * v.X),
                                      M.Y + dRadius * (Math.Cos(w) * u.Y + Math.Sin(w) * v.Y),
                                      M.Z + dRadius * (Math.Cos(w) * u.Z + Math.Sin(w) * v.Z)));
            }
            clArc[0].Set(A);
            clArc[clArc.Count - 1].Set(C);

            vdHandle hArc = CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, clArc, m_obmenoCurrentLineSymbol.Width,
                                                             m_obmenoCurrentLineSymbol.Layername,
                                                             m_obmenoCurrentLineSymbol.aldenorColor.SysColor,
                                                             m_obmenoCurrentLineSymbol.Linetype, 1d, null);
            if (hArc != null)
                vdArc = (vdFigure)m_clVdDocument.FindFromHandle(hArc, typeof(vdFigure));
        }
    }
}
