using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using TelsaNex;
using VectorDraw.Geometry;
using Xunit;
using ZendeTra;
using static Tests.EvraRio.Bedienung;

namespace Tests.ZendeTra
{
    /// <summary>
    /// The CAD dialogs of 004 on a drawing of the CAD stand-in, driven like a user under Mono.
    /// Layer names differ between the tests, since the dialogs keep their groups in shared state.
    /// </summary>
    [Collection("WinForms")]
    public class ZendeTraTests
    {
        static vdDocument NeuePlan(params string[] Layer)
        {
            vdDocument Plan = new VectorDrawBaseControl().ActiveDocument;
            foreach (string Name in Layer)
                Plan.Layers.Add(Name);
            return Plan;
        }

        static T Finde<T>(Control Wurzel, string Name) where T : Control
        {
            return Wurzel.Controls.Find(Name, true).OfType<T>().First();
        }

        /// <summary>The controls of a layer row: aktiv, name, on/off, freeze, lock, colour, line, delete.</summary>
        static Control Zeile(Form Fenster, string Layer, int Spalte)
        {
            return Finde<Control>(Fenster, "PNL_Controls").Controls[Layer].Controls[Spalte];
        }

        static void Aufrufen(Control Ziel, string Methode, EventArgs Argument)
        {
            typeof(Control).GetMethod(Methode, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Ziel, new object[] { Argument });
        }

        /// <summary>Sets the layer groups in the shared state, as the group dialog leaves them; none clears them.</summary>
        static void Gruppen(params einEintrag[] Eintraege)
        {
            Type Haupt = typeof(Layer).Assembly.GetType("ZendeTra.Maincontroller");
            LayerCombi Liste = new LayerCombi();
            Liste.LayerCombiListe.AddRange(Eintraege);
            Haupt.GetProperty("LayerCombiListe").SetValue(Haupt.GetProperty("Daten").GetValue(null), Liste);
        }

        /// <summary>Drives the next modal form named Name once it is shown from within a handler.</summary>
        static void Danach(string Name, Action<Form> bedienen, List<Exception> Fehler)
        {
            Timer Timer = new Timer { Interval = 300 };
            Timer.Tick += (s, e) =>
            {
                Timer.Stop();
                Timer.Dispose();
                Form Fenster = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Name == Name);
                try
                {
                    Assert.NotNull(Fenster);
                    bedienen(Fenster);
                }
                catch (Exception ex)
                {
                    Fehler.Add(ex);
                    if (Fenster != null && Fenster.Visible) Fenster.Close();
                }
            };
            Timer.Start();
        }

        [Theory]
        [InlineData("BTN_OK", true)]
        [InlineData("BTN_Abbruch", false)]
        public void Layermanager_NeuUmbenennenSchaltenFarbe_OKBehaeltAbbruchNimmtZurueck(string Knopf, bool Behalten)
        {
            vdDocument Plan = NeuePlan("Mauer", "Kanal");
            vdLayer Mauer = Plan.Layers.FindName("Mauer");
            var Fehler = new List<Exception>();
            DialogResult Ergebnis = DialogResult.None;

            Ausfuehren<Layer>(() =>
            {
                using (Layer Fenster = new Layer(Plan, false, true, "de-DE", true))
                    Ergebnis = Fenster.ShowDialog();
            }, Fenster =>
            {
                // Farbe über LinieFarbe1: Index 1, dann Linienseite mit Typ und Stärke
                Danach("LinieFarbe1", Dialog =>
                {
                    Aufrufen(Finde<Label>(Dialog, "LBL_Farbe_1"), "OnClick", EventArgs.Empty);
                    Finde<CustomButton>(Dialog, "BTN_Linie").PerformClick();
                    ListBox Typen = Finde<ListBox>(Dialog, "LST_Linientyp");
                    Typen.SelectedItem = Typen.Items.Cast<vdLineType>().Single(t => t.Name == "DPIDash");
                    ListBox Staerken = Finde<ListBox>(Dialog, "LST_Staerke");
                    Staerken.SelectedIndex = 7;
                    Finde<CustomButton>(Dialog, "BTN_OK").PerformClick();
                }, Fehler);
                Aufrufen(Zeile(Fenster, "Mauer", 5), "OnClick", EventArgs.Empty);
                Assert.Empty(Fehler);
                Assert.Equal(Plan.Palette[1].SystemColor, Zeile(Fenster, "Mauer", 5).BackColor);

                ((CustomButton)Zeile(Fenster, "Mauer", 2)).PerformClick();
                ((CustomButton)Zeile(Fenster, "Mauer", 3)).PerformClick();
                ((CustomButton)Zeile(Fenster, "Mauer", 4)).PerformClick();

                Finde<CustomButton>(Fenster, "BTN_neuer_Layer").PerformClick();
                Finde<TextBox>(Fenster, "TXT_neuer_Name").Text = "Schacht";
                Finde<CustomButton>(Fenster, "BTN_neuer_Name_OK").PerformClick();
                Assert.NotNull(Finde<Control>(Fenster, "PNL_Controls").Controls["Schacht"]);

                // Umbenennen am PC: Zeile wählen, Name in der Zeile bearbeiten, Return
                Aufrufen(Finde<Control>(Fenster, "PNL_Controls").Controls["Kanal"], "OnClick", EventArgs.Empty);
                Finde<CustomButton>(Fenster, "BTN_Layer_umbenennen").PerformClick();
                TextBox Name = (TextBox)Zeile(Fenster, "Kanal", 1);
                Name.Text = "Kanal Nord";
                Aufrufen(Name, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Return));

                Finde<CustomButton>(Fenster, Knopf).PerformClick();
            });

