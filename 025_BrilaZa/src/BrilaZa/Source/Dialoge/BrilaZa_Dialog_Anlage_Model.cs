/*
 * View model for a dialog that manages one attachment file. Depending on what
 * Init_BrilaZa_Dialog_Anlage is given, it either offers an existing file for opening or deleting,
 * or offers new attachments from a webcam capture, a copied file or an audio recording.
 * Init_BrilaZa_Dialog_Anlage and ThisWindow must both be set before any command runs, because
 * every Execute method uses ThisWindow. The outcome reaches the caller through m_FilePath,
 * m_csFilePathToMove and the window's DialogResult. Child dialogs are shown with this window's
 * Topmost switched off, and Topmost is switched back on when they return.
 */
using System;

namespace BrilaZa.Source.Dialoge
{
    public class BrilaZa_Dialog_Anlage_Model : BrilaZa_ViewmodelBase
    {
        System.Windows.Window _ThisWindow = null;
        public System.Windows.Window ThisWindow
        {
            get { return _ThisWindow; }
            set
            {
                if (value != _ThisWindow)
                {
                    _ThisWindow = value;
                    NotifyPropertyChanged("ThisWindow");
                }
            }
        }

        #region "Properies"

        /// <summary>
        /// Starts as the application name plus fallback text. Translate later replaces it, passing
        /// this value as the fallback.
        /// </summary>
        string _KopfLabel = CL_OBMENO_Pilot_Global.m_csApplicationName + "Anhang auswählen";
        public string KopfLabel
        {
            get { return _KopfLabel; }
            set
            {
                if (value != _KopfLabel)
                {
                    _KopfLabel = value;
                    NotifyPropertyChanged("KopfLabel");
                }
            }
        }
        string _OpenLabel = "Öffnen";
        public string OpenLabel
        {
            get { return _OpenLabel; }
            set
            {
                if (value != _OpenLabel)
                {
                    _OpenLabel = value;
                    NotifyPropertyChanged("OpenLabel");
                }
            }
        }
        string _DeleteLabel = "Löschen";
        public string DeleteLabel
        {
            get { return _DeleteLabel; }
            set
            {
                if (value != _DeleteLabel)
                {
                    _DeleteLabel = value;
                    NotifyPropertyChanged("DeleteLabel");
                }
            }
        }

            #endregion


        #region Commands
        //------------------------------------------------------------------------------
        //----                                                                      ----
        //---- Commands ...                                                         ----
        //----                                                                      ----
        //------------------------------------------------------------------------------

