/*
 * Sidebar that steps the user through creating a plane or a DGM. m_eMenu records the current step.
 * Each Navigate_ method creates or reuses a page and shows it in Frame_Anzeige, or empties the
 * frame while the user picks or measures in the drawing; it then enables back and sets or hides
 * the instruction banner. Points and lines from the drawing arrive through SetPoint and SetLine,
 * which route them by m_eMenu to the Final pages; the inclined-plane Final page's GetIndexStatus
 * then selects the next prompt or step. btn_Back_Click walks back through the steps, sometimes
 * removing the last collected point, and actions reach subscribers through DoAction and
 * Event_DoAktion. The language settings are static and are set by the constructor before any
 * translation.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using aldenor.DGM;
using aldenor.Language;
using obmeno.Util;
using EvraRio;
using obmeno.PaL;
using aldenor.GEO;
using VectorDraw.Professional.vdObjects;
using Forms = System.Windows.Forms;

namespace obmeno.DGM
{
    /// <summary>
    /// Interaktionslogik für SideBarNeu.xaml
    /// </summary>
    public partial class SideBarNeu : UserControl
    {


        #region "Delegates"

        #region Do Action
        /// <summary>
        /// Raised only by DoAction. Subscribers receive the requested eDoAktion (for example DGM,
        /// Close or CancelAktion) wrapped in a DoAktion argument.
        /// </summary>
        public event EventHandler<DoAktion> Event_DoAktion;

        #endregion
        #endregion

        #region "ENUM"
        public enum eDialogResult
        {
            None = 0,
            Cancel,
            DGM,
        }
        /// <summary>
        /// Current step of the sidebar. btn_Back_Click decides where Back leads from this value,
        /// and SetPoint and SetLine decide where incoming geometry goes. The _Final values are set
        /// only by Navigate_EbeneSchief_Final.
        /// </summary>
        internal enum eMenu
        {
            Neu = 0,
            Neu_Ebene,
            Neu_Ebene_Horizontal,
            Neu_Ebene_Horizontal_Eingeben,
            Neu_Ebene_Horizontal_Auswählen,
            Neu_Ebene_Horizontal_Aufnehmen,

            Neu_Ebene_Schief,
            Neu_Ebene_Schief_Punkt,
            Neu_Ebene_Schief_Punkt_Final,
            Neu_Ebene_Schief_Linie,
            Neu_Ebene_Schief_Linie_Final,
            Neu_Ebene_Schief_Frei,
            Neu_Ebene_Schief_Frei_Final,
        }

        #endregion

        #region "Member"
        /// <summary>
        /// Neu, Ebene, Ebene_Horizontal and Ebene_Schief are created on their first visit and then
        /// reused. m_clEbeneHorizontalFinal is rebuilt on every horizontal sub-step, and
        /// m_clEbeneSchiefAuswahl is discarded each time Navigate_EbeneSchief runs.
        /// </summary>
        internal Neu m_clNeu = null;
        internal Ebene m_clEbene = null;
        internal Ebene_Horizontal m_clEbeneHorizontal = null;
        internal Ebene_Horizontal_Final m_clEbeneHorizontalFinal = null;

        internal Ebene_Schief m_clEbeneSchief = null;
        internal Ebene_Schief_Auswahl m_clEbeneSchiefAuswahl = null;
        /// <summary>
        /// Collects the geometry for an inclined plane. Its GetIndexStatus chooses the prompts and
        /// transitions. Navigate_EbeneSchief creates it only if it is null, so collected points
        /// persist across visits until btn_Cancel_Click clears them.
        /// </summary>
        internal Ebene_Schief_Final m_clEbeneSchiefFinal = null;

        /// <summary>
        /// Last action passed to DoAction, reset to None on entering the Punkt and Frei steps.
        /// Back_Punkt and Back_Frei read None as "no action started since the step was shown".
        /// </summary>
        internal eDoAktion m_eDoAktion = eDoAktion.None;
        internal eMenu m_eMenu = eMenu.Neu;
        internal string m_csPath = string.Empty;
        internal CL_melbeVik_App m_clDgmApp = null;
        internal vdDocument m_vdDokument = null;
        /// <summary>
        /// Passed to Ebene_Horizontal when that page is first created. Later changes therefore do
        /// not reach an existing page.
        /// </summary>
        internal bool m_bIsBagger = false;
        /// <summary>
        /// Parsing uses the invariant culture together with NumberStyles.Any, so a dot is the
        /// decimal separator and a comma is taken as a thousands separator; for example "1,5"
        /// parses as 15.
        /// </summary>
        internal CultureInfo cultInfo = CultureInfo.InvariantCulture;
        internal NumberStyles NumForm = NumberStyles.Any;
        internal string m_csLayerEbenePfeile = "OBMENO-DGM_Ebene_Pfeile";
        internal string m_csLayerEbenePunkte = "OBMENO-DGM_Ebene_Punkte";

        // for OBMENO-GEO-Version 1
        internal bool m_bIsBRILAZA_Version1 = false;
        /// <summary>
        /// Static, so every SideBarNeu instance shares these settings and the most recent
        /// constructor's language applies to all of them. Translate and EingabeAlpha read them, so
        /// SetLanguage must have run first.
        /// </summary>
        internal static CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings;
        internal static eAldenorLanguage m_eAldenorLanguage;

        #endregion
        #region "Construktor"

        /// <summary>
        /// Stores the context, shows the Neu start page, then loads the language settings and
        /// translates the sidebar captions. Creating Neu before SetLanguage is possible because Neu
        /// translates through MELVONO_Window.Translate rather than through this class.
        /// </summary>
        public SideBarNeu(string csGewerk_Path, SerializableDictionary<int, CL_melvoNo> clDGM, bool IsBagger, CL_melbeVik_App clDGMApp, vdDocument vdDocument, eAldenorLanguage eSprache)
        {
            InitializeComponent();

            m_csPath = csGewerk_Path;
            m_bIsBagger = IsBagger;
            m_clDgmApp = clDGMApp;
            m_vdDokument = vdDocument;
            Navigate_Neu();

            SetLanguage(eSprache);
            Translate();


        }

        /// <summary>
        /// Runs the main constructor first and then switches to the variant flow. In that flow
        /// Navigate_Ebene goes straight to the horizontal page, and Back from there returns to the
        /// start page.
        /// </summary>
        public SideBarNeu(bool BRILAZA_Version1, string csGewerk_Path, SerializableDictionary<int, CL_melvoNo> clDGM, bool IsBagger, CL_melbeVik_App clDGMApp, vdDocument vdDocument, eAldenorLanguage eSprache) : this(csGewerk_Path, clDGM, IsBagger, clDGMApp, vdDocument, eSprache)
        {
            m_bIsBRILAZA_Version1 = true;
        }
        #endregion

        #region "Navigate"
        /// <summary>
        /// Root step. Back is disabled here; the Cancel button is the way to close from this page.
        /// </summary>
        internal void Navigate_Neu()
        {
            if (m_clNeu == null) m_clNeu = new Neu(this);
            m_eMenu = eMenu.Neu;
            Frame_Anzeige.Navigate(m_clNeu);
            btn_back.IsEnabled = false;
            ClearAnweisung();
        }

        /// <summary>
        /// In the BRILAZA_Version1 variant the Ebene choice page is skipped. m_eMenu becomes
        /// Neu_Ebene_Horizontal, which btn_Back_Click maps back to Navigate_Neu in that variant.
        /// </summary>
        internal void Navigate_Ebene()
        {
            if (m_bIsBRILAZA_Version1) Navigate_EbeneHorizontal();
            else
            {
                if (m_clEbene == null) m_clEbene = new Ebene(this);
                m_eMenu = eMenu.Neu_Ebene;
                Frame_Anzeige.Navigate(m_clEbene);
                btn_back.IsEnabled = true;
                ClearAnweisung();
            }

        }

        internal void Navigate_EbeneHorizontal()
        {
            // The page is created on the first visit and kept; m_eMenu is set on every visit.
            if (m_clEbeneHorizontal == null) m_clEbeneHorizontal = new Ebene_Horizontal(this, m_bIsBagger);
            m_eMenu = eMenu.Neu_Ebene_Horizontal;
            Frame_Anzeige.Navigate(m_clEbeneHorizontal);
            btn_back.IsEnabled = true;
            ClearAnweisung();
        }

        /// <summary>
        /// Each horizontal sub-step builds a fresh Ebene_Horizontal_Final in the matching mode, so
        /// nothing from an earlier attempt is kept. Eingeben shows the page and starts height entry
        /// at once.
        /// </summary>
        internal void Navigate_EbeneHorizontal_Eingeben()
        {
            if (m_clEbeneHorizontalFinal != null) m_clEbeneHorizontalFinal = null;
            m_clEbeneHorizontalFinal = new Ebene_Horizontal_Final(this, Ebene_Horizontal_Final.eMode.Eingabe);
            m_eMenu = eMenu.Neu_Ebene_Horizontal_Eingeben;
            Frame_Anzeige.Navigate(m_clEbeneHorizontalFinal);
            btn_back.IsEnabled = true;
            SetAnweisung(Translate("ID_Text_Höhe", "Höhe eingeben"), Brushes.Green, Brushes.White);
            m_clEbeneHorizontalFinal.Höhe_Eingeben();
        }

        internal void Navigate_EbeneHorizontal_Auswählen()
        {
            if (m_clEbeneHorizontalFinal != null) m_clEbeneHorizontalFinal = null;
            m_clEbeneHorizontalFinal = new Ebene_Horizontal_Final(this, Ebene_Horizontal_Final.eMode.Auswählen);
            m_eMenu = eMenu.Neu_Ebene_Horizontal_Auswählen;
            // The frame is emptied so the user works in the drawing. SetPoint shows
            // m_clEbeneHorizontalFinal again once a point arrives.
            Frame_Anzeige.Navigate(null);
            btn_back.IsEnabled = true;
            SetAnweisung(Translate("ID_Text_PunktAuswählen", "Punkt auswählen"), Brushes.Green, Brushes.White);
        }

        internal void Navigate_EbeneHorizontal_Messen()
        {
            if (m_clEbeneHorizontalFinal != null) m_clEbeneHorizontalFinal = null;
            m_clEbeneHorizontalFinal = new Ebene_Horizontal_Final(this, Ebene_Horizontal_Final.eMode.Messen);
            m_eMenu = eMenu.Neu_Ebene_Horizontal_Aufnehmen;
            Frame_Anzeige.Navigate(null);
            btn_back.IsEnabled = true;
            SetAnweisung(Translate("ID_Text_Messen", "Messen"), Brushes.Green, Brushes.White);
        }

        /// <summary>
        /// Entry to the inclined-plane choice. The Auswahl page is dropped so that the next Punkt,
        /// Linie or Frei step recreates it with its own flag: true for Punkt and Frei, false for
        /// Linie.
        /// </summary>
        internal void Navigate_EbeneSchief()
        {
            if (m_clEbeneSchief == null) m_clEbeneSchief = new Ebene_Schief(this);
            if (m_clEbeneSchiefFinal == null) m_clEbeneSchiefFinal = new Ebene_Schief_Final(this);
            if (m_clEbeneSchiefAuswahl != null) m_clEbeneSchiefAuswahl = null;
            m_eMenu = eMenu.Neu_Ebene_Schief;
            Frame_Anzeige.Navigate(m_clEbeneSchief);
            btn_back.IsEnabled = true;
            ClearAnweisung();
        }

        /// <summary>
        /// Requires m_clEbeneSchiefFinal, which Navigate_EbeneSchief creates. Status 0 asks for the
        /// reference point and status 1 for the main direction. Any other status shows the banner
        /// with empty text.
        /// </summary>
        internal void Navigate_EbeneSchief_Punkt()
        {
            if (m_clEbeneSchiefAuswahl == null) m_clEbeneSchiefAuswahl = new Ebene_Schief_Auswahl(this, true);
            m_eMenu = eMenu.Neu_Ebene_Schief_Punkt;
            // Reset so that Back_Punkt can tell whether a measure or select action was started
            // from the Auswahl page.
            m_eDoAktion = eDoAktion.None;
            Frame_Anzeige.Navigate(m_clEbeneSchiefAuswahl);
            btn_back.IsEnabled = true;
            string cs = string.Empty;
            switch (m_clEbeneSchiefFinal.GetIndexStatus())
            {
                case 0: cs = Translate("ID_Text_BezugspunktBestimmen", "Bezugspunkt bestimmen"); break;
                case 1: cs = Translate("ID_Text_HauptrichtungBestimmen", "Hauptrichtung bestimmen"); break;
            }
            SetAnweisung(cs, Brushes.Transparent, Brushes.Black);
        }

        /// <summary>
        /// The measure and select sub-steps leave m_eMenu unchanged. Back therefore still sees the
        /// Punkt step, and SetPoint still routes points as Punkt while the frame is empty.
        /// </summary>
        internal void Navigate_EbeneSchief_Punkt_Messen()
        {
            switch (m_clEbeneSchiefFinal.GetIndexStatus())
            {
                case 0: SetAnweisung(Translate("ID_Text_BezugspunktMessen", "Bezugspunkt messen"), Brushes.Green, Brushes.White); break;
                case 1: SetAnweisung(Translate("ID_Text_HauptrichtungMessen", "Hauptrichtung messen"), Brushes.Green, Brushes.White); break;
            }
            Frame_Anzeige.Navigate(null);
            btn_back.IsEnabled = true;
        }

        internal void Navigate_EbeneSchief_Punkt_Auswählen()
        {
            switch (m_clEbeneSchiefFinal.GetIndexStatus())
            {
                case 0: SetAnweisung(Translate("ID_Text_BezugspunktWählen", "Bezugspunkt auswählen"), Brushes.Green, Brushes.White); break;
                case 1: SetAnweisung(Translate("ID_Text_HauptrichtungWählen", "Hauptrichtung auswählen"), Brushes.Green, Brushes.White); break;
            }
            Frame_Anzeige.Navigate(null);
            btn_back.IsEnabled = true;
        }

        /// <summary>
        /// Unlike Punkt and Frei, this step sets no banner and does not reset m_eDoAktion. Linie
        /// results arrive through SetLine.
        /// </summary>
        internal void Navigate_EbeneSchief_Linie()
        {
            if (m_clEbeneSchiefAuswahl == null) m_clEbeneSchiefAuswahl = new Ebene_Schief_Auswahl(this, false);
            m_eMenu = eMenu.Neu_Ebene_Schief_Linie;
            Frame_Anzeige.Navigate(m_clEbeneSchiefAuswahl);
            btn_back.IsEnabled = true;
        }

        /// <summary>
        /// Prompts only when m_eMenu is Neu_Ebene_Schief_Frei. In any other step the banner keeps
        /// its current text and only the frame is emptied.
        /// </summary>
        internal void Navigate_EbeneSchief_Linie_Messen()
        {
            switch (m_eMenu)
            {
                case eMenu.Neu_Ebene_Schief_Frei:
                    switch (m_clEbeneSchiefFinal.GetIndexStatus())
                    {
                        case 0: SetAnweisung(Translate("ID_Text_BezugspunktMessen", "Bezugspunkt messen"), Brushes.Green, Brushes.White); break;
                        case 1: SetAnweisung(Translate("ID_Text_HauptrichtungMessen", "Hauptrichtung messen"), Brushes.Green, Brushes.White); break;
                        case 2: SetAnweisung(Translate("ID_Text_QuerrichtungMessen", "Querrichtung messen"), Brushes.Green, Brushes.White); break;
                    }
                    break;
            }
            Frame_Anzeige.Navigate(null);
            btn_back.IsEnabled = true;
        }

        internal void Navigate_EbeneSchief_Linie_Auswählen()
        {
            switch (m_eMenu)
            {
                case eMenu.Neu_Ebene_Schief_Frei:
                    switch (m_clEbeneSchiefFinal.GetIndexStatus())
                    {
                        case 0: SetAnweisung(Translate("ID_Text_BezugspunktWählen", "Bezugspunkt auswählen"), Brushes.Green, Brushes.White); break;
                        case 1: SetAnweisung(Translate("ID_Text_HauptrichtungWählen", "Hauptrichtung auswählen"), Brushes.Green, Brushes.White); break;
                        case 2: SetAnweisung(Translate("ID_Text_QuerrichtungWählen", "Querrichtung auswählen"), Brushes.Green, Brushes.White); break;
                    }
                    break;
            }
            Frame_Anzeige.Navigate(null);
            btn_back.IsEnabled = true;
        }


        /// <summary>
        /// Statuses 0 to 2 prompt for the reference point, main direction and cross direction.
        /// Status 3 shows the point count directly followed by the translated text; for example, 4
        /// collected points give "4" plus that text.
        /// </summary>
        internal void Navigate_EbeneSchief_Frei()
        {
            if (m_clEbeneSchiefAuswahl == null) m_clEbeneSchiefAuswahl = new Ebene_Schief_Auswahl(this, true);
            m_eMenu = eMenu.Neu_Ebene_Schief_Frei;
            m_eDoAktion = eDoAktion.None;
            Frame_Anzeige.Navigate(m_clEbeneSchiefAuswahl);
            btn_back.IsEnabled = true;
            string cs = string.Empty;
            switch (m_clEbeneSchiefFinal.GetIndexStatus())
            {
                case 0: cs = Translate("ID_Text_BezugspunktBestimmen", "Bezugspunkt bestimmen"); break;
                case 1: cs = Translate("ID_Text_HauptrichtungBestimmen", "Hauptrichtung bestimmen"); break;
                case 2: cs = Translate("ID_Text_QuerrichtungBestimmen", "Querrichtung bestimmen"); break;
                case 3: cs = m_clEbeneSchiefFinal.m_liPoint3d.Count.ToString() + Translate("ID_Text_PunkteGemessen", "Punkte gemessen"); break;
            }
            SetAnweisung(cs, Brushes.Transparent, Brushes.Black);
        }

        /// <summary>
        /// Shown while the user measures in the drawing. m_eMenu stays at Frei, so SetPoint routes
        /// the result through the Frei branch.
        /// </summary>
        internal void Navigate_EbeneSchief_Frei_Messen()
        {
            switch (m_clEbeneSchiefFinal.GetIndexStatus())
            {
                case 0: SetAnweisung(Translate("ID_Text_BezugspunktMessen", "Bezugspunkt messen"), Brushes.Green, Brushes.White); break;
                case 1: SetAnweisung(Translate("ID_Text_HauptrichtungMessen", "Hauptrichtung messen"), Brushes.Green, Brushes.White); break;
                case 2: SetAnweisung(Translate("ID_Text_QuerrichtungMessen", "Querrichtung messen"), Brushes.Green, Brushes.White); break;
            }
            Frame_Anzeige.Navigate(null);
            btn_back.IsEnabled = true;
        }

        internal void Navigate_EbeneSchief_Frei_Auswählen()
        {
            switch (m_clEbeneSchiefFinal.GetIndexStatus())
            {
                case 0: SetAnweisung(Translate("ID_Text_BezugspunktWählen", "Bezugspunkt auswählen"), Brushes.Green, Brushes.White); break;
                case 1: SetAnweisung(Translate("ID_Text_HauptrichtungWählen", "Hauptrichtung auswählen"), Brushes.Green, Brushes.White); break;
                case 2: SetAnweisung(Translate("ID_Text_QuerrichtungWählen", "Querrichtung auswählen"), Brushes.Green, Brushes.White); break;
            }
            Frame_Anzeige.Navigate(null);
            btn_back.IsEnabled = true;
        }

        /// <summary>
        /// Moves a Punkt, Linie or Frei step to its _Final counterpart; any other step keeps its
        /// m_eMenu. Back uses the _Final values to remove the last point before returning.
        /// </summary>
        internal void Navigate_EbeneSchief_Final()
        {
            switch (m_eMenu)
            {
                case eMenu.Neu_Ebene_Schief_Frei: m_eMenu = eMenu.Neu_Ebene_Schief_Frei_Final; break;
                case eMenu.Neu_Ebene_Schief_Punkt: m_eMenu = eMenu.Neu_Ebene_Schief_Punkt_Final; break;
                case eMenu.Neu_Ebene_Schief_Linie: m_eMenu = eMenu.Neu_Ebene_Schief_Linie_Final; break;
            }
            ClearAnweisung();
            Frame_Anzeige.Navigate(m_clEbeneSchiefFinal);
            btn_back.IsEnabled = true;
        }
        #endregion

        #region "Methode"
        /// <summary>
        /// Shows the numeric keypad on an off-screen WinForms TextBox seeded with cs. Cancel
        /// returns cs unchanged. On OK, empty or unparsable text yields 0, so with ReturnDezimal 2
        /// the result is "0.00"; "1.5" with 3 gives "1.500". ReturnDezimal outside 0 to 5 returns
        /// the original cs.
        /// </summary>
        internal string EingabeNum(string cs, int ReturnDezimal)
        {
            System.Windows.Forms.TextBox txt = new Forms.TextBox();
            txt.Text = cs;

            double dAbw = 0;
            using (TastaturNum clK = new TastaturNum(txt, true))
            {
                clK.ShowDialog();
                if (clK.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!String.IsNullOrWhiteSpace(txt.Text))
                        double.TryParse(txt.Text, NumForm, cultInfo, out dAbw);
                }
                else return cs;
            }

            switch (ReturnDezimal)
            {
                case 0: cs = String.Format(cultInfo, "{0:F0}", dAbw); break;
                case 1: cs = String.Format(cultInfo, "{0:F1}", dAbw); break;
                case 2: cs = String.Format(cultInfo, "{0:F2}", dAbw); break;
                case 3: cs = String.Format(cultInfo, "{0:F3}", dAbw); break;
                case 4: cs = String.Format(cultInfo, "{0:F4}", dAbw); break;
                case 5: cs = String.Format(cultInfo, "{0:F5}", dAbw); break;
            }
            return cs;
        }
        /// <summary>
        /// Shows the alphabetic keyboard in the current language from the static settings. The
        /// typed text is returned only on OK with non-blank content; a blank entry or a cancel
        /// returns cs unchanged.
        /// </summary>
        internal string EingabeAlpha(string cs)
        {
            System.Windows.Forms.TextBox txt = new Forms.TextBox();
            txt.Text = cs;
            string csSprache = obmeno.Util.Language.FromBribeliaToSolmevo(m_cl_aldenorLanguageSettings.AktLanguage);
            using (TastaturAlpha clK = new TastaturAlpha(txt, obmeno.Util.Language.FromBribeliaToSolmevo(m_cl_aldenorLanguageSettings.AktLanguage)))
            {
                clK.ShowDialog();
                if (clK.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!String.IsNullOrWhiteSpace(txt.Text))
                        cs = txt.Text;
                    else return cs;
                }
            }
            return cs;
        }

        /// <summary>
        /// Callers use green on white for active measure or select prompts and transparent with
        /// black text for step prompts.
        /// </summary>
        internal void SetAnweisung(string cs, Brush BackgroundColor, Brush Foreground)
        {
            bo_Anweisung.Visibility = Visibility.Visible;
            bo_Anweisung.Background = BackgroundColor;
            lbl_Anweisung.Text = cs;
            lbl_Anweisung.Foreground = Foreground;
        }
        /// <summary>
        /// Only collapses the banner. The text and colours stay until the next SetAnweisung
        /// overwrites them.
        /// </summary>
        internal void ClearAnweisung()
        {
            bo_Anweisung.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Point from the drawing, routed by m_eMenu. A new Point3D built from PKT's coordinates is
        /// passed on instead of PKT itself. Points arriving in any step not listed below are
        /// ignored.
        /// </summary>
        public void SetPoint(Point3D PKT)
        {
            Point3D ClPoint3D = new Point3D(PKT.X, PKT.Y, PKT.Z);
            switch (m_eMenu)
            {
                case eMenu.Neu_Ebene_Horizontal_Eingeben:
                case eMenu.Neu_Ebene_Horizontal_Auswählen:
                case eMenu.Neu_Ebene_Horizontal_Aufnehmen:
                    // All three horizontal sub-steps set the plane from the point and show the
                    // Final page again, replacing the empty frame left by Navigate(null).
                    if (m_clEbeneHorizontalFinal != null) { m_clEbeneHorizontalFinal.SetEbene(ClPoint3D); Frame_Anzeige.Navigate(m_clEbeneHorizontalFinal); }
                    break;
                case eMenu.Neu_Ebene_Schief_Frei:
                    if (m_clEbeneSchiefFinal != null)
                    {
                        m_clEbeneSchiefFinal.SetPoint(ClPoint3D);
                        // After the point is added, status 1 or 2 re-shows the Frei step with its
                        // next prompt, and status 3 opens the Final page.
                        switch (m_clEbeneSchiefFinal.GetIndexStatus())
                        {
                            case 1:
                            case 2:
                                Navigate_EbeneSchief_Frei();
                                break;
                            case 3:
                                Navigate_EbeneSchief_Final();
                                break;
                        }
                    }
                    break;
                case eMenu.Neu_Ebene_Schief_Punkt:
                    if (m_clEbeneSchiefFinal != null)
                    {
                        m_clEbeneSchiefFinal.SetPoint(ClPoint3D);
                        // The Punkt flow finishes at status 2, one status earlier than Frei.
                        switch (m_clEbeneSchiefFinal.GetIndexStatus())
                        {
                            case 1: Navigate_EbeneSchief_Punkt(); break;
                            case 2: Navigate_EbeneSchief_Final(); break;
                        }
                    }
                    break;
                case eMenu.Neu_Ebene_Schief_Linie:
                    if (m_clEbeneSchiefFinal != null)
                    {
                        // Here the point is only stored and the view does not change.
                        m_clEbeneSchiefFinal.SetPoint(ClPoint3D);
                    }
                    break;
            }
        }

        /// <summary>
        /// Lines are accepted only in the Linie step. In every other step they are ignored, as is
        /// any line arriving while m_clEbeneSchiefFinal is null.
        /// </summary>
        public void SetLine(PolyLine3D Line)
        {
            switch (m_eMenu)
            {
                case eMenu.Neu_Ebene_Schief_Linie:
                    if (m_clEbeneSchiefFinal != null) m_clEbeneSchiefFinal.SetLine(Line);
                    break;
            }
        }

        /// <summary>
        /// The action is stored before the event is raised, so handlers and the later Back logic
        /// both see the new m_eDoAktion.
        /// </summary>
        internal void DoAction(eDoAktion _DoAktion)
        {
            m_eDoAktion = _DoAktion;
            if (this.Event_DoAktion != null) this.Event_DoAktion(this, new DoAktion(_DoAktion));
        }
        #endregion

        #region Ereignishandler
        /// <summary>
        /// The Aufnehmen step sends CancelAktion after returning to the horizontal page. Frei_Final
        /// and Punkt_Final remove the last collected point before going back to their step.
        /// </summary>
        private void btn_Back_Click(object sender, RoutedEventArgs e)
        {
            switch (m_eMenu)
            {
                case eMenu.Neu: DoAction(eDoAktion.Close); break;
                case eMenu.Neu_Ebene: Navigate_Neu(); break;
                case eMenu.Neu_Ebene_Horizontal: if (m_bIsBRILAZA_Version1) Navigate_Neu(); else Navigate_Ebene(); break;
                case eMenu.Neu_Ebene_Horizontal_Aufnehmen: Navigate_EbeneHorizontal(); DoAction(eDoAktion.CancelAktion); break;
                case eMenu.Neu_Ebene_Horizontal_Auswählen: Navigate_EbeneHorizontal(); break;
                case eMenu.Neu_Ebene_Horizontal_Eingeben: Navigate_EbeneHorizontal(); break;
                case eMenu.Neu_Ebene_Schief: Navigate_Ebene(); break;
                case eMenu.Neu_Ebene_Schief_Frei: Back_Frei(); break;
                case eMenu.Neu_Ebene_Schief_Linie: Navigate_EbeneSchief(); break;
                case eMenu.Neu_Ebene_Schief_Punkt: Back_Punkt(); break;
                case eMenu.Neu_Ebene_Schief_Frei_Final: m_clEbeneSchiefFinal.RemoveLastPoint(); Navigate_EbeneSchief_Frei(); break;
                case eMenu.Neu_Ebene_Schief_Linie_Final: break;
                case eMenu.Neu_Ebene_Schief_Punkt_Final: m_clEbeneSchiefFinal.RemoveLastPoint(); Navigate_EbeneSchief_Punkt(); break;
            }
        }
        /// <summary>
        /// Status 0 returns to the choice page if no action has started, and otherwise re-shows the
        /// Punkt page. Status 1 with no action removes the last point. Status 2 with no action goes
        /// to the select prompt; with an action it removes the last point.
        /// </summary>
        private void Back_Punkt()
        {
            switch (m_clEbeneSchiefFinal.GetIndexStatus())
            {
                case 0:
                    if (m_eDoAktion == eDoAktion.None) Navigate_EbeneSchief();
                    else Navigate_EbeneSchief_Punkt(); break;
                case 1:
                    if (m_eDoAktion == eDoAktion.None)
                    {
                        m_clEbeneSchiefFinal.RemoveLastPoint();
                        Navigate_EbeneSchief_Punkt();
                    }
                    else Navigate_EbeneSchief_Punkt();
                    break;
                case 2:
                    if (m_eDoAktion == eDoAktion.None) Navigate_EbeneSchief_Punkt_Auswählen();
                    else
                    {
                        m_clEbeneSchiefFinal.RemoveLastPoint();
                        Navigate_EbeneSchief_Punkt();
                    }
                    break;
            }
        }

        private void Back_Linie()
        {

        }
        /// <summary>
        /// Status 0 behaves as in Back_Punkt. Statuses 1 and 2 with no action remove the last
        /// point; with an action they only re-show the Frei page, resetting the prompt.
        /// </summary>
        private void Back_Frei()
        {
            switch (m_clEbeneSchiefFinal.GetIndexStatus())
            {
                case 0:
                    if (m_eDoAktion == eDoAktion.None) Navigate_EbeneSchief();
                    else Navigate_EbeneSchief_Frei();
                    break;
                case 1:
                    if (m_eDoAktion == eDoAktion.None)
                    {
                        m_clEbeneSchiefFinal.RemoveLastPoint();
                        Navigate_EbeneSchief_Frei();
                    }
                    else Navigate_EbeneSchief_Frei();
                    break;
                case 2:
                    if (m_eDoAktion == eDoAktion.None)
                    {
                        m_clEbeneSchiefFinal.RemoveLastPoint();
                        Navigate_EbeneSchief_Frei();
                    }
                    else Navigate_EbeneSchief_Frei();
                    break;
            }
        }
        /// <summary>
        /// Clears the collected line and points before asking subscribers to close.
        /// Navigate_EbeneSchief reuses m_clEbeneSchiefFinal, so this gives the next inclined-plane
        /// entry an empty page.
        /// </summary>
        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (m_clEbeneSchiefFinal != null) { m_clEbeneSchiefFinal.ClearLine(); m_clEbeneSchiefFinal.ClearPoints(); }
            DoAction(eDoAktion.Close);
        }

        #endregion




        #region "OBMENO Language-Methoden"

        /// <summary>
        /// Übersetzen der diversen Wörter
        /// </summary>
        private void Translate()
        {
            lbl_Titel.Content = Translate("ID_Title_Sidebar", "Ebene/DGM");
            btn_Cancel.Content = Translate("ID_Cancel", "Cancel");
        }
        /// <summary>
        /// Looks up Key in the static settings and hands Value over as the fallback text.
        /// </summary>
        public string Translate(string Key, string Value)
        {
            return m_cl_aldenorLanguageSettings.Translate(Key, Value);
        }


        /// <summary>
        /// Loads the DGM resource set for eSprache through the Translation singleton and stores the
        /// result statically, replacing the settings used by all instances.
        /// </summary>
        private static void SetLanguage(eAldenorLanguage eSprache)
        {

            ITranslation oTranslation = Translation.Instance;
            m_cl_aldenorLanguageSettings = oTranslation.Init("DGM", MELVONO.Properties.Resources.aldenorOBMENO_Resources_DGM, eSprache);
            m_eAldenorLanguage = eSprache;
        }
        #endregion
    }
    #region "Delegates"

    #region Do Action

    /// <summary>
    /// Event argument carrying the requested eDoAktion, which is set once in the constructor and
    /// read through Response.
    /// </summary>
    public class DoAktion : EventArgs
    {
        private eDoAktion _Do;
        public DoAktion(eDoAktion Do)
        {
            this._Do = Do;
        }

        public eDoAktion Response
        {
            get { return _Do; }
        }
    }
    #endregion
    #endregion
}