            Assert.Equal(Behalten ? DialogResult.OK : DialogResult.Cancel, Ergebnis);
            Assert.Equal(!Behalten, Mauer.On);
            Assert.Equal(Behalten, Mauer.Frozen);
            Assert.Equal(Behalten, Mauer.Lock);
            Assert.Equal(Behalten ? 1 : 7, Mauer.PenColor.ColorIndex);
            Assert.Equal(Behalten ? "DPIDash" : "Solid", Mauer.LineType.Name);
            Assert.Equal(Behalten ? VdConstLineWeight.cl025 : VdConstLineWeight.LW_DEFAULT, Mauer.LineWeight);
            Assert.Equal(Behalten, Plan.Layers.FindName("Schacht") != null);
            Assert.Equal(Behalten ? "Schacht" : "0", Plan.ActiveLayer.Name);
            Assert.Equal(Behalten, Plan.Layers.FindName("Kanal Nord") != null);
            Assert.Equal(!Behalten, Plan.Layers.FindName("Kanal") != null);
        }

        [Fact]
        public void Layermanager_MitPlanverzeichnisUndCAD_FarbeLaesstSichAendern()
        {
            vdDocument Plan = NeuePlan("Decke");
            var Fehler = new List<Exception>();

            Ausfuehren<Layer>(() => new Layer(Plan, "", false, true, "de-DE", true), Fenster =>
            {
                Danach("LinieFarbe1", Dialog =>
                {
                    Aufrufen(Finde<Label>(Dialog, "LBL_Farbe_1"), "OnClick", EventArgs.Empty);
                    Finde<CustomButton>(Dialog, "BTN_OK").PerformClick();
                }, Fehler);
                Aufrufen(Zeile(Fenster, "Decke", 5), "OnClick", EventArgs.Empty);
                Assert.Empty(Fehler);
                Assert.Equal(Plan.Palette[1].SystemColor, Zeile(Fenster, "Decke", 5).BackColor);
            });
        }

        [Fact]
        public void Layermanager_UmschaltklickAufNurGespeichertenLayer_MarkiertBisDorthin()
        {
            vdDocument Plan = NeuePlan("Ab", "Ad");

            Ausfuehren<Layer>(() =>
            {
                using (Layer Fenster = new Layer(Plan, false, true, "de-DE", true))
                {
                    Fenster.gespeicherteLayer = new obmeno.Plan.CL_gV_LayerSettings { new obmeno.Plan.CL_gV_LayerState("Ac", false, false) };
                    Fenster.ShowDialog();
                }
            }, Fenster =>
            {
                // Ab wählen, mit Umschalt auf das Namensfeld von Ac (nur gespeichert, ohne Aktiv-Knopf), dann Ab einfrieren
                Aufrufen(Finde<Control>(Fenster, "PNL_Controls").Controls["Ab"], "OnClick", EventArgs.Empty);
                Aufrufen(Fenster, "OnKeyDown", new KeyEventArgs(Keys.ShiftKey));
                Aufrufen(Zeile(Fenster, "Ac", 0), "OnClick", EventArgs.Empty);
                Aufrufen(Fenster, "OnKeyUp", new KeyEventArgs(Keys.ShiftKey));
                ((CustomButton)Zeile(Fenster, "Ab", 3)).PerformClick();
                Assert.True(Plan.Layers.FindName("Ab").Frozen);
                Assert.True(Fenster.gespeicherteLayer.Single(l => l.LayerName == "Ac").Frozen);
            });
        }

        [Fact]
        public void Layermanager_Gruppenkoepfe_NamensfelderWerdenNichtVonZeileZuZeileSchmaler()
        {
            vdDocument Plan = NeuePlan("Gas1", "Strom1", "Weg");
            Gruppen(new einEintrag { Bezeichnung = "Gas", LayerListe = { "Gas1" } }, new einEintrag { Bezeichnung = "Strom", LayerListe = { "Strom1" } });
            try
            {
                Ausfuehren<Layer>(() => { using (Layer Fenster = new Layer(Plan, false, true, "de-DE", true)) Fenster.ShowDialog(); }, Fenster =>
                {
                    // Kopfzeilen sind um eine Spalte (50 + 10) eingerückt, die Zeile ohne Gruppe nicht
                    int Breite = Zeile(Fenster, "Gas", 1).Width;
                    Assert.Equal(Breite, Zeile(Fenster, "Strom", 1).Width);
                    Assert.Equal(Breite + 60, Zeile(Fenster, "Weg", 1).Width);
                });
            }
            finally { Gruppen(); }
        }

        [Fact]
        public void Layermanager_EingeklappteGruppe_AlleKnoepfeUndGruppenknopfSchaltenIhreLayer()
        {
            vdDocument Plan = NeuePlan("Kabel1", "Kabel2", "Zaun");
            vdLayer[] Liste = { Plan.Layers.FindName("Kabel1"), Plan.Layers.FindName("Kabel2"), Plan.Layers.FindName("Zaun") };
            Gruppen(new einEintrag { Bezeichnung = "Kabel", LayerListe = { "Kabel1", "Kabel2" } });
            try
            {
                Ausfuehren<Layer>(() => { using (Layer Fenster = new Layer(Plan, false, true, "de-DE", true)) Fenster.ShowDialog(); }, Fenster =>
                {
                    // Ein-Aus-Knopf der eingeklappten Gruppe, dann alle aus und wieder an, alle einfrieren
                    ((CustomButton)Zeile(Fenster, "Kabel", 2)).PerformClick();
                    Assert.Equal(new[] { false, false, true }, Liste.Select(l => l.On));
                    Finde<CustomButton>(Fenster, "BTN_OnOff_Alle").PerformClick();
                    Finde<CustomButton>(Fenster, "BTN_OnOff_Alle").PerformClick();
                    Assert.All(Liste, l => Assert.True(l.On));
                    Finde<CustomButton>(Fenster, "BTN_Freeze_Alle").PerformClick();
                    Assert.All(Liste, l => Assert.True(l.Frozen));
                });
            }
            finally { Gruppen(); }
        }

        [Theory]
        [InlineData("Nord", "0")]
        [InlineData("Nord", "Nord")]
        [InlineData("0", "0")]
        public void Layermanager_LoeschenInNichtMarkierterZeile_LoeschtNurDiesenLayer(string Erste, string Aktiv)
        {
            vdDocument Plan = NeuePlan("Nord", "Ost", "Sued");
            Plan.ActiveLayer = Plan.Layers.FindName(Aktiv);
            vdLayer[] Liste = { Plan.Layers.FindName("Nord"), Plan.Layers.FindName("Ost"), Plan.Layers.FindName("Sued") };
            var Fehler = new List<Exception>();

            Ausfuehren<Layer>(() => { using (Layer Fenster = new Layer(Plan, false, false, "de-DE", true)) Fenster.ShowDialog(); }, Fenster =>
            {
                // Erste und Ost markieren, dann in der nicht markierten Zeile Sued löschen
                Control Zeilen = Finde<Control>(Fenster, "PNL_Controls");
                Aufrufen(Zeilen.Controls[Erste], "OnClick", EventArgs.Empty);
                Finde<CustomButton>(Fenster, "BTN_Single_Multi").PerformClick();
                Aufrufen(Zeilen.Controls["Ost"], "OnClick", EventArgs.Empty);
                Danach("ObmenoMessageBox", Frage => Tippe(Frage, "OK"), Fehler);
                ((CustomButton)Zeile(Fenster, "Sued", 7)).PerformClick();
                Assert.Empty(Fehler);
            });

            Assert.Equal(new[] { false, false, true }, Liste.Select(l => l.Deleted));
        }

        [Fact]
        public void Layermanager_MarkierteGruppenzeile_SperrenUndLoeschenUebergehenSie()
        {
            vdDocument Plan = NeuePlan("Aa", "Rohr1", "Zz");
            vdLayer Zz = Plan.Layers.FindName("Zz");
            vdLine Linie = new vdLine(Plan, new gPoint(0, 0), new gPoint(1, 1)) { Layer = Zz };
            Plan.Model.Entities.AddItem(Linie);
            Gruppen(new einEintrag { Bezeichnung = "Rohr", LayerListe = { "Rohr1" } });
            var Fehler = new List<Exception>();
            try
            {
                Ausfuehren<Layer>(() => { using (Layer Fenster = new Layer(Plan, false, true, "de-DE", true)) Fenster.ShowDialog(); }, Fenster =>
                {
                    // Zz wählen, mit Umschalt die Kopfzeile Rohr dazu markieren
                    Control Zeilen = Finde<Control>(Fenster, "PNL_Controls");
                    Aufrufen(Zeilen.Controls["Zz"], "OnClick", EventArgs.Empty);
                    Aufrufen(Fenster, "OnKeyDown", new KeyEventArgs(Keys.ShiftKey));
                    Aufrufen(Zeilen.Controls["Rohr"], "OnClick", EventArgs.Empty);
                    Aufrufen(Fenster, "OnKeyUp", new KeyEventArgs(Keys.ShiftKey));
                    ((CustomButton)Zeile(Fenster, "Zz", 4)).PerformClick();
                    Assert.True(Zz.Lock);
                    Danach("ObmenoMessageBox", Frage => Tippe(Frage, "OK"), Fehler);
                    ((CustomButton)Zeile(Fenster, "Zz", 7)).PerformClick();
                    Assert.Empty(Fehler);
                });
            }
            finally { Gruppen(); }

            Assert.True(Zz.Deleted && Linie.Deleted);
            Assert.False(Plan.Layers.FindName("Rohr1").Lock);
            Assert.NotNull(Plan.Layers.FindName("Aa"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Layermanager_Navi_MarkierteGruppenzeile_SchaltetMitIhrenLayern(bool Umschalt)
        {
            vdDocument Plan = NeuePlan("Bb", "Damm1", "Yy");
            vdLayer[] Liste = { Plan.Layers.FindName("Bb"), Plan.Layers.FindName("Damm1") };
            Gruppen(new einEintrag { Bezeichnung = "Damm", LayerListe = { "Damm1" } });
            try
            {
                // Navi: ohne Aktiv-Spalte; eine Layerzeile hat Name, Ein/Aus, Einfrieren, Sperren
                Ausfuehren<Layer>(() => { using (Layer Fenster = new Layer(Plan, true, false, "de-DE", true)) Fenster.ShowDialog(); }, Fenster =>
                {
                    Control Zeilen = Finde<Control>(Fenster, "PNL_Controls");
                    // Bb wählen, die Kopfzeile Damm mit Mehrfachauswahl oder Umschalt dazu markieren
                    Aufrufen(Zeilen.Controls["Bb"], "OnClick", EventArgs.Empty);
                    if (Umschalt) Aufrufen(Fenster, "OnKeyDown", new KeyEventArgs(Keys.ShiftKey));
                    else Finde<CustomButton>(Fenster, "BTN_Single_Multi").PerformClick();
                    Aufrufen(Zeilen.Controls["Damm"], "OnClick", EventArgs.Empty);
                    if (Umschalt) Aufrufen(Fenster, "OnKeyUp", new KeyEventArgs(Keys.ShiftKey));
                    ((CustomButton)Zeile(Fenster, "Bb", 1)).PerformClick();
                    Assert.All(Liste, l => Assert.False(l.On));
                    ((CustomButton)Zeile(Fenster, "Bb", 2)).PerformClick();
                    Assert.All(Liste, l => Assert.True(l.Frozen));
                    // die Kopfzeile (Aufklappen, Name, Ein/Aus, Einfrieren) zeigt den Stand ihrer Layer
                    Assert.False(((CustomButton)Zeile(Fenster, "Damm", 2)).Active);
                    Assert.True(((CustomButton)Zeile(Fenster, "Damm", 3)).Active);
                });
            }
            finally { Gruppen(); }
        }

        [Fact]
        public void Layergruppen_OKSpeichertBeimPlan_LayerLiestDatei_AbbruchVerwirft()
        {
            string Verzeichnis = Path.Combine(Path.GetTempPath(), "ZendeTraTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Verzeichnis);
            try
            {
                vdDocument Plan = NeuePlan("Graben", "Rohr", "Strasse");
                Assert.True(Plan.SaveAs(Path.Combine(Verzeichnis, "Halle.vdml")));
                string Datei = Path.Combine(Verzeichnis, "Halle Layer Gruppen.xml");
                var Fehler = new List<Exception>();

                Ausfuehren<Layer>(() => Layer.Anzeigen(Plan, Verzeichnis, false, true), Fenster =>
                {
                    Danach("FRM_LayerGruppen", Gruppen =>
                    {
                        Finde<TextBox>(Gruppen, "TXT_Gruppe_Neu").Text = "Tiefbau";
                        Finde<CustomButton>(Gruppen, "BTN_Neu").PerformClick();
                        Finde<CustomButton>(Gruppen, "BTN_Layer_Toggle").PerformClick();
                        foreach (string Name in new[] { "Graben", "Rohr" })
                            Aufrufen(Finde<Control>(Gruppen, "PNL_Layer").Controls.Cast<Label>().Single(l => l.Text == Name), "OnClick", EventArgs.Empty);
                        Finde<CustomButton>(Gruppen, "BTN_OK").PerformClick();
                    }, Fehler);
                    Finde<CustomButton>(Fenster, "BTN_Layer_Gruppieren").PerformClick();
                    Assert.Empty(Fehler);

                    // die Gruppe hat eine Kopfzeile, ihre Layer sind eingeklappt
                    Control Zeilen = Finde<Control>(Fenster, "PNL_Controls");
                    Assert.NotNull(Zeilen.Controls["Tiefbau"]);
                    Assert.Null(Zeilen.Controls["Graben"]);
                    Assert.NotNull(Zeilen.Controls["Strasse"]);
                    Finde<CustomButton>(Fenster, "BTN_OK").PerformClick();
                });
                Assert.True(File.Exists(Datei));

                // die Datei wird beim Öffnen gelesen
                File.WriteAllText(Datei, File.ReadAllText(Datei).Replace("Tiefbau", "Leitungen"));
                Ausfuehren<Layer>(() => Layer.Anzeigen(Plan, Verzeichnis, false, true), Fenster =>
                {
                    Danach("FRM_LayerGruppen", Gruppen =>
                    {
                        Finde<TextBox>(Gruppen, "TXT_Gruppe_Neu").Text = "Weg";
                        Finde<CustomButton>(Gruppen, "BTN_Neu").PerformClick();
                        Finde<CustomButton>(Gruppen, "BTN_Cancel").PerformClick();
                    }, Fehler);
                    Control Zeilen = Finde<Control>(Fenster, "PNL_Controls");
                    Assert.NotNull(Zeilen.Controls["Leitungen"]);
                    Assert.Null(Zeilen.Controls["Rohr"]);
                    Finde<CustomButton>(Fenster, "BTN_Layer_Gruppieren").PerformClick();
                    Assert.Empty(Fehler);

                    // Abbruch liest die gespeicherten Gruppen zurück: "Weg" ist verworfen
                    Danach("FRM_LayerGruppen", Gruppen =>
                    {
                        Assert.Equal(new[] { "Leitungen" }, Finde<Control>(Gruppen, "PNL_Gruppen").Controls.Cast<Control>().Select(l => l.Text));
                        Finde<CustomButton>(Gruppen, "BTN_Cancel").PerformClick();
                    }, Fehler);
                    Finde<CustomButton>(Fenster, "BTN_Layer_Gruppieren").PerformClick();
                    Assert.Empty(Fehler);
                    Finde<CustomButton>(Fenster, "BTN_OK").PerformClick();
                });
            }
            finally
            {
                Directory.Delete(Verzeichnis, true);
            }
        }

        [Fact]
        public void FarbenVerteilen_LegtJeFarbeEinenLayerAn_UndOrdnetDieObjekteZu()
        {
            vdDocument Plan = NeuePlan();
            var Figuren = new List<vdLine>();
            foreach (Color Farbe in new[] { Color.Red, Color.FromArgb(0, 0, 255), Color.Red })
            {
                vdLine Linie = new vdLine(Plan, new gPoint(0, 0), new gPoint(1, 1));
                Linie.PenColor = new vdColor(Farbe);
                Plan.Model.Entities.AddItem(Linie);
                Figuren.Add(Linie);
            }

            using (AuswahlNachFarben Sortieren = new AuswahlNachFarben())
                Assert.Same(Plan, Sortieren.FarbenVerteilen(Plan));

            vdLayer Rot = Plan.Layers.FindName("255_0_0"), Blau = Plan.Layers.FindName("0_0_255");
            Assert.Equal(Color.Red.ToArgb(), Rot.PenColor.SystemColor.ToArgb());
            Assert.Equal(new[] { Rot, Blau, Rot }, Figuren.Select(f => f.Layer));
        }

        [Theory]
        [InlineData("BTN_OK", true)]
        [InlineData("BTN_Cancel", false)]
        public void Textstil_SchriftUndHoehe_OKBehaeltAbbruchNimmtZurueck(string Knopf, bool Behalten)
        {
            vdDocument Plan = NeuePlan();
            vdTextstyle Stil = Plan.TextStyles.Add("Beschriftung");
            Stil.Height = 2.5;
            string Schrift = null;

            Ausfuehren<TextStyle>(() =>
            {
                using (TextStyle Fenster = new TextStyle(Plan, "de-DE"))
                    Fenster.ShowDialog();
            }, Fenster =>
            {
                Finde<ListBox>(Fenster, "LST_Style").SelectedItem = "Beschriftung";
                ListBox Schriften = Finde<ListBox>(Fenster, "LST_Font");
                Schriften.SelectedIndex = Schriften.Items.Count - 1;
                Schrift = ((Font)Schriften.SelectedItem).Name;
                Finde<CustomButton>(Fenster, "BTN_Groesse_Up").PerformClick();
                Finde<CustomButton>(Fenster, Knopf).PerformClick();
            });

            Assert.NotEqual("Arial", Schrift);
            Assert.Equal(Behalten ? Schrift : "Arial", Stil.FontFile);
            Assert.Equal(Behalten ? 2.75 : 2.5, Stil.Height);
        }

        [Theory]
        [InlineData("BTN_OK", DialogResult.OK, OsnapMode.MID | OsnapMode.CEN)]
        [InlineData("BTN_Abbruch", DialogResult.Cancel, OsnapMode.END | OsnapMode.MID)]
        public void Punktfang_ZeigtDenModusDesPlans_HakenSetzenIhn_AbbruchStelltZurueck(string Knopf, DialogResult Erwartet, OsnapMode Modus)
        {
            vdDocument Plan = NeuePlan();
            Plan.osnapMode = OsnapMode.END | OsnapMode.MID;
            DialogResult Ergebnis = DialogResult.None;
            string Liste = null;

            Ausfuehren<Punktfang>(() =>
            {
                using (Punktfang Fenster = new Punktfang(Plan, "de-DE"))
                {
                    Ergebnis = Fenster.ShowDialog();
                    Liste = Fenster.PunktfangListe;
                }
            }, Fenster =>
            {
                Assert.True(Finde<CheckBox>(Fenster, "CHK_EndPoint").Checked);
                Assert.True(Finde<CheckBox>(Fenster, "CHK_MidPoint").Checked);
                Assert.False(Finde<CheckBox>(Fenster, "CHK_Center").Checked);
                Finde<CheckBox>(Fenster, "CHK_Center").Checked = true;
                Finde<CheckBox>(Fenster, "CHK_EndPoint").Checked = false;
                Assert.Equal(OsnapMode.MID | OsnapMode.CEN, Plan.osnapMode);
                Finde<Button>(Fenster, Knopf).PerformClick();
            });

            Assert.Equal(Erwartet, Ergebnis);
            Assert.Equal(Modus, Plan.osnapMode);
            Assert.Equal(Modus.ToString(), Liste);
        }
    }
}
