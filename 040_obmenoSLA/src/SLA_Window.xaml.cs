/*
 * Runs a WPF assistant window in which the user picks a compactor from a fixed catalogue, and
 * optionally a plate and a layer thickness, then records measured points as a surface.
 * Set_Einstellungen merges the current choices into m_clVerdichter, refreshes the buttons and
 * raises Event_Aktion. The two record buttons set m_eMessMethode and call the MessungAktivieren
 * and MessungDeaktivieren delegates. The host then passes each point to SetPoint, which raises it
 * by the current Schüttlage, stores it and rebuilds the terrain model: a 10 m square plane for up
 * to three points, and a triangulation of all points after that. Protokoll, display, minimise and
 * close only report their state outward.
 */
using aldenor.GEO;
using obmeno.LizenzServer.Model;
using obmeno.WPF.OBMENO_Button;
using OBMENOLizenz;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using VectorDraw.Professional.vdObjects;

namespace obmeno.SLA
{
    /// <summary>
    /// Interaktionslogik für Geometrieerfassung.
    /// </summary>
    public partial class SLA_Window : Window
    {

        #region Euinteralisation
        /// <summary>
        /// Public delegate fields, not events, so the host assigns them directly; they are invoked
        /// without a null check, so each must be set before the matching button path runs.
        /// </summary>
        public EventHandler AssistentClose;
        public EventHandler MessungAktivieren;
        public EventHandler MessungDeaktivieren;
        public EventHandler ProtokollStatusChanged;

        public event EventHandler<Aktion> Event_Aktion;
        /// <summary>
        /// Raises Event_Aktion with the given action, and does nothing when no handler is attached.
        /// </summary>
        internal void Event(eAktion _eAktion)
        {
            if (Event_Aktion != null)
            {
                Event_Aktion(this, new Aktion(_eAktion));
            }
        }

        #endregion

        #region Felder

        /// <summary>
        /// Invariant culture everywhere below means values are shown and parsed with a decimal
        /// point, whatever the user's locale.
        /// </summary>
        private string m_csMeter = " m";
        private double m_dEinbau = 0; // zum Berechnen
        private Auswahlfenster m_clAuswahl = new Auswahlfenster();
        private CL_OBMENO_Verdichter m_clVerdichter = new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.None, 0, 0, 0, false);
        private List<Point3D> m_liPointsEinbaulage = new List<Point3D>();
        private List<Point3D> m_liPointsRohrscheitel = new List<Point3D>();
        private bool m_bProtokollIsOn = false;
        private bool m_bMinimized = false;
        private eMessungMethode m_eMessMethode = eMessungMethode.None;
        /// <summary>
        /// m_clNewDgm is the model being built for the latest point, and m_clAktDgm is the one
        /// currently shown; the old one is cleared before each rebuild.
        /// </summary>
        private aldenor.DGM_VD.CL_dorvoVioRAW m_clNewDgm = null;
        private aldenor.DGM_VD.CL_dorvoVioRAW m_clAktDgm = null;
        private aldenor.DGM.CL_melbeVik_App m_clDgmApp = null;
        private vdDocument m_vdDokument = null;
        private string m_csLayerSchüttlage = "OBMENO-SLA-Schuettlage";
        private string m_csLayerRohr = "OBMENO-SLA-Rohrscheitel";
        /// <summary>
        /// Minimum triangle height in the horizontal plane that the four-or-more-point branch of
        /// CreateEbene requires before it accepts a plane.
        /// </summary>
        private double m_nTest = 0.5;
        private bool m_bBenutzer_Platte = false;
        private bool m_bBenutzer_Schüttlage = false;
        private System.Globalization.CultureInfo m_clCultInfo = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// Holds a newly chosen compactor for exactly one Set_Einstellungen call; btn_AV_Click sets
        /// it and nulls it again right afterwards.
        /// </summary>
        private CL_OBMENO_Verdichter m_clNewAV = null;
        /// <summary>
        /// User-chosen plate, or null for the compactor's standard plate.
        /// </summary>
        private CL_OBMENO_VerdichterPlatte m_clPlatte = null;
        /// <summary>
        /// -1 is the sentinel for "no user value"; Set_Einstellungen then falls back to the
        /// thickness of the current plate.
        /// </summary>
        private double m_dSchüttlage = -1;
        private bool m_bDisableMessung = false;
        /// <summary>
        /// Its LizenzServer flag decides which of the two license checks CheckLizenz performs.
        /// </summary>
        private CL_UserConfig m_CL_UserConfig = CL_UserConfig.DeserializeXML(String.Empty);
        #endregion

        #region Properties

        /// <summary>
        /// Init when starting an aufnahme.
        /// </summary>
        public eMessungMethode MessMethode { get; set; }


        #endregion

        #region Methoden

