/*
 * Provides a WPF user control for creating, showing and editing a Gewerk entry, which is a name
 * plus up to four attached files: a DXF plan, two DGM files and a stake-out points file. The
 * control attaches three handlers to static events on BrilaZa_Start. One creates a new entry, one
 * refills the display, and one applies edits, and all three work on the shared
 * CL_OBMENO_Pilot_Global.m_clTmpGewerk and m_clUserConfig. Picking a file stores its full path in
 * a field, shows only the file name in the matching label button and sets a change flag. Stake-out
 * files are converted to .koo in a temporary directory before they are placed. Each time the
 * control becomes visible, the form is rebuilt from global state and the flags are cleared.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Render;
using VectorDraw.Serialize;
using VectorDraw.Actions;
using System.IO;
using aldenor.Tools;
using MelneRen;
using System.Windows.Media;
using obmeno.ConnectionVS;
using obmeno.PaL;
using static BrilaZa.BrilaZa_Tools;

namespace BrilaZa.Source.Configuration
{
    /// <summary>
    /// Interaction logic for BrilaZa_Config_Gewerk.xaml
    /// </summary>
    public partial class BrilaZa_Config_Gewerk : UserControl
    {
        #region Global Variables

        /// <summary>
        /// Copied from CL_OBMENO_Pilot_Global.m_bNeu each time the control becomes visible; false
        /// means an existing entry is shown and its name cannot be edited.
        /// </summary>
        private bool _bNeu = false;
        /// <summary>
        /// Each of these four flags is set only by a confirmed pick in its file dialog. It is
        /// cleared when the control becomes visible or after Gewerk_ändern has written that file,
        /// so that handler writes only files picked since then.
        /// </summary>
        private bool _bDxf_change = false;
        private bool _bDgm1_change = false;
        private bool _bDgm2_change = false;
        private bool _bAbsteckpunkte_change = false;
        /// <summary>
        /// Each of these holds the full source path of the last picked file, while the label shows
        /// only the file name. The creating and editing handlers copy from these paths, and they
        /// are not cleared when the control becomes visible.
        /// </summary>
        public string _csDxf_path = string.Empty;
		public string _csDgm1_path = string.Empty;
		public string _csDgm2_path = string.Empty;
		public string _csAbsteckpunkte_path = string.Empty;
		/// <summary>
		/// Performs the Copy, Modify and Clear file operations for the entry's files.
		/// </summary>
		private Dateihandling m_Dateihandling = new Dateihandling();

		#endregion Global Variables

		#region Standard Functions

        public BrilaZa_Config_Gewerk()
        {
            InitializeComponent();
            Translate();
            // The handlers are attached here and again in the visibility handler. Because those
            // later adds happen only when an event has no handler at all, the first display does
            // not attach them a second time.
            BrilaZa_Start.Gewerk_anlegen += Gewerk_Neu;
            BrilaZa_Start.Details += Gewerk_Detail;
            BrilaZa_Start.Gewerk_ändern += Gewerk_ändern;
        }

        /// <summary>
        /// On hiding, all three handlers are detached so a hidden control ignores the events. On
        /// showing, they are reattached, the form is filled from m_clTmpGewerk for an existing
        /// entry or blanked for a new one, and the change flags are cleared so picks from an
        /// earlier visit are not written later.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == false) // becomes invisible - do unsubscribe
            {
                BrilaZa_Start.Gewerk_anlegen -= Gewerk_Neu;
                BrilaZa_Start.Details -= Gewerk_Detail;
                BrilaZa_Start.Gewerk_ändern -= Gewerk_ändern;
            }
            else // visible subscribe
            {
                // Each handler is added only when the event is null. If any other handler is still
                // attached, this control stays detached until a later visibility change.
                if (BrilaZa_Start.Gewerk_anlegen == null) BrilaZa_Start.Gewerk_anlegen += Gewerk_Neu;
                if (BrilaZa_Start.Details == null) BrilaZa_Start.Details += Gewerk_Detail;
                if (BrilaZa_Start.Gewerk_ändern == null) BrilaZa_Start.Gewerk_ändern += Gewerk_ändern;
                txt_Baustelle.Content = CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name;
                _bNeu = CL_OBMENO_Pilot_Global.m_bNeu;

                if (_bNeu == false)
                {
                    txt_Gewerk.IsEnabled = false;
                    txt_Baustelle.Content = CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name;
                    // File names are reread from the entry's directory, DefaultPath combined with
                    // Name, before the labels below copy Dxf, Dgm1, Dgm2 and Absteckpunkte. This
                    // lets the labels reflect what is on disk.
                    CL_OBMENO_Pilot_Global.m_clTmpGewerk.GetFilenamesFromDirectory(
                        System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpGewerk.DefaultPath,
                        CL_OBMENO_Pilot_Global.m_clTmpGewerk.Name));
                    txt_Gewerk.Content = CL_OBMENO_Pilot_Global.m_clTmpGewerk.Name;
                    txt_DXF.Content = CL_OBMENO_Pilot_Global.m_clTmpGewerk.Dxf;
                    txt_DGM1.Content = CL_OBMENO_Pilot_Global.m_clTmpGewerk.Dgm1;
                    txt_DGM2.Content = CL_OBMENO_Pilot_Global.m_clTmpGewerk.Dgm2;
                    txt_Absteckpunkte.Content = CL_OBMENO_Pilot_Global.m_clTmpGewerk.Absteckpunkte;
                }
                else
                {
                    // In new mode the name becomes editable and every label is blanked, so
                    // CheckForBtnDelet below hides all four delete buttons.
                    txt_Gewerk.IsEnabled = true;
                    txt_Gewerk.Content = string.Empty;
                    txt_DXF.Content = string.Empty;
                    txt_DGM1.Content = string.Empty;
                    txt_DGM2.Content = string.Empty;
                    txt_Absteckpunkte.Content = string.Empty;
                }
                _bDxf_change = false;
                _bDgm1_change = false;
                _bDgm2_change = false;
                _bAbsteckpunkte_change = false;
                CheckForBtnDelet();
            }
        }

        /// <summary>
        /// Shows each delete button only while its label has text. Hidden, unlike Collapsed, keeps
        /// the button's layout space. This must run after every label change, and it expects each
        /// label's Content to be non-null because it calls ToString.
        /// </summary>
        private void CheckForBtnDelet()
        {
            btn_dxf_löschen.Visibility = String.IsNullOrEmpty(txt_DXF.Content.ToString()) ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
            btn_dgm1_löschen.Visibility = String.IsNullOrEmpty(txt_DGM1.Content.ToString()) ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
            btn_dgm2_löschen.Visibility = String.IsNullOrEmpty(txt_DGM2.Content.ToString()) ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
            btn_Absteckpunkte_löschen.Visibility = String.IsNullOrEmpty(txt_Absteckpunkte.Content.ToString()) ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
        }

        #endregion Standard Functions

        #region Buttons

        /// <summary>
        /// Edits the entry name with an on-screen keyboard dialog that writes into a WinForms
        /// TextBox, prefilled with the current name. A non-blank OK result is accepted only if no
        /// directory of that name exists under m_clTmpGewerk.DefaultPath. A blank OK result leaves
        /// the label unchanged, and any other result clears it.
        /// </summary>
        private void txt_Gewerk_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
            textBox.Text = txt_Gewerk.Content.ToString();
            using (EvraRio.TastaturAlpha dlg = new EvraRio.TastaturAlpha(textBox, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
            {
 
                dlg.ShowDialog();
                // Any result other than OK clears the name rather than restoring the previous one.
                if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(textBox.Text))
                    {
                        string csDirectory = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpGewerk.DefaultPath,
                            textBox.Text);
                        // If typing "Nord" when a directory Nord already exists under DefaultPath,
                        // the else branch below warns and asks again.
                        if (!System.IO.Directory.Exists(csDirectory))
                        {
                            txt_Gewerk.Content = textBox.Text;
                        }
                        else
                        {
                            using (OBMENOMessageBoxen.ObmenoMessageBox objMessageBox = new OBMENOMessageBoxen.ObmenoMessageBox(
                                OBMENOMessageBoxen.MsgTitle.Warnung,
                                OBMENOMessageBoxen.ButLayout.Ok,
                                string.Format(aldenor.Tools.CL_aldenorString.DefLinesCrLf(
                                App.Translate("WARN_ExistiertSchon", "{0} bereits vorhanden. Bitte einen anderen Name wählen")),
                                App.Translate("Glossar_Gewerk", "Gewerk")),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                objMessageBox.ShowDialog();
                                // The rejected name is put in the label, and the handler calls
                                // itself so the keyboard reopens prefilled with it. This repeats
                                // until a free name is entered, the dialog is cancelled, or blank
                                // text is confirmed.
                                txt_Gewerk.Content = textBox.Text;
                                txt_Gewerk_Click(this, e);
                            }
                        }
                    }
                }
                else
                {
                    txt_Gewerk.Content = "";
                }
            }

        }

        /// <summary>
        /// Lets the user pick a .dxf file, starting in the shared working directory. A confirmed
        /// pick stores the full path, shows the bare file name, moves the shared working directory
        /// to the file's folder so the next dialog opens there, and marks the DXF as changed. A
        /// cancelled dialog changes nothing, but the delete buttons are rechecked either way.
        /// </summary>
        private void txt_DXF_Click(object sender, RoutedEventArgs e)
        {
            string csFilter = "DXF (*.dxf)|*.dxf";
            Transfer objTransfer = new Transfer();
            objTransfer.LoadSave = DialogType.Laden;
            objTransfer.Title = CL_OBMENO_Pilot_Global.m_csApplicationName +
                "DXF-Plan laden";
            objTransfer.AddExtension = true;
            objTransfer.DefaultExt = "dxf";
            objTransfer.InitialDirectory = BrilaZa_Start.m_WorkingDir;
            objTransfer.FileName = string.Empty;
            objTransfer.Filter = csFilter;
            objTransfer.PreviewWindow = false;
            objTransfer.ShowDialog();
            if (objTransfer.DialogResult == true)
            {
                _csDxf_path = objTransfer.FileComplete;
                txt_DXF.Content = objTransfer.FileName;
                BrilaZa_Start.m_WorkingDir = objTransfer.FileDirectory;
                _bDxf_change = true;
            }
            CheckForBtnDelet();
        }

        /// <summary>
        /// Works like the DXF picker but fills the DGM1 slot, accepting only .dg1 files.
        /// </summary>
        private void txt_DGM1_Click(object sender, RoutedEventArgs e)
        {
            string csFilter = "Digitales Geländemodel (*.dg1)|*.dg1";
            Transfer objTransfer = new Transfer();
            objTransfer.LoadSave = DialogType.Laden;
            objTransfer.Title = CL_OBMENO_Pilot_Global.m_csApplicationName +
                "DGM -1 laden";
            objTransfer.AddExtension = true;
            objTransfer.DefaultExt = "dg1";
            objTransfer.InitialDirectory = BrilaZa_Start.m_WorkingDir;
            objTransfer.FileName = "";
            objTransfer.Filter = csFilter;
            objTransfer.PreviewWindow = false;
            objTransfer.ShowDialog();
            if (objTransfer.DialogResult == true)
            {
                _csDgm1_path = objTransfer.FileComplete;
                txt_DGM1.Content = objTransfer.FileName;
                BrilaZa_Start.m_WorkingDir = objTransfer.FileDirectory;
                _bDgm1_change = true;
            }
            CheckForBtnDelet();
        }

        /// <summary>
        /// Fills the DGM2 slot; it uses the same .dg1 filter as DGM1.
        /// </summary>
        private void txt_DGM2_Click(object sender, RoutedEventArgs e)
        {
            string csFilter = "Digitales Geländemodel (*.dg1)|*.dg1";
            Transfer objTransfer = new Transfer();
            objTransfer.LoadSave = DialogType.Laden;
            objTransfer.Title = CL_OBMENO_Pilot_Global.m_csApplicationName +
                "DGM-2 laden";
            objTransfer.AddExtension = true;
            objTransfer.DefaultExt = "dg1";
            objTransfer.InitialDirectory = BrilaZa_Start.m_WorkingDir;
            objTransfer.FileName = "";
            objTransfer.Filter = csFilter;
            objTransfer.PreviewWindow = false;
            objTransfer.ShowDialog();
            if (objTransfer.DialogResult == true)
            {
                _csDgm2_path = objTransfer.FileComplete;
                txt_DGM2.Content = objTransfer.FileName;
                BrilaZa_Start.m_WorkingDir = objTransfer.FileDirectory;
                _bDgm2_change = true;
            }
            CheckForBtnDelet();
        }

        /// <summary>
        /// The filter offers .koo, .csv and .txt files, plus an all-files entry. The empty
        /// DefaultExt adds no extension, and whatever is picked is converted to .koo only when the
        /// entry is created or changed.
        /// </summary>
        private void txt_Absteckpunkte_Click(object sender, RoutedEventArgs e)
		{
			string csFilter = "Absteckpunkt Dateien (*.koo *.csv *.txt)|*.koo *.csv *.txt" +
				"|" + "Alle Dateien (*.*)|*.*";
			Transfer objTransfer = new Transfer();
			objTransfer.LoadSave = DialogType.Laden;
			objTransfer.Title = CL_OBMENO_Pilot_Global.m_csApplicationName +
				"Absteckpunkte laden";
			objTransfer.AddExtension = true;
			objTransfer.DefaultExt = "";
			objTransfer.InitialDirectory = BrilaZa_Start.m_WorkingDir;
			objTransfer.FileName = "";
			objTransfer.Filter = csFilter;
			objTransfer.PreviewWindow = false;
			objTransfer.ShowDialog();
			if (objTransfer.DialogResult == true)
			{
                _csAbsteckpunkte_path = objTransfer.FileComplete;
                txt_Absteckpunkte.Content = objTransfer.FileName;
                BrilaZa_Start.m_WorkingDir = objTransfer.FileDirectory;
                _bAbsteckpunkte_change = true;
			}
			CheckForBtnDelet();
		}

		#endregion Buttons

		#region Event-Handling

		/// <summary>
		/// Creates a new entry when the name is set and no directory of that name exists under
		/// m_clUserConfig.Gewerk.DefaultPath. It first calls Create with the Baustelle path and the
		/// trimmed name. Then, for each file label with text, it copies from the stored full path
		/// and records the label name on m_clTmpGewerk. Any exception shows the generic failure
		/// message, and steps already done before it stay done.
		/// </summary>
		private void Gewerk_Neu(object sender, EventArgs e)
        {
            try
            {              
                // An empty name skips straight to the failure message in the else branch.
                if (!String.IsNullOrEmpty(txt_Gewerk.Content.ToString()))
                {
                    string csGewerksPath = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DefaultPath,
                        txt_Gewerk.Content.ToString());
                    if (!System.IO.Directory.Exists(csGewerksPath))
                    {
                        string csValue = txt_Gewerk.Content.ToString().Trim();
                        CL_OBMENO_Pilot_Global.m_clTmpGewerk.Create(
                            CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Path,
                            csValue);
                        // The label text is the file name used at the destination, and the copy
                        // source is the full path stored by the same pick. The DGM1 and DGM2
                        // blocks below follow the same pattern with their own target kinds.
                        csValue = txt_DXF.Content.ToString().Trim();
                        if (!string.IsNullOrWhiteSpace(csValue))
                        {
                            // File.Copy without an overwrite argument throws if the target file
                            // already exists, which lands in the catch block below.
                            System.IO.File.Copy(_csDxf_path,
                                CL_OBMENO_Pilot_Global.m_clTmpGewerk.GetFullFileName(CL_Gewerk.eFile.Root, csValue));
                            CL_OBMENO_Pilot_Global.m_clTmpGewerk.Dxf = csValue;
                        }
                        csValue = txt_DGM1.Content.ToString().Trim();
                        if (!string.IsNullOrWhiteSpace(csValue))
                        {
                            System.IO.File.Copy(_csDgm1_path,
                                CL_OBMENO_Pilot_Global.m_clTmpGewerk.GetFullFileName(CL_Gewerk.eFile.Dgm1, csValue));
                            CL_OBMENO_Pilot_Global.m_clTmpGewerk.Dgm1 = csValue;
                        }
                        csValue = txt_DGM2.Content.ToString().Trim();
                        if (!string.IsNullOrWhiteSpace(csValue))
                        {
                            System.IO.File.Copy(_csDgm2_path,
                                CL_OBMENO_Pilot_Global.m_clTmpGewerk.GetFullFileName(CL_Gewerk.eFile.Dgm2, csValue));
                            CL_OBMENO_Pilot_Global.m_clTmpGewerk.Dgm2 = csValue;
                        }
                        csValue = txt_Absteckpunkte.Content.ToString().Trim();
                        if (!string.IsNullOrWhiteSpace(csValue))
                        {
							// Absteckpunktdatei als erstes ins temporäre Verzeichnis konvertieren, damit das konvertierte File
							// auch direkt auf die Software gelegt werden kann
							string csTempDirectory = "C:\\obmeno-pilot-data\\OBMENO-Geo\\Temp1";
							// CreateDirectory does nothing if the directory already exists, so a
							// temporary directory left from an earlier run does no harm.
							System.IO.Directory.CreateDirectory(csTempDirectory);
                            // The original extension is replaced by .koo, so a picked punkte.csv
                            // is converted to punkte.koo in the temporary directory. That .koo
                            // file is then copied into csGewerksPath, and the temporary directory
                            // is deleted recursively.
                            string csFileAbsteckpunkte = System.IO.Path.GetFileNameWithoutExtension(_csAbsteckpunkte_path);
                            csFileAbsteckpunkte += ".koo";
                            string csFileAbsteckpunkteFull = System.IO.Path.Combine(csTempDirectory, csFileAbsteckpunkte);
							// The converter is built with the application's base directory.
							obmeno.PaL.CL_obmenoFixAndStakeOutPoints clStakeOutPoints = new obmeno.PaL.CL_obmenoFixAndStakeOutPoints(AppDomain.CurrentDomain.BaseDirectory);
							clStakeOutPoints.ConvertCsvtoKoo(_csAbsteckpunkte_path, csFileAbsteckpunkteFull);
							m_Dateihandling.Copy(csFileAbsteckpunkteFull, csGewerksPath, csFileAbsteckpunkte);
							Directory.Delete(csTempDirectory, true);
							// The label text is recorded here, so a picked punkte.csv is stored as
							// "punkte.csv" even though the file placed on disk is punkte.koo.
							CL_OBMENO_Pilot_Global.m_clTmpGewerk.Absteckpunkte = csValue;
						}
                    }
                    else
                    {
                        // An existing directory of that name only produces this warning, and
                        // nothing is created or copied.
                        using (OBMENOMessageBoxen.ObmenoMessageBox objMessageBox = new OBMENOMessageBoxen.ObmenoMessageBox(
                                OBMENOMessageBoxen.MsgTitle.Warnung,
                                OBMENOMessageBoxen.ButLayout.Ok,
                                aldenor.Tools.CL_aldenorString.DefLinesCrLf(string.Format(
                                App.Translate("WARN_ExistiertSchon",
                                "{0} existiert schon. |{0} wurde nicht angelegt"),
                                App.Translate("Glossar_Gewerk", "Gewerk"))),
                                new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                        {
                            objMessageBox.ShowDialog();
                        }
                    }
                }
                else
                {
                    using (OBMENOMessageBoxen.ObmenoMessageBox objMessageBox = new OBMENOMessageBoxen.ObmenoMessageBox(
                        OBMENOMessageBoxen.MsgTitle.Warnung,
                        OBMENOMessageBoxen.ButLayout.Ok,
                         aldenor.Tools.CL_aldenorString.DefLinesCrLf(
                             App.Translate("MSG_NichtErfolgreich",
                             "Anlegen nicht möglich. Versuchen sie es bitte erneut")),
                        new System.Drawing.Point(0, 0),
                        new System.Drawing.Size(720, 560),
                        CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        objMessageBox.ShowDialog();
                    }
                }
            }
            catch
            {

                // Exceptions from Create, any copy or the conversion all end here with the same
                // message as an empty name. Work done before the exception, such as a created
                // directory or a copied DXF, is not undone.
                using (OBMENOMessageBoxen.ObmenoMessageBox objMessageBox = new OBMENOMessageBoxen.ObmenoMessageBox(
                    OBMENOMessageBoxen.MsgTitle.Warnung,
                    OBMENOMessageBoxen.ButLayout.Ok,
                    aldenor.Tools.CL_aldenorString.DefLinesCrLf(
                     App.Translate("MSG_NichtErfolgreich",
                     "Anlegen nicht möglich. Versuchen sie es bitte erneut")),
                    new System.Drawing.Point(0, 0),
                    new System.Drawing.Size(720, 560),
                    CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    objMessageBox.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Applies edits to an existing entry. A changed trimmed name renames m_clTmpGewerk and
        /// makes sure its directory exists. Then each file slot is written only if its label has
        /// text and its change flag is set. A slot uses Modify when m_clUserConfig.Gewerk already
        /// has a file name for it, and Copy otherwise. This handler has no try/catch, so a failing
        /// file operation propagates to the event raiser.
        /// </summary>
        private void Gewerk_ändern(object sender, EventArgs e)
        {
            if (!CL_OBMENO_Pilot_Global.m_clTmpGewerk.Name.Equals(txt_Gewerk.Content.ToString().Trim())) // Gewerksveränderung
            {
                CL_OBMENO_Pilot_Global.m_clTmpGewerk.Name = txt_Gewerk.Content.ToString().Trim();
                // Name is assigned before GewerkPath is read. Path and the directory check
                // therefore use GewerkPath as it reads after the new name is set.
                CL_OBMENO_Pilot_Global.m_clTmpGewerk.Path = CL_OBMENO_Pilot_Global.m_clTmpGewerk.GewerkPath;
                if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clTmpGewerk.GewerkPath))
                {
                    Directory.CreateDirectory(CL_OBMENO_Pilot_Global.m_clTmpGewerk.GewerkPath);
                }
            }

            // A label filled by Gewerk_Detail or by the visibility handler, without a new pick,
            // leaves the flag false, so nothing is written for it.
            if (!string.IsNullOrWhiteSpace(txt_DXF.Content.ToString()) && _bDxf_change)
            {
                if (!string.IsNullOrEmpty(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Dxf)) 
                {
                    m_Dateihandling.Modify(CL_OBMENO_Pilot_Global.m_clTmpGewerk.GewerkPath, _csDxf_path);
                }
                else
                {
                    m_Dateihandling.Copy(_csDxf_path,
                        CL_OBMENO_Pilot_Global.m_clTmpGewerk.DXF_Path, txt_DXF.Content.ToString());
                }
                // Clearing the flag stops a second call from writing the same file again.
                _bDxf_change = false;
            }
            if (!string.IsNullOrWhiteSpace(txt_DGM1.Content.ToString()) && _bDgm1_change)
            {
                // For the DGM slots, Modify receives the slot's own path, DGM1_Path or DGM2_Path,
                // together with the picked source file.
                if (!string.IsNullOrEmpty(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Dgm1)) 
                {
                    m_Dateihandling.Modify(CL_OBMENO_Pilot_Global.m_clTmpGewerk.DGM1_Path, _csDgm1_path);
                }
                else
                {
                    m_Dateihandling.Copy(_csDgm1_path,
                        CL_OBMENO_Pilot_Global.m_clTmpGewerk.DGM1_Path, txt_DGM1.Content.ToString());
                }
				_bDgm1_change = false;
            }
            if (!string.IsNullOrWhiteSpace(txt_DGM2.Content.ToString()) && _bDgm2_change)
            {
                if (!string.IsNullOrEmpty(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Dgm2)) 
                {
                    m_Dateihandling.Modify(CL_OBMENO_Pilot_Global.m_clTmpGewerk.DGM2_Path, _csDgm2_path);
                }
                else
                {
                    m_Dateihandling.Copy(_csDgm2_path,
                        CL_OBMENO_Pilot_Global.m_clTmpGewerk.DGM2_Path, txt_DGM2.Content.ToString());
                }
                _bDgm2_change = false;
            }
            if (!string.IsNullOrWhiteSpace(txt_Absteckpunkte.Content.ToString()) && _bAbsteckpunkte_change)
            {
				// Uses the same temporary-directory and .koo naming steps as in Gewerk_Neu. Here
				// the name is taken by cutting after the last backslash first, so ...\punkte.txt
				// becomes punkte.txt and then punkte.koo.
				string csTempDirectory = "C:\\obmeno-pilot-data\\OBMENO-Geo\\Temp1";
				System.IO.Directory.CreateDirectory(csTempDirectory);
				// Filename der Originaldatei ohne Pfad entnehmen
				string csFileAbsteckpunkte = _csAbsteckpunkte_path.Substring(_csAbsteckpunkte_path.LastIndexOf("\\") + 1);
				csFileAbsteckpunkte = System.IO.Path.GetFileNameWithoutExtension(csFileAbsteckpunkte) + ".koo";
				string csFileAbsteckpunkteFull = System.IO.Path.Combine(csTempDirectory, csFileAbsteckpunkte);
				obmeno.PaL.CL_obmenoFixAndStakeOutPoints clStakeOutPoints = new obmeno.PaL.CL_obmenoFixAndStakeOutPoints(AppDomain.CurrentDomain.BaseDirectory);
				clStakeOutPoints.ConvertCsvtoKoo(_csAbsteckpunkte_path, csFileAbsteckpunkteFull);
				// If a stake-out file already exists, it is modified with the converted file.
				// Otherwise the converted file is copied to the package path under the .koo name,
				// as when the package is created.
				if (!string.IsNullOrEmpty(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Absteckpunkte)) 
                {
					m_Dateihandling.Modify(CL_OBMENO_Pilot_Global.m_clTmpGewerk.GewerkPath, csFileAbsteckpunkteFull);
				}
                else
                {
                    m_Dateihandling.Copy(csFileAbsteckpunkteFull,
                       Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpGewerk.Absteckpunkte_Path, csFileAbsteckpunkte));
                }
				// Temporäres Verzeichnis löschen
				Directory.Delete(csTempDirectory, true);
				_bAbsteckpunkte_change = false;
            }
        }

        /// <summary>
        /// Refills the labels from the global state. Unlike the visibility handler, it does not
        /// reread the directory, reset the change flags or update the delete buttons.
        /// </summary>
        private void Gewerk_Detail(object sender, EventArgs e)
        {
            txt_Baustelle.Content = CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name;
            txt_Gewerk.Content = CL_OBMENO_Pilot_Global.m_clTmpGewerk.Name;
            txt_DXF.Content = CL_OBMENO_Pilot_Global.m_clTmpGewerk.Dxf;
            txt_DGM1.Content = CL_OBMENO_Pilot_Global.m_clTmpGewerk.Dgm1;
            txt_DGM2.Content = CL_OBMENO_Pilot_Global.m_clTmpGewerk.Dgm2;
            txt_Absteckpunkte.Content = CL_OBMENO_Pilot_Global.m_clTmpGewerk.Absteckpunkte;
        }

        private void btn_dxf_löschen_Click(object sender, RoutedEventArgs e)
        {
            // Clears the stored DXF file under GewerkPath and empties the label.
            // m_clTmpGewerk.Dxf, _csDxf_path and the change flag are left as they are.
            m_Dateihandling.Clear(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpGewerk.GewerkPath, CL_OBMENO_Pilot_Global.m_clTmpGewerk.Dxf));
            txt_DXF.Content = string.Empty;
            CheckForBtnDelet();
        }

        private void btn_dgm1_löschen_Click(object sender, RoutedEventArgs e)
        {
            // The DGM delete buttons combine the slot's own path with the stored name, while the
            // DXF and stake-out buttons use GewerkPath.
            m_Dateihandling.Clear(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpGewerk.DGM1_Path, CL_OBMENO_Pilot_Global.m_clTmpGewerk.Dgm1));
            txt_DGM1.Content = string.Empty;
            CheckForBtnDelet();
        }

        private void btn_dgm2_löschen_Click(object sender, RoutedEventArgs e)
        {
            m_Dateihandling.Clear(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpGewerk.DGM2_Path, CL_OBMENO_Pilot_Global.m_clTmpGewerk.Dgm2));
            txt_DGM2.Content = string.Empty;
            CheckForBtnDelet();
        }

        private void btn_Absteckpunkte_löschen_Click(object sender, RoutedEventArgs e)
        {
            // The stored Absteckpunkte name is combined as it stands, so if it was recorded with
            // the original extension, such as punkte.csv, that is the name passed to Clear.
            m_Dateihandling.Clear(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clTmpGewerk.GewerkPath, CL_OBMENO_Pilot_Global.m_clTmpGewerk.Absteckpunkte));
            txt_Absteckpunkte.Content = string.Empty;
            CheckForBtnDelet();
        }

        #endregion Event-Handling

        #region Sprache

        /// <summary>
        /// Each label's text from the XAML is passed as the fallback for its translation key. This
        /// needs InitializeComponent to have run first, and because it runs only from the
        /// constructor, a later language change is not picked up here.
        /// </summary>
        private void Translate()
        {
            lbl_Baustelle.Content = App.Translate("BUT_Baustelle", lbl_Baustelle.Content.ToString());
            lbl_Gewerk.Content = App.Translate("BUT_Gewerk", lbl_Gewerk.Content.ToString());
            lbl_dxf.Content = App.Translate("Glossar_DXF", lbl_dxf.Content.ToString());
            lbl_Dgm1.Content = App.Translate("FRM_Navi_BUT_Dgm1", lbl_Dgm1.Content.ToString());
            lbl_Dgm2.Content = App.Translate("FRM_Navi_BUT_Dgm2", lbl_Dgm2.Content.ToString());
            lbl_abs.Content = App.Translate("Glossar_Absteckpunkt", lbl_abs.Content.ToString());
        }

        #endregion Sprache
    }
}
