using System;
using System.IO;
using aldenor.GEO;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using obmeno.Excavator;
using Tests.PaL044;
using VectorDraw.Geometry;
using Xunit;

namespace Tests.BrilaZa.Arbeiten
{
    /// <summary>
    /// Excavator mode of the work page (a WPF Page, not loaded under Mono): SetAktDGM and the
    /// figure selection hand DGM and picked point to the machine that is loaded, here the
    /// excavator, and UpdateValues shows its cut/fill and distance.
    /// </summary>
    public class BaggerZielTests : IDisposable
    {
        private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "baggerziel025_" + Guid.NewGuid().ToString("N"));
        private readonly vdDocument m_clDoc = Hilfen.Dokument();

        public void Dispose() { try { Directory.Delete(m_csDir, true); } catch { } }

        [Fact] // excavator guidance target: height difference and distance to the chosen figure
        public void Bagger_bekommt_DGM_und_gewaehlten_Punkt_Auftrag_und_Abstand_sind_Zahlen()
        {
            IExcavator clBagger = Tests.Excavator035.ExcavatorTests.Bagger(m_csDir, m_clDoc);
            // bucket tip at (100, 205.351072, 42.845577), as in 035's kinematics test
            clBagger.DataChange(new Point3D(100, 200, 50), 270, 0, 0, 0, 30, 80, 0, 0, 0, 210, true);
            Assert.True(double.IsNaN(clBagger.DeltaHeight()) && double.IsNaN(clBagger.DistanceToSelectedFigure()));

            clBagger.Set_DGM(Hilfen.Ebene(m_clDoc, 90, 200, 40, 0.1));                 // SetAktDGM(eDgm.Dgm1)
            vdPoint clPunkt = new vdPoint(m_clDoc, new gPoint(103, 209.351072, 41));
            m_clDoc.Model.Entities.AddItem(clPunkt);
            clBagger.Set_Selected_Figure(clPunkt.Handle);                                  // Selection_vdPoint
            Assert.Equal(1.845577, clBagger.DeltaHeight(), 5);
            Assert.Equal(5.0, clBagger.DistanceToSelectedFigure(), 5);
            clBagger.Clear_Selected_Figure();
            clBagger.Set_DGM(null);
        }
    }
}
