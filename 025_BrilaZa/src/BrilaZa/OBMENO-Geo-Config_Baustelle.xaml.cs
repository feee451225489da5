/*
 * User control for entering a Baustelle's name, localisation file and fixed-point file, used both
 * to create a new one and to edit the one held in CL_OBMENO_Pilot_Global.m_clTmpBaustelle. While
 * visible it subscribes to three static events of BrilaZa_Start and unsubscribes when hidden, so
 * the create, detail and change actions only reach a shown instance. The pickers store the full
 * source paths in fields and set change flags. Creating builds a folder with a Gewerk subfolder
 * and copies the files in, while changing writes only files whose flag is set. Fixed-point files
 * are converted to .koo in a temporary folder that is deleted afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using aldenor.DGM;
using aldenor.Tools;
using OBMENOMessageBoxen;
using EvraRio;
using MelneRen;

namespace BrilaZa {
    /// <summary>
    /// Interaktionslogik für BrilaZa_Config_Baustelle.xaml
    /// </summary>
    public partial class BrilaZa_Config_Baustelle : UserControl {
        #region Variable
        internal CL_melbeVik_App      m_clDGMApp = new CL_melbeVik_App();
        /// <summary>
        /// This is a snapshot of CL_OBMENO_Pilot_Global.m_bNeu, taken on every visibility change;
        /// true means create mode.
        /// </summary>
        private bool                _bNeu = false;
        /// <summary>
        /// Each flag is set only when a file is chosen in a picker, and is cleared on show and
        /// after Baustelle_ändern writes the file, so a name merely loaded from the existing
        /// Baustelle is never copied again.
        /// </summary>
        private bool                _bLokalisierung_change = false;
        private bool                _bFestpunkte_change = false;
        /// <summary>
        /// These hold the full source paths of the picked files; the labels show only the file
        /// name.
        /// </summary>
        private string              _csLokalisierung_path = string.Empty;
        private string              _csFestpunkte_path = string.Empty;
        private BrilaZa_Tools.Dateihandling m_Dateihandling = new BrilaZa_Tools.Dateihandling();
        #endregion Variable

        #region Konstruktor
        public BrilaZa_Config_Baustelle() {
            InitializeComponent();
            // Translation runs after InitializeComponent because it uses the label texts from the
            // XAML as fallbacks.
            Translation();
        }
        #endregion Konstruktor

        #region Events
        private void txt_Name_Click(object sender, RoutedEventArgs e) {
            // A Windows Forms TextBox carries the text into and out of the TastaturAlpha keyboard,
            // prefilled with the current name.
            System.Windows.Forms.TextBox _Textbox = new System.Windows.Forms.TextBox();
            _Textbox.Text = txt_Name.Content.ToString();
            using (TastaturAlpha _dialog = new TastaturAlpha(_Textbox, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode)) {
                _dialog.ShowDialog();
                if (_dialog.DialogResult == System.Windows.Forms.DialogResult.OK) {
                    // Blank input keeps the previous name, while cancelling the keyboard clears
                    // it.
                    if (!string.IsNullOrWhiteSpace(_Textbox.Text)) {
                        String BaustellePath = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.DefaultPath, _Textbox.Text);
                        // A name is accepted only if no folder of that name exists under
                        // m_clTmpBaustelle.DefaultPath.
                        if (!System.IO.Directory.Exists(BaustellePath)) {
                            txt_Name.Content = _Textbox.Text;
                        } else {
                            using (ObmenoMessageBox _msgbox = new ObmenoMessageBox(MsgTitle.ObmenoFehlerMeldung,
                                                                         ButLayout.BOK,
                                                                         String.Format(CL_aldenorString.DefLinesCrLf(App.Translate("WARN_ExistiertSchon", "{0} bereits vorhanden. Bitte anderen Name eingeben")), App.Translate("Glossar_Baustelle", "Baustelle")),
                                                                         new System.Drawing.Point(0, 0),
                                                                         new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode)) {
                                _msgbox.ShowDialog();
                                // After the warning, the rejected name is shown and the keyboard
                                // reopens by recursion, prefilled with it. The loop ends only with
                                // a free name, blank input or cancel, and each retry nests one
                                // more call.
                                txt_Name.Content = _Textbox.Text;
                                this.txt_Name_Click(this, e);
                            }
                        }
                    }
                } else {
                    txt_Name.Content = string.Empty;
                }
            }
        }
        private void txt_Festpunkte_Click(object sender, RoutedEventArgs e) {
            // Fixed-point picks accept .koo, .csv, .txt or any file, and all of them are later
            // passed to ConvertCsvtoKoo.
            string _csFilter = "Festpunkt Dateien (*.koo *.csv *.txt)|*.koo *.csv *.txt" + "|" + "Alle Dateien (*.*)|*.*";
            Transfer _cTransfer = new Transfer();
            _cTransfer.LoadSave = DialogType.Laden;
            _cTransfer.Title = CL_OBMENO_Pilot_Global.m_csApplicationName + "Festpunktdatei laden";
            _cTransfer.AddExtension = true;
            _cTransfer.DefaultExt = string.Empty;
            _cTransfer.InitialDirectory = BrilaZa_Start.m_WorkingDir;
            _cTransfer.FileName = "";
            _cTransfer.Filter = _csFilter;
            _cTransfer.PreviewWindow = false;
            _cTransfer.ShowDialog();
            // DialogResult is a nullable bool, so only an explicit true counts; the delete buttons
            // are refreshed either way.
            if (_cTransfer.DialogResult == true) {
                _csFestpunkte_path = _cTransfer.FileComplete;
                txt_Festpunkte.Content = _cTransfer.FileName;
                // The picked folder becomes the shared start folder for the next picker.
                BrilaZa_Start.m_WorkingDir = _cTransfer.FileDirectory;
                _bFestpunkte_change = true;
            }
            CheckForBtnDelet();
            return;
        }
        private void txt_Lokalisierung_Click(object sender, EventArgs e) {
            string _csFilter = "OBMENO-Lokalisierungsdatei (*.loc *.utm .loc_trans)|*.loc *.utm *.loc_trans";
            
            Transfer _cTransfer = new Transfer();
            _cTransfer.LoadSave = DialogType.Laden;
            _cTransfer.Title = CL_OBMENO_Pilot_Global.m_csApplicationName + "Lokalisierung laden";
            _cTransfer.AddExtension = true;
            _cTransfer.DefaultExt = ".loc";
            _cTransfer.InitialDirectory = BrilaZa_Start.m_WorkingDir;
            _cTransfer.FileName = string.Empty;
            _cTransfer.Filter = _csFilter;
            _cTransfer.PreviewWindow = false;
            _cTransfer.ShowDialog();
            if (_cTransfer.DialogResult == true) {
                _csLokalisierung_path = _cTransfer.FileComplete;
                txt_Lokalisierung.Content = _cTransfer.FileName;
                BrilaZa_Start.m_WorkingDir = _cTransfer.FileDirectory;
                _bLokalisierung_change = true;
            }
            CheckForBtnDelet();
            return;
        }
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) {
            _bNeu = CL_OBMENO_Pilot_Global.m_bNeu;
            if ((bool)e.NewValue) {
                // Subscribing on show and unsubscribing on hide keeps hidden instances from
                // reacting and avoids double handlers after the control is shown again.
                BrilaZa_Start.Baustelle_anlegen += new EventHandler(Baustelle_Neu);
                BrilaZa_Start.Details += new EventHandler(Baustelle_Detail);
                BrilaZa_Start.Baustelle_ändern += new EventHandler(Baustelle_ändern);
                // The change flags start false each time the control is shown, discarding picks
                // from an earlier showing.
                _bLokalisierung_change = false;
                _bFestpunkte_change = false;
                if (!_bNeu) {
                    // Zu ändernde Baustelle aufrufen
                    // Ändern des Namens nicht zugelassen
                    txt_Name.IsEnabled = false;
                    // Refreshes the file names from the Baustelle folder before the labels read
                    // Lokalisierung and Festpunkte.
                    CL_OBMENO_Pilot_Global.m_clTmpBaustelle.GetFilenamesFromDirectory(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.BaustellenPath);
                    txt_Name.Content = CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Name;
                    txt_Lokalisierung.Content = CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Lokalisierung;
                    txt_Festpunkte.Content = CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Festpunkte;
                } else {
                    // Neue Baustelle
                    // Name ändern zugelassen
                    txt_Name.IsEnabled = true;
                    txt_Name.Content = string.Empty;
                    txt_Lokalisierung.Content = string.Empty;
                    txt_Festpunkte.Content = string.Empty;
                }
                CheckForBtnDelet();
            } else {
                // Removal works with new delegate instances because delegates compare equal by
                // target and method.
                BrilaZa_Start.Baustelle_anlegen -= new EventHandler(Baustelle_Neu);
                BrilaZa_Start.Details -= new EventHandler(Baustelle_Detail);
                BrilaZa_Start.Baustelle_ändern -= new EventHandler(Baustelle_ändern);
            }
        }
        private void CheckForBtnDelet() {
            // A delete button is visible only while its label holds a file name; the label's
            // Content must be non-null for ToString.
            btn_Lokalisierung_löschen.Visibility = string.IsNullOrEmpty(txt_Lokalisierung.Content.ToString()) ? Visibility.Hidden : Visibility.Visible;
            btn_Festpunkte_löschen.Visibility = string.IsNullOrEmpty(txt_Festpunkte.Content.ToString()) ? Visibility.Hidden : Visibility.Visible;
        }
        /// <summary>
        /// Handler for BrilaZa_Start.Baustelle_anlegen: creates the folder named in txt_Name under
        /// m_clUserConfig.Baustelle.DefaultPath and fills it from the picked files.
        /// </summary>
        private void Baustelle_Neu(object sender, EventArgs e) {
            try {
                if(!string.IsNullOrEmpty(txt_Name.Content.ToString())) {// Prüfung auf Inhalt
                    string _csNewDir = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.DefaultPath, txt_Name.Content.ToString());
                    if (!System.IO.Directory.Exists(_csNewDir)) {// Zu erstellende Baustelle existiert noch nicht.

                        // Creating the Gewerk subfolder also creates the Baustelle folder itself,
                        // because CreateDirectory makes all missing parents.
                        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(_csNewDir, "Gewerk"));

                        if(!string.IsNullOrEmpty(txt_Lokalisierung.Content.ToString())) {// Kopieren/Umbennen der Lokalisierungsdatei
                            // Copies from the picked path into the new folder under the label's
                            // file name.
                            m_Dateihandling.Copy(_csLokalisierung_path, _csNewDir, txt_Lokalisierung.Content.ToString());
                        }
                        if (!string.IsNullOrEmpty(txt_Festpunkte.Content.ToString())) {
                            // This temporary folder holds the converted file and is removed with
                            // its content after the copy.
                            string m_csBaustellePath = @"C:\obmeno-pilot-data\OBMENO-Geo\Temp1";
                            System.IO.Directory.CreateDirectory(m_csBaustellePath);
                            String FileName = System.IO.Path.GetFileNameWithoutExtension(_csFestpunkte_path);
                            // The extension is always replaced, so punkte.csv becomes punkte.koo
                            // whatever the source format.
                            FileName += ".koo";
                            String TmpFestpunkte = System.IO.Path.Combine(m_csBaustellePath, FileName);
                            obmeno.PaL.CL_obmenoFixAndStakeOutPoints TmpCL_obmenoFixAndStakeOutPoints = new obmeno.PaL.CL_obmenoFixAndStakeOutPoints(AppDomain.CurrentDomain.BaseDirectory);
                            TmpCL_obmenoFixAndStakeOutPoints.ConvertCsvtoKoo(_csFestpunkte_path, TmpFestpunkte);
                            m_Dateihandling.Copy(TmpFestpunkte, _csNewDir, FileName);
                            System.IO.Directory.Delete(m_csBaustellePath, recursive: true);
                        }
                        // The shared Baustelle gets its name only after the folder and files have
                        // been made.
                        CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Name = txt_Name.Content.ToString(); 
                    } else {// Zu erstellende Baustelle existiert schon
                        using (ObmenoMessageBox _msgbox = new ObmenoMessageBox(MsgTitle.ObmenoFehlerMeldung,
                                                                     ButLayout.BOK,
                                                                     CL_aldenorString.DefLinesCrLf(String.Format(App.Translate("WARN_ExistiertSchon", "{0} existiert schon. |{0} wurde nicht angelegt"), App.Translate("Glossar_Baustelle", "Baustelle"))),
                                                                     new System.Drawing.Point(0, 0),
                                                                     new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode)) {
                            _msgbox.ShowDialog();
                        }
                    }
                } else {// Name zum Anlagen fehlt
                    using (ObmenoMessageBox _msgbox = new ObmenoMessageBox(MsgTitle.ObmenoFehlerMeldung,
                                                                    ButLayout.BOK,
                                                                    CL_aldenorString.DefLinesCrLf(App.Translate("MSG_NichtErfolgreich", "Anlegen nicht möglich. Versuchen sie es bitte erneut")),
                                                                    new System.Drawing.Point(0, 0),
                                                                    new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode)) {
                        _msgbox.ShowDialog();
                    }
                }
            } catch {// Fehler beim Anlegen
                using (ObmenoMessageBox _msgbox = new ObmenoMessageBox(MsgTitle.ObmenoFehlerMeldung,
                                                                ButLayout.BOK,
                                                                CL_aldenorString.DefLinesCrLf(App.Translate("MSG_NichtErfolgreich", "Anlegen nicht möglich. Versuchen sie es bitte erneut")),
                                                                new System.Drawing.Point(0, 0),
                                                                new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode)) {
                    _msgbox.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Handler for BrilaZa_Start.Details: shows the name and file names of the shared
        /// Baustelle.
        /// </summary>
        private void Baustelle_Detail(object sender, EventArgs e) {
            txt_Name.Content = CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Name;
            txt_Festpunkte.Content = CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Festpunkte;
            txt_Lokalisierung.Content = CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Lokalisierung;
        }
        /// <summary>
        /// Handler for BrilaZa_Start.Baustelle_ändern: writes a file only when its label is
        /// non-empty and the file was picked during this showing, so an emptied label is skipped.
        /// </summary>
        private void Baustelle_ändern(object sender, EventArgs e) {
            if (!string.IsNullOrEmpty(txt_Lokalisierung.Content.ToString()) && _bLokalisierung_change) {// Geändert wurde die Lokalisierung
                // If the Baustelle already has a localisation file, Modify gets its folder and the
                // new path; otherwise the file is copied in under the label's name.
                if(!string.IsNullOrEmpty(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Lokalisierung)) {// vorhandene Lokalisierung wird geändert
                    m_Dateihandling.Modify(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.BaustellenPath, _csLokalisierung_path);
                } else {// Lokalisierung wird neu erstellt
                    m_Dateihandling.Copy(_csLokalisierung_path, CL_OBMENO_Pilot_Global.m_clTmpBaustelle.BaustellenPath, txt_Lokalisierung.Content.ToString());
                }
                _bLokalisierung_change = false;
            }
            if (!string.IsNullOrEmpty(txt_Festpunkte.Content.ToString()) && _bFestpunkte_change) {// Geändert wurde die Festpunktdatei
                string m_csBaustellePath = @"C:\obmeno-pilot-data\OBMENO-Geo\Temp1";
                System.IO.Directory.CreateDirectory(m_csBaustellePath);
                String FileName = System.IO.Path.GetFileNameWithoutExtension(_csFestpunkte_path);
                FileName += ".koo";
                String TmpFestpunkte = System.IO.Path.Combine(m_csBaustellePath, FileName);
                obmeno.PaL.CL_obmenoFixAndStakeOutPoints TmpCL_obmenoFixAndStakeOutPoints = new obmeno.PaL.CL_obmenoFixAndStakeOutPoints(AppDomain.CurrentDomain.BaseDirectory);
                // Conversion happens before the branch, so both Modify and Copy work on the .koo
                // file in the temporary folder.
                TmpCL_obmenoFixAndStakeOutPoints.ConvertCsvtoKoo(_csFestpunkte_path, TmpFestpunkte);
                if (!string.IsNullOrEmpty(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Festpunkte)) {
                    m_Dateihandling.Modify(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.BaustellenPath, TmpFestpunkte);
                } else {                   
                    m_Dateihandling.Copy(TmpFestpunkte, CL_OBMENO_Pilot_Global.m_clTmpBaustelle.BaustellenPath, FileName);
                }
                System.IO.Directory.Delete(m_csBaustellePath, recursive: true);
                // Clearing the flag means a second change request without a new pick writes
                // nothing.
                _bFestpunkte_change = false;
            }
        }
        private void btn_Lokalisierung_löschen_Click(object sender, RoutedEventArgs e) {
            // Deletes the file named in the shared m_clTmpBaustelle.Lokalisierung, not the picked
            // one, and leaves the change flag as it is. With the label emptied, Baustelle_ändern
            // then skips this file.
            m_Dateihandling.Clear(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.BaustellenPath, CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Lokalisierung));//Löschen der Lokalisierungsdatei
            txt_Lokalisierung.Content = string.Empty;
            CheckForBtnDelet();
        }
        private void btn_Festpunkte_löschen_Click(object sender, RoutedEventArgs e) {
            // Works like the localisation delete, for the fixed-point file named in
            // m_clTmpBaustelle.Festpunkte.
            m_Dateihandling.Clear(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpBaustelle.BaustellenPath, CL_OBMENO_Pilot_Global.m_clTmpBaustelle.Festpunkte));//Löschen der Festpunktdatei
            txt_Festpunkte.Content = string.Empty;
            CheckForBtnDelet();
        }
        #endregion Events

        #region Methode
        /// <summary>
        /// Each label's current XAML text is the second argument to App.Translate, the same pattern
        /// used with literal German defaults elsewhere in this class.
        /// </summary>
        private void Translation() {
            lbl_Name.Content = App.Translate("Glossar_Name", lbl_Name.Content.ToString());
            lbl_Lokaliserung.Content = App.Translate("Glossar_Lokalisierung", lbl_Lokaliserung.Content.ToString());
            lbl_Festpunkte.Content = App.Translate("Glossar_Festpunkt", lbl_Festpunkte.Content.ToString());
        }
        #endregion Methode
    }
}
