using System;
using System.IO;
using System.Linq;
using System.Reflection;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.VDRAW;
using BrilaZa;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using obmeno.PaL;
using obmeno.PaL.VDTools;
using obmeno.Plan;
using VectorDraw.Geometry;
using Xunit;

namespace Tests.BrilaZa.DgmExport
{
    /// <summary>
    /// The work page (WPF) joins these calls in its DGM, export, trade and attachment commands; the
    /// tests take the same calls in the same order on the CAD stand-in. (The layer manager's model
    /// holds the work page and so does not load without WPF.)
    /// </summary>
    public class DgmExportTests : IDisposable
    {
        private const string App = "OBMENO-GEO";
        private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "dgmexport025_" + Guid.NewGuid().ToString("N"));
        private readonly vdDocument m_clDoc = new vdDocumentComponent(null).Document;

        public DgmExportTests() { Directory.CreateDirectory(m_csDir); }

        public void Dispose() { try { Directory.Delete(m_csDir, true); } catch { } }

        /// <summary>Reads an internal property or calls an internal method of the program.</summary>
        private static object Intern(object o, string csName, params object[] args)
        {
            const BindingFlags F = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            Type t = o as Type ?? o.GetType();
            object ziel = o is Type ? null : o;
            if (args.Length == 0 && t.GetProperty(csName, F) != null) return t.GetProperty(csName, F).GetValue(ziel, null);
            return t.GetMethod(csName, F, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(ziel, args);
        }

        private static string Zeichnung(string csFile, string csLayer)
        {
            vdDocument doc = new vdDocumentComponent(null).Document;
            doc.Model.Entities.AddItem(new vdLine(doc, new gPoint(0, 0, 0), new gPoint(30, 20, 0)) { Layer = doc.Layers.Add(csLayer) });
            Directory.CreateDirectory(Path.GetDirectoryName(csFile));
            Assert.True(doc.SaveAs(csFile));
            return csFile;
        }

        private CL_obmenoPoint Punkt(CL_obmenoPointsAndLines clPaL, int nDgm, double x, double y, double z)
        {
            CL_obmenoPoint clPunkt = new CL_obmenoPoint(new Point3D(x, y, z));
            clPunkt.Attributes.PointNo = "P" + clPaL.Points.PointEntries.Count;
            clPunkt.KeysOfDedicatedDgms.Add(nDgm);   // as the work page does while m_bDGMaufnahme is set
            clPaL.Add(clPunkt);
            return clPunkt;
        }