        public System.Windows.Input.ICommand CamCommand
        {
            get
            {
                // Each get builds a new relay command. The CanExecute side reads a btn_*_enabled
                // flag, which SetButtons sets before it asks WPF to query commands again.
                return new BrilaZa_RelayCommand(param => this.Cam_Execute(), param => this.Cam_CanExecute());
            }
        }
        public System.Windows.Input.ICommand OpenCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.Open_Execute(), param => this.Open_CanExecute());
            }
        }
        public System.Windows.Input.ICommand DeleteCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.Delete_Execute(), param => this.Delete_CanExecute());
            }
        }
        public System.Windows.Input.ICommand BackCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.Back_Execute(), param => this.Back_CanExecute());
            }
        }
        public System.Windows.Input.ICommand ExplorerCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.Explorer_Execute(), param => this.Explorer_CanExecute());
            }
        }
        public System.Windows.Input.ICommand MicCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.Mic_Execute(), param => this.Mic_CanExecute());
            }
        }

        private void Cam_Execute()
        {
            WebCam.BrilaZa_Dialog_WebCam Dialog = new WebCam.BrilaZa_Dialog_WebCam();
            // Topmost is turned off only while the modal child dialog is open, and turned back on
            // once ShowDialog returns.
            ThisWindow.Topmost = false;
            Dialog.ShowDialog();
            ThisWindow.Topmost = true;
            if (Dialog.DialogResult == true)
            {
                // The webcam dialog reports only a file name, so the full path is built under the
                // current Gewerk's Medien_Path. Setting DialogResult to true on this modal window
                // closes it.
                m_FilePath = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path, Dialog.m_FileName);
                ThisWindow.DialogResult = true;
            }
        }
        internal bool btn_Cam_enabled = true;
        private bool Cam_CanExecute()
        {
            return btn_Cam_enabled;
        }

        private void Open_Execute()
        {
            // Shows the file in m_FilePath. The command only runs when Open_CanExecute allows it,
            // which needs a non-empty path.
            BrilaZa_Dialog_Medien_Anzeige Dialog = new BrilaZa_Dialog_Medien_Anzeige(m_FilePath);
            ThisWindow.Topmost = false;
            Dialog.ShowDialog();
            ThisWindow.Topmost = true;
        }
        internal bool btn_Open_enabled = true;
        private bool Open_CanExecute()
        {
            // Needs both the flag from SetButtons and a path. The path is null or empty when no
            // attachment was passed in, and after a delete.
            return ((btn_Open_enabled) && (!string.IsNullOrEmpty(m_FilePath)));
        }
        
        private void Delete_Execute()
        {
            // Asks for confirmation with OK and Cancel buttons. The translated question falls back
            // to the German text, and the using block disposes the box after it closes.
            using (OBMENOMessageBoxen.ObmenoMessageBox OBMENOMessageBox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Frage, OBMENOMessageBoxen.ButLayout.OKAbbrechen, App.Translate("MSG_AnhangLöschen", "Soll der Anhang wirklich gelöscht werden"), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
            {
                OBMENOMessageBox.ShowDialog();
                if (OBMENOMessageBox.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The old path is moved to m_csFilePathToMove and m_FilePath is emptied before
                    // the dialog closes with true. This method removes no file itself.
                    m_csFilePathToMove = this.m_FilePath;
                    m_FilePath = "";
                    ThisWindow.DialogResult = true;
                }
            }

        }
        internal bool btn_Delete_enabled = true;
        private bool Delete_CanExecute()
        {
            return btn_Delete_enabled;
        }

        private void Back_Execute()
        {
            // Cancelling leaves m_FilePath and m_csFilePathToMove as they were and reports false.
            ThisWindow.DialogResult = false;
            ThisWindow.Close();
        }
        private bool Back_CanExecute()
        {
            return true;
        }

        private void Explorer_Execute()
        {
            string csFileTypes = @"Alle Dateien (*.*)|.*";

            MelneRen.Transfer xplorer = new MelneRen.Transfer();
            // Shows the MelneRen.Transfer dialog in load mode with an all-files filter and no
            // preview.
            xplorer.LoadSave = MelneRen.DialogType.Laden;
            xplorer.Title = CL_OBMENO_Pilot_Global.m_csApplicationName + "Anlage auswählen";
            xplorer.AddExtension = true;
            xplorer.FileName = "";
            xplorer.Filter = csFileTypes;
            xplorer.PreviewWindow = false;
            ThisWindow.Topmost = false;
            xplorer.ShowDialog();
            ThisWindow.Topmost = true;

            if (xplorer.DialogResult == true)
            {
                string FilePath = "";
                // Spaces become underscores. If that name already exists in the media folder, a
                // timestamp is added: "my photo.jpg" becomes "my_photo.jpg", or
                // "my_photo_yyyy-MM-dd_HH-mm-ss.jpg" when "my_photo.jpg" is already there.
                string FileName = xplorer.FileName.Replace(" ", "_");
                if (System.IO.File.Exists(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path, FileName)))
                {
                    string ext = System.IO.Path.GetExtension(FileName);
                    string f = System.IO.Path.GetFileNameWithoutExtension(FileName);
                    FilePath = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path, f + "_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ext);
                }
                else
                {
                    FilePath = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path, FileName);
                }
                // File.Copy without the overwrite flag throws if the target exists, so m_FilePath
                // and DialogResult are set only after a successful copy.
                System.IO.File.Copy(xplorer.FileComplete, FilePath);
                m_FilePath = FilePath;
                ThisWindow.DialogResult = true;

            }
        }
        internal bool btn_Explorer_enabled = true;
        private bool Explorer_CanExecute()
        {
            return btn_Explorer_enabled;
        }

        private void Mic_Execute()
        {
            BrilaZa_Dialog_Audio Dialog = new BrilaZa_Dialog_Audio();
            ThisWindow.Topmost = false;
            Dialog.ShowDialog();
            ThisWindow.Topmost = true;
            if (Dialog.DialogResult == true)
            {
                // The audio dialog hands back a full path, so no combining with Medien_Path is
                // done, unlike the webcam branch.
                m_FilePath = Dialog.m_FilePath;
                ThisWindow.DialogResult = true;
            }
        }
        internal bool btn_Mic_enabled = true;
        private bool Mic_CanExecute()
        {
            return btn_Mic_enabled;
        }

        #endregion

        #region "Funktionen"
        //---------------------------------------------------------------
        //----                                                       ----
        //---- Funktionen ...                                        ----
        //----                                                       ----
        //---------------------------------------------------------------
        private void SetButtons(bool bHasFile)
        {
            // With a file, only Open and Delete are enabled. Without one, only the three sources
            // for a new attachment are. InvalidateRequerySuggested makes WPF call the CanExecute
            // methods again so the buttons update.
            btn_Open_enabled = bHasFile;
            btn_Delete_enabled = bHasFile;
            btn_Cam_enabled = !bHasFile;
            btn_Explorer_enabled = !bHasFile;
            btn_Mic_enabled = !bHasFile;
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }
        /// <summary>
        /// Stays null until Init_BrilaZa_Dialog_Anlage receives a file name or a command stores a
        /// new path. m_File keeps the bare name as it was passed in.
        /// </summary>
        internal string m_FilePath = null;
        internal string m_File = null;
        internal string m_csFilePathToMove = string.Empty;
        /// <summary>
        /// Translates the labels first. A non-empty File is resolved against the current Gewerk's
        /// media folder and switches the buttons to the has-file state. An empty or null File
        /// leaves m_FilePath null and enables only the add buttons.
        /// </summary>
        public void Init_BrilaZa_Dialog_Anlage(string File)
        {
            Translate();
            if (string.IsNullOrEmpty(File) == false)
            {
                m_File = File;
                m_FilePath = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path, m_File);
                SetButtons(true);
            }
            else
            {
                SetButtons(false);
            }

        }
        private void Translate()
        {
            // Each call passes the current label as the fallback in case no translation is found.
            KopfLabel = App.Translate("BrilaZa_LabelAttachment",KopfLabel);
            OpenLabel = App.Translate("Glossar_Anhang_öffnen", OpenLabel);
            DeleteLabel = App.Translate("Glossar_Löschen", DeleteLabel); 
        }
        #endregion

    }
}