        /// <summary>
        /// Initalisiert die Verwendung des Schüttlagenassistent  mit den angepassten Übersetzungen 
        /// </summary>
        public SLA_Window(aldenor.DGM.CL_melbeVik_App clDgmApp, vdDocument vdDokument, aldenor.Language.eAldenorLanguage eSprache)
        {
            this.InitializeComponent();
            m_clDgmApp = clDgmApp;
            m_vdDokument = vdDokument;
            
            // SetLanguage must run before Translate, because Translate reads the static language
            // settings that SetLanguage creates.
            SetLanguage(eSprache);
            this.Translate();
            obmenoButtonExtension.SetIsSelected(btn_Anzeige, true);
        }
        /// <summary>
        /// Nach Laden der XAML
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The window template must contain border_top and picOBMENO. Otherwise the cast
            // gives null and the handlers cannot be attached.
            System.Windows.Controls.DockPanel border_top = this.GetTemplateChild("border_top") as System.Windows.Controls.DockPanel;
            border_top.MouseLeftButtonDown += new MouseButtonEventHandler(lbl_Kopf_MouseLeftButtonDown);
            System.Windows.Controls.Image picOBMENO = this.GetTemplateChild("picOBMENO") as System.Windows.Controls.Image;
            picOBMENO.MouseLeftButtonDown += new MouseButtonEventHandler(picOBMENO_MouseLeftButtonDown);
        }
        /// <summary>
        /// Merges the shared template dictionary into this window's resources each time the window
        /// loads.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Uri uri = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
            Resources.MergedDictionaries.Add(new ResourceDictionary { Source = uri });

        }
        /// <summary>
        /// The license is re-checked every time the window becomes visible, including after
        /// btn_Mini_Click hid it, so the Protokoll button follows the current license state.
        /// </summary>
        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == true)
                CheckLizenz();
        }
        /// <summary>
        /// Acts only after the window was minimised through btn_Mini_Click; once it is back in the
        /// Normal state, the flag is cleared so later state changes are ignored.
        /// </summary>
        private void Window_StateChanged(object sender, EventArgs e)
        {
            if (m_bMinimized)
            {
                if (this.WindowState == System.Windows.WindowState.Normal)
                {
                    this.WindowState = System.Windows.WindowState.Normal;
                    m_bMinimized = false;
                }
            }
        }
        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Assistent_Close();
        }
        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
        /// <summary>
        /// A fresh selection dialog is built on each click and filled from a newly created
        /// catalogue list, so a selection cannot change the catalogue.
        /// </summary>
        private void btn_AV_Click(object sender, RoutedEventArgs e)
        {
            m_clAuswahl = null;
            m_clAuswahl = new Auswahlfenster();
            m_clAuswahl.AuswahlfensterLoad(Translate("ID_Anbauverdichter", "Anbauverdichter"), Get_List_AV(), Auswahlfenster.AuswahlArt.Verdichter);
            m_clAuswahl.ShowDialog();
            if (m_clAuswahl.DialogResult == true)
            {
                // The selected compactor is cloned, so later plate and thickness changes on
                // m_clVerdichter do not touch the dialog's object.
                m_clNewAV = m_clAuswahl.Auswahl_Verdichter.Clone();
                Set_Einstellungen();
                m_clNewAV = null; // sonst nicht veränderbar
            }
        }
        /// <summary>
        /// Works as a toggle. When a non-standard width is active, the click drops back to the
        /// standard plate without a dialog. Only when the standard width is active does it open the
        /// plate dialog; cancelling leaves m_clPlatte unchanged.
        /// </summary>
        private void btn_Platte_Click(object sender, RoutedEventArgs e)
        {
            if (!(m_clVerdichter.Aktuelle_Einstellungen.Breite == m_clVerdichter.StandardPlatte.Breite))
                m_clPlatte = null;
            else
            {
                m_clAuswahl = null;
                m_clAuswahl = new Auswahlfenster();
                m_clAuswahl.AuswahlfensterLoad(Translate("ID_Verdichterplatte", "Verdichterplatte"), m_clVerdichter, Auswahlfenster.AuswahlArt.Platte);
                m_clAuswahl.ShowDialog();
                if (m_clAuswahl.DialogResult == true)
                {
                    m_clPlatte = m_clAuswahl.Auswahl_VerdichterPlatte.Clone();
                }
            }
            Set_Einstellungen();

        }
        /// <summary>
        /// Works as a toggle like the plate button. A thickness that differs from the plate default
        /// is reset to the sentinel -1. Otherwise the numeric keypad asks for a value. A value
        /// equal to the plate default counts as "not set", so the next click opens the keypad
        /// again.
        /// </summary>
        private void txt_Schüttlage_Click(object sender, RoutedEventArgs e)
        {
            if (!(m_clVerdichter.Aktuelle_Einstellungen.Schüttlage == m_clVerdichter.AktuellePlatte.Schüttlage))
                m_dSchüttlage = -1;
            else
            {
                System.Windows.Forms.TextBox clTextbox = new System.Windows.Forms.TextBox();
                clTextbox.Text = String.Format(m_clCultInfo, "{0:F2}", m_dSchüttlage);

                using (EvraRio.TastaturNum clForm = new EvraRio.TastaturNum(clTextbox))
                {
                    clForm.ShowDialog();
                    if (clForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        // If parsing fails, TryParse writes 0 into m_dSchüttlage. Since 0 is not
                        // the -1 sentinel, Set_Einstellungen then applies 0, which disables the
                        // Einbaulage button.
                        double.TryParse(clTextbox.Text, System.Globalization.NumberStyles.Any, m_clCultInfo, out m_dSchüttlage);
                    }
                }
            }
            Set_Einstellungen();
        }
        /// <summary>
        /// Central refresh that every setting change and DisableMessungen go through. It resolves
        /// the plate, then the thickness, then the labels and the measurement button, and finally
        /// raises AnythingChange so the host can re-read the Info properties.
        /// </summary>
        private void Set_Einstellungen()
        {
            CL_OBMENO_Verdichter clOldVerdichter = m_clVerdichter.Clone();
            // Replaces the compactor only when btn_AV_Click has just provided a new one; all other
            // callers keep the current object and only re-derive its settings.
            if (m_clNewAV != null)
                m_clVerdichter = m_clNewAV;

            // Plattenbreite
            btn_Platte.IsEnabled = m_clVerdichter.WA;
            // Only compactors whose WA flag is set allow plate selection, so any chosen plate is
            // discarded when switching to one without it.
            if (m_clVerdichter.WA == false)
                m_clPlatte = null; // Standardbreite
            else if (m_clPlatte != null)
            {
                // A chosen plate equal to the standard plate is stored as null, so the UI shows it
                // as the standard and not as a user choice.
                if (m_clPlatte.Equals(m_clVerdichter.StandardPlatte))
                    m_clPlatte = null;// Standardbreite
                else
                {
                    // After a compactor change, the chosen plate is matched by width and type
                    // against the new compactor's WA_Platten list. When there is a match, that
                    // list entry replaces the old object; when there is none, the old plate is
                    // kept as it is.
                    CL_OBMENO_VerdichterPlatte clPlatte = m_clVerdichter.WA_Platten.Find(x => (x.Breite == m_clPlatte.Breite) && (x.eTyp == m_clPlatte.eTyp));
                    if (clPlatte != null)
                        m_clPlatte = clPlatte;
                }
            }

            if (m_clPlatte != null)
            {
                // The plate is cloned, so edits to the compactor's current plate do not write back
                // into m_clPlatte or the WA_Platten list.
                m_clVerdichter.AktuellePlatte = m_clPlatte.Clone();
                m_clVerdichter.Aktuelle_Einstellungen.Breite = m_clPlatte.Breite;
                m_clVerdichter.Aktuelle_Einstellungen.Länge = m_clPlatte.Länge;
                m_clVerdichter.Aktuelle_Einstellungen.eTyp = m_clPlatte.eTyp;
                obmenoButtonExtension.SetIsSelected(btn_Platte, true);
                btn_Platte.Content = String.Format(m_clCultInfo, "{0}", m_clVerdichter.Aktuelle_Einstellungen.Typ);
            }
            else
            {
                m_clVerdichter.AktuellePlatte = m_clVerdichter.StandardPlatte;
                m_clVerdichter.Aktuelle_Einstellungen.Breite = m_clVerdichter.StandardPlatte.Breite;
                m_clVerdichter.Aktuelle_Einstellungen.Länge = m_clVerdichter.StandardPlatte.Länge;
                m_clVerdichter.Aktuelle_Einstellungen.eTyp = m_clVerdichter.StandardPlatte.eTyp;
                obmenoButtonExtension.SetIsSelected(btn_Platte, false);
                // For the standard plate, the label uses the type text up to its last underscore
                // plus the width. For example, a Typ of "A_B" with a width of 0.64 gives "A: 0.64
                // m". Typ must contain an underscore, or Substring gets a length of -1 and throws.
                btn_Platte.Content = String.Format(m_clCultInfo, "{0}: {1:F2} m", m_clVerdichter.Aktuelle_Einstellungen.Typ.Substring(0, m_clVerdichter.Aktuelle_Einstellungen.Typ.LastIndexOf("_")), m_clVerdichter.Aktuelle_Einstellungen.Breite);
            }
            // Schüttlage
            if (m_dSchüttlage != -1)
            {
                // A user value (anything except -1) overrides the plate's default thickness and
                // marks the button as selected.
                m_clVerdichter.Aktuelle_Einstellungen.Schüttlage = m_dSchüttlage;
                obmenoButtonExtension.SetIsSelected(txt_Schüttlage, true);
                txt_Schüttlage.Content = String.Format(m_clCultInfo, "{0:F2} m", m_clVerdichter.Aktuelle_Einstellungen.Schüttlage);
            }
            else
            {
                m_clVerdichter.Aktuelle_Einstellungen.Schüttlage = m_clVerdichter.AktuellePlatte.Schüttlage;
                obmenoButtonExtension.SetIsSelected(txt_Schüttlage, false);
                // A fallback thickness of exactly 0 is shown as "no value" instead of "0.00 m".
                if (m_clVerdichter.Aktuelle_Einstellungen.Schüttlage == 0)
                    txt_Schüttlage.Content = Translate("ID_KA", "Keine Angabe");
                else
                    txt_Schüttlage.Content = String.Format(m_clCultInfo, "{0:F2} m", m_clVerdichter.Aktuelle_Einstellungen.Schüttlage);
            }

            // AV
            if (m_clVerdichter.eTyp != CL_OBMENO_Verdichter.eAV_Typ.None)
                btn_AV.Content = m_clVerdichter.eTyp.ToString();
            
            // Recording the finished layer needs a positive thickness, because Set_Point adds it
            // to every point's height. With 0 or a negative value, or while the host has disabled
            // measurements, the button stays off.
            if (m_clVerdichter.Aktuelle_Einstellungen.Schüttlage > 0)
            {
                if (m_bDisableMessung == false)
                    btn_Einbaulage_aufnehmen.IsEnabled = true;
                else
                    btn_Einbaulage_aufnehmen.IsEnabled = false;
            }
            else
            {
                btn_Einbaulage_aufnehmen.IsEnabled = false;
            }
            Event(eAktion.AnythingChange);
        }
        private void btn_Info_Click(object sender, RoutedEventArgs e)
        {
            Infofenster frmInfo = new Infofenster(m_eAldenorLanguage);
            if (frmInfo.ShowIsMeaningful)
                frmInfo.Show();
        }
        /// <summary>
        /// The Protokoll button is enabled only by a valid license. The server path uses the
        /// executing assembly's version, and the local path uses the entry assembly's version.
        /// </summary>
        private void CheckLizenz()
        {
            if (m_CL_UserConfig.LizenzServer)
            {
                if (LizenzServer_Model.Instance.Check_Lizenz(eProgram.OBMENO_Schüttlagenassistent, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, m_eAldenorLanguage))
                    btn_Protokoll.IsEnabled = true;
                else
                    btn_Protokoll.IsEnabled = false;
            }
            else
            {
                // Status values not listed in the switch leave the button's current enabled state
                // unchanged.
                switch (Lizenz.WelcheLizenz(LizenzProdukte.OBMENO_SLA, System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString()))
                {
                    case LizenzStatus.Lizenz_Demo:
                    case LizenzStatus.Lizenz_Nichts:
                        btn_Protokoll.IsEnabled = false;
                        break;

                    case LizenzStatus.Lizenz_Vollversion:
                    case LizenzStatus.Lizenz_Protokoll:
                        btn_Protokoll.IsEnabled = true;
                        break;
                }
            }

        }
        /// <summary>
        /// This button is driven by the IsSelect flag for starting and by IsSelected for stopping.
        /// Starting clears Einbaulage's IsSelect and empties this method's point list after
        /// measurement is activated. A second click always resets the method to None.
        /// </summary>
        private void btn_Rohrscheitel_aufnehmen_Click(object sender, RoutedEventArgs e)
        {
            if (!obmenoButtonExtension.GetIsSelect(btn_Rohrscheitel_aufnehmen))
            {
                obmenoButtonExtension.SetIsSelect(btn_Rohrscheitel_aufnehmen, true);  // wichtig für "Messung deaktiv"
                obmenoButtonExtension.SetIsSelect(btn_Einbaulage_aufnehmen, false);
                m_eMessMethode = eMessungMethode.Rohrscheitel;
                Messung_Aktivieren();
                m_liPointsRohrscheitel.Clear();
            }
            else
            {
                // When IsSelected is still set on this button, only the method is reset and the
                // deactivate delegate is not called.
                m_eMessMethode = eMessungMethode.None;
                // ausgeschaltet
                if (!obmenoButtonExtension.GetIsSelected(btn_Rohrscheitel_aufnehmen))
                {
                    Messung_deaktivieren();
                    // With recorded Einbaulage points, the button is left marked as selected;
                    // otherwise its IsSelect flag is cleared so the next click starts a new
                    // recording.
                    if (m_liPointsEinbaulage.Count > 0)
                        obmenoButtonExtension.SetIsSelected(btn_Rohrscheitel_aufnehmen, true);
                    else
                        obmenoButtonExtension.SetIsSelect(btn_Rohrscheitel_aufnehmen, false);
                }
            }
        }
        /// <summary>
        /// Toggles on the IsSelected flag. Starting discards earlier Einbaulage points before
        /// measurement is activated, so a restart begins a new surface.
        /// </summary>
        private void btn_Einbaulage_aufnehmen_Click(object sender, RoutedEventArgs e)
        {
            if (!obmenoButtonExtension.GetIsSelected(btn_Einbaulage_aufnehmen))
            {
                obmenoButtonExtension.SetIsSelected(btn_Einbaulage_aufnehmen, true); // wichtig für "Messung deaktiv"
                m_eMessMethode = eMessungMethode.Schüttlage;
                // Locks the thickness while points are collected, because Set_Point adds the
                // current thickness to each new point; a change in between would give points
                // different offsets.
                txt_Schüttlage.IsEnabled = false;
                m_liPointsEinbaulage.Clear();
                Messung_Aktivieren();
            }
            else
            {
                obmenoButtonExtension.SetIsSelected(btn_Einbaulage_aufnehmen, false);               
                m_eMessMethode = eMessungMethode.None;
                txt_Schüttlage.IsEnabled = true;
                Messung_deaktivieren();
            }
        }
        /// <summary>
        /// Toggles the protocol state and reports it through Event_Aktion; m_bProtokollIsOn is then
        /// read back from the button, so the flag and the button cannot drift apart.
        /// </summary>
        private void btn_Protokoll_Click(object sender, RoutedEventArgs e)
        {
            if (m_bProtokollIsOn)
            {
                obmenoButtonExtension.SetIsSelected(btn_Protokoll, false);
                Event(eAktion.ProtokollOFF);
            }
            else
            {
                obmenoButtonExtension.SetIsSelected(btn_Protokoll, true);
                Event(eAktion.ProtokollON);
            }
            m_bProtokollIsOn = obmenoButtonExtension.GetIsSelected(btn_Protokoll);
        }
        /// <summary>
        /// Toggles the visualisation, reports VisuON or VisuOFF, and swaps the eye icon to match
        /// the new selection state.
        /// </summary>
        private void btn_Anzeige_Click(object sender, RoutedEventArgs e)
        {
            if (obmenoButtonExtension.GetIsSelected(btn_Anzeige))
            {
                obmenoButtonExtension.SetIsSelected(btn_Anzeige, false);
                Event(eAktion.VisuOFF);
            }
            else
            {
                obmenoButtonExtension.SetIsSelected(btn_Anzeige, true);
                Event(eAktion.VisuON);
            }
            SetImage_BTNAnzeige(obmenoButtonExtension.GetIsSelected(btn_Anzeige));
        }

        private void SetImage_BTNAnzeige(bool Status)
        {
            if (Status)
                img_btn_Anzeige.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/OBMENO-SLA;component/Images/visibility_on.png"));
            else
                img_btn_Anzeige.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/OBMENO-SLA;component/Images/visibility_off.png"));
        }
        /// <summary>
        /// Resets both record buttons on both flags, drops all collected points, returns to no
        /// measurement and unlocks the thickness. The host is then told to stop measuring, and the
        /// two drawing layers are removed from the document.
        /// </summary>
        private void btn_Schuttlage_neu_Click(object sender, RoutedEventArgs e)
        {
            obmenoButtonExtension.SetIsSelect(btn_Einbaulage_aufnehmen, false); // für alle Fälle
            // löschen der visualisierung
            obmenoButtonExtension.SetIsSelected(btn_Einbaulage_aufnehmen, false);
            obmenoButtonExtension.SetIsSelect(btn_Rohrscheitel_aufnehmen, false); // für alle Fälle
            obmenoButtonExtension.SetIsSelected(btn_Rohrscheitel_aufnehmen, false);
            // löschen der Messtechnik
            m_liPointsEinbaulage.Clear();
            m_liPointsRohrscheitel.Clear();
            m_eMessMethode = eMessungMethode.None;
            txt_Schüttlage.IsEnabled = true;

            Messung_deaktivieren();

            aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(m_csLayerSchüttlage, m_vdDokument);
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(m_csLayerRohr, m_vdDokument);

        }
        private void btn_Fertig_Click(object sender, RoutedEventArgs e)
        {
            Assistent_Close();
        }

        /// <summary>
        /// Hides the window instead of closing it, so settings and collected points survive until
        /// it is shown again.
        /// </summary>
        private void btn_Mini_Click(object sender, RoutedEventArgs e)
        {
            m_bMinimized = true;
            Event(eAktion.Mini);

            Hide();
        }
        /// <summary>
        /// Turns the protocol off before notifying the host and closing. A host reacting to the
        /// close has therefore already received ProtokollOFF.
        /// </summary>
        public void Assistent_Close()
        {
            Event(eAktion.ProtokollOFF);
            // The sender passed is a new object, not this window, so handlers cannot identify the
            // window from the sender.
            AssistentClose(new Object(), EventArgs.Empty);
            Close();
        }
        private void Messung_Aktivieren()
        {
            MessungAktivieren(new Object(), EventArgs.Empty);
        }
        private void Messung_deaktivieren()
        {
            MessungDeaktivieren(new Object(), EventArgs.Empty);
        }
        /// <summary>
        /// Builds a four-corner surface from one, two or three measured points (more go through an
        /// adjusted plane) and triangulates it into a new model. When no valid corners can be
        /// found, nothing is drawn and the current model stays as it is.
        /// </summary>
        private void CreateEbene(string Layer, List<Point3D> List)
        {
            // Half edge length of the square, so the corners lie 5 units either side of the
            // centre, giving a 10 x 10 square.
            double nGröße = 5; // Halbe Gitterweite => 1: 2m x 2m, 2: 4m x 4m
            bool bGültig = false;
            Point3D P1 = new Point3D();
            Point3D P2 = new Point3D();
            Point3D P3 = new Point3D();
            Point3D P4 = new Point3D();
            m_clNewDgm = new aldenor.DGM_VD.CL_dorvoVioRAW(m_clDgmApp, m_vdDokument);

            switch (List.Count)
            {
                // With a single point, the square is level at that point's height and centred on
                // it. For example, (100, 200, 3) gives corners from (95, 195, 3) to (105, 205, 3).
                case 1:
                    P1 = new Point3D(List[0].X - nGröße, List[0].Y - nGröße, List[0].Z);
                    P2 = new Point3D(List[0].X - nGröße, List[0].Y + nGröße, List[0].Z);
                    P3 = new Point3D(List[0].X + nGröße, List[0].Y - nGröße, List[0].Z);
                    P4 = new Point3D(List[0].X + nGröße, List[0].Y + nGröße, List[0].Z);
                    bGültig = true;
                    break;

                // Two points do not define a plane, so a third is made from the second point by an
                // offset of 20 in the direction angle of the first-to-second line plus 100 (a
                // right angle if the angle is in gon).
                case 2:
                    List<Point3D> liPoint = new List<Point3D>();
                    foreach (Point3D Point in List)
                    {
                        liPoint.Add(Point);
                    }
                    // zweiten Punkt festlegen
                    double Winkel = aldenorGeo.Richtungswinkel(liPoint[0], liPoint[1]);
                    Point3D NewPoint = new Point3D(liPoint[1]);
                    NewPoint.AddOffset2D_RiWklGon(Winkel + 100, 20);
                    liPoint.Add(NewPoint);

                    aldenor.GEO.Ebene clEbene = new aldenor.GEO.Ebene(liPoint);

                    // The square is centred on the midpoint of the two measured points, and each
                    // corner takes its height from the plane. For example, points at (0, 0) and
                    // (4, 0) give the centre (2, 0) and corners from (-3, -5) to (7, 5).
                    Point3D Middel = new Point3D((liPoint[0].X + liPoint[1].X) / 2, (liPoint[0].Y + liPoint[1].Y) / 2, 0);

                    P1 = new Point3D(Middel.X - nGröße, Middel.Y - nGröße, 0);
                    P2 = new Point3D(Middel.X - nGröße, Middel.Y + nGröße, 0);
                    P3 = new Point3D(Middel.X + nGröße, Middel.Y + nGröße, 0);
                    P4 = new Point3D(Middel.X + nGröße, Middel.Y - nGröße, 0);

                    P1.Z = clEbene.Height(P1);
                    P2.Z = clEbene.Height(P2);
                    P3.Z = clEbene.Height(P3);
                    P4.Z = clEbene.Height(P4);

                    bGültig = true;
                    break;

                // Three points are used only if they are not on one line; collinear points leave
                // bGültig false, so no surface is drawn for this point.
                case 3:
                    List<Point3D> liPoint1 = new List<Point3D>();
                    Point3D PointNeu1 = new Point3D();
                    foreach (Point3D Point in List)
                    {
                        PointNeu1 = new Point3D(Point.X, Point.Y, Point.Z);
                        liPoint1.Add(PointNeu1);
                    }
                    if (CheckPointsToLine(liPoint1[0], liPoint1[1], liPoint1[2]))
                    {
                        aldenor.GEO.Ebene clEbene1 = new aldenor.GEO.Ebene(liPoint1);
                        // The square is centred on the centroid of the three points, and its
                        // corner heights come from the plane through them.
                        Point3D Middel1 = new Point3D((liPoint1[0].X + liPoint1[1].X + liPoint1[2].X) / 3, (liPoint1[0].Y + liPoint1[1].Y + liPoint1[2].Y) / 3, 0);

                        P1 = new Point3D(Middel1.X - nGröße, Middel1.Y - nGröße, 0);
                        P2 = new Point3D(Middel1.X - nGröße, Middel1.Y + nGröße, 0);
                        P3 = new Point3D(Middel1.X + nGröße, Middel1.Y + nGröße, 0);
                        P4 = new Point3D(Middel1.X + nGröße, Middel1.Y - nGröße, 0);

                        P1.Z = clEbene1.Height(P1);
                        P2.Z = clEbene1.Height(P2);
                        P3.Z = clEbene1.Height(P3);
                        P4.Z = clEbene1.Height(P4);
                        bGültig = true;
                    }
                    break;

                // For four or more points, each run of three consecutive points is tested from the
                // end of the list towards the start. A single non-collinear triple whose height
                // exceeds m_nTest is enough to set bGültig, and later triples never reset it.
                default:
                    List<Point3D> liPoint2 = new List<Point3D>();
                    Point3D PointNeu2 = new Point3D();
                    foreach (Point3D Point in List)
                    {
                        PointNeu2 = new Point3D(Point.X, Point.Y, Point.Z);
                        liPoint2.Add(PointNeu2);
                    }

                    int nStart = liPoint2.Count - 3;
                    for (int i = nStart; i >= 0; i--)
                    {
                        if (CheckPointsToLine(liPoint2[i], liPoint2[i + 1], liPoint2[i + 2]))
                        {
                            // Test der Dreiecke auf zu grosse flächen
                            if (CheckDreieckHöhe(liPoint2[i], liPoint2[i + 1], liPoint2[i + 2]) > m_nTest)
                                bGültig = true;// auf zu große Flächen getestet und keine gefunden
                        }
                    }


                    //bestimmt eine Ebene um die P1.Z, P2.Z, P3.Z zu suchen
                    AdjustedPlane.PlaneAdjusted ebene = new AdjustedPlane.PlaneAdjusted(nGröße, liPoint2.ToArray());

                    // Vier bestimmen
                    int i1 = 1;
                    // The corners are taken in the order Get4 returns them; a fifth or later point
                    // would be ignored.
                    foreach (Point3D PointNeu in ebene.Get4())
                    {
                        switch (i1)
                        {
                            case 1:
                                P1 = PointNeu;
                                break;
                            case 2:
                                P2 = PointNeu;
                                break;
                            case 3:
                                P3 = PointNeu;
                                break;
                            case 4:
                                P4 = PointNeu;
                                break;
                        }
                        i1++;
                    }
                    break;
            }
            // The four corners are added under the names "1" to "4". The shown model is cleared
            // before the triangulation result is known, so when triangulation fails m_clNewDgm is
            // dropped and no new model replaces the cleared one.
            if (bGültig)
            {
                // alle getestet und valide => ebene erzeugung
                int nR = -1;
                m_clNewDgm.Punkte.AddNewPunkt(P1, "1", ref nR);
                m_clNewDgm.Punkte.AddNewPunkt(P2, "2", ref nR);
                m_clNewDgm.Punkte.AddNewPunkt(P3, "3", ref nR);
                m_clNewDgm.Punkte.AddNewPunkt(P4, "4", ref nR);

                if (m_clAktDgm != null)
                    m_clAktDgm.Clear();
                if (m_clNewDgm.DoTriangulation(false) == false)
                    m_clNewDgm = null;
                else
                {
                    m_clAktDgm = m_clNewDgm;
                    aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(Layer, true, m_vdDokument);
                }
            }
        }
        /// <summary>
        /// Triangulates all collected points into a new model. The old model is cleared first, the
        /// new one becomes current only when triangulation succeeds, and the layer is then frozen.
        /// </summary>
        private void CreateDGM(string Layer, List<Point3D> List)
        {
            // DGMAlt
            int i = 0;

            m_clNewDgm = new aldenor.DGM_VD.CL_dorvoVioRAW(m_clDgmApp, m_vdDokument);
            // DGMNeu
            foreach (Point3D P1 in List)
            {
                // Each point is added with nR reset to -1 before the call; the name passed comes
                // from i.
                int nR = -1;
                m_clNewDgm.Punkte.AddNewPunkt(P1, i.ToString(), ref nR);
            }

            if (m_clAktDgm != null)
                m_clAktDgm.Clear();
            if (m_clNewDgm.DoTriangulation(false) == false)
                m_clNewDgm = null;
            else
            {
                m_clAktDgm = m_clNewDgm;
                aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(Layer, true, m_vdDokument);
            }
        }
        /// <summary>
        /// Liegen die drei Punkte nicht auf einer Linie?
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="P3"></param>
        /// <returns></returns>
        private bool CheckPointsToLine(Point3D P1, Point3D P2, Point3D P3)
        {
            // Twice the signed area of the triangle in the XY plane, which is 0 for collinear
            // points. For example, (0,0), (1,1), (2,2) gives 0 + 2 - 0 + 0 - 2 = 0. Coinciding
            // points also give 0, so a true result guarantees distinct points.
            double A = P1.X * P2.Y * 1 - P1.X * P3.Y * 1 + P2.X * P3.Y * 1 - P2.X * P1.Y * 1 + P3.X * P1.Y * 1 - P3.X * P2.Y * 1;
            // Kollinearitätsoperator = 0 auf der Linie
            if (A == 0)
                return false; // Punkte auf einer geraden
            // The test compares with exact zero, so nearly collinear points that leave a tiny
            // rounding remainder count as not on one line.
            return true;
        }
        /// <summary>
        /// Berechent die richtige Dreieckshöhe
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="P3"></param>
        /// <returns></returns>
        private double CheckDreieckHöhe(Point3D P1, Point3D P2, Point3D P3)
        {
            // Side lengths in the XY plane: a is P1 to P3, b is P2 to P3, and c is the base from
            // P1 to P2.
            double a = Math.Sqrt(Math.Pow(P1.X - P3.X, 2) + Math.Pow(P1.Y - P3.Y, 2));
            double b = Math.Sqrt(Math.Pow(P2.X - P3.X, 2) + Math.Pow(P2.Y - P3.Y, 2));
            double c = Math.Sqrt(Math.Pow(P1.X - P2.X, 2) + Math.Pow(P1.Y - P2.Y, 2));
            // q is the length of P1-P3 projected onto the base (law of cosines), and ha is the
            // height of P3 over the base by Pythagoras. For example, P1 (0,0), P2 (4,0), P3 (1,3)
            // gives q = (16 + 10 - 18) / 8 = 1 and ha = √9 = 3. Callers first check
            // non-collinearity, which keeps c from being 0.
            double q = (Math.Pow(c, 2) + Math.Pow(a, 2) - Math.Pow(b, 2)) / (2 * c);
            double ha = Math.Sqrt(Math.Pow(a, 2) - Math.Pow(q, 2));
            return ha;
        }
        /// <summary>
        /// Entry point for the host's measured points. With no active method it returns null and
        /// stores nothing; otherwise it returns the model rebuilt from the active method's list.
        /// </summary>
        public aldenor.DGM_VD.CL_dorvoVioRAW SetPoint(Point3D Point)
        {
            switch (m_eMessMethode)
            {
                case eMessungMethode.None:
                    return null;
                case eMessungMethode.Rohrscheitel:
                    m_clAktDgm = Set_Point(Point, m_liPointsRohrscheitel);
                    break;
                case eMessungMethode.Schüttlage:
                    m_clAktDgm = Set_Point(Point, m_liPointsEinbaulage);
                    break;
            }
            return m_clAktDgm;
        }
        /// <summary>
        /// Raises the point by the current thickness and adds it to the given list. Up to three
        /// stored points produce a plane through CreateEbene, and more produce a full triangulation
        /// through CreateDGM. Both draw on the Schüttlage layer name.
        /// </summary>
        private aldenor.DGM_VD.CL_dorvoVioRAW Set_Point(Point3D newPoint, List<Point3D> List)
        {
            m_clNewDgm = null;
            Point3D _Point = newPoint;
            // Adds the layer thickness to the measured height. For example, a point measured at Z
            // 12.00 with a thickness of 0.30 is stored at 12.30.
            _Point.Z = _Point.Z + m_clVerdichter.Aktuelle_Einstellungen.Schüttlage;

            // The branch is picked by the number of points already stored in the list that
            // receives the point, so fewer than three stored points give a 10 m square plane and
            // more give a triangulated surface.
            switch (List.Count)
            {
                case 0:
                case 1:
                case 2:
                    List.Add(_Point); // noch nicht genügend Punkte
                    // als Ebene visualisieren
                    CreateEbene(m_csLayerSchüttlage, List);
                    break;
                default:
                    List.Add(_Point); // genügend für ein DGM
                    // als DGM visualisieren  
                    CreateDGM(m_csLayerSchüttlage, List);
                    break;
            }
            return m_clAktDgm;
        }

        /// <summary>
        /// Read-only view of the active measurement method, which the record buttons and the reset
        /// button set.
        /// </summary>
        public eMessungMethode MessungMethode
        {            
            get { return m_eMessMethode; }
        }

        /// <summary>
        /// The Info properties read the merged settings of m_clVerdichter, so they reflect the
        /// latest Set_Einstellungen run.
        /// </summary>
        public string InfoVerdichter
        {
            get
            {
                return m_clVerdichter.eTyp.ToString();
            }
        }
        public double InfoPlattenbreite
        {
            get
            {
                return m_clVerdichter.Aktuelle_Einstellungen.Breite;
            }
        }
        public double InfoPlattenlaenge
        {
            get
            {
                return m_clVerdichter.Aktuelle_Einstellungen.Länge;
            }
        }
        public double InfoSchüttlage
        {
            get
            {
                return m_clVerdichter.Aktuelle_Einstellungen.Schüttlage;
            }
        }       


        #region Keene Nachrichtenbox, die GuiPrinzip

        /// <summary>
        /// Write-only switch used by the host. Setting it re-runs Set_Einstellungen right away, so
        /// the Einbaulage button is enabled or disabled immediately.
        /// </summary>
        public bool DisableMessungen
        {
            set
            {
                m_bDisableMessung = value;
                Set_Einstellungen();
            }
        }


        #endregion

        #endregion
        #region Sprache
        /// <summary>
        /// Static, so every instance of this window shares one language setting, and the last
        /// SetLanguage call wins.
        /// </summary>
        private static aldenor.Language.CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings;
        public static aldenor.Language.eAldenorLanguage m_eAldenorLanguage;
        /// <summary>
        /// Fills all fixed labels and button texts in the current language. Set_Einstellungen later
        /// overwrites the AV, plate and thickness texts with the actual values.
        /// </summary>
        private void Translate()
        {
            Title = Translate("ID_SLA", "OBMENO-Schüttlagenassistent");

            lbl_Verdichter.Content = Translate("ID_Verdichter", "Verdichter");
            btn_AV.Content = Translate("ID_VerdichterWählen", "Verdichter wählen");

            lbl_Platte.Content = Translate("ID_Plattenbreite", "Plattenbreite");
            btn_Platte.Content = Translate("ID_Standard", "Standard");

            lbl_Schüttlage.Content = Translate("ID_Schuettlage", "Schüttlage (m):");
            txt_Schüttlage.Content = Translate("ID_KA", "Keine Angabe");

            txt_Info.Text = Translate("ID_InfoText", "Die richtige Schüttlage und der Wassergehalt sind zu prüfen!");

            txt_btn_Rohrscheitel_aufnehmen.Text = Translate("ID_Rohrscheitel", "Rohrscheitel aufnehmen");
            txt_btn_Einbaulage_aufnehmen.Text = Translate("ID_Einbaulage", "fertige Einbaulage aufnehmen");
            txt_btn_Protokoll.Text = Translate("ID_Protokoll", "Protokoll");
        }

        /// <summary>
        /// Looks up a text through the static settings, so SetLanguage must have run first;
        /// otherwise the field is still null.
        /// </summary>
        internal static string Translate(string Key, string Value)
        {
           return  m_cl_aldenorLanguageSettings.Translate(Key, Key);
        }
        /// <summary>
        /// Loads the SLA translation resources for the given language through the shared
        /// translation instance and stores the language for the info window and the license checks.
        /// </summary>
        private static void SetLanguage(aldenor.Language.eAldenorLanguage eSprache)
        {
            obmeno.Util.ITranslation clTranslation = obmeno.Util.Translation.Instance;
            m_cl_aldenorLanguageSettings = clTranslation.Init("SLA", obmeno.SLA.Properties.Resources.aldenorOBMENO_Resources_SLA, eSprache);
            m_eAldenorLanguage = eSprache;
        }
        #endregion
        #region GlobaleMethoden
        #region Verdichter
        /// <summary>
        /// A new catalogue list is built on each call, so changes made through the selection dialog
        /// never alter later listings.
        /// </summary>
        private static List<CL_OBMENO_Verdichter> Get_List_AV()
        {
            // alle vorhanden Möglichkeiten für die Anzeige 
            List<CL_OBMENO_Verdichter> liVerdichter = new List<CL_OBMENO_Verdichter>
            {
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V3_mini, 0.29, 0.29, 0.25, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V3, 0.36, 0.29, 0.3, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V4, 0.44, 0.29, 0.4, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V6, 0.64, 1.106, 0.6, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V6_WA, 0.64, 1.106, 0.6, true),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V7, 0.74, 0.29, 0.7, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V7_X2, 0.74, 0.29, 0.4, true),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V7_city, 0.74, 0.29, 0.35, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V7_city_X2, 0.74, 0.29, 0.2, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V8, 0.8, 1.287, 0.8, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V8_X2, 0.8, 1.287, 0.4, true),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V8_WA, 0.8, 1.287, 0.8, true),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V10, 1, 1.287, 1, false),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_V10_WA, 1, 1.287, 1, true),
                new CL_OBMENO_Verdichter(CL_OBMENO_Verdichter.eAV_Typ.OBMENO_US_8_2, 0.25, 0.29, 0.3, false)
            };
            return liVerdichter;
        }
        #endregion
        #endregion

        private enum eChange { Verdichter, Platte, Schüttlage }
    }
}