        [Fact] // record a DGM from points, save it, extend it, load it as reference plane
        public void Dgm_AusPunktenAufnehmenSpeichernErweiternUndAlsBezugsebeneLaden()
        {
            CL_Gewerk clGewerk = new CL_Gewerk { Name = "Kanal", Path = Path.Combine(m_csDir, "Kanal") };
            CL_obmenoPointSymbolCollection clSymbole = new CL_obmenoPointSymbolCollection();
            clSymbole.DefineStandard(m_csDir);
            Zeichnung(Path.Combine(m_csDir, "SystemDrawings", "PS_DGM.vdcl"), "0");
            CL_melbeVik_App clDgmApp = new CL_melbeVik_App();
            CL_obmenoPointsAndLines clPaL = new CL_obmenoPointsAndLines(Path.Combine(clGewerk.Path, "PointsAndLines.xml"));

            // Event_Sidebar_Ebene (DGM) → Command_DGM_aufnehmen(true); without points Command_DGM_Save removes it
            int nLeer = clPaL.AddDGM();
            Assert.Equal(0, clPaL.CountDgmPoints(nLeer));
            clPaL.RemoveAndSaveDGM(nLeer, m_clDoc);
            Assert.Null(clPaL.DGMs.GetValue(nLeer));

            // recorded points, then Command_DGM_Save with the name from the save dialog
            int nDgm = clPaL.AddDGM();
            Punkt(clPaL, nDgm, 0, 0, 10); Punkt(clPaL, nDgm, 20, 0, 10); Punkt(clPaL, nDgm, 0, 20, 10);
            string csDgmPath = (string)Intern(clGewerk, "DGM_Path");
            clPaL.DrawCloseAndSaveDGM(nDgm, "Sohle", m_clDoc, clSymbole, App, "PointsAndLines");
            clPaL.CreateDgm(m_clDoc, clDgmApp, nDgm, csDgmPath);
            string csDg1 = Path.Combine(clGewerk.Path, "EigeneDGM", "Sohle.dg1");   // the folder the DGM list (043) shows
            Assert.True(File.Exists(csDg1));

            // Extend (043 list: Selected_DGM_Index is the key whose description is the file name): the name is kept
            int nGewaehlt = clPaL.DGMs.DgmEntries.Single(d => d.Value.Attributes.Description == Path.GetFileNameWithoutExtension(csDg1)).Key;
            Assert.Equal(nDgm, nGewaehlt);
            Punkt(clPaL, nGewaehlt, 20, 20, 14);
            string csName = clPaL.DGMs.GetValue(nGewaehlt).Attributes.Description;
            clPaL.DrawCloseAndSaveDGM(nGewaehlt, csName, m_clDoc, clSymbole, App, "PointsAndLines");
            clPaL.CreateDgm(m_clDoc, clDgmApp, nGewaehlt, csDgmPath);
            Assert.Single(Directory.GetFiles(csDgmPath, "*.dg1"));

            // OK in the DGM list: SelectedPath becomes the reference plane on layer _DGM_3, frozen
            CL_dorvoVioRAW clEbene = new CL_dorvoVioRAW(clDgmApp, m_clDoc);
            Assert.True(clEbene.LoadKomplett(csDg1, false));
            clEbene.DrawAsPNetz(new CL_DGM_Color(255, 110, 110, 110).GetColor, 125, "_DGM_3");
            CL_aldenorVDRAW.LayerFreeze("_DGM_3", true, m_clDoc);
            Assert.Equal(4, clEbene.Punkte.Count);
            Assert.True(m_clDoc.Layers.FindName("_DGM_3").Frozen);
            Assert.Contains(m_clDoc.Model.Entities.Cast<vdFigure>(), f => !f.Deleted && f.Layer.Name == "_DGM_3");
            Point3D clRover = new Point3D(15, 15, 0);
            int nDreieck = -1;
            Assert.True(clEbene.InterpolPktHoehe(clRover, ref nDreieck));   // the rover's height reference
            Assert.InRange(clRover.Z, 10.0, 14.0);
        }

        [Fact] // change of trade takes over the files of the chosen trade folder
        public void Gewerkwechsel_UebernimmtDieDateienDesGewaehltenGewerks()
        {
            string csNeu = Path.Combine(m_csDir, "Gewerk", "Strasse");
            Zeichnung(Path.Combine(csNeu, "Strasse.dxf"), "Rand");
            Directory.CreateDirectory(Path.Combine(csNeu, "DGM1"));
            File.WriteAllText(Path.Combine(csNeu, "DGM1", "Gelaende.dg1"), "");
            Directory.CreateDirectory(Path.Combine(csNeu, "DGM2"));
            File.WriteAllText(Path.Combine(csNeu, "DGM2", "Planum.dg1"), "");
            File.WriteAllText(Path.Combine(csNeu, "Absteckung.koo"), "1;0;0;0");

            // BrilaZa_Dialog_Gewerk_Model: the list item gives name and folder, OK reads the folder
            CL_Gewerk clTmp = new CL_Gewerk { Name = "Strasse", Path = csNeu };
            CL_Gewerk clAktiv = new CL_Gewerk { Name = "Kanal", Path = Path.Combine(m_csDir, "Gewerk", "Kanal"), Dxf = "Kanal.dxf", Dgm1 = "Alt.dg1" };
            clAktiv.Name = clTmp.Name;
            Intern(clTmp, "GetFilenamesFromDirectory", clTmp.Path);
            clAktiv.Copy(clTmp);

            Assert.Equal(("Strasse.dxf", "Gelaende.dg1", "Planum.dg1", "Absteckung.koo"), (clAktiv.Dxf, clAktiv.Dgm1, clAktiv.Dgm2, clAktiv.Absteckpunkte));
            // Command_Load_Gewerk opens what the config now names
            Assert.True(m_clDoc.Open(Path.Combine(clAktiv.Path, clAktiv.Dxf)));
            Assert.NotNull(m_clDoc.Layers.FindName("Rand"));
            Assert.True(File.Exists((string)Intern(clAktiv, "GetFullFileName", CL_Gewerk.eFile.Absteckpunkte)));
            Assert.Equal(Path.Combine(csNeu, "PointsAndLines.xml"), Intern(clAktiv, "GetFullFileName", CL_Gewerk.eFile.PointAndLines));
        }

