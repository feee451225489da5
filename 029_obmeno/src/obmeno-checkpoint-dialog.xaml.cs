using aldenor;
using aldenor.Language;
using aldenor.VDRAW;
using OBMENOMessageBoxen;
using obmeno.PaL;
using obmeno.Util;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;

namespace obmeno
{
    public partial class OBMENO_CheckPoint_Dialog : Window
    {
        #region [--- Variable Declarations ---]

        /// <summary>
        /// Raised once a fixed point is chosen, so the host can start a measurement and later call
        /// SetMeassureData.
        /// </summary>
        public EventHandler PointSelected;

        /// <summary>
        /// Raised by Später and Heute nicht; it is called without a null check, so the host must
        /// subscribe.
        /// </summary>
        public EventHandler Cancel;

        /// <summary>
        /// Raised when the user wants a point not in the list; it is also called without a null
        /// check.
        /// </summary>
        public EventHandler NewPoint;

        /// <summary>
        /// True when the user left without accepting a measurement, including when the result was
        /// rejected.
        /// </summary>
        public bool m_bCancel = false;
        public CL_obmenoPoint m_clSelectedPoint = null;

        public aldenor.Language.CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings;

        CL_obmenoFixAndStakeOutPoints m_clFixAndStakeOutPoints = null;
        CL_obmenoCheckPoint m_clmtsMeasurePoint = null;

        CL_obmenoCheckPoints m_clCheckPoints = null;
        String m_PointID = string.Empty;
        Boolean m_bMustCheck = false;
        String m_Programm = string.Empty;
        String m_CheckPointFilePath = String.Empty;

        VectorDraw.Professional.vdObjects.vdDocument m_clVdDocument = null;

        #endregion

        #region [--- Constructor ---]
        /// <summary>
        /// Defaults to English.
        /// </summary>
        private OBMENO_CheckPoint_Dialog(string BaustellenPath, CL_obmenoFixAndStakeOutPoints cl_obmenoFixAndStakeOutPoints, string csProgramm, vdDocument clVdDocument) : this(BaustellenPath, cl_obmenoFixAndStakeOutPoints, csProgramm, clVdDocument, eAldenorLanguage.EN)
        {
        }

        public eAldenorLanguage m_eAldenorLanguage = aldenor.Language.eAldenorLanguage.EN;
        public OBMENO_CheckPoint_Dialog(string BaustellenPath, CL_obmenoFixAndStakeOutPoints cl_obmenoFixAndStakeOutPoints, string csProgramm, vdDocument clVdDocument, eAldenorLanguage eSprache)
        {
            InitializeComponent();

            m_clVdDocument = clVdDocument;

            // The language must be set before Translate, which dereferences
            // m_cl_aldenorLanguageSettings.
            SetLanguage(eSprache);

            Translate();

            // With no program name the title stays as set by Translate.
            if (!string.IsNullOrEmpty(csProgramm))
                this.lbl_Kopf.Content = csProgramm + " - " + Translate("ID_Titel", "Punkt überprüfen");

            // With no fixed points the path stays empty, so the new container below is never
            // written and IsVisibleChanged closes the window as soon as it is shown.
            if (cl_obmenoFixAndStakeOutPoints != null)
            {
                m_clFixAndStakeOutPoints = cl_obmenoFixAndStakeOutPoints;

                m_CheckPointFilePath = System.IO.Path.Combine(BaustellenPath, "CheckPoints.xml");
                if (System.IO.File.Exists(m_CheckPointFilePath)) m_clCheckPoints = Cl_XmlSerDeser<CL_obmenoCheckPoints>.DeserializeXMLFile(m_CheckPointFilePath);

                LoadReferencePoints();
            }

            // A missing or unreadable file counts as never checked: an empty file is created and a
            // check is required.
            if (m_clCheckPoints == null)
            {
                m_clCheckPoints = new CL_obmenoCheckPoints(m_CheckPointFilePath);
                m_clCheckPoints.FullFileName = m_CheckPointFilePath;
                m_clCheckPoints.Save();

                m_bMustCheck = true;
                this.Show();
            }
            else
            {
                // MaxKey 0 means no entry was ever added, so a check is due.
                if (m_clCheckPoints.CheckPoints.MaxKey == 0)
                {
                    m_bMustCheck = true;
                    this.Show();
                }
                else
                {
                    try
                    {
                        // The entry at MaxKey is the latest one; only its local date counts, so a
                        // postponement made today also suppresses the dialog until tomorrow.
                        DateTime PC_Time = m_clCheckPoints.CheckPoints.CheckPointEntries[m_clCheckPoints.CheckPoints.MaxKey].PC_Time.Date;
                        DateTime PC_Time_Now = DateTime.Now.Date;

                        if (PC_Time < PC_Time_Now)
                        {
                            m_bMustCheck = true;
                            this.Show();
                        }
                    }
                    catch
                    {
                        // A missing MaxKey entry, for example an edited file, forces a check
                        // instead of failing.
                        m_bMustCheck = true;
                        this.Show();
                    }
                }
            }
        }
        #endregion

