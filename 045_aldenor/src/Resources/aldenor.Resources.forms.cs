/*
 * Loads a multilingual text resource file into a grid and lets the user edit, rename, add and
 * delete entries per language. It saves them back through the container's XML serialization and
 * exchanges them with an xls workbook. Fill_DataGrid and Update_DataGrid copy the container into
 * the grid, and DGV_Text_CellValueChanged copies each cell edit back and sets m_bModified. Paste
 * and find/replace work only on grid cells, so their changes reach the container through that same
 * handler. Window placement is kept per file in the current user's registry. Column widths and
 * language visibility come from a configuration collection passed in by the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Configuration;
using Microsoft.Win32;


namespace aldenor.Resources
{
    /// <summary>
    /// Editing dialog for a CL_aldenorMLResources container, with one row per text ID and one
    /// column per language. Grid edits go into the container at once, but the file changes only on
    /// Save, Save as or the closing prompt.
    /// </summary>
    public class FRM_EditResources : Form
    {
        /// <summary>
        /// Holds all text groups being edited. Each grid row's ID cell keeps a reference to its
        /// group in Tag, and each language column keeps its eML_Language in Tag.
        /// </summary>
        CL_aldenorMLResources m_clTextContainer;
        /// <summary>
        /// Optional settings source. When it is null, the constructor skips restoring language
        /// checks and column widths.
        /// </summary>
        KeyValueConfigurationCollection m_clSettings;

        #region Konstanten / Registrytabellen

        /// <summary>
        /// Copied from the constructor argument. When false, DGV_Text_CellValueChanged ignores
        /// edits in the ID column.
        /// </summary>
        bool m_bAllowUserToAddRows = false;
        /// <summary>
        /// Set by every change to the container and cleared only by a completed Save or SaveAs.
        /// FormClosing reads it to decide whether to prompt.
        /// </summary>
        bool m_bModified = false;

        /// <summary>
        /// Names the registry subkey, and is also the prefix of each per-file value name, for
        /// example "EditResources_texts" for a file texts.gxres.
        /// </summary>
        private string m_csRegKey = "EditResources";

        //Zwischenspeicher für Copy/Replace
        string m_csCopy = null;
        /// <summary>
        /// Search text. Find_Data and Paste reload it from EDT_Search, and unchecking ChkB_Copy
        /// resets it to null.
        /// </summary>
        string m_csFind = null;
        /// <summary>
        /// Row and column where the last Find_Data started. The search loop ends when it wraps back
        /// to this cell.
        /// </summary>
        int m_nSearchStart = -1;
        int m_nSearchColumn = -1;
        /// <summary>
        /// Guard flag: while true, DGV_Text_CellValueChanged returns at once, so code can write
        /// display values into cells without writing them back into the container.
        /// </summary>
        bool m_bCellValueChanged = false;

        /// <summary>
        /// Mirror of the "Match total cell" checkbox. True compares the whole cell; false looks for
        /// a substring.
        /// </summary>
        bool m_bMatchTotalCell = false;
        bool m_bMatchCase = false;
        /// <summary>
        /// Cleared only by the Cancel button, so FormClosing skips the save prompt and discards
        /// unsaved changes to the file.
        /// </summary>
        bool m_bFormNotCanceled = true;
        /// <summary>
        /// When true, Load moves the window near the bottom-right corner of the primary monitor,
        /// overriding the position restored from the registry.
        /// </summary>
        bool m_bDefaultPosition = true;

        /// <summary>
        /// Stays empty when loading fails. It is updated by SaveAs and is used for the title, the
        /// closing prompt and the registry value name on close.
        /// </summary>
        string m_csPathOfLoadedFile = string.Empty;
        #endregion

        #region Konstruktor / App-Settings
        /// <summary>
        /// The resource file name is used both to load data and to build the registry value name
        /// for window placement. bAllowUserToAddRows enables new rows and ID renaming. clSettings
        /// may be null.
        /// </summary>
        public FRM_EditResources(string csResourceFileName, bool bAllowUserToAddRows, bool bDefaultPosition, KeyValueConfigurationCollection clSettings)
        {
            InitializeComponent();

            m_clSettings = clSettings;

            // Restores size and position before anything else. Load may still override the
            // position when bDefaultPosition is true.
            GetRegistryFormLocSize(m_csRegKey + "_" + Path.GetFileNameWithoutExtension(csResourceFileName), this);

            m_clTextContainer = new CL_aldenorMLResources();
            // When deserialization fails, the form still opens, with two sample groups and an
            // empty loaded-file path.
            if (m_clTextContainer.DeserializeXML(csResourceFileName))
            {
                m_csPathOfLoadedFile = csResourceFileName;
                this.Text = String.Format("CyneTo - Resources - Edit Text ({0})", csResourceFileName);
            }
            else
            {
                // Test erzeugen
                CL_aldenorML_TextGroup clTextGroup;

                clTextGroup = new CL_aldenorML_TextGroup();
                clTextGroup.Items.Add(
                    eML_Language.DE, new CL_aldenorML_TextItem(eML_Language.DE, "test1_DE"));
                clTextGroup.Items.Add(
                    eML_Language.EN, new CL_aldenorML_TextItem(eML_Language.EN, "test1_EN"));
                m_clTextContainer.Add("Test1", clTextGroup);

                // The second sample has DE and FR but no EN text, so Fill_DataGrid marks its EN
                // cell red.
                clTextGroup = new CL_aldenorML_TextGroup();
                clTextGroup.Items.Add(
                    eML_Language.DE, new CL_aldenorML_TextItem(eML_Language.DE, "test2_DE"));
                clTextGroup.Items.Add(
                    eML_Language.FR, new CL_aldenorML_TextItem(eML_Language.FR, "test2_FR"));
                m_clTextContainer.Add("Test2", clTextGroup);
            }

            m_bDefaultPosition = bDefaultPosition;
            m_bAllowUserToAddRows = bAllowUserToAddRows;
            DGV_Text.AllowUserToAddRows = bAllowUserToAddRows;
            // The designer makes the ID column read-only. It is made editable only when rows may
            // be added, which is also the only case where the change handler accepts renames.
            if (bAllowUserToAddRows)
                DGV_Text.Columns[0].ReadOnly = false;

            CL_aldenorLanguages.Fill_ChkLB_Language(ChkLB_Language);

            if (m_clSettings != null)
            {
                // Each language item's check state is read from a setting keyed by the item's
                // display text, defaulting to checked.
                for (int i = 0; i < GetLanguageItemsCount; i++)
                {
                    bool bChecked = GetBoolSetting(GetLanguageKey(i), true);

                    SetLanguageItemChecked(i, bChecked);
                }

                // Covers only the columns present before Fill_DataGrid adds the language columns.
                // Widths come from "Column_0", "Column_1", ... with 150 as the default.
                for (int i = 0; i < ColumnCount; i++)
                {
                    int nWidth;

                    nWidth = GetIntSetting(String.Format("Column_{0}", i), 150);
                    SetColumnWidth(i, nWidth);
                }
            }

            // The grid is filled before the change handler is attached, so writing the initial
            // values does not feed them back into the container or set m_bModified.
            Fill_DataGrid();
            DGV_Text.CellValueChanged += new DataGridViewCellEventHandler(DGV_Text_CellValueChanged);

            // Paste and Replace stay disabled until a copy succeeds. ChkB_Copy's handler turns
            // them on.
            BUT_Paste.Enabled = false;
            BUT_SearchPaste.Enabled = false;
            BUT_SearchPaste.Text = "Replace and\nFind Next";
        }

        /// <summary>
        /// Runs after the constructor has applied the registry placement. With default positioning,
        /// the window is put 20 pixels from the bottom-right edge of the primary monitor, clamped
        /// at 0. Example: a 1080-pixel-high monitor and a 744-pixel-high form give Top = 316.
        /// </summary>
        private void FRM_EditResources_Load(object sender, EventArgs e)
        {
            if (m_bDefaultPosition)
            {
                //top, left setzen
                this.Top = Math.Max(0, SystemInformation.PrimaryMonitorSize.Height - this.Height - 20);
                this.Left = Math.Max(0, SystemInformation.PrimaryMonitorSize.Width - this.Width - 20);
            }
        }

        /// <summary>
        /// Prompts only when data changed and Cancel was not used. Cancel keeps the form open. Yes
        /// saves without redrawing the grid, and keeps the form open if m_bModified is still set,
        /// for example when the Save As dialog was dismissed. No closes without saving. The
        /// placement is stored in every case that actually closes.
        /// </summary>
        private void FRM_EditResources_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((m_bModified) && (m_bFormNotCanceled))
            {
                string csMsg;
                DialogResult eResult;

                csMsg = String.Format("File {0}:\n\nData changed! Save changes?", m_csPathOfLoadedFile);

                eResult = MessageBox.Show(this, csMsg, "CyneTo - Resources - Edit Text", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (eResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (eResult == DialogResult.Yes)
                {
                    Save(false);
                    if (m_bModified)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // Uses the current loaded-file path. After Save as, or after a failed load, this name
            // can differ from the one read in the constructor.
            SetRegistryFormLocSize(m_csRegKey + "_" + Path.GetFileNameWithoutExtension(m_csPathOfLoadedFile), this);
        }

        //Liefert den Reg-Key
        public RegistryKey GetRegistryKey()
        {
            RegistryKey regkey_SW = Registry.CurrentUser.CreateSubKey("Software");
            RegistryKey regkey_Cma = regkey_SW.CreateSubKey("CyneTo");
            RegistryKey regkey_this = regkey_Cma.CreateSubKey(m_csRegKey);

            return regkey_this;
        }

        //auslesen der Fenster-Grössen und Position aus der Registry
        public void GetRegistryFormLocSize(string strRegKey, Form aktForm)
        {
            RegistryKey regkey_this = GetRegistryKey();

            object RegistryEntryValue = regkey_this.GetValue("LocSize_" + strRegKey);

            if (RegistryEntryValue != null)
            {
                string st = RegistryEntryValue.ToString();
                string[] strarr = st.Split(new char[] { ';' });
                // int.Parse accepts the leading blank that SetRegistryFormLocSize writes after
                // each separator, so " 80" parses as 80.
                int nTop = int.Parse(strarr[0]);
                int nLeft = int.Parse(strarr[1]);
                int nHeight = int.Parse(strarr[2]);
                int nWidth = int.Parse(strarr[3]);
                // Example: on a 1080-pixel virtual screen, Top 700 with Height 600 ends at 1300,
                // so Top becomes max(10, 1080 - 600 - 10) = 470.
                if (nTop + nHeight > SystemInformation.VirtualScreen.Height)
                {
                    nTop = Math.Max(10, SystemInformation.VirtualScreen.Height - nHeight - 10);
                }
                if (nLeft + nWidth > SystemInformation.VirtualScreen.Width)
                {
                    nLeft = Math.Max(10, SystemInformation.VirtualScreen.Width - nWidth - 10);
                }
                aktForm.Top = nTop;
                aktForm.Left = nLeft;
                aktForm.Height = nHeight;
                aktForm.Width = nWidth;
            }
        }

        // schreiben der Formular-Koordinaten Größe in die Registry
        public void SetRegistryFormLocSize(string strRegKey, Form aktForm)
        {
            RegistryKey regkey_this = GetRegistryKey();
            string st = aktForm.Top.ToString();

            st = st + "; " + aktForm.Left.ToString();
            st = st + "; " + aktForm.Height.ToString();
            st = st + "; " + aktForm.Width.ToString();

            regkey_this.SetValue("LocSize_" + strRegKey, st);
        }

        /// <summary>
        /// Missing keys and values that Boolean.TryParse rejects both return defaultValue. Example:
        /// "False" gives false and "yes" gives the default. The settings collection must not be
        /// null; the constructor calls this only when it is set.
        /// </summary>
        public bool GetBoolSetting(string key, bool defaultValue)
        {
            try
            {
                bool b;
                KeyValueConfigurationElement kvc = m_clSettings[key];
                if (kvc != null)
                {
                    if (Boolean.TryParse(kvc.Value, out b))
                        return (b);
                    return (defaultValue);
                }
                else
                    return (defaultValue);
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print("Error in GetBoolSetting");
                // The exception is logged to the debug output and then passed on to the caller.
                throw (e);
            }
        }

        /// <summary>
        /// Same lookup as GetBoolSetting, with int.TryParse. Example: "abc" or a missing key
        /// returns defaultValue.
        /// </summary>
        public int GetIntSetting(string key, int defaultValue)
        {
            try
            {
                int n;
                KeyValueConfigurationElement kvc = m_clSettings[key];
                if (kvc != null)
                {
                    if (int.TryParse(kvc.Value, out n))
                        return (n);
                    return (defaultValue);
                }
                else
                    return (defaultValue);
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print("Error in GetIntSetting");
                throw (e);
            }
        }
        #endregion

        #region Wichtige Properties + Methoden
        public string PathOfLoadedFile
        {
            get { return (m_csPathOfLoadedFile); }
            // Setting this changes only the stored path. The window title and the container's own
            // file name are not updated.
            set { m_csPathOfLoadedFile = value;  }
        }

        /// <summary>
        /// Lets the caller check, after the dialog closes, whether unsaved changes remain.
        /// </summary>
        public bool DataModified
        {
            get { return (m_bModified); }
        }

        /// <summary>
        /// Gives the caller the edited container, including in-memory edits that were never written
        /// to a file.
        /// </summary>
        public CL_aldenorMLResources belviVio
        {
            get { return (m_clTextContainer); }
        }

        public int ColumnCount
        {
            get { return (DGV_Text.ColumnCount); }
        }

        public int GetColumnWidth(int nIndex)
        {
            return (DGV_Text.Columns[nIndex].Width);
        }

        public void SetColumnWidth(int nIndex, int nWidth)
        {
            DGV_Text.Columns[nIndex].Width = nWidth;
        }

        public int GetLanguageItemsCount
        {
            get { return (ChkLB_Language.Items.Count); }
        }

        /// <summary>
        /// The item's display text doubles as the settings key for that language's visibility.
        /// </summary>
        public string GetLanguageKey(int nIndex)
        {
            return (ChkLB_Language.Items[nIndex].ToString());
        }

        public bool GetLanguageItemChecked(int nIndex)
        {
            return (ChkLB_Language.GetItemCheckState(nIndex) == CheckState.Checked);
        }

        public void SetLanguageItemChecked(int nIndex, bool bChecked)
        {
            ChkLB_Language.SetItemChecked(nIndex, bChecked);
        }
        #endregion

        #region DataGrid Import/Export
        /// <summary>
        /// Füllt das DataGrid
        /// </summary>
        void Fill_DataGrid()
        {
            //Columns hinzufügen
            CL_aldenorLanguages.Add_DGV_Columns_Language(DGV_Text);

            // Rows.Add(int) throws for a count below one, so an empty container adds no rows.
            if (m_clTextContainer.TextResources.Count > 0)
                DGV_Text.Rows.Add(m_clTextContainer.TextResources.Count);

            int nRow = -1;
            // Rows are filled in the container's enumeration order and sorted afterwards. Tag
            // keeps the group so later renames and row deletions can find it even after sorting.
            foreach (CL_aldenorML_TextGroup clText in m_clTextContainer.TextResources.Values)
            {
                string csName = clText.Name;

                nRow ++;

                DGV_Text.Rows[nRow].Cells[0].Value = csName;
                DGV_Text.Rows[nRow].Cells[0].Tag = clText;

                for (int nColumn = 1; nColumn < DGV_Text.ColumnCount; nColumn++)
                {
                    eML_Language eLanguage = (eML_Language)DGV_Text.Columns[nColumn].Tag;

                    // The cell shows whatever Item returns for the pair. Exist decides whether the
                    // entry is really present, and red marks cells whose language entry is absent.
                    // Find_Data skips red cells.
                    DGV_Text.Rows[nRow].Cells[nColumn].Value = m_clTextContainer.Item(csName, eLanguage);
                    if (m_clTextContainer.Exist(csName, eLanguage) == false)
                        DGV_Text.Rows[nRow].Cells[nColumn].Style.ForeColor = Color.Red;
                }
            }
            DGV_Text.Sort(DGV_Text.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// Rebuilds only the rows, keeping the columns that Fill_DataGrid created. It is used after
        /// saving and importing, and also resets the blue marks of edited cells.
        /// </summary>
        void Update_DataGrid()
        {
            // Detached while cells are rewritten, because each assignment would otherwise go back
            // into the container and set m_bModified.
            DGV_Text.CellValueChanged -= new DataGridViewCellEventHandler(DGV_Text_CellValueChanged);
            DGV_Text.Rows.Clear();

            if (m_clTextContainer.TextResources.Count > 0)
                DGV_Text.Rows.Add(m_clTextContainer.TextResources.Count);

            int nRow = -1;
            foreach (CL_aldenorML_TextGroup clText in m_clTextContainer.TextResources.Values)
            {
                string csName = clText.Name;

                nRow++;

                DGV_Text.Rows[nRow].Cells[0].Value = csName;
                DGV_Text.Rows[nRow].Cells[0].Tag = clText;

                for (int nColumn = 1; nColumn < DGV_Text.ColumnCount; nColumn++)
                {
                    eML_Language eLanguage = (eML_Language)DGV_Text.Columns[nColumn].Tag;

                    DGV_Text.Rows[nRow].Cells[nColumn].Value = m_clTextContainer.Item(csName, eLanguage);
                    if (m_clTextContainer.Exist(csName, eLanguage) == false)
                        DGV_Text.Rows[nRow].Cells[nColumn].Style.ForeColor = Color.Red;
                }
            }
            DGV_Text.Sort(DGV_Text.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
            DGV_Text.CellValueChanged += new DataGridViewCellEventHandler(DGV_Text_CellValueChanged);
        }

        /// <summary>
        /// Speichern als ...
        /// </summary>
        void SaveAs(bool bUpdateGrid)
        {
            System.Windows.Forms.SaveFileDialog dlgSave = new SaveFileDialog();

            dlgSave.Title = "Save Resourcefile as...";
            dlgSave.CheckPathExists = true;
            dlgSave.AddExtension = true;
            dlgSave.DefaultExt = "gxres";
            dlgSave.Filter = string.Format("CyneTo Resourcefile (*.gxres)|*.gxres");
            dlgSave.InitialDirectory = Application.StartupPath;
            dlgSave.FileName = m_clTextContainer.FileName;

            if (dlgSave.ShowDialog() != DialogResult.OK)
                return;

            m_clTextContainer.SerializeXML(dlgSave.FileName);
            m_csPathOfLoadedFile = dlgSave.FileName;
            this.Text = String.Format("CyneTo - Resources - Edit Text ({0})", m_csPathOfLoadedFile);

            if (bUpdateGrid)
                Update_DataGrid();

            m_bModified = false;
        }

        /// <summary>
        /// Speichern
        /// </summary>
        void Save(bool bUpdateGrid)
        {
            if (string.IsNullOrEmpty(m_clTextContainer.FileName))
                SaveAs(bUpdateGrid);

            else
            {
                m_clTextContainer.SerializeXML(m_clTextContainer.FileName);

                if (bUpdateGrid)
                    Update_DataGrid();

                m_bModified = false;
            }
        }

        private void BUT_Cancel_Click(object sender, EventArgs e)
        {
            // Clearing this flag makes FormClosing skip the unsaved-changes prompt.
            m_bFormNotCanceled = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void BUT_Ok_Click(object sender, EventArgs e)
        {
            // OK still goes through FormClosing, so unsaved changes trigger the save prompt.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BUT_Import_Click(object sender, EventArgs e)
        {
            ImportFrom();
            // Rebuilds the grid even when the import dialog was cancelled or the import failed
            // partway, so any values already imported are shown.
            Update_DataGrid();
        }

        private void BUT_Export_Click(object sender, EventArgs e)
        {
            ExportAs();
        }

        private void BUT_Save_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(m_clTextContainer.FileName))
                SaveAs(true);

            else
                Save(true);
        }

        private void BUT_SaveAs_Click(object sender, EventArgs e)
        {
            SaveAs(true);
        }

        /// <summary>
        /// Spalteninhalt wurde geändert
        /// </summary>
        private void DGV_Text_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (m_bCellValueChanged)
                return;

            int nRow = e.RowIndex;
            int nColumn = e.ColumnIndex;

            string csOld = null;
            string csNew = null;

            // Column 0 holds the text ID, which may change only when adding rows is allowed.
            if ((nColumn < 1) && (m_bAllowUserToAddRows == false))
                return;

            if (nColumn == 0)
            {
                CL_aldenorML_TextGroup clTextGroup = (CL_aldenorML_TextGroup)DGV_Text.Rows[nRow].Cells[0].Tag;

                if (clTextGroup == null)
                    return;

                // An empty or blank ID is not allowed, so the old name is put back. That
                // assignment raises this event again, which then returns at the equality check
                // below.
                if (DGV_Text.Rows[nRow].Cells[0].Value == null)
                {   //Name setzen, da dies Pflichtfeld ist
                    DGV_Text.Rows[nRow].Cells[0].Value = clTextGroup.Name;
                    return;
                }

                csNew = DGV_Text.Rows[nRow].Cells[0].Value.ToString().Trim();
                if (string.IsNullOrEmpty(csNew))
                {   //Name setzen, da dies Pflichtfeld ist
                    DGV_Text.Rows[nRow].Cells[0].Value = clTextGroup.Name;
                    return;
                }

                if (csNew.Equals(clTextGroup.Name))
                    return;

                // Renaming onto an existing ID is rejected by restoring the old name.
                if (m_clTextContainer.Exist(csNew))
                {   //Name wurde schon vergeben
                    DGV_Text.Rows[nRow].Cells[0].Value = clTextGroup.Name;
                    return;
                }

                // Namen in der Resourcendatei ändern
                CL_aldenorML_TextGroup clTG = m_clTextContainer.ChangeName(clTextGroup.Name, csNew);
                // ChangeName returns the group now stored under the new name, or null if the
                // rename did not happen. The Tag is replaced so later lookups use the current
                // group.
                if (clTG != null)
                {
                    DGV_Text.Rows[nRow].Cells[0].Tag = clTG;
                    m_bModified = true;
                }
                else
                    DGV_Text.Rows[nRow].Cells[0].Value = clTextGroup.Name;

                return;
            }

            eML_Language eLanguage = (eML_Language)DGV_Text.Columns[nColumn].Tag;

            // The row's current ID selects the group. A cleared cell (null) removes that
            // language's entry, and any other value is passed to Add as the new text.
            csOld = DGV_Text.Rows[nRow].Cells[0].Value.ToString();

            if (DGV_Text.Rows[nRow].Cells[nColumn].Value == null)
                m_clTextContainer.Delete(csOld, eLanguage);
            else
                m_clTextContainer.Add(csOld, eLanguage, DGV_Text.Rows[nRow].Cells[nColumn].Value.ToString());

            DGV_Text.Rows[nRow].Cells[nColumn].Style.ForeColor = Color.Blue;

            m_bModified = true;
        }

        /// <summary>
        /// UserAddedRow reports the new placeholder row, so the row the user just started is the
        /// one before it, at Index - 1.
        /// </summary>
        private void DGV_Text_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            //neues TextGroupItem wurde gerade von Benutzer angelegt
            //auch in der Resource-Datei hinzufügen

            string csID = m_clTextContainer.Add(null, "");

            // Add(null, "") returns the ID that the container assigned. That ID is shown in the
            // row and its group is stored in Tag like the loaded rows.
            CL_aldenorML_TextGroup clGroup = m_clTextContainer.TextGroup(csID);

            int nRow = e.Row.Index - 1;

            DGV_Text.Rows[nRow].Cells[0].Value = csID;
            DGV_Text.Rows[nRow].Cells[0].Tag = clGroup;
            DGV_Text.Rows[nRow].Cells[0].Style.ForeColor = Color.Blue;

            m_bModified = true;
        }

        /// <summary>
        /// Raised only for rows the user deletes in the grid, not for Rows.RemoveAt in
        /// m_Menu_DeleteRow_Click. The group is removed by the ID shown in the row's first cell.
        /// </summary>
        private void DGV_Text_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            DataGridViewRow clRow = e.Row;

            string csID = clRow.Cells[0].Value.ToString();

            m_clTextContainer.Delete(csID);

            m_bModified = true;
        }

        /// <summary>
        /// Exportiert den Inhalt des DataGrids in einer XLS-Datei.
        /// </summary>
        /// <param name="csFileName">
        /// File path and name of the returned xls-file.
        ///</param>
        private void ExportXls(string csFileName)
        {
            C1.C1Excel.C1XLBook clBook = new C1.C1Excel.C1XLBook();
            C1.C1Excel.XLSheet clSheet = null;

            //excel-work-book bereinigen
            clBook.Clear();
            clBook.Sheets.Clear();

            try
            {
                string str;

                str = Path.GetFileNameWithoutExtension(csFileName);
                // Sheet names may not contain '/', so it is replaced by '-'.
                str = str.Replace('/', '-');
                clSheet = clBook.Sheets.Add(str);

                //Zeilenzähler starten bei '1'(1ste Zeile ist für Feldbeschriftungen vorgesehen)
                int nRow = 0;
                //Zellen-Value für DGV-Cell
                object objCellVal;

                //Zeile '0'(erste) mit Feldbezeichnungen belegen
                for (int i = 0; i < DGV_Text.Columns.Count; i++)
                    clSheet[0, i].Value = DGV_Text.Columns[i].HeaderText;

                objCellVal = null;
                // Grid row i goes to sheet row i + 1. Empty cells are left blank, but their rows
                // are still counted, so row positions match the grid.
                for (int i = 0; i < DGV_Text.Rows.Count; i++)
                {
                    // nächste Reihe
                    nRow++;
                    for (int j = 0; j < DGV_Text.Columns.Count; j++)
                    {
                        objCellVal = DGV_Text.Rows[i].Cells[j].Value;
                        if (objCellVal == null)
                            continue;
                        clSheet[nRow, j].Value = objCellVal.ToString();
                    }
                }
                try
                {
                    clBook.Sheets.SelectedIndex = 0;
                    clBook.Save(csFileName);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    MessageBox.Show("Error saving the xls-File");
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Error exporting the language table");
            }
        }

        /// <summary>
        /// Reads the first sheet. Row 0 from column 1 to the right gives the language order, and
        /// each following row carries an ID in column 0 with texts in that order. Any error stops
        /// the import at that point, but changes already made stay in the container.
        /// </summary>
        private void ImportXls(string csFileName)
        {
            C1.C1Excel.C1XLBook clBook = new C1.C1Excel.C1XLBook();
            C1.C1Excel.XLSheet clSheet = null;
            List<eML_Language> clLanguageList = new List<eML_Language>();

            try
            {
                clBook.Load(csFileName);
                clSheet = clBook.Sheets[0];

                int row = 0;
                int col = 1;
                string strRef;
                string strValue;
                string strOldValue;

                //Reihenfolge der Sprachen einlesen
                while (clSheet[row, col].Value != null)
                {
                    // LanguageCode ermitteln
                    string strLanguageFullName = ((string)(clSheet[row, col].Value)).Substring(0, 2);
                    // The first two characters of each header must be an exact eML_Language name.
                    // For example, a header starting with "EN" maps to eML_Language.EN. Headers
                    // shorter than two characters or with unknown codes throw, which aborts the
                    // import.
                    eML_Language eLanguage = (eML_Language)Enum.Parse(typeof(eML_Language), strLanguageFullName);
                    clLanguageList.Add(eLanguage);
                    col++;
                }

                // erste spalte muss ref enthalten
                row = 1;
                col = 0;
                // Rows are read until the first empty ID cell, so a gap ends the import.
                while (clSheet[row, col].Value != null)
                {
                    // und los geht es
                    strRef = (string)(clSheet[row, col].Value);

                    for (int nIndex = 0; nIndex < clLanguageList.Count; nIndex++)
                    {
                        col++;

                        if (clSheet[row, col].Value == null)
                            continue;

                        //wert einlesen
                        strValue = (string)(clSheet[row, col].Value);

                        if (string.IsNullOrEmpty(strValue))
                            continue;

                        // gab es den schon, wenn nicht neu anlegen
                        strOldValue = m_clTextContainer.Text(strRef, clLanguageList[nIndex]);

                        // A value equal to the existing non-empty text is skipped, so re-importing
                        // an unchanged sheet leaves m_bModified untouched.
                        if ((string.IsNullOrEmpty(strOldValue) == false) && (strValue.Equals(strOldValue)))
                            continue;

                        m_clTextContainer.Modify(strRef, clLanguageList[nIndex], strValue);
                        m_bModified = true;
                    }

                    // nächste Reihe
                    row++;
                    col = 0;
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Error importing the language table!");
            }
        }

        /// <summary>
        /// Dialog öffnen.
        /// Export in xls-file, inkl. Nachfrage wenn File bereits vorhanden.
        /// </summary>
        private void ExportAs()
        {
            try
            {
                SaveFileDialog dlgSaveFile = new SaveFileDialog();
                string csFile = "aldenorResource_Translate.xls";

                dlgSaveFile.Title = "Save as...";
                dlgSaveFile.CheckPathExists = true;
                dlgSaveFile.AddExtension = true;
                dlgSaveFile.DefaultExt = "xls";
                dlgSaveFile.Filter = "XLS-file (*.xls)|*.xls";
                dlgSaveFile.FileName = csFile;
                dlgSaveFile.InitialDirectory = Application.StartupPath;
                DialogResult result = dlgSaveFile.ShowDialog();

                if (result != DialogResult.OK)
                    return;

                csFile = dlgSaveFile.FileName;

                ExportXls(csFile);
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                System.Diagnostics.Debug.Print("Error in FRM_TranslateText.ExportAs");
            }
        }

        /// <summary>
        /// Dialog öffnen.
        /// Import aus xls-file.
        /// </summary>
        private void ImportFrom()
        {
            try
            {
                OpenFileDialog dlgSaveFile = new OpenFileDialog();
                string csFile;

                csFile = "aldenorResource_Translate.xls";

                dlgSaveFile.Title = "Open Excel-file...";
                dlgSaveFile.CheckPathExists = true;
                dlgSaveFile.AddExtension = true;
                dlgSaveFile.DefaultExt = "xls";
                dlgSaveFile.Filter = "XLS-file (*.xls)|*.xls";
                dlgSaveFile.FileName = csFile;
                dlgSaveFile.InitialDirectory = Application.StartupPath;
                DialogResult result = dlgSaveFile.ShowDialog();

                if (result != DialogResult.OK)
                    return;

                csFile = dlgSaveFile.FileName;

                ImportXls(csFile);
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                System.Diagnostics.Debug.Print("Error in FRM_TranslateText.ImportFrom");
            }
        }
        #endregion

        #region Copy/Paste/Search
        /// <summary>
        /// Takes the value of the first selected cell as the replacement text and shows it in
        /// EDT_Copy. Setting ChkB_Copy runs its handler, which enables or disables Paste and
        /// Replace. Unchecking it also resets m_csFind and m_csCopy to null.
        /// </summary>
        void StartCopy()
        {
            //Starten des Copy-Vorgangs

            // alle Zustände in die entsprechenden Felder übernehmen
            m_csFind = EDT_Search.Text;
            EDT_Copy.Text = string.Empty;

            //Inhalt einer markierten Zelle aufnehmen
            if (DGV_Text.SelectedCells.Count == 0)
            {   // keine Daten vorhanden, Suchcheckbox von außen deaktivieren
                m_csCopy = null;
                ChkB_Copy.Checked = false;
                EDT_Copy.Text = string.Empty;
            }
            else
            {
                int nRow = DGV_Text.SelectedCells[0].RowIndex;
                int nColumn = DGV_Text.SelectedCells[0].ColumnIndex;

                // ID cells and empty cells cannot be copied, so copy mode is turned off.
                if ((nColumn < 1) || (DGV_Text.Rows[nRow].Cells[nColumn].Value == null))
                {   //Zelle nicht kopierbar
                    m_csCopy = null;
                    ChkB_Copy.Checked = false;
                    return;
                }

                m_csCopy = DGV_Text.Rows[nRow].Cells[nColumn].Value.ToString();

                //für Mehrfachselektions-Paste freigeben
                DGV_Text.MultiSelect = true;

                ChkB_Copy.Checked = true;
                EDT_Copy.Text = m_csCopy;
            }
        }

        /// <summary>
        /// Writes into every selected cell. If the search text is empty, each cell gets the
        /// replacement text. Otherwise only matching cells change: a whole-cell match replaces the
        /// cell, and a substring match replaces the first occurrence. Each write reaches the
        /// container through DGV_Text_CellValueChanged.
        /// </summary>
        void Paste()
        {
            // alle nochmal refreshen
            m_csCopy = EDT_Copy.Text;
            m_csFind = EDT_Search.Text;

            //Einfügen in mehrere Zellen
            if ((DGV_Text.SelectedCells.Count == 0) || (m_csCopy == null))
                return;

            int nRow = 0;
            int nColumn = 0;

            for (int i = 0; i < DGV_Text.SelectedCells.Count; i++)
            {
                nRow = DGV_Text.SelectedCells[i].RowIndex;
                nColumn = DGV_Text.SelectedCells[i].ColumnIndex;

                // A selected ID-column cell stops the paste for all remaining selected cells.
                if (nColumn < 1)
                    return;

                //volle Übernahme
                if (string.IsNullOrEmpty(m_csFind))
                {
                    DGV_Text.Rows[nRow].Cells[nColumn].Value = m_csCopy;
                    continue;
                }

                //partielle Übernahme
                if (DGV_Text.Rows[nRow].Cells[nColumn].Value == null)
                    continue;

                string strCellValue = DGV_Text.Rows[nRow].Cells[nColumn].Value.ToString();

                if (m_bMatchTotalCell)
                {
                    //ganze Zelle ersetzen
                    bool bResult = strCellValue.Equals(m_csFind, m_bMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
                    if (bResult)
                        DGV_Text.Rows[nRow].Cells[nColumn].Value = m_csCopy;
                }
                else
                {
                    //Teilstring in der Zelle ersetzen
                    int nLoc = strCellValue.IndexOf(m_csFind, m_bMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
                    if (nLoc >= 0)
                    {
                        strCellValue = strCellValue.Remove(nLoc, m_csFind.Length);
                        strCellValue = strCellValue.Insert(nLoc, m_csCopy);
                    }
                    DGV_Text.Rows[nRow].Cells[nColumn].Value = strCellValue;
                }
            }
        }

        private void BUT_Copy_Click(object sender, EventArgs e)
        {
            StartCopy();
        }

        private void BUT_Paste_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void m_Menu_Copy_Click(object sender, EventArgs e)
        {
            StartCopy();
        }

        private void m_Menu_Paste_Click(object sender, EventArgs e)
        {
            Paste();
        }
        #endregion

        #region Delete Row/Language Item
        /// <summary>
        /// Zeile (Text) komplett löschen, alle Sprachen entfernen
        /// </summary>
        private void m_Menu_DeleteRow_Click(object sender, EventArgs e)
        {
            // Deletes the group of the first selected cell's row. The grid row is removed only if
            // the container's Remove reports success.
            if (DGV_Text.SelectedCells.Count == 0)
                return;

            int nRow = DGV_Text.SelectedCells[0].RowIndex;
            CL_aldenorML_TextGroup clItem = (CL_aldenorML_TextGroup)DGV_Text.Rows[nRow].Cells[0].Tag;

            if (clItem == null)
                return;

            if (m_clTextContainer.m_clResContainer.Remove(clItem.m_csName))
            {
                DGV_Text.Rows.RemoveAt(nRow);
                m_bModified = true;
            }
        }

        /// <summary>
        /// der ausgewählte Text zu einer Sprache soll entfernt werden
        /// </summary>
        private void m_Menu_DeleteLanguageItem_Click(object sender, EventArgs e)
        {
            // Works on exactly one selected cell. It removes that language from the row's group
            // and then shows what the container now returns, with no write-back.
            if (DGV_Text.SelectedCells.Count != 1)
                return;

            int nRow = DGV_Text.SelectedCells[0].RowIndex;
            int nColumn = DGV_Text.SelectedCells[0].ColumnIndex;

            // Returns for column 0 and column 1.
            if (nColumn <= 1)
                return;     //nur Sprachspalten bearbeitbar

            eML_Language eLanguage = (eML_Language)DGV_Text.Columns[nColumn].Tag;
            string csID = DGV_Text.Rows[nRow].Cells[0].Value.ToString();
            CL_aldenorML_TextGroup clItem = m_clTextContainer.TextGroup(csID);

            if (clItem == null)
                return;

            clItem.m_clItems.Remove(eLanguage);
            m_bModified = true;

            // The flag stops DGV_Text_CellValueChanged while the cell is refreshed. Otherwise the
            // displayed value would be added back as a new entry for the language just removed.
            m_bCellValueChanged = true;

            DGV_Text.SelectedCells[0].Value = m_clTextContainer.Item(csID, eLanguage);
            if (m_clTextContainer.Exist(csID, eLanguage) == false)
                DGV_Text.SelectedCells[0].Style.ForeColor = Color.Red;

            m_bCellValueChanged = false;
        }
        #endregion

        private void ChkB_MatchFullCell_CheckedChanged(object sender, EventArgs e)
        {
            m_bMatchTotalCell = ChkB_MatchFullCell.Checked;
        }

        private void ChkB_MatchCase_CheckedChanged(object sender, EventArgs e)
        {
            m_bMatchCase = ChkB_MatchCase.Checked;
        }

        private void ChkB_Copy_CheckedChanged(object sender, EventArgs e)
        {
            // Both replace buttons follow the checkbox. Unchecking resets both stored strings to
            // null.
            BUT_Paste.Enabled = ChkB_Copy.Checked;
            BUT_SearchPaste.Enabled = ChkB_Copy.Checked;
            if (ChkB_Copy.Checked == false)
            {
                m_csFind = null;
                m_csCopy = null;
            }
        }

        /// <summary>
        /// Replaces in the current selection first, then moves the selection to the next match.
        /// </summary>
        private void BUT_SearchPaste_Click(object sender, EventArgs e)
        {
            Paste();
            Find_Data();
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so the new state comes from e.NewValue.
        /// Language item i controls grid column i + 2. Indexes past the last column are ignored,
        /// which covers calls made before the language columns exist.
        /// </summary>
        private void ChkLB_Language_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int nIndex = e.Index;
            bool bChecked = (e.NewValue == CheckState.Checked);
            string csLanguge = ChkLB_Language.Items[nIndex].ToString();
            int nColumn = nIndex + 2;

            if (nColumn >= DGV_Text.Columns.Count)
                return;

            DGV_Text.Columns[nColumn].Visible = bChecked;
        }

        #region Search
        /// <summary>
        /// Starts at the cell after the first selected cell, or at row 0, column 1 when nothing is
        /// selected. It scans row by row and wraps to row 0 after the last row. The first match is
        /// selected and scrolled into view. The starting cell itself is never tested.
        /// </summary>
        private void Find_Data()
        {
            string csText = string.Empty;
            int nRow = 0;
            int nColumn = 0;

            m_csFind = EDT_Search.Text;
            if (string.IsNullOrEmpty(m_csFind))
                return;

            if (DGV_Text.SelectedCells.Count > 0)
            {
                nRow = DGV_Text.SelectedCells[0].RowIndex;
                nColumn = DGV_Text.SelectedCells[0].ColumnIndex;
            }

            m_nSearchStart = nRow;
            m_nSearchColumn = nColumn;

            // Example with 3 columns: a start at (4, 2) gives column 3, which is past the end, so
            // the scan moves to (5, 0), and to (0, 0) if there are only 5 rows.
            nColumn++;
            if (nColumn >= DGV_Text.Columns.Count)
            {
                nRow++;
                nColumn = 0;
            }
            if (nRow >= DGV_Text.Rows.Count)
                nRow = 0;

            DGV_Text.ClearSelection();

            while ((nRow != m_nSearchStart) || (nColumn != m_nSearchColumn))
            {
                if (nColumn >= DGV_Text.Columns.Count)
                {
                    nColumn = 0;
                    nRow++;
                    if (nRow >= DGV_Text.Rows.Count)
                        nRow = 0;
                }
                else
                {
                    if (DGV_Text.Rows[nRow].Cells[nColumn].Value == null)
                    {
                        nColumn++;
                        continue;
                    }

                    // Red cells show text for a missing language entry, so they are not searched.
                    if (DGV_Text.Rows[nRow].Cells[nColumn].Style.ForeColor == Color.Red)
                    {   // nicht vorhanden (z. B. englisch)
                        nColumn++;
                        continue;
                    }

                    bool bEquals = false;

                    csText = DGV_Text.Rows[nRow].Cells[nColumn].Value.ToString();
                    if (m_bMatchTotalCell)
                        bEquals = csText.Equals(m_csFind, m_bMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
                    else
                        bEquals = ((csText.IndexOf(m_csFind, m_bMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)) >= 0);

                    if (bEquals)
                    {
                        DGV_Text.Rows[nRow].Cells[nColumn].Selected = true;
                        DGV_Text.FirstDisplayedScrollingRowIndex = nRow;
                        return;
                    }

                    nColumn++;
                }
            }

            // Nothing matched, so the starting cell is selected again.
            DGV_Text.Rows[m_nSearchStart].Cells[m_nSearchColumn].Selected = true;
            DGV_Text.FirstDisplayedScrollingRowIndex = nRow;
        }

        private void BUT_Find_Click(object sender, EventArgs e)
        {
            Find_Data();
        }

        private void FRM_EditResources_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
                Find_Data();
        }

        private void FRM_EditResources_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so the form sees F3 even when a child control has
            // focus.
            if (e.KeyCode == Keys.F3)
                Find_Data();
        }

        private void EDT_Search_KeyDown(object sender, KeyEventArgs e)
        {
            // Return in the search box also starts a search.
            if ((e.KeyCode == Keys.F3) || (e.KeyCode == Keys.Return))
                Find_Data();
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;

        private Button BUT_Help;
        private Button BUT_Ok;
        /// <summary>
        /// The only designer column is the read-only ID column. The language columns are added at
        /// runtime by Fill_DataGrid.
        /// </summary>
        private DataGridView DGV_Text;
        private DataGridViewTextBoxColumn TextID;
        private Button BUT_Cancel;
        private Button BUT_Export;
        private Button BUT_Import;
        private Button BUT_Copy;
        private Button BUT_Paste;
        private ContextMenuStrip m_ContextMenu;
        private ToolStripMenuItem m_Menu_Copy;
        private ToolStripMenuItem m_Menu_Paste;
        private CheckBox ChkB_Copy;
        private Button BUT_SearchPaste;
        private TextBox EDT_Copy;
        private Button BUT_Save;
        private Button BUT_SaveAs;
        private ToolStripSeparator m_Menu_T1;
        private ToolStripMenuItem m_Menu_DeleteRow;
        private ToolStripMenuItem m_Menu_DeleteLanguageItem;
        private Label label1;
        private TextBox EDT_Search;
        private Button BUT_Find;
        private Label LBL_Find;
        private Label LBL_Copy;
        private CheckBox ChkB_MatchFullCell;
        private CheckBox ChkB_MatchCase;
        private CheckedListBox ChkLB_Language;

        /// <summary>
        /// Disposes the designer's component container, which owns the context menu, and then the
        /// form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It starts the grid with adding rows and multiselection
        /// disabled and cell selection mode on. Placement is manual so the constructor and Load can
        /// set it. It wires every event handler used above except CellValueChanged, which the
        /// constructor attaches after the first fill.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle clCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FRM_EditResources));
            this.BUT_Help = new Button();
            this.BUT_Ok = new Button();
            this.DGV_Text = new DataGridView();
            this.TextID = new DataGridViewTextBoxColumn();
            this.m_ContextMenu = new ContextMenuStrip(this.components);
            this.m_Menu_Copy = new ToolStripMenuItem();
            this.m_Menu_Paste = new ToolStripMenuItem();
            this.m_Menu_T1 = new ToolStripSeparator();
            this.m_Menu_DeleteRow = new ToolStripMenuItem();
            this.m_Menu_DeleteLanguageItem = new ToolStripMenuItem();
            this.BUT_Cancel = new Button();
            this.BUT_Export = new Button();
            this.BUT_Import = new Button();
            this.BUT_Copy = new Button();
            this.BUT_Paste = new Button();
            this.ChkB_Copy = new CheckBox();
            this.BUT_SearchPaste = new Button();
            this.EDT_Copy = new TextBox();
            this.BUT_Save = new Button();
            this.BUT_SaveAs = new Button();
            this.ChkLB_Language = new CheckedListBox();
            this.label1 = new Label();
            this.EDT_Search = new TextBox();
            this.BUT_Find = new Button();
            this.LBL_Find = new Label();
            this.LBL_Copy = new Label();
            this.ChkB_MatchFullCell = new CheckBox();
            this.ChkB_MatchCase = new CheckBox();
            ((ISupportInitialize)(this.DGV_Text)).BeginInit();
            this.m_ContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // BUT_Help
            // 
            this.BUT_Help.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BUT_Help.Location = new Point(989, 412);
            this.BUT_Help.Name = "BUT_Help";
            this.BUT_Help.Size = new Size(105, 23);
            this.BUT_Help.TabIndex = 7;
            this.BUT_Help.Text = "Help";
            this.BUT_Help.UseVisualStyleBackColor = true;
            // 
            // BUT_Ok
            // 
            this.BUT_Ok.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BUT_Ok.Location = new Point(989, 670);
            this.BUT_Ok.Name = "BUT_Ok";
            this.BUT_Ok.Size = new Size(105, 23);
            this.BUT_Ok.TabIndex = 11;
            this.BUT_Ok.Text = "Accept";
            this.BUT_Ok.UseVisualStyleBackColor = true;
            this.BUT_Ok.Click += new EventHandler(this.BUT_Ok_Click);
            // 
            // DGV_Text
            // 
            this.DGV_Text.AllowUserToAddRows = false;
            this.DGV_Text.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.DGV_Text.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_Text.Columns.AddRange(new DataGridViewColumn[] {
            this.TextID});
            this.DGV_Text.ContextMenuStrip = this.m_ContextMenu;
            clCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            clCellStyle.BackColor = SystemColors.Window;
            clCellStyle.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            clCellStyle.ForeColor = SystemColors.ControlText;
            clCellStyle.SelectionBackColor = SystemColors.Highlight;
            clCellStyle.SelectionForeColor = SystemColors.HighlightText;
            clCellStyle.WrapMode = DataGridViewTriState.False;
            this.DGV_Text.DefaultCellStyle = clCellStyle;
            this.DGV_Text.EditMode = DataGridViewEditMode.EditOnEnter;
            this.DGV_Text.Location = new Point(12, -1);
            this.DGV_Text.MultiSelect = false;
            this.DGV_Text.Name = "DGV_Text";
            this.DGV_Text.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.DGV_Text.Size = new Size(895, 694);
            this.DGV_Text.TabIndex = 0;
            this.DGV_Text.UserAddedRow += new DataGridViewRowEventHandler(this.DGV_Text_UserAddedRow);
            this.DGV_Text.UserDeletedRow += new DataGridViewRowEventHandler(this.DGV_Text_UserDeletedRow);
            // 
            // TextID
            // 
            this.TextID.HeaderText = "ID";
            this.TextID.Name = "TextID";
            this.TextID.ReadOnly = true;
            // 
            // m_ContextMenu
            // 
            this.m_ContextMenu.Items.AddRange(new ToolStripItem[] {
            this.m_Menu_Copy,
            this.m_Menu_Paste,
            this.m_Menu_T1,
            this.m_Menu_DeleteRow,
            this.m_Menu_DeleteLanguageItem});
            this.m_ContextMenu.Name = "m_ContextMenu";
            this.m_ContextMenu.Size = new Size(192, 98);
            // 
            // m_Menu_Copy
            // 
            this.m_Menu_Copy.Name = "m_Menu_Copy";
            this.m_Menu_Copy.Size = new Size(191, 22);
            this.m_Menu_Copy.Text = "Kopieren";
            this.m_Menu_Copy.Click += new EventHandler(this.m_Menu_Copy_Click);
            // 
            // m_Menu_Paste
            // 
            this.m_Menu_Paste.Name = "m_Menu_Paste";
            this.m_Menu_Paste.Size = new Size(191, 22);
            this.m_Menu_Paste.Text = "Ersetzen";
            this.m_Menu_Paste.Click += new EventHandler(this.m_Menu_Paste_Click);
            // 
            // m_Menu_T1
            // 
            this.m_Menu_T1.Name = "m_Menu_T1";
            this.m_Menu_T1.Size = new Size(188, 6);
            // 
            // m_Menu_DeleteRow
            // 
            this.m_Menu_DeleteRow.Name = "m_Menu_DeleteRow";
            this.m_Menu_DeleteRow.Size = new Size(191, 22);
            this.m_Menu_DeleteRow.Text = "Zeile Löschen";
            this.m_Menu_DeleteRow.Click += new EventHandler(this.m_Menu_DeleteRow_Click);
            // 
            // m_Menu_DeleteLanguageItem
            // 
            this.m_Menu_DeleteLanguageItem.Name = "m_Menu_DeleteLanguageItem";
            this.m_Menu_DeleteLanguageItem.Size = new Size(191, 22);
            this.m_Menu_DeleteLanguageItem.Text = "Spracheintrag löschen";
            this.m_Menu_DeleteLanguageItem.Click += new EventHandler(this.m_Menu_DeleteLanguageItem_Click);
            // 
            // BUT_Cancel
            // 
            this.BUT_Cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BUT_Cancel.DialogResult = DialogResult.Cancel;
            this.BUT_Cancel.Location = new Point(989, 641);
            this.BUT_Cancel.Name = "BUT_Cancel";
            this.BUT_Cancel.Size = new Size(105, 23);
            this.BUT_Cancel.TabIndex = 10;
            this.BUT_Cancel.Text = "Cancel";
            this.BUT_Cancel.UseVisualStyleBackColor = true;
            this.BUT_Cancel.Click += new EventHandler(this.BUT_Cancel_Click);
            // 
            // BUT_Export
            // 
            this.BUT_Export.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BUT_Export.Location = new Point(989, 488);
            this.BUT_Export.Name = "BUT_Export";
            this.BUT_Export.Size = new Size(105, 23);
            this.BUT_Export.TabIndex = 9;
            this.BUT_Export.Text = "Export";
            this.BUT_Export.UseVisualStyleBackColor = true;
            this.BUT_Export.Click += new EventHandler(this.BUT_Export_Click);
            // 
            // BUT_Import
            // 
            this.BUT_Import.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BUT_Import.Location = new Point(989, 459);
            this.BUT_Import.Name = "BUT_Import";
            this.BUT_Import.Size = new Size(105, 23);
            this.BUT_Import.TabIndex = 8;
            this.BUT_Import.Text = "Import";
            this.BUT_Import.UseVisualStyleBackColor = true;
            this.BUT_Import.Click += new EventHandler(this.BUT_Import_Click);
            // 
            // BUT_Copy
            // 
            this.BUT_Copy.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.BUT_Copy.Location = new Point(989, 134);
            this.BUT_Copy.Name = "BUT_Copy";
            this.BUT_Copy.Size = new Size(113, 23);
            this.BUT_Copy.TabIndex = 2;
            this.BUT_Copy.Text = "Copy";
            this.BUT_Copy.UseVisualStyleBackColor = true;
            this.BUT_Copy.Click += new EventHandler(this.BUT_Copy_Click);
            // 
            // BUT_Paste
            // 
            this.BUT_Paste.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.BUT_Paste.Location = new Point(989, 163);
            this.BUT_Paste.Name = "BUT_Paste";
            this.BUT_Paste.Size = new Size(113, 23);
            this.BUT_Paste.TabIndex = 4;
            this.BUT_Paste.Text = "Paste";
            this.BUT_Paste.UseVisualStyleBackColor = true;
            this.BUT_Paste.Click += new EventHandler(this.BUT_Paste_Click);
            // 
            // ChkB_Copy
            // 
            this.ChkB_Copy.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.ChkB_Copy.AutoSize = true;
            this.ChkB_Copy.Location = new Point(968, 139);
            this.ChkB_Copy.Name = "ChkB_Copy";
            this.ChkB_Copy.Size = new Size(15, 14);
            this.ChkB_Copy.TabIndex = 1;
            this.ChkB_Copy.UseVisualStyleBackColor = true;
            this.ChkB_Copy.CheckedChanged += new EventHandler(this.ChkB_Copy_CheckedChanged);
            // 
            // BUT_SearchPaste
            // 
            this.BUT_SearchPaste.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.BUT_SearchPaste.Location = new Point(989, 192);
            this.BUT_SearchPaste.Name = "BUT_SearchPaste";
            this.BUT_SearchPaste.Size = new Size(113, 44);
            this.BUT_SearchPaste.TabIndex = 5;
            this.BUT_SearchPaste.Text = "Replace and Find Next";
            this.BUT_SearchPaste.UseVisualStyleBackColor = true;
            this.BUT_SearchPaste.Click += new EventHandler(this.BUT_SearchPaste_Click);
            // 
            // EDT_Copy
            // 
            this.EDT_Copy.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.EDT_Copy.Location = new Point(989, 38);
            this.EDT_Copy.Name = "EDT_Copy";
            this.EDT_Copy.Size = new Size(113, 20);
            this.EDT_Copy.TabIndex = 3;
            // 
            // BUT_Save
            // 
            this.BUT_Save.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BUT_Save.Location = new Point(989, 550);
            this.BUT_Save.Name = "BUT_Save";
            this.BUT_Save.Size = new Size(105, 23);
            this.BUT_Save.TabIndex = 12;
            this.BUT_Save.Text = "Save";
            this.BUT_Save.UseVisualStyleBackColor = true;
            this.BUT_Save.Click += new EventHandler(this.BUT_Save_Click);
            // 
            // BUT_SaveAs
            // 
            this.BUT_SaveAs.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BUT_SaveAs.Location = new Point(989, 579);
            this.BUT_SaveAs.Name = "BUT_SaveAs";
            this.BUT_SaveAs.Size = new Size(105, 23);
            this.BUT_SaveAs.TabIndex = 13;
            this.BUT_SaveAs.Text = "Save as...";
            this.BUT_SaveAs.UseVisualStyleBackColor = true;
            this.BUT_SaveAs.Click += new EventHandler(this.BUT_SaveAs_Click);
            // 
            // ChkLB_Language
            // 
            this.ChkLB_Language.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.ChkLB_Language.FormattingEnabled = true;
            this.ChkLB_Language.Location = new Point(968, 270);
            this.ChkLB_Language.Name = "ChkLB_Language";
            this.ChkLB_Language.Size = new Size(134, 124);
            this.ChkLB_Language.TabIndex = 14;
            this.ChkLB_Language.ItemCheck += new ItemCheckEventHandler(this.ChkLB_Language_ItemCheck);
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new Point(968, 254);
            this.label1.Name = "label1";
            this.label1.Size = new Size(83, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Spaltenanzeige:";
            // 
            // EDT_Search
            // 
            this.EDT_Search.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.EDT_Search.Location = new Point(989, 12);
            this.EDT_Search.Name = "EDT_Search";
            this.EDT_Search.Size = new Size(113, 20);
            this.EDT_Search.TabIndex = 16;
            this.EDT_Search.KeyDown += new KeyEventHandler(this.EDT_Search_KeyDown);
            // 
            // BUT_Find
            // 
            this.BUT_Find.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.BUT_Find.Location = new Point(989, 105);
            this.BUT_Find.Name = "BUT_Find";
            this.BUT_Find.Size = new Size(113, 23);
            this.BUT_Find.TabIndex = 17;
            this.BUT_Find.Text = "Find Next (F3)";
            this.BUT_Find.UseVisualStyleBackColor = true;
            this.BUT_Find.Click += new EventHandler(this.BUT_Find_Click);
            // 
            // LBL_Find
            // 
            this.LBL_Find.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.LBL_Find.AutoSize = true;
            this.LBL_Find.Location = new Point(913, 15);
            this.LBL_Find.Name = "LBL_Find";
            this.LBL_Find.Size = new Size(30, 13);
            this.LBL_Find.TabIndex = 18;
            this.LBL_Find.Text = "Find:";
            // 
            // LBL_Copy
            // 
            this.LBL_Copy.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.LBL_Copy.AutoSize = true;
            this.LBL_Copy.Location = new Point(913, 41);
            this.LBL_Copy.Name = "LBL_Copy";
            this.LBL_Copy.Size = new Size(72, 13);
            this.LBL_Copy.TabIndex = 19;
            this.LBL_Copy.Text = "Replace with:";
            // 
            // ChkB_MatchFullCell
            // 
            this.ChkB_MatchFullCell.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.ChkB_MatchFullCell.AutoSize = true;
            this.ChkB_MatchFullCell.Location = new Point(916, 64);
            this.ChkB_MatchFullCell.Name = "ChkB_MatchFullCell";
            this.ChkB_MatchFullCell.Size = new Size(98, 17);
            this.ChkB_MatchFullCell.TabIndex = 21;
            this.ChkB_MatchFullCell.Text = "Match total cell";
            this.ChkB_MatchFullCell.UseVisualStyleBackColor = true;
            this.ChkB_MatchFullCell.CheckedChanged += new EventHandler(this.ChkB_MatchFullCell_CheckedChanged);
            // 
            // ChkB_MatchCase
            // 
            this.ChkB_MatchCase.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.ChkB_MatchCase.AutoSize = true;
            this.ChkB_MatchCase.Location = new Point(916, 82);
            this.ChkB_MatchCase.Name = "ChkB_MatchCase";
            this.ChkB_MatchCase.Size = new Size(82, 17);
            this.ChkB_MatchCase.TabIndex = 22;
            this.ChkB_MatchCase.Text = "Match case";
            this.ChkB_MatchCase.UseVisualStyleBackColor = true;
            this.ChkB_MatchCase.CheckedChanged += new EventHandler(this.ChkB_MatchCase_CheckedChanged);
            // 
            // FRM_EditResources
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1106, 705);
            this.Controls.Add(this.ChkB_MatchCase);
            this.Controls.Add(this.ChkB_MatchFullCell);
            this.Controls.Add(this.LBL_Copy);
            this.Controls.Add(this.LBL_Find);
            this.Controls.Add(this.BUT_Find);
            this.Controls.Add(this.EDT_Search);
            this.Controls.Add(this.BUT_SaveAs);
            this.Controls.Add(this.BUT_Save);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BUT_Import);
            this.Controls.Add(this.ChkLB_Language);
            this.Controls.Add(this.EDT_Copy);
            this.Controls.Add(this.BUT_SearchPaste);
            this.Controls.Add(this.ChkB_Copy);
            this.Controls.Add(this.BUT_Paste);
            this.Controls.Add(this.BUT_Copy);
            this.Controls.Add(this.BUT_Export);
            this.Controls.Add(this.BUT_Cancel);
            this.Controls.Add(this.DGV_Text);
            this.Controls.Add(this.BUT_Ok);
            this.Controls.Add(this.BUT_Help);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FRM_EditResources";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "CyneTo - Resources - Edit Text";
            this.FormClosing += new FormClosingEventHandler(this.FRM_EditResources_FormClosing);
            this.Load += new EventHandler(this.FRM_EditResources_Load);
            this.KeyDown += new KeyEventHandler(this.FRM_EditResources_KeyDown);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(this.FRM_EditResources_PreviewKeyDown);
            ((ISupportInitialize)(this.DGV_Text)).EndInit();
            this.m_ContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