        [Fact] // export as PDF plan (print layout) and as DXF through the document
        public void Export_AufmassplanUndDxf_UeberDasDokument()
        {
            m_clDoc.Model.Entities.AddItem(new vdCircle(m_clDoc) { Center = new gPoint(5, 5, 0), Radius = 1, Layer = m_clDoc.Layers.Add("OBMENO_Pilot") });
            m_clDoc.Model.Entities.AddItem(new vdLine(m_clDoc, new gPoint(0, 0, 0), new gPoint(40, 30, 0)) { Layer = m_clDoc.Layers.Add("Plan") });

            // Command_AufmassDrucken
            CL_PlanLayout clLayout = new CL_PlanLayout();
            clLayout.DefinePrintLayout(m_clDoc, "Nordring", "Kanal");
            Assert.Equal(CL_PlanLayout.m_csLayoutName, m_clDoc.ActiveLayOut.Name);
            Assert.Contains(m_clDoc.ActiveLayOut.Entities.OfType<vdText>(), t => t.TextString == "Nordring - Kanal");
            m_clDoc.ActiveLayOut.Printer.LandScape = true;
            m_clDoc.ActiveLayOut.Printer.PrintExtents();
            m_clDoc.ActiveLayOut.Printer.PrintScaleToFit();
            string csPdf = Path.Combine(m_csDir, "Kanal_2024.pdf");
            Assert.True(m_clDoc.IsvalidSaveFormat(csPdf));
            Assert.True(m_clDoc.SaveAs(csPdf));
            m_clDoc.ActiveLayOut = m_clDoc.Model;
            clLayout.RemovePrintLayout(m_clDoc);
            Assert.True(File.Exists(csPdf));
            Assert.Null(m_clDoc.LayOuts.FindName(CL_PlanLayout.m_csLayoutName));

            // Command_SaveToAsDxf
            CL_obmenoPointsAndLines clPaL = new CL_obmenoPointsAndLines(Path.Combine(m_csDir, "PointsAndLines.xml"));
            clPaL.Lines.DropAllMeasuredPoints(m_clDoc);
            vdDocument clDoc = m_clDoc;
            CL_obmenoVDRAW.DXF_Export_OBMENO_Bereinigung(ref clDoc);
            string csDxf = Path.Combine(m_csDir, "Kanal.dxf");
            Assert.True(m_clDoc.SaveAs(csDxf, null, m_clDoc.Version));
            clPaL.Lines.DrawAllMeasuredPoints(m_clDoc, App, "PointsAndLines");

            vdDocument clExport = new vdDocumentComponent(null).Document;
            Assert.True(clExport.Open(csDxf));
            Assert.Single(clExport.Model.Entities.Cast<vdFigure>(), f => !f.Deleted);
            Assert.Null(clExport.Layers.FindName("OBMENO_Pilot"));
        }

        [Fact] // an attachment removed in the editor is moved from current to deleted
        public void Anhang_Geloescht_WirdNachDeletedVerschoben()
        {
            string csMedien = Path.Combine(m_csDir, "current", "Baustelle", "Nord", "Gewerk", "Kanal", "Medien");
            Directory.CreateDirectory(csMedien);
            Type tDatei = typeof(CL_Gewerk).Assembly.GetType("BrilaZa.BrilaZa_Tools+Dateihandling");
            string csDeleted = csMedien.Replace("current", "deleted");
            foreach (int i in new[] { 1, 2 })
            {
                string csFoto = Path.Combine(csMedien, "2024_05_01-10_00_00.jpg");
                File.WriteAllText(csFoto, "Foto " + i);
                Intern(tDatei, "CurrentToDeleted", csFoto);
                Assert.False(File.Exists(csFoto));
            }
            Assert.Equal("Foto 1", File.ReadAllText(Path.Combine(csDeleted, "2024_05_01-10_00_00.jpg")));
            Assert.Equal(2, Directory.GetFiles(csDeleted, "2024_05_01-10_00_00*.jpg").Length);   // the second gets a time stamp
        }
    }
}