        #region [--- Funktionsaufrufe ---]

        #region [--- Init ---]
        /// <summary>
        /// The shared style dictionary is merged on load, after the constructor may already have
        /// called Show.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Uri uri = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
            this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = uri });
        }
        #endregion

        #region [--- Laden der Festpunkte ---]
        /// <summary>
        /// Referenzpunkte in LV laden
        /// </summary>
        private void LoadReferencePoints()
        {
            foreach (CL_obmenoPoint point in m_clFixAndStakeOutPoints.FixPoints.PointEntries.Values)
            {
                LV_PunktListe.Items.Add(point);
            }

            Resize_LV();
        }
        #endregion

        #region [--- Resize Funktionen ---]
        /// <summary>
        /// Resize für LV
        /// </summary>
        private void Resize_LV()
        {
            // Width is 20 pixels per character; e.g. a 9-character point number gives a column 180
            // wide.
            int a = 20;

            // Header lengths are the minimum, so this must run after Translate has set the
            // headers.
            double laenge_PN = GVC_Punktnummer.Header.ToString().Length;
            double laenge_R = GVC_R.Header.ToString().Length;
            double laenge_H = GVC_H.Header.ToString().Length;
            double laenge_Z = GVC_Z.Header.ToString().Length;

            int a_PN = 0;
            int a_R = 0;
            int a_H = 0;
            int a_Z = 0;

            foreach (Object candidate in m_clFixAndStakeOutPoints.FixPoints.PointEntries.Values)
            {
                CL_obmenoPoint P = (CL_obmenoPoint)candidate;
                if (P.Attributes.PointNo.Length > laenge_PN) laenge_PN = P.Attributes.PointNo.Length;
                if (P.X2String_CultureInfo_InvariantCulture.Length > laenge_R) laenge_R = P.X2String_CultureInfo_InvariantCulture.Length;
                if (P.Y2String_CultureInfo_InvariantCulture.Length > laenge_H) laenge_H = P.Y2String_CultureInfo_InvariantCulture.Length;
                if (P.Z2String_CultureInfo_InvariantCulture.Length > laenge_Z) laenge_Z = P.Z2String_CultureInfo_InvariantCulture.Length;
            }

            GVC_Punktnummer.Width = laenge_PN * a;
            GVC_R.Width = laenge_R * a;
            GVC_H.Width = laenge_H * a;
            GVC_Z.Width = laenge_Z * a;
        }
        #endregion

        #region [--- Auswahl Festpunkt aus Liste ---]
        private void LV_PunktListe_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (LV_PunktListe.SelectedItem != null)
            {
                m_clSelectedPoint = (CL_obmenoPoint)LV_PunktListe.SelectedItem;
                m_PointID = m_clSelectedPoint.Attributes.PointNo;
                PointIsSelected();
            }
            else
            {
                txt_Anleitung.Text = Translate("ID_Anweisung_1", "1. Punkt auswählen");
            }
        }
        #endregion
        #endregion

        #region [--- Funktionsfahiges ---]

        #region [--- Check ob mussCheck ---]
        /// <summary>
        /// Gibt Bool zurück ob gecheckt werden muss
        /// </summary>
        public Boolean bMustCheck
        {
            get
            {
                return m_bMustCheck;
            }
        }
        #endregion

        #region [--- Festpunkt von Aussen holen ---]
        /// <summary>
        /// Festpunkt von Funktion
        /// </summary>
        public CL_obmenoPoint GetPoint
        {
            get
            {
                return m_clSelectedPoint;
            }
        }
        #endregion

        #region [-- Punkt vorgeben ---]
        /// <summary>
        /// Punkt von Aussen vorgeben
        /// </summary>
        /// <param name="PointfromPlan">CL_obmenoPoint</param>
        public void SetPoint(CL_obmenoPoint PointfromPlan)
        {
            // When the list is empty, any point is taken as the reference without checking its
            // code.
            if (LV_PunktListe.Items.Count > 0)
            {
                // Only points coded "Reference" count as fixed points; anything else is
                // unhighlighted and the user is asked for another point.
                if (PointfromPlan.Attributes.Code == "Reference")
                {
                    foreach (CL_obmenoPoint candidate in LV_PunktListe.Items)
                    {
                        if (candidate.Attributes.PointNo == PointfromPlan.Attributes.PointNo) LV_PunktListe.SelectedItem = candidate;
                    }

                    // The passed point is used even if no list entry matches its number.
                    m_clSelectedPoint = PointfromPlan;
                    m_PointID = m_clSelectedPoint.Attributes.PointNo;
                    PointIsSelected();
                }
                else
                {
                    CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, PointfromPlan.Attributes.VdrawHandle, false);
                    NewPoint(this, EventArgs.Empty);
                }   
            }
            else
            {
                m_clSelectedPoint = PointfromPlan;
                m_PointID = m_clSelectedPoint.Attributes.PointNo;
                PointIsSelected();
            }
        }

        /// <summary>
        /// Resets the instruction to step 2, also after a rejected measurement, so the user can
        /// measure again.
        /// </summary>
        private void PointIsSelected()
        {
            txt_Anleitung.Text = Translate("ID_Anweisung_2", "2. Ausgewählten Festpunkt aufsuchen und Messung auslösen");

            if (PointSelected != null)
                PointSelected(this, EventArgs.Empty);
        }
        #endregion

       #region [--- Speichern der Messung ---]
        /// <summary>
        /// Daten von Aussen spiechern
        /// </summary>
        /// <param name="Point">Point - Messung</param>
        /// <param name="PC_Time_Now">DateTime - Tablet-Zeit</param>
        /// <param name="UTC_Time">DateTime - GPS time in UTC</param>
        public void SetMeassureData(CL_obmenoPoint Point, DateTime PC_Time_Now, DateTime UTC_Time)
        {
            // Each call builds a new entry; a rejected measurement is discarded and never saved.
            m_clmtsMeasurePoint = new CL_obmenoCheckPoint();

            // Needs a selected point; calling this before selection fails with a null reference.
            m_clmtsMeasurePoint.ReferencePoint = m_clSelectedPoint.obmenoPoint;

            m_clmtsMeasurePoint.MeassurPoint = Point;

            m_clmtsMeasurePoint.PC_Time = PC_Time_Now;

            m_clmtsMeasurePoint.ReferencePointID = m_PointID;

            m_clmtsMeasurePoint.UTC_Time = UTC_Time;
            m_clmtsMeasurePoint.IsMeasure = true;

            // Deviations are measured minus reference; e.g. measured X 100.03 against reference
            // 100.00 gives dX 0.03, shown as "0.03m".
            m_clmtsMeasurePoint.dX = Point.obmenoPoint.X - m_clSelectedPoint.obmenoPoint.X;
            m_clmtsMeasurePoint.dY = Point.obmenoPoint.Y - m_clSelectedPoint.obmenoPoint.Y;
            m_clmtsMeasurePoint.dZ = Point.obmenoPoint.Z - m_clSelectedPoint.obmenoPoint.Z;

            using (ObmenoMessageBox form = new ObmenoMessageBox(MsgTitle.Information, ButLayout.Yes_No, Translate("ID_Genauigkeit", "Ihre Genauigkeit liegt bei:") + " \n R: " + m_clmtsMeasurePoint.dX.ToString("F2") + "m\n H: " + m_clmtsMeasurePoint.dY.ToString("F2") + "m\n Z: " + m_clmtsMeasurePoint.dZ.ToString("F2") + "m\n\n" + Translate("ID_Messung", "Messung so übernehmen?"), new System.Drawing.Point(500, 200), new System.Drawing.Size(720, 560)))
            {
                form.ShowDialog();
                // The accepted entry gets the next key and becomes the latest check, so the dialog
                // stays away until the next day.
                if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    m_clCheckPoints.AddAndSave(m_clmtsMeasurePoint);

                    m_bCancel = false;
                    this.Hide();
                }
                else
                {
                    // On No the dialog stays open and waits for a new measurement.
                    m_bCancel = true;
                    PointIsSelected();
                    return;
                }
            }

            this.Close();
        }
        #endregion

        #region [--- Form schließen ---]
        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Without fixed points there is nothing to check, so the window closes whenever it is
            // shown.
            if ((bool)e.NewValue == true && m_clFixAndStakeOutPoints == null)
            {
                this.Close();
            }
        }
        #endregion

        #region [--- Festpunkt Überprüfung löschen ---]
        private void btn_Später_Click(object sender, RoutedEventArgs e)
        {
            btn_Später_Click();
        }

        private void btn_Später_Click()
        {
            // Später saves nothing, so the dialog appears again the next time it is constructed.
            m_bCancel = true;
            Cancel(this, EventArgs.Empty);
            this.Close();
        }
        #endregion

        #region [--- Button andere Punkt bestimmen ---]
        private void btn_NewPoint_Click(object sender, RoutedEventArgs e)
        {
            m_bCancel = false;
            // Clearing the selection raises SelectionChanged with no item, which resets the
            // instruction to step 1.
            LV_PunktListe.SelectedIndex = -1;
            NewPoint(this, EventArgs.Empty);
        }
        #endregion

        #region [--- Heute nicht überprüfen ---]
        private void btn_HeuteNicht_Click(object sender, RoutedEventArgs e)
        {
            // A postponement is stored as an unmeasured entry with today's time, which the date
            // check treats as today's check.
            CL_obmenoCheckPoint checkPoint = new CL_obmenoCheckPoint();
            checkPoint.PC_Time = System.DateTime.Now;
            checkPoint.IsMeasure = false;
            m_clCheckPoints.AddAndSave(checkPoint);
            m_bCancel = true;
            Cancel(this, EventArgs.Empty);
            this.Close();
        }
        #endregion
        #endregion

        #region [--- Hilfsfunktionen ---]
        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Clicking the logo acts like Später.
        /// </summary>
        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            btn_Später_Click();
        }
        #endregion

        #region [--- Übersetzung ---]
        void Translate()
        {
            txt_Info.Text                   = Translate("ID_Info", "Bitte überprüfen Sie die Genauigkeit an einem Festpunkt");
            txt_Anleitung.Text              = Translate("ID_Anweisung_1", "1. Punkt auswählen");
            // An empty default leaves the caption blank if the key is missing in the resource.
            btn_NewPoint.Content            = Translate("ID_AndererPunkt", "");
            btn_HeuteNicht.Content          = Translate("ID_HeuteNicht", "");
            btn_Später.Content              = Translate("ID_Spaeter", "");

            GVC_Punktnummer.Header          = Translate("ID_Punktnummer", "Punktnummer");
            GVC_R.Header                    = Translate("ID_R", "R");
            GVC_H.Header                    = Translate("ID_H", "H");
            GVC_Z.Header                    = Translate("ID_Z", "Z");
        }

        public string Translate(string Key, string Value)
        {
            return m_cl_aldenorLanguageSettings.Translate(Key, Value);
        }

        #endregion

        #region [---  Language Settings ---]
        internal void SetLanguage(eAldenorLanguage eLanguage)
        {
            // Translations come from the embedded resource named
            // aldenorOBMENO_Resources_CheckPoint.
            m_cl_aldenorLanguageSettings = Translation.Instance.Init("CheckPoint", CheckPoint.Properties.Resources.aldenorOBMENO_Resources_CheckPoint, eLanguage);

            m_eAldenorLanguage = eLanguage;
        }
        #endregion
    }
}
