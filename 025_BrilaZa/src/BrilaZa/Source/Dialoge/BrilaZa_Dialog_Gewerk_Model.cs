/*
 * View model for a modal dialog that picks the active Gewerk. Choosing a ListBoxItem builds a
 * fresh CL_Gewerk in the global m_clTmpGewerk from the item's Content and Tag. OK compares that
 * temporary object with the user configuration's Gewerk by name, and on a change copies it into
 * the configuration and saves the configuration as XML. ThisWindow must be set before any command
 * or handler runs, since each of them sets its DialogResult.
 */
using System;
using System.IO;


namespace BrilaZa.Source.Dialoge
{
    public class BrilaZa_Dialog_Gewerk_Model : BrilaZa_ViewmodelBase
    {

        public BrilaZa_Arbeiten m_clParentPage = null;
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

        string _KopfLabel = CL_OBMENO_Pilot_Global.m_csApplicationName + "Gewerkauswahl";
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
        string _OKLabel = "OK";
        public string OKLabel
        {
            get { return _OKLabel; }
            set
            {
                if (value != _OKLabel)
                {
                    _OKLabel = value;
                    NotifyPropertyChanged("OKLabel");
                }
            }
        }
        System.Windows.Controls.ListBoxItem _SelectedItem = null;
        public System.Windows.Controls.ListBoxItem SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                if (value != _SelectedItem)
                {
                    _SelectedItem = value;
                    NotifyPropertyChanged("SelectedItem");
                    // SelectionChanged runs after the notification, and only when the item really
                    // changed.
                    SelectionChanged();
                }
            }
        }
        private void SelectionChanged()
        {
            if (SelectedItem != null)
            {
                // A new object replaces the previous temporary selection each time. Content and
                // Tag must be non-null here, since ToString is called on both.
                CL_OBMENO_Pilot_Global.m_clTmpGewerk = new CL_Gewerk();
                CL_OBMENO_Pilot_Global.m_clTmpGewerk.Name = SelectedItem.Content.ToString();
                CL_OBMENO_Pilot_Global.m_clTmpGewerk.Path = SelectedItem.Tag.ToString();
            }
        }

        #endregion


        #region Commands
        //------------------------------------------------------------------------------
        //----                                                                      ----
        //---- Commands ...                                                         ----
        //----                                                                      ----
        //------------------------------------------------------------------------------

        public System.Windows.Input.ICommand CancelCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.Cancel_Execute());
            }
        }
        public System.Windows.Input.ICommand OkCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => this.OK_Execute());
            }
        }

        public void Cancel_Execute()
        {
            ThisWindow.DialogResult = false;
        }

        public void OK_Execute()
        {
            // Compares names only. Choosing the Gewerk that is already configured ends the dialog
            // with false and saves nothing. m_clTmpGewerk must have been set by a selection, or by
            // other code, before OK is pressed.
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name != CL_OBMENO_Pilot_Global.m_clTmpGewerk.Name)
            {
                // DialogResult is set before the update, yet the rest of this method still runs.
                // An empty temporary name therefore returns true while changing nothing.
                ThisWindow.DialogResult = true;
                if (CL_OBMENO_Pilot_Global.m_clTmpGewerk.Name != string.Empty)
                {


                    BrilaZa_Tools.StartSplash();

                    // The name is assigned first, and then the whole temporary object is copied
                    // in.
                    CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name = CL_OBMENO_Pilot_Global.m_clTmpGewerk.Name;

                        // Runs on the temporary object with its own Path before it is copied into
                        // the user configuration. Created is stamped after Copy, so whatever Copy
                        // brought over for that field is replaced by the current time.
                        CL_OBMENO_Pilot_Global.m_clTmpGewerk.GetFilenamesFromDirectory(CL_OBMENO_Pilot_Global.m_clTmpGewerk.Path);
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Copy(CL_OBMENO_Pilot_Global.m_clTmpGewerk);
                        CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Created = System.DateTime.Now;

                        string filename = "";
                        // The filename passed by ref is not read afterwards.
                        CL_OBMENO_Pilot_Global.m_clUserConfig.SerializeXML(CL_OBMENO_Pilot_Global.m_clUserConfig.DefaultPath, ref filename);
                }
            }
            else
            {
                ThisWindow.DialogResult = false;
            }
        }

        #endregion


        #region "Funktionen"
        //---------------------------------------------------------------
        //----                                                       ----
        //---- Funktionen ...                                        ----
        //----                                                       ----
        //---------------------------------------------------------------

        public void picOBMENO_MouseLeftButtonDown_Execute()
        {
            // Clicking the logo closes the dialog with a false result, like Cancel.
            ThisWindow.DialogResult = false;
            ThisWindow.Close();
        }

        /// <summary>
        /// Translate labels according to the language which may have been changed
        /// </summary>
        /// 
        internal void Translate()
        {
            // Each label is passed as its own fallback text.
            KopfLabel = App.Translate("BrilaZa_Label_Gewerkauswahl",KopfLabel);
            OKLabel = App.Translate("Glossar_OK", OKLabel);
        }
        #endregion
    }
}
