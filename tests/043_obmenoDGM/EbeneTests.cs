using System;
using System.IO;
using System.Linq;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdObjects;
using Xunit;

namespace Tests.DGM043
{
    /// <summary>
    /// The plane pages (Ebene_Horizontal_Final, Ebene_Schief_Final) are WPF controls and can't be
    /// built under Mono; this follows the DGM calls they make (039/017) with the same data.
    /// </summary>
    public class EbeneTests : IDisposable
    {
        private readonly string m_csGewerk = Path.Combine(Path.GetTempPath(), "dgm043_" + Guid.NewGuid().ToString("N"));
        private readonly vdDocument m_clDoc = new vdDocumentComponent(null).Document;

        public void Dispose() { try { Directory.Delete(m_csGewerk, true); } catch { } }

        /// <summary>As SetEbene / Ebene_Berechnen(P1..P4): four numbered corners, triangulated, saved as .dg1.</summary>
        private string Speichern(string csName, params Point3D[] clEcken)
        {
            int s = -1;
            CL_dorvoVioRAW clNewDgm = new CL_dorvoVioRAW(new CL_melbeVik_App(), m_clDoc);
            for (int i = 0; i < clEcken.Length; i++)
                clNewDgm.Punkte.AddNewPunkt(clEcken[i], (i + 1).ToString(), ref s);
            Assert.True(clNewDgm.DoTriangulation(false));
            Directory.CreateDirectory(Path.Combine(m_csGewerk, "Ebene"));
            clNewDgm.FileName_Pkt = Path.Combine(m_csGewerk, "Ebene", csName);
            Assert.Equal(DGM_Result.OK, clNewDgm.SaveDgmToFile());
            return clNewDgm.FileName_Pkt;
        }

        /// <summary>As the Viewer and 025 load a chosen plane: LoadKomplett, then heights from the TIN.</summary>
        private static double Hoehe(CL_dorvoVioRAW clDgm, double dX, double dY)
        {
            Point3D p = new Point3D(dX, dY, -999);
            int n = -1;
            Assert.True(clDgm.InterpolPktHoehe(p, ref n));
            return p.Z;
        }

        [Fact] // c
        public void HorizontaleUndSchiefeEbene_AlsDg1Gespeichert_LadenAlsTinMitDenHoehen()
        {
            // Horizontal: typed height 12.5 around the point (100, 200), corners ±1000 m.
            double w = 1000, h = 12.5;
            string csHorizontal = Speichern("12.500m.dg1",
                new Point3D(100 - w, 200 - w, h), new Point3D(100 - w, 200 + w, h), new Point3D(100 + w, 200 + w, h), new Point3D(100 + w, 200 - w, h));

            // Tilted: reference point (100, 200, 50), main direction +X at 2 % rising, cross slope 1 %
            // rising towards -Y; square of 1000 m: corners differ by ±10 (main) and ±5 (cross).
            string csSchief = Speichern("Schief.dg1",
                new Point3D(-400, 700, 50 - 10 - 5), new Point3D(600, 700, 50 + 10 - 5), new Point3D(600, -300, 50 + 10 + 5), new Point3D(-400, -300, 50 - 10 + 5));

            Assert.Equal(new[] { "12.500m.dg1", "Schief.dg1" },
                Directory.GetFiles(Path.Combine(m_csGewerk, "Ebene")).Where(f => Path.GetExtension(f) == ".dg1").Select(Path.GetFileName).OrderBy(f => f));

            CL_dorvoVioRAW clDgm = new CL_dorvoVioRAW(new CL_melbeVik_App(), m_clDoc);
            Assert.True(((CL_melbeVik)clDgm).LoadKomplett(csHorizontal, false));
            Assert.Equal(4, clDgm.Punkte.Count);
            Assert.Equal(2, clDgm.Dreiecke.Count(t => t.m_lIndPkt1 >= 0));
            Assert.Equal(h, Hoehe(clDgm, 350, -120), 9);
            Assert.Equal(h, Hoehe(clDgm, -850, 1150), 9);

            Assert.True(clDgm.LoadKomplett(csSchief, false));
            Assert.Equal(50, Hoehe(clDgm, 100, 200), 9);
            Assert.Equal(50 + 0.02 * 250 + 0.01 * 100, Hoehe(clDgm, 350, 100), 9);
            Assert.Equal(50 - 0.02 * 400 - 0.01 * 300, Hoehe(clDgm, -300, 500), 9);
        }
    }
}
