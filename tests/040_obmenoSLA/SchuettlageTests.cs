using System;
using System.Linq;
using AdjustedPlane;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using VectorDraw.Professional.Components;
using obmeno.SLA;
using Xunit;

namespace Tests.SLA040
{
    public class SchuettlageTests
    {
        [Fact] // compactor and plate give the layer settings
        public void Verdichter_StandardUndWechselplatten_GebenDieEinstellungen()
        {
            CL_OBMENO_Verdichter clAV = new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V8_WA, 0.8, 1.287, 0.8, true);
            Assert.Equal(new[] { 0.8, 1.287, 0.8 }, new[] { clAV.Aktuelle_Einstellungen.Breite, clAV.Aktuelle_Einstellungen.Länge, clAV.Aktuelle_Einstellungen.Schüttlage });
            // The standard text shows the part of Typ before the last '_' (Set_Einstellungen).
            string csTyp = clAV.Aktuelle_Einstellungen.Typ;
            Assert.Equal("Standard", csTyp.Substring(0, csTyp.LastIndexOf("_")));

            // The plate list starts with the standard plate; a chosen clone of it counts as standard.
            Assert.Same(clAV.StandardPlatte, clAV.WA_Platten[0]);
            Assert.True(clAV.WA_Platten[0].Clone().Equals(clAV.StandardPlatte));
            CL_OBMENO_VerdichterPlatte clPlatte = clAV.WA_Platten.Single(p => p.Breite == 1);
            Assert.False(clPlatte.Equals(clAV.StandardPlatte));
            Assert.Equal(1, clPlatte.Schüttlage);
            Assert.DoesNotContain(clAV.WA_Platten.Skip(1), p => p.Breite == 0.8);

            // A compactor without WA keeps its standard plate only.
            Assert.Single(new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V8, 0.8, 1.287, 0.8, false).WA_Platten);
            // The placeholder compactor's Typ also holds a '_'.
            Assert.Contains("_", new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.None, 0, 0, 0, false).Aktuelle_Einstellungen.Typ);

            // The view model works on a clone: editing it leaves the listed compactor unchanged.
            CL_OBMENO_Verdichter clKopie = clAV.Clone();
            clKopie.AktuellePlatte = clKopie.WA_Platten.Single(p => p.Breite == 1).Clone();
            clKopie.Aktuelle_Einstellungen.Breite = 1;
            clKopie.Aktuelle_Einstellungen.Schüttlage = 0.5;
            clKopie.WA_Platten[1].Breite = 9;
            Assert.Equal(0.8, clAV.Aktuelle_Einstellungen.Breite);
            Assert.Equal(0.8, clAV.Aktuelle_Einstellungen.Schüttlage);
            Assert.Same(clAV.StandardPlatte, clAV.AktuellePlatte);
            Assert.NotEqual(9, clAV.WA_Platten[1].Breite);
        }

        /// <summary>
        /// CL_OBMENO_SLA_VM needs WPF and can't be built under Mono; this follows its CreateEbene
        /// (four or more points: adjusted plane, 5 m around) and CreateDGM calls with the same data.
        /// </summary>
        [Fact] // recorded points make a plane or a DGM in its layer
        public void AufgenommenePunkte_UmSchuettlageAngehoben_GebenEbeneUndDgm()
        {
            double dSchuettlage = 0.3;
            Func<double, double, double> Gelaende = (x, y) => 100 + 0.02 * x - 0.01 * y;
            double[] dXY = { 0, 0, 8, 1, 9, 7, 1, 8, 4, 4 };
            Point3D[] clPunkte = new Point3D[dXY.Length / 2];
            for (int i = 0; i < clPunkte.Length; i++)
                clPunkte[i] = new Point3D(dXY[2 * i], dXY[2 * i + 1], Gelaende(dXY[2 * i], dXY[2 * i + 1]) + dSchuettlage);

            VectorDraw.Professional.vdObjects.vdDocument clDoc = new vdDocumentComponent(null).Document;
            int lind = -1;
            CL_dorvoVioRAW clEbene = new CL_dorvoVioRAW(new CL_melbeVik_App(), clDoc);
            Point3D[] clEcken = new PlaneAdjusted(5, clPunkte).Get4();
            for (int i = 0; i < 4; i++)
                clEbene.Punkte.AddNewPunkt(clEcken[i], (i + 1).ToString(), ref lind);
            Assert.True(clEbene.DoTriangulation(false));

            CL_dorvoVioRAW clDgm = new CL_dorvoVioRAW(new CL_melbeVik_App(), clDoc);
            foreach (Point3D P in clPunkte)
                clDgm.Punkte.AddNewPunkt(P, "0", ref lind);
            Assert.True(clDgm.DoTriangulation(false));

            foreach (CL_dorvoVioRAW clFlaeche in new[] { clEbene, clDgm })
            {
                Point3D p = new Point3D(5, 4, 0);
                int n = -1;
                Assert.True(clFlaeche.InterpolPktHoehe(p, ref n));
                Assert.Equal(Gelaende(5, 4) + dSchuettlage, p.Z, 9);
            }
        }
    }
}
