/*
 * Provides a Windows Forms editor for a multilingual text resource file. The constructor loads the
 * file into a CL_aldenorMLResources container, or adds two sample groups when loading fails. It
 * then fills DGV_Text with one row per text group and one column per language, takes window
 * placement from the registry, and takes column widths and visible languages from the passed
 * settings. Grid edits, row additions and deletions flow back into the container through the grid
 * event handlers, and each sets m_bModified, which FormClosing checks before offering to save.
 * Update_DataGrid rebuilds the rows with the change handler detached, so refills never write back.
 * A side panel offers find-next and copy/find-and-replace over the selected cells, sharing the
 * search text and match flags in fields, plus export to and import from an .xls sheet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Configuration;
using System.Diagnostics;

namespace aldenor.Resources
{
    //*******************************************************
    //*******************************************************
    //*******************************************************
    public class FRM_EditResources_ByCommand : Form
    {
        //-----------------------------------------------------
        private CL_aldenorMLResources m_clTextContainer;

        //-----------------------------------------------------
        private bool m_bAllowUserToAddRows = false;
        /// <summary>
        /// Set by every grid edit, row addition or deletion, context-menu deletion and import. It
        /// is cleared only after serialization finishes in Save or SaveAs, and FormClosing reads it
        /// to decide whether to ask about saving.
        /// </summary>
        private bool m_bModified = false;
        /// <summary>
        /// Name of the registry subkey under HKCU\Software\CyneTo; it also prefixes each stored
        /// placement value together with the resource file's name.
        /// </summary>
        private const string m_csRegKey = "EditResources";

        //-----------------------------------------------------
        private string m_csCopy = null;
        /// <summary>
        /// Search text shared by Find_Data and Paste; both overwrite it from their argument on
        /// every call, and unchecking the copy box clears it.
        /// </summary>
        private string m_csFind = null;
        /// <summary>
        /// Row and column of the cell that was selected when Find_Data started; the scan stops when
        /// it wraps back to this cell.
        /// </summary>
        private int m_nSearchStart = -1;
        private int m_nSearchColumn = -1;
        /// <summary>
        /// Guard that makes DGV_Text_CellValueChanged ignore the value that
        /// m_Menu_DeleteLanguageItem_Click writes into a cell itself.
        /// </summary>
        private bool m_bCellValueChanged = false;
        private bool m_bMatchTotalCell = false;
        private bool m_bMatchCase = false;
        private bool m_bCopyChecked = false;

        /// <summary>
        /// Cleared only by the Cancel button, so that FormClosing skips the save prompt and closes
        /// without saving.
        /// </summary>
        private bool m_bFormNotCanceled = true;
        /// <summary>
        /// When true, the Load handler moves the form to the lower right of the primary screen,
        /// replacing any placement the constructor read from the registry.
        /// </summary>
        private bool m_bDefaultPosition = true;

        /// <summary>
        /// Stays empty when the file could not be loaded; the close prompt then says "new File",
        /// and placement is stored with an empty file-name part in its key.
        /// </summary>
        private string m_csPathOfLoadedFile = String.Empty;

        /// <summary>
        /// May be null; the constructor reads settings only when it is not, and GetBoolSetting and
        /// GetIntSetting index it directly.
        /// </summary>
        private System.Configuration.KeyValueConfigurationCollection m_clSettings = null;

        /// <summary>
        /// Only stored and handed out through the FormSearchReplace property.
        /// </summary>
        private FRM_belviVio_SearchReplace m_clFormSearchReplace = null;


        #region Konstruktor ***********************************************
        //----------------------------------------------------------------
        public FRM_EditResources_ByCommand(string csResourceFileName, bool bAllowUserToAddRows, 
                bool bDefaultPosition, KeyValueConfigurationCollection clSettings)
        {
            // Must run first, because every later step uses the controls it creates.
            InitializeComponent();

            // Starts with the find/replace panel hidden; ShowFindPanel can reveal it.
            CommandSplitContainer.Panel1Collapsed = true;
            
            m_clSettings = clSettings;

            // Placement is looked up per file name without extension, so Texts.gxres uses the
            // value "LocSize_EditResources_Texts" and each resource file remembers its own window.
            GetRegistryFormLocSize(m_csRegKey + "_" + Path.GetFileNameWithoutExtension(csResourceFileName), this);

            m_clTextContainer = new CL_aldenorMLResources();

            // DeserializeXML reports success as a bool, and only on success are the path recorded
            // and the title set.
            if (m_clTextContainer.DeserializeXML(csResourceFileName))
            {
                m_csPathOfLoadedFile = csResourceFileName;
                
                this.Text = String.Format("CyneTo - Resources - Edit Text ({0})", 
                                    (String.IsNullOrEmpty(csResourceFileName) ? "new File" : csResourceFileName));
            }
            else
            {
                // Beispielstrings
                CL_aldenorML_TextGroup clText = new CL_aldenorML_TextGroup();
                // With nothing loaded, two sample groups are added, each holding only two
                // languages.
                clText.Items.Add(eML_Language.DE, new CL_aldenorML_TextItem(eML_Language.DE, "test1_DE"));
                clText.Items.Add(eML_Language.EN, new CL_aldenorML_TextItem(eML_Language.EN, "test1_EN"));
                m_clTextContainer.Add("Test1", clText);

                clText = new CL_aldenorML_TextGroup();
                clText.Items.Add(eML_Language.DE, new CL_aldenorML_TextItem(eML_Language.DE, "test2_DE"));
                clText.Items.Add(eML_Language.FR, new CL_aldenorML_TextItem(eML_Language.FR, "test2_FR"));
                m_clTextContainer.Add("Test2", clText);
            }

            m_bDefaultPosition = bDefaultPosition;
            m_bAllowUserToAddRows = bAllowUserToAddRows;

            // The ID column is read-only from the designer; it becomes editable only when adding
            // rows is allowed, which also enables renaming in DGV_Text_CellValueChanged.
            DGV_Text.AllowUserToAddRows = bAllowUserToAddRows;

            if (bAllowUserToAddRows)
                DGV_Text.Columns[0].ReadOnly = false;   // ID-Spalte editierbar

            // Called once here because it also adds the language columns; later refreshes use
            // Update_DataGrid. It runs before the handler on the next line is attached, so loading
            // texts into cells neither writes back into the container nor sets m_bModified.
            Fill_DataGrid();
            DGV_Text.CellValueChanged += new DataGridViewCellEventHandler(DGV_Text_CellValueChanged);

            // Language-CheckedListBox füllen
            CL_aldenorLanguages.Fill_ChkLB_Language(ChkLB_Language);

            if (m_clSettings != null)
            {
                // Anzeige Languagespalten
                for (int n = 0; n < this.GetLanguageItemsCount; n++)
                {
                    // Each language's visibility is stored under the list item's text as its key
                    // and defaults to visible; SetLanguageItemChecked raises ItemCheck, which
                    // shows or hides the matching grid column.
                    bool bChecked = GetBoolSetting(GetLanguageKey(n), true);
                    this.SetLanguageItemChecked(n, bChecked);
                }

                // Spaltenbreite
                for (int n = 0; n < this.ColumnCount; n++)
                {
                    // Widths are stored as Column_0, Column_1 and so on; a missing or non-integer
                    // value gives 150 pixels.
                    int nWidth = GetIntSetting("Column_" + n.ToString(), 150);
                    this.SetColumnWidth(n, nWidth);
                }
            }

            // Both paste buttons stay disabled until the copy box is checked (see
            // Perform_ChkB_Copy_CheckedChanged).
            BUT_Paste.Enabled = false;
            BUT_SearchPaste.Enabled = false;
            // The line break splits the caption across the two lines of the taller button.
            BUT_SearchPaste.Text = "Replace and\nFind Next";
        }

        //----------------------------------------------------------------
        private void FRM_EditResources_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so this overrides the registry placement. For
            // example, a form 800 high on a monitor 1080 high gets Top = 1080 - 800 - 20 = 260,
            // and Math.Max keeps the value at 0 when the form is taller than the screen.
            if (m_bDefaultPosition)
            {
                Top = Math.Max(0, SystemInformation.PrimaryMonitorSize.Height - this.Height - 20);
                Left = Math.Max(0, SystemInformation.PrimaryMonitorSize.Width - this.Width - 20);
            }
        }

        //----------------------------------------------------------------
        private void FRM_EditResources_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks only when something changed and the close did not come from the Cancel button.
            // Yes saves, No closes without saving, and Cancel keeps the form open.
            if ((m_bModified == true) && m_bFormNotCanceled)
            {
                string csMessage = String.Format("File {0}:\n\nData changed! Save changes?",
                                        (String.IsNullOrEmpty(m_csPathOfLoadedFile) ? "new File" : m_csPathOfLoadedFile));

                DialogResult dlgResult = System.Windows.Forms.MessageBox.Show(this, csMessage, "CyneTo - Resources - Edit Text",
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (dlgResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if (dlgResult == DialogResult.Yes)
                {
                    // Save(false) skips the grid refresh because the form is closing. With no file
                    // name it opens Save As, and cancelling that dialog leaves m_bModified set,
                    // which the next check turns into a cancelled close.
                    this.Save(false);   // File immer speichern wenn geändert und nicht gecancelt wurde.
                    if (m_bModified)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // Written on every close that goes through, under the current path's name, so after
            // Save As the placement is stored for the new file name.
            SetRegistryFormLocSize(m_csRegKey + "_" + Path.GetFileNameWithoutExtension(m_csPathOfLoadedFile), this);
        }

        //----------------------------------------------------------------
        public RegistryKey GetRegistryKey()
        {
            // CreateSubKey opens an existing key or creates it, so the
            // Software\CyneTo\EditResources chain exists after the first call.
            RegistryKey cuRegKey1 = Registry.CurrentUser.CreateSubKey("Software");
            RegistryKey cuRegkey2 = cuRegKey1.CreateSubKey("CyneTo");
            return cuRegkey2.CreateSubKey(FRM_EditResources_ByCommand.m_csRegKey);
        }

        //----------------------------------------------------------------
        public void GetRegistryFormLocSize(string strRegKey, Form aktForm)
        {
            RegistryKey cuRegkey = GetRegistryKey();

            // The stored format is "Top; Left; Height; Width", as written by
            // SetRegistryFormLocSize; when the value is absent, the form keeps its designer
            // placement.
            object objRegVal = cuRegkey.GetValue("LocSize_" + strRegKey);

            if (objRegVal != null)
            {
                string str;
                string[] astr;

                str = objRegVal.ToString();

                astr = str.Split(';');
                // int.Parse accepts the leading space left by each "; " separator, so " 120"
                // parses as 120. A value with fewer than four parts, or with non-numeric parts,
                // throws here.
                int nTop = int.Parse(astr[0]);
                int nLeft = int.Parse(astr[1]);
                int nHeight = int.Parse(astr[2]);
                int nWidth = int.Parse(astr[3]);

                // Pulls the window back onto the virtual screen. With Top 900, Height 300 and a
                // screen 1080 high, 1200 > 1080, so Top becomes max(10, 1080 - 300 - 10) = 770;
                // Left is clamped the same way against the width.
                if (nTop + nHeight > SystemInformation.VirtualScreen.Height)
                    nTop = Math.Max(10, SystemInformation.VirtualScreen.Height - nHeight - 10);

                if (nLeft + nWidth > SystemInformation.VirtualScreen.Width)
                    nLeft = Math.Max(10, SystemInformation.VirtualScreen.Width - nWidth - 10);

                aktForm.Top = nTop;
                aktForm.Left = nLeft;
                aktForm.Height = nHeight;
                aktForm.Width = nWidth;
            }
        }

        //----------------------------------------------------------------
        public void SetRegistryFormLocSize(string strRegKey, Form aktForm)
        {
            RegistryKey cuRegkey = GetRegistryKey();

            // The order written here must match the order parsed in GetRegistryFormLocSize.
            string strVal = aktForm.Top.ToString();
            strVal = strVal + "; " + aktForm.Left.ToString();
            strVal = strVal + "; " + aktForm.Height.ToString();
            strVal = strVal + "; " + aktForm.Width.ToString();

            cuRegkey.SetValue("LocSize_" + strRegKey, strVal);
        }

        //-----------------------------------------------------
        public bool GetBoolSetting(string key, bool defaultValue)
        {
            try
            {
                bool result;
                // A missing key returns null and gives the default, and so does a value
                // Boolean.TryParse rejects: "True" or "false" parse, while "yes" yields
                // defaultValue.
                KeyValueConfigurationElement element = m_clSettings[key];
                if (element == null)
                {
                    return defaultValue;
                }
                else
                {
                    if (Boolean.TryParse(element.Value, out result))
                    {
                        return result;
                    }
                    else
                    {
                        return defaultValue;
                    }
                }
            }
            catch (Exception ex)
            {
                // Writes a note to the debug output and passes the exception on to the caller.
                Debug.Print("Error in GetBoolSetting");
                throw ex;
            }
        }

        //-----------------------------------------------------
        public int GetIntSetting(string key, int defaultValue)
        {
            try
            {
                int result;
                // Same lookup as GetBoolSetting but with Int32.TryParse, so "150" gives 150 and
                // "150px" gives the default.
                KeyValueConfigurationElement element = m_clSettings[key];
                if (element == null)
                {
                    return defaultValue;
                }
                else
                {
                    if (Int32.TryParse(element.Value, out result))
                    {
                        return result;
                    }
                    else
                    {
                        return defaultValue;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Print("Error in GetIntSetting");
                throw ex;
            }
        }
        #endregion

        #region Eigenschaftsmethoden **************************************

        // gibt den geladenen Pfad an
        public string PathOfLoadedFile
        {
            get
            {
                return m_csPathOfLoadedFile;
            }
            set
            {
                m_csPathOfLoadedFile = value;
            }
        }

        public FRM_belviVio_SearchReplace FormSearchReplace
        {
            get
            {
                return m_clFormSearchReplace;
            }
            set
            {
                m_clFormSearchReplace = value;
            }
        }

        // gibt da Flag zurück, ob die Daten verändert wurden
        public bool DataModified
        {
            get
            {
                return m_bModified;
            }
        }

        /// <summary>
        /// Exposes the container that the grid edits, including changes not yet saved.
        /// </summary>
        public CL_aldenorMLResources belviVio
        {
            get { return m_clTextContainer; }
        }

        // Get ColumnCount
        public int ColumnCount
        {
            get
            {
                return DGV_Text.ColumnCount;
            }
        }

        public bool MatchTotalCell
        {
            get { return m_bMatchTotalCell; }
            set { m_bMatchTotalCell = value; }
        }

        public bool MatchCase
        {
            get { return m_bMatchCase; }
            set { m_bMatchCase = value; }
        }

        public bool CopyChecked
        {
            get { return m_bCopyChecked; }
            set { m_bCopyChecked = value; }
        }

        public string TextToSearchFor
        {
            get { return m_csFind; }
            set { m_csFind = value; }
        }

        public bool ShowCmdPanel
        {
            // False collapses the lower command panel, which holds the language list and the file
            // buttons.
            set { CommandSplitContainer.Panel2Collapsed = !value; }
        }

        public bool ShowFindPanel
        {
            // This panel is collapsed by the constructor.
            set { CommandSplitContainer.Panel1Collapsed = !value; }
        }

        public bool ShowActionPanel
        {
            // False hides the whole right-hand side with both command panels.
            set { MainSplitContainer.Panel2Collapsed = !value; }
        }
        #endregion

        #region Methoden **************************************************
        //-----------------------------------------------------
        public int GetColumnWidth(int nIndex)
        {
            // Index 0 is the ID column, and the language columns follow; an index out of range
            // throws.
            return DGV_Text.Columns[nIndex].Width;
        }

        //-----------------------------------------------------
        public void SetColumnWidth(int nIndex, int nWidth)
        {
            DGV_Text.Columns[nIndex].Width = nWidth;
        }

        //-----------------------------------------------------
        public int GetLanguageItemsCount
        {
            get { return ChkLB_Language.Items.Count; }
        }

        //-----------------------------------------------------
        public string GetLanguageKey(int nIndex)
        {
            // The item's text doubles as the settings key for that language's visibility.
            return ChkLB_Language.Items[nIndex].ToString();
        }

        //-----------------------------------------------------
        public bool GetLanguageItemChecked(int nIndex)
        {
            return (ChkLB_Language.GetItemCheckState(nIndex) == CheckState.Checked);
        }

        //-----------------------------------------------------
        public void SetLanguageItemChecked(int nIndex, bool bChecked)
        {
            ChkLB_Language.SetItemChecked(nIndex, bChecked);
        }

        //----------------------------------------------------------------
        private void Fill_DataGrid()
        {
            // Adds the language columns after the designer's ID column. Each column's Tag holds
            // its eML_Language, which the fill loops and the edit handler cast back.
            CL_aldenorLanguages.Add_DGV_Columns_Language(DGV_Text);

            // All rows are created in one call and then filled by position in the container's
            // enumeration order; with zero groups, no rows are added.
            if (m_clTextContainer.TextResources.Count > 0)
                DGV_Text.Rows.Add(m_clTextContainer.TextResources.Count);

            int nRow = -1;
            foreach (CL_aldenorML_TextGroup clGroup in m_clTextContainer.TextResources.Values)
            {
                string csName = clGroup.Name;
                nRow++;
                DGV_Text.Rows[nRow].Cells[0].Value = csName;
                // The group object is kept in the ID cell's Tag, so renaming and row deletion can
                // reach the group after the grid has been sorted or the displayed name edited.
                DGV_Text.Rows[nRow].Cells[0].Tag = clGroup;

                for (int nCol = 1; nCol < DGV_Text.ColumnCount; nCol++)
                {
                    eML_Language eMLLang = (eML_Language)(DGV_Text.Columns[nCol].Tag);
                    DGV_Text.Rows[nRow].Cells[nCol].Value = m_clTextContainer.Item(csName, eMLLang);

                    // Red marks a language with no entry in the group; Find_Data skips cells of
                    // this colour.
                    if (!m_clTextContainer.Exist(csName, eMLLang))
                        DGV_Text.Rows[nRow].Cells[nCol].Style.ForeColor = Color.Red;    // Textfehlt!
                }
            }

            // Sortieren!!
            DGV_Text.Sort(DGV_Text.Columns[0], ListSortDirection.Ascending);
        }

        //----------------------------------------------------------------
        private void Update_DataGrid()
        {
            // Detaching first means that clearing and refilling the rows neither writes back into
            // the container nor sets m_bModified. Removing with a new delegate works because
            // delegates to the same method on the same instance compare equal.
            DGV_Text.CellValueChanged -= new DataGridViewCellEventHandler(DGV_Text_CellValueChanged);

            // Unlike Fill_DataGrid, this keeps the columns and rebuilds only the rows, so column
            // widths and visibility survive.
            DGV_Text.Rows.Clear();
            if (m_clTextContainer.TextResources.Count > 0)
                DGV_Text.Rows.Add(m_clTextContainer.TextResources.Count);

            int nRow = -1;
            foreach (CL_aldenorML_TextGroup clGroup in m_clTextContainer.TextResources.Values)
            {
                string csName = clGroup.Name;
                nRow++;
                DGV_Text.Rows[nRow].Cells[0].Value = csName;
                DGV_Text.Rows[nRow].Cells[0].Tag = clGroup;

                for (int nCol = 1; nCol < DGV_Text.ColumnCount; nCol++)
                {
                    eML_Language eMLLang = (eML_Language)(DGV_Text.Columns[nCol].Tag);
                    DGV_Text.Rows[nRow].Cells[nCol].Value = m_clTextContainer.Item(csName, eMLLang);

                    if (!m_clTextContainer.Exist(csName, eMLLang))
                        DGV_Text.Rows[nRow].Cells[nCol].Style.ForeColor = Color.Red;    // Textfehlt!
                }
            }

            // Sortieren!!
            DGV_Text.Sort(DGV_Text.Columns[0], ListSortDirection.Ascending);

            // Reattached only after the sort, so the sort's cell moves are not handled either.
            DGV_Text.CellValueChanged += new DataGridViewCellEventHandler(DGV_Text_CellValueChanged);
        }

        //----------------------------------------------------------------
        public void SaveAs(bool bUpdateGrid)
        {
            // The dialog starts in the application folder with the container's current file name
            // and adds the .gxres extension.
            SaveFileDialog dlgSaveAs = new SaveFileDialog();
            dlgSaveAs.Title = "Save Resourcefile as...";
            dlgSaveAs.CheckPathExists = true;
            dlgSaveAs.AddExtension = true;
            dlgSaveAs.DefaultExt = "gxres";
            dlgSaveAs.Filter = "CyneTo Resourcefile (*.gxres)|*.gxres";
            dlgSaveAs.InitialDirectory = Application.StartupPath;
            dlgSaveAs.FileName = m_clTextContainer.FileName;

            // On cancel nothing is written and m_bModified keeps its value, which FormClosing
            // relies on.
            if (dlgSaveAs.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            m_clTextContainer.SerializeXML(dlgSaveAs.FileName);
            // The path is recorded only after SerializeXML returns, and the title is rebuilt from
            // it.
            m_csPathOfLoadedFile = dlgSaveAs.FileName;

            this.Text = String.Format("CyneTo - Resources - Edit Text ({0})",
                                    (String.IsNullOrEmpty(m_csPathOfLoadedFile) ? "new File" : m_csPathOfLoadedFile));

            if (bUpdateGrid)
                Update_DataGrid();

            // Cleared last, so an exception during serialization leaves the data marked as
            // modified.
            m_bModified = false;
        }

        //----------------------------------------------------------------
        public void Save(bool bUpdateGrid)
        {
            // Without a file name on the container this goes through the Save As dialog; otherwise
            // it overwrites the container's file in place.
            if (String.IsNullOrEmpty(m_clTextContainer.FileName))
                SaveAs(bUpdateGrid);
            else
            {
                m_clTextContainer.SerializeXML(m_clTextContainer.FileName);
                if (bUpdateGrid)
                    Update_DataGrid();
                m_bModified = false;
            }
        }
        #endregion

        #region Eventhandler **********************************************
        //----------------------------------------------------------------
        private void BUT_Cancel_Click(object sender, EventArgs e)
        {
            // The flag must be cleared before Close so that FormClosing skips the save prompt.
            m_bFormNotCanceled = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        //----------------------------------------------------------------
        private void BUT_Ok_Click(object sender, EventArgs e)
        {
            // Closing with OK still goes through FormClosing, which asks about unsaved changes.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        //----------------------------------------------------------------
        private void BUT_Import_Click(object sender, EventArgs e)
        {
            ImportFrom();
        }

        //----------------------------------------------------------------
        private void BUT_Export_Click(object sender, EventArgs e)
        {
            ExportAs();
        }

        //----------------------------------------------------------------
        private void BUT_Save_Click(object sender, EventArgs e)
        {
            // Save makes the same choice itself, so both branches lead to the same behaviour.
            if (String.IsNullOrEmpty(m_clTextContainer.FileName))
                SaveAs(true);
            else
                Save(true);
        }

        //----------------------------------------------------------------
        private void BUT_SaveAs_Click(object sender, EventArgs e)
        {
            SaveAs(true);
        }

        //----------------------------------------------------------------
        private void DGV_Text_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Set by m_Menu_DeleteLanguageItem_Click while it rewrites a cell.
            if (m_bCellValueChanged)
                return;

            int nRow = e.RowIndex;
            int nCol = e.ColumnIndex;

            string csName = null;

            // wenn Read Only Dann Tabelle wegdenken!
            if ((nCol <= 0) && !m_bAllowUserToAddRows)
                return;

            // ID column: renames the group held in the cell's Tag. Every rejected rename writes
            // the old name back, which raises this handler again, and that second pass finds the
            // name equal to the group's name and returns.
            if (nCol == 0)
            {
                // Rows added by the user get their Tag in DGV_Text_UserAddedRow; a row without a
                // group is left as it is.
                CL_aldenorML_TextGroup clGroup = (CL_aldenorML_TextGroup)(DGV_Text.Rows[nRow].Cells[0].Tag);

                if (clGroup == null)
                    return;

                if (DGV_Text.Rows[nRow].Cells[0].Value == null)
                    DGV_Text.Rows[nRow].Cells[0].Value = clGroup.Name;
                else
                {
                    // Trimmed, so " Title " becomes "Title", and a name of only spaces counts as
                    // empty and is refused.
                    csName = DGV_Text.Rows[nRow].Cells[0].Value.ToString().Trim();

                    if (string.IsNullOrEmpty(csName))
                        DGV_Text.Rows[nRow].Cells[0].Value = clGroup.Name;  // leere Namen nicht zulässig!
                    else if (csName.Equals(clGroup.Name))
                        return; // Richtung Read Only! nichts zu machen (2009-09-08: Read only wird temp. wieder unterstützt!)
                    else
                    {
                        // Renaming to a name that already exists in the container is refused by
                        // restoring the old name, which keeps group names unique.
                        if (m_clTextContainer.Exist(csName))
                            DGV_Text.Rows[nRow].Cells[0].Value = clGroup.Name;  // zeitweise kein Update auf doppelte Namen (2009-09-08: wieder unterstützt!)
                        else
                        {
                            // Name im DataContainer ändern
                            CL_aldenorML_TextGroup clGroupNew = m_clTextContainer.ChangeName(clGroup.Name, csName);
                            // ChangeName returns the group under its new name, or null on failure.
                            // The Tag is replaced so that later renames compare against the new
                            // name.
                            if (clGroupNew != null)
                            {
                                DGV_Text.Rows[nRow].Cells[0].Tag = clGroupNew;
                                m_bModified = true;
                            }
                            else
                                DGV_Text.Rows[nRow].Cells[0].Value = clGroup.Name; // Sonst alten Namen wieder herstellen
                        }
                    }
                    
                }
            }
            else
            {
                // Language column: its Tag gives the language, and the ID cell's text gives the
                // group name.
                eML_Language eMLLang = (eML_Language)(DGV_Text.Columns[nCol].Tag);
                csName = DGV_Text.Rows[nRow].Cells[0].Value.ToString();

                // Clearing a cell (null value) deletes that language entry from the group; any
                // other value is stored through Add.
                if (DGV_Text.Rows[nRow].Cells[nCol].Value == null)
                    m_clTextContainer.Delete(csName, eMLLang);
                else
                    m_clTextContainer.Add(csName, eMLLang, DGV_Text.Rows[nRow].Cells[nCol].Value.ToString());

                // Zelle ist jetzt richtig
                DGV_Text.Rows[nRow].Cells[nCol].Style.ForeColor = Color.Blue;   // Ist ja hoffentlich richtig
                // Blue marks a cell edited in this session, replacing red or the default colour.
                m_bModified = true;
            }
        }

        //----------------------------------------------------------------
        private void DGV_Text_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // A row committed by the user gets a new group, and the name returned by Add goes into
            // the ID cell.
            string csName = m_clTextContainer.Add(null, "");
            CL_aldenorML_TextGroup clGroup = m_clTextContainer.TextGroup(csName);

            // e.Row is the new placeholder row shown after the committed one, so the committed row
            // sits one index above it.
            int nRow = e.Row.Index - 1;
            DGV_Text.Rows[nRow].Cells[0].Value = csName;
            DGV_Text.Rows[nRow].Cells[0].Tag = clGroup;
            DGV_Text.Rows[nRow].Cells[0].Style.ForeColor = Color.Blue;

            m_bModified = true;
        }

        //----------------------------------------------------------------
        private void DGV_Text_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            DataGridViewRow Row = e.Row;

            // The group is removed by the name shown in the ID cell.
            string csName = Row.Cells[0].Value.ToString();
            m_clTextContainer.Delete(csName);

            m_bModified = true;
        }

        //----------------------------------------------------------------
        private void ExportXls(string csFileName)
        {
            // Builds a one-sheet workbook with the C1 Excel library, named after the target file.
            C1.C1Excel.C1XLBook clBook = new C1.C1Excel.C1XLBook();
            C1.C1Excel.XLSheet clSheet = null;

            clBook.Clear();
            clBook.Sheets.Clear();
            try
            {
                string csSheetName = Path.GetFileNameWithoutExtension(csFileName);
                // Slashes in the sheet name are replaced, so "de/en" becomes "de-en".
                csSheetName = csSheetName.Replace('/', '-');
                clSheet = clBook.Sheets.Add(csSheetName);
                int nRow = 0;
                object value = null;

                // Row 0 holds the column header texts, and ImportXls reads its language list back
                // from these headers starting at column 1.
                for (int nCol = 0; nCol < DGV_Text.Columns.Count; nCol++)
                    clSheet[0, nCol].Value = DGV_Text.Columns[nCol].HeaderText;

                value = null;

                // Grid row i goes to sheet row i + 1 in the grid's current sort order. Every
                // column is written, hidden ones included, and empty cells stay blank.
                for (int nRow1 = 0; nRow1 < DGV_Text.Rows.Count; nRow1++)
                {
                    nRow++;

                    for (int nCol = 0; nCol < DGV_Text.Columns.Count; nCol++)
                    {
                        value = DGV_Text.Rows[nRow1].Cells[nCol].Value;
                        if (value == null)
                            continue;

                        clSheet[nRow, nCol].Value = value.ToString();
                    }
                }
                try
                {
                    clBook.Sheets.SelectedIndex = 0;
                    // A COMException while saving gets its own message; any other error in this
                    // method is caught by the outer handler.
                    clBook.Save(csFileName);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    MessageBox.Show("Error saving the xls-File");
                }
            }
            catch
            {
                MessageBox.Show("Error exporting the language table");
            }
        }

        //----------------------------------------------------------------
        private void ImportXls(string csFileName)
        {
            C1.C1Excel.C1XLBook clBook = new C1.C1Excel.C1XLBook();
            C1.C1Excel.XLSheet clSheet = null;
            List<eML_Language> eMLLangs = new List<eML_Language>();

            try
            {
                // Only the first sheet is read.
                clBook.Load(csFileName);
                clSheet = clBook.Sheets[0];
                int nRow = 0;
                int nCol = 1;
                string csName = String.Empty;
                string csNewTxt = String.Empty;
                string csAktTxt = String.Empty;

                // Lesen der Sprachenspalten
                while (clSheet[nRow, nCol].Value != null)
                {
                    // Header cells in row 0, from column 1 rightwards, name the languages, and the
                    // list ends at the first empty header cell. The first two characters must
                    // equal an eML_Language member name, so a header starting "DE" maps to
                    // eML_Language.DE; a shorter header or an unknown name throws and is caught
                    // below.
                    string strLang = ((string)(clSheet[nRow, nCol].Value)).Substring(0, 2);
                    eML_Language eMLLang = (eML_Language)Enum.Parse(typeof(eML_Language), strLang);
                    eMLLangs.Add(eMLLang);
                    nCol++;
                }

                // Nun die Texte aktualisieren/hinzufügen
                nRow = 1;   // 0 = Beschreibungszeile
                nCol = 0;
                while (clSheet[nRow, nCol].Value != null)
                {
                    // Data rows run from row 1 until the first empty ID cell, and column n + 1
                    // holds the text for the n-th language read above.
                    csName = (string)(clSheet[nRow, nCol].Value);

                    for (int n = 0; n < eMLLangs.Count; n++)
                    {
                        nCol++;
                        // nCol advances before this check, so a skipped cell still keeps the
                        // column in step with the language index.
                        if (clSheet[nRow, nCol].Value == null) continue;

                        csNewTxt = (string)(clSheet[nRow, nCol].Value);
                        csAktTxt = m_clTextContainer.Text(csName, eMLLangs[n]);

                        // Empty cells and texts equal to the current one are left alone, so an
                        // import never clears an entry; only differing texts reach Modify.
                        if (String.IsNullOrEmpty(csNewTxt))
                            continue;
                        else if (csNewTxt.Equals(csAktTxt))
                            continue;

                        m_clTextContainer.Modify(csName, eMLLangs[n], csNewTxt);
                    }

                    nRow++;
                    nCol = 0;
                }
            }
            catch
            {
                // An error stops the import at that point, and entries already modified stay in
                // the container.
                MessageBox.Show("Error importing the language table!");
            }
            
        }

        //----------------------------------------------------------------
        public void ExportAs()
        {
            try
            {
                SaveFileDialog dlgSaveAs = new SaveFileDialog();
                // Suggested default file name; the dialog starts in the application folder.
                string csExcelFile = "aldenorResource_Translate.xls";
                dlgSaveAs.Title = "Save as...";
                dlgSaveAs.CheckPathExists = true;
                dlgSaveAs.AddExtension = true;
                dlgSaveAs.DefaultExt = "xls";
                dlgSaveAs.Filter = "XLS-file (*.xls)|*.xls";
                dlgSaveAs.FileName = csExcelFile;
                dlgSaveAs.InitialDirectory = Application.StartupPath;

                DialogResult result = dlgSaveAs.ShowDialog();

                if (result != DialogResult.OK)
                    return;

                csExcelFile = dlgSaveAs.FileName;

                // ExportXls shows its own error messages; exporting leaves m_bModified unchanged.
                ExportXls(csExcelFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Debug.Print("Error in FRM_TranslateText.ExportAs");
            }
        }

        //----------------------------------------------------------------
        public void ImportFrom()
        {
            try
            {
                OpenFileDialog dlgOpenFile = new OpenFileDialog();

                string csExcelFile = "aldenorResource_Translate.xls";
                dlgOpenFile.Title = "Open Excel-file...";
                dlgOpenFile.CheckPathExists = true;
                dlgOpenFile.AddExtension = true;
                dlgOpenFile.DefaultExt = "xls";
                dlgOpenFile.Filter = "XLS-file (*.xls)|*.xls";
                dlgOpenFile.FileName = csExcelFile;
                dlgOpenFile.InitialDirectory = Application.StartupPath;

                DialogResult result = dlgOpenFile.ShowDialog();

                if (result != DialogResult.OK)
                    return;

                csExcelFile = dlgOpenFile.FileName;

                // m_bModified is set whenever the import ran, even if no text changed.
                ImportXls(csExcelFile);
                m_bModified = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Debug.Print("Error in FRM_TranslateText.ImportFrom");
            }
            // Runs after a completed import or a caught exception, but not after the dialog was
            // cancelled, because that returns from inside the try.
            Update_DataGrid();
        }

        //-----------------------------------------------------
        public void StartCopy(string csFind)
        {
            // The search text is stored even when nothing can be copied.
            m_csFind = csFind;
            EDT_Copy.Text = String.Empty;

            if (DGV_Text.SelectedCells.Count == 0)
            {
                m_csCopy = null;
                ChkB_Copy.Checked = false;
                EDT_Copy.Text = String.Empty;
            }
            else
            {
                // Only the first selected cell is copied; an ID cell (column 0) or an empty cell
                // clears the copy state instead.
                int nRow = DGV_Text.SelectedCells[0].RowIndex;
                int nCol = DGV_Text.SelectedCells[0].ColumnIndex;

                if ((nCol < 1) || (DGV_Text.Rows[nRow].Cells[nCol].Value == null))
                {
                    m_csCopy = null;
                    ChkB_Copy.Checked = false;
                }
                else
                {
                    m_csCopy = DGV_Text.Rows[nRow].Cells[nCol].Value.ToString();
                    // Multi-selection is switched on so that the copied text can then be pasted
                    // over several cells. Checking the box raises CheckedChanged, which enables
                    // the paste buttons.
                    DGV_Text.MultiSelect = true;
                    ChkB_Copy.Checked = true;
                    EDT_Copy.Text = m_csCopy;
                }
            }
        }

        // -----------------------------------------------------
        public void Paste(string csFind, string csReplaceWith)
        {
            // Both values come from the text boxes on every call; with no selection or no
            // replacement text, nothing changes.
            m_csFind = csFind;
            m_csCopy = csReplaceWith;

            if ((DGV_Text.SelectedCells.Count == 0) || (m_csCopy == null))
                return;

            int nRow = 0;
            int nCol = 0;

            // Writing a cell's Value raises DGV_Text_CellValueChanged, which stores the text in
            // the container and sets m_bModified.
            for (int n = 0; n < DGV_Text.SelectedCells.Count; n++)
            {
                nRow = DGV_Text.SelectedCells[n].RowIndex;
                // The first selected ID cell ends the whole loop, so the cells after it in
                // SelectedCells stay unchanged.
                nCol = DGV_Text.SelectedCells[n].ColumnIndex;

                // alle grundlegenden Cursorbewegungen können Calls hervorrufen 
                if (nCol < 1)
                    return;

                // Without search text, every selected language cell gets the replacement text,
                // including empty ones.
                if (String.IsNullOrEmpty(m_csFind))
                {
                    // nur Paste
                    DGV_Text.Rows[nRow].Cells[nCol].Value = m_csCopy;
                }
                else
                {
                    if (DGV_Text.Rows[nRow].Cells[nCol].Value == null)   // Elemente können auch Leer sein!
                        continue;

                    string csTmpText = DGV_Text.Rows[nRow].Cells[nCol].Value.ToString();

                    // Whole-cell mode replaces only cells whose entire text equals the search
                    // text, with case sensitivity set by m_bMatchCase.
                    if (m_bMatchTotalCell)
                    {
                        bool bTrue = csTmpText.Equals(m_csFind, (m_bMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase));
                        if (bTrue)
                            DGV_Text.Rows[nRow].Cells[nCol].Value = m_csCopy;
                    }
                    else
                    {
                        // Partial mode replaces only the first occurrence in each cell: "abab"
                        // with search "b" and replacement "X" becomes "aXab".
                        int nIndex = csTmpText.IndexOf(m_csFind, (m_bMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase));
                        if (nIndex >= 0)
                        {
                            csTmpText = csTmpText.Remove(nIndex, m_csFind.Length);
                            csTmpText = csTmpText.Insert(nIndex, m_csCopy);
                            DGV_Text.Rows[nRow].Cells[nCol].Value = csTmpText;
                        }
                    }
                }
            }
        }
        #endregion

        #region ContextMenu  **********************************************
        private void BUT_Copy_Click(object sender, EventArgs e)
        {
            // The Copy button and the context-menu item both start copying from the current
            // selection with the current search text.
            StartCopy(EDT_Search.Text);
        }

        //----------------------------------------------------------------
        private void BUT_Paste_Click(object sender, EventArgs e)
        {
            Paste(EDT_Search.Text, EDT_Copy.Text);
        }

        //----------------------------------------------------------------
        private void m_Menu_Copy_Click(object sender, EventArgs e)
        {
            StartCopy(EDT_Search.Text);
        }

        //----------------------------------------------------------------
        private void m_Menu_Paste_Click(object sender, EventArgs e)
        {
            Paste(EDT_Search.Text, EDT_Copy.Text);
        }

        //----------------------------------------------------------------
        private void m_Menu_DeleteRow_Click(object sender, EventArgs e)
        {
            if (DGV_Text.SelectedCells.Count == 0)
                return;

            int nRow = DGV_Text.SelectedCells[0].RowIndex;

            CL_aldenorML_TextGroup clGroup = ((CL_aldenorML_TextGroup)(DGV_Text.Rows[nRow].Cells[0].Tag));

            if (clGroup == null)
                return;

            // Removes the group from the container's underlying collection by its stored name, and
            // the grid row is removed only if that succeeded.
            if (m_clTextContainer.m_clResContainer.Remove(clGroup.m_csName))
            {
                DGV_Text.Rows.RemoveAt(nRow);
                m_bModified = true;
            }
        }

        //----------------------------------------------------------------
        private void m_Menu_DeleteLanguageItem_Click(object sender, EventArgs e)
        {
            // Acts only when exactly one cell is selected, and not in column 0 or 1.
            if (DGV_Text.SelectedCells.Count != 1)
                return;

            int nRow = DGV_Text.SelectedCells[0].RowIndex;
            int nCol = DGV_Text.SelectedCells[0].ColumnIndex;

            if (nCol <= 1)
                return;
                        
            eML_Language eMLLang = (eML_Language)(DGV_Text.Columns[nCol].Tag);

            string csName = DGV_Text.Rows[nRow].Cells[0].Value.ToString();

            CL_aldenorML_TextGroup clGroup = m_clTextContainer.TextGroup(csName);
            if(clGroup == null) return;

            // Removes the language directly from the group's item collection.
            clGroup.m_clItems.Remove(eMLLang);
            m_bModified = true;
            
            // Statt löschen leer einsetzen
            m_bCellValueChanged = true;
            // The cell shows whatever the container now returns for the missing entry. The guard
            // set just before keeps the change handler from storing this as a new text.
            DGV_Text.SelectedCells[0].Value = m_clTextContainer.Item(csName, eMLLang);
            if (!m_clTextContainer.Exist(csName, eMLLang))
                    DGV_Text.SelectedCells[0].Style.ForeColor = Color.Red;    // Textfehlt!
            // Guard reset so that normal edits are handled again.
            m_bCellValueChanged = false;
        }
        #endregion

        #region ChkBoxEvents **********************************************
        private void ChkB_MatchFullCell_CheckedChanged(object sender, EventArgs e)
        {
            // Read by both Find_Data and Paste on their next call.
            m_bMatchTotalCell = ChkB_MatchFullCell.Checked;
        }

        // -----------------------------------------------------
        private void ChkB_MatchCase_CheckedChanged(object sender, EventArgs e)
        {
            m_bMatchCase = ChkB_MatchCase.Checked;
        }

        //-----------------------------------------------------
        public void Perform_ChkB_Copy_CheckedChanged(bool bCopyChecked)
        {
            // Called by the copy check box and public for outside callers; unchecking also drops
            // the stored search and replacement texts.
            m_bCopyChecked = bCopyChecked;

            BUT_Paste.Enabled = m_bCopyChecked;
            BUT_SearchPaste.Enabled = m_bCopyChecked;

            if (!m_bCopyChecked)
            {
                m_csFind = null;
                m_csCopy = null;
            }
        }

        //-----------------------------------------------------
        private void ChkB_Copy_CheckedChanged(object sender, EventArgs e)
        {
            Perform_ChkB_Copy_CheckedChanged(ChkB_Copy.Checked);
        }

        //----------------------------------------------------------------
        private void BUT_SearchPaste_Click(object sender, EventArgs e)
        {
            // Replaces in the current selection first, then moves the selection to the next match,
            // so repeated clicks step through the matches one at a time.
            Paste(EDT_Search.Text, EDT_Copy.Text);
            Find_Data(EDT_Search.Text);
        }

        //----------------------------------------------------------------
        private void ChkLB_Language_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int nIndex = e.Index;
            bool bChecked = (e.NewValue == CheckState.Checked);
            string strLanguage = ChkLB_Language.Items[nIndex].ToString();

            // Checked-list item n controls grid column n + 2, so item 0 drives column 2; items
            // without such a column are ignored.
            int nCol = nIndex + 2;
            if (nCol >= DGV_Text.Columns.Count)
                return;

            // ItemCheck fires before the check state changes, which is why the new state is taken
            // from e.NewValue.
            DGV_Text.Columns[nCol].Visible = bChecked;
        }
        #endregion

        #region Suche *****************************************************
        //-----------------------------------------------------
        public void Find_Data(string csFind)
        {            
            string strText = string.Empty;

            int nRow = 0;
            int nCol = 0;
            // Stored even when empty, in which case no search happens.
            m_csFind = csFind;

            if (String.IsNullOrEmpty(m_csFind))
                return;

            // Without a selection, the search starts from cell (0, 0).
            if (DGV_Text.SelectedCells.Count > 0)
            {
                nRow = DGV_Text.SelectedCells[0].RowIndex;
                nCol = DGV_Text.SelectedCells[0].ColumnIndex;
            }

            m_nSearchStart = nRow;
            m_nSearchColumn = nCol;

            // The scan starts at the cell after the start cell, moves right then down, and wraps
            // to the top. With 3 columns, 2 rows and start (0, 2), it visits (1,0), (1,1), (1,2),
            // (0,0), (0,1) and stops at (0,2), which is never tested itself.
            nCol++;
            if (nCol >= DGV_Text.Columns.Count)
            {
                nRow++;
                nCol = 0;
            }
            if (nRow >= DGV_Text.Rows.Count)
                nRow = 0;

            // The selection is cleared so that only the found cell ends up selected.
            DGV_Text.ClearSelection();

            while ((nRow != m_nSearchStart) || (nCol != m_nSearchColumn))
            {
                // Past the last column, the scan moves to the start of the next row, and from the
                // last row it wraps to row 0.
                if (nCol >= DGV_Text.Columns.Count)
                {
                    nCol = 0;
                    nRow++;
                    if (nRow >= DGV_Text.Rows.Count)
                        nRow = 0;
                }
                else
                {
                    // Empty cells and red missing-text cells are skipped; the ID column is
                    // searched like the language columns.
                    if (DGV_Text.Rows[nRow].Cells[nCol].Value == null)   // Elemente können auch Leer sein!
                    { nCol++; continue; }
                    if (DGV_Text.Rows[nRow].Cells[nCol].Style.ForeColor == Color.Red) // Textfehlt!
                    { nCol++; continue; }

                    bool bFinded = false;

                    strText = DGV_Text.Rows[nRow].Cells[nCol].Value.ToString();

                    // Same match rules as Paste: whole cell or substring, ordinal with or without
                    // case.
                    if (m_bMatchTotalCell)
                        bFinded = strText.Equals(m_csFind, (m_bMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase));
                    else
                        bFinded = (strText.IndexOf(m_csFind, (m_bMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)) >= 0);

                    if (bFinded)
                    {
                        // A match is selected and its row scrolled to the top of the view.
                        DGV_Text.Rows[nRow].Cells[nCol].Selected = true;
                        DGV_Text.FirstDisplayedScrollingRowIndex = nRow;
                        return;
                    }

                    nCol++;
                }
            }

            // With no match anywhere, the start cell is selected again.
            DGV_Text.Rows[m_nSearchStart].Cells[m_nSearchColumn].Selected = true;
            DGV_Text.FirstDisplayedScrollingRowIndex = nRow;
        }

        //-----------------------------------------------------
        private void BUT_Find_Click(object sender, EventArgs e)
        {
            Find_Data(EDT_Search.Text);
        }

        //-----------------------------------------------------
        private void FRM_EditResources_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // KeyPreview is on, so F3 reaches the form's handlers wherever focus is.
            if (e.KeyCode == Keys.F3)
                Find_Data(EDT_Search.Text);
        }

        //-----------------------------------------------------
        private void FRM_EditResources_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
                Find_Data(EDT_Search.Text);
        }

        //-----------------------------------------------------
        private void EDT_Search_KeyDown(object sender, KeyEventArgs e)
        {
            // In the search box, Enter also finds the next match.
            if ((e.KeyCode == Keys.F3) || (e.KeyCode == Keys.Return))
                Find_Data(EDT_Search.Text);
        }
        #endregion
        
        #region *** Code der vom Designer erstellt wurde ***************************
        private System.Windows.Forms.Button BUT_Ok;
        /// <summary>
        /// Holds the designer's ID column plus the language columns added in Fill_DataGrid.
        /// </summary>
        private System.Windows.Forms.DataGridView DGV_Text;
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
        /// <summary>
        /// Item n is tied to grid column n + 2 in ChkLB_Language_ItemCheck, and each item's text is
        /// the settings key for that column's visibility.
        /// </summary>
        private CheckedListBox ChkLB_Language;
        private SplitContainer MainSplitContainer;
        private SplitContainer CommandSplitContainer;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the context menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_EditResources_ByCommand));
            this.BUT_Ok = new System.Windows.Forms.Button();
            this.DGV_Text = new System.Windows.Forms.DataGridView();
            this.TextID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_Menu_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Menu_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Menu_T1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_Menu_DeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Menu_DeleteLanguageItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BUT_Cancel = new System.Windows.Forms.Button();
            this.BUT_Export = new System.Windows.Forms.Button();
            this.BUT_Import = new System.Windows.Forms.Button();
            this.BUT_Copy = new System.Windows.Forms.Button();
            this.BUT_Paste = new System.Windows.Forms.Button();
            this.ChkB_Copy = new System.Windows.Forms.CheckBox();
            this.BUT_SearchPaste = new System.Windows.Forms.Button();
            this.EDT_Copy = new System.Windows.Forms.TextBox();
            this.BUT_Save = new System.Windows.Forms.Button();
            this.BUT_SaveAs = new System.Windows.Forms.Button();
            this.ChkLB_Language = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.EDT_Search = new System.Windows.Forms.TextBox();
            this.BUT_Find = new System.Windows.Forms.Button();
            this.LBL_Find = new System.Windows.Forms.Label();
            this.LBL_Copy = new System.Windows.Forms.Label();
            this.ChkB_MatchFullCell = new System.Windows.Forms.CheckBox();
            this.ChkB_MatchCase = new System.Windows.Forms.CheckBox();
            this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.CommandSplitContainer = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Text)).BeginInit();
            this.m_ContextMenu.SuspendLayout();
            this.MainSplitContainer.Panel1.SuspendLayout();
            this.MainSplitContainer.Panel2.SuspendLayout();
            this.MainSplitContainer.SuspendLayout();
            this.CommandSplitContainer.Panel1.SuspendLayout();
            this.CommandSplitContainer.Panel2.SuspendLayout();
            this.CommandSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // BUT_Ok
            // 
            this.BUT_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Ok.Location = new System.Drawing.Point(94, 416);
            this.BUT_Ok.Name = "BUT_Ok";
            this.BUT_Ok.Size = new System.Drawing.Size(105, 23);
            this.BUT_Ok.TabIndex = 11;
            this.BUT_Ok.Text = "Accept";
            this.BUT_Ok.UseVisualStyleBackColor = true;
            this.BUT_Ok.Click += new System.EventHandler(this.BUT_Ok_Click);
            // 
            // DGV_Text
            // 
            this.DGV_Text.AllowUserToAddRows = false;
            this.DGV_Text.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_Text.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TextID});
            this.DGV_Text.ContextMenuStrip = this.m_ContextMenu;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGV_Text.DefaultCellStyle = dataGridViewCellStyle1;
            this.DGV_Text.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV_Text.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DGV_Text.Location = new System.Drawing.Point(0, 0);
            this.DGV_Text.MultiSelect = false;
            this.DGV_Text.Name = "DGV_Text";
            this.DGV_Text.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.DGV_Text.Size = new System.Drawing.Size(884, 705);
            this.DGV_Text.TabIndex = 0;
            this.DGV_Text.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.DGV_Text_UserAddedRow);
            this.DGV_Text.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.DGV_Text_UserDeletedRow);
            // 
            // TextID
            // 
            this.TextID.HeaderText = "ID";
            this.TextID.Name = "TextID";
            this.TextID.ReadOnly = true;
            // 
            // m_ContextMenu
            // 
            this.m_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_Menu_Copy,
            this.m_Menu_Paste,
            this.m_Menu_T1,
            this.m_Menu_DeleteRow,
            this.m_Menu_DeleteLanguageItem});
            this.m_ContextMenu.Name = "m_ContextMenu";
            this.m_ContextMenu.Size = new System.Drawing.Size(192, 98);
            // 
            // m_Menu_Copy
            // 
            this.m_Menu_Copy.Name = "m_Menu_Copy";
            this.m_Menu_Copy.Size = new System.Drawing.Size(191, 22);
            this.m_Menu_Copy.Text = "Kopieren";
            this.m_Menu_Copy.Click += new System.EventHandler(this.m_Menu_Copy_Click);
            // 
            // m_Menu_Paste
            // 
            this.m_Menu_Paste.Name = "m_Menu_Paste";
            this.m_Menu_Paste.Size = new System.Drawing.Size(191, 22);
            this.m_Menu_Paste.Text = "Ersetzen";
            this.m_Menu_Paste.Click += new System.EventHandler(this.m_Menu_Paste_Click);
            // 
            // m_Menu_T1
            // 
            this.m_Menu_T1.Name = "m_Menu_T1";
            this.m_Menu_T1.Size = new System.Drawing.Size(188, 6);
            // 
            // m_Menu_DeleteRow
            // 
            this.m_Menu_DeleteRow.Name = "m_Menu_DeleteRow";
            this.m_Menu_DeleteRow.Size = new System.Drawing.Size(191, 22);
            this.m_Menu_DeleteRow.Text = "Zeile Löschen";
            this.m_Menu_DeleteRow.Click += new System.EventHandler(this.m_Menu_DeleteRow_Click);
            // 
            // m_Menu_DeleteLanguageItem
            // 
            this.m_Menu_DeleteLanguageItem.Name = "m_Menu_DeleteLanguageItem";
            this.m_Menu_DeleteLanguageItem.Size = new System.Drawing.Size(191, 22);
            this.m_Menu_DeleteLanguageItem.Text = "Spracheintrag löschen";
            this.m_Menu_DeleteLanguageItem.Click += new System.EventHandler(this.m_Menu_DeleteLanguageItem_Click);
            // 
            // BUT_Cancel
            // 
            this.BUT_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BUT_Cancel.Location = new System.Drawing.Point(94, 387);
            this.BUT_Cancel.Name = "BUT_Cancel";
            this.BUT_Cancel.Size = new System.Drawing.Size(105, 23);
            this.BUT_Cancel.TabIndex = 10;
            this.BUT_Cancel.Text = "Cancel";
            this.BUT_Cancel.UseVisualStyleBackColor = true;
            this.BUT_Cancel.Click += new System.EventHandler(this.BUT_Cancel_Click);
            // 
            // BUT_Export
            // 
            this.BUT_Export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Export.Location = new System.Drawing.Point(94, 200);
            this.BUT_Export.Name = "BUT_Export";
            this.BUT_Export.Size = new System.Drawing.Size(105, 23);
            this.BUT_Export.TabIndex = 9;
            this.BUT_Export.Text = "Export";
            this.BUT_Export.UseVisualStyleBackColor = true;
            this.BUT_Export.Click += new System.EventHandler(this.BUT_Export_Click);
            // 
            // BUT_Import
            // 
            this.BUT_Import.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Import.Location = new System.Drawing.Point(94, 171);
            this.BUT_Import.Name = "BUT_Import";
            this.BUT_Import.Size = new System.Drawing.Size(105, 23);
            this.BUT_Import.TabIndex = 8;
            this.BUT_Import.Text = "Import";
            this.BUT_Import.UseVisualStyleBackColor = true;
            this.BUT_Import.Click += new System.EventHandler(this.BUT_Import_Click);
            // 
            // BUT_Copy
            // 
            this.BUT_Copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Copy.Location = new System.Drawing.Point(86, 135);
            this.BUT_Copy.Name = "BUT_Copy";
            this.BUT_Copy.Size = new System.Drawing.Size(113, 23);
            this.BUT_Copy.TabIndex = 2;
            this.BUT_Copy.Text = "Copy";
            this.BUT_Copy.UseVisualStyleBackColor = true;
            this.BUT_Copy.Click += new System.EventHandler(this.BUT_Copy_Click);
            // 
            // BUT_Paste
            // 
            this.BUT_Paste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Paste.Location = new System.Drawing.Point(86, 164);
            this.BUT_Paste.Name = "BUT_Paste";
            this.BUT_Paste.Size = new System.Drawing.Size(113, 23);
            this.BUT_Paste.TabIndex = 4;
            this.BUT_Paste.Text = "Paste";
            this.BUT_Paste.UseVisualStyleBackColor = true;
            this.BUT_Paste.Click += new System.EventHandler(this.BUT_Paste_Click);
            // 
            // ChkB_Copy
            // 
            this.ChkB_Copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkB_Copy.AutoSize = true;
            this.ChkB_Copy.Location = new System.Drawing.Point(65, 140);
            this.ChkB_Copy.Name = "ChkB_Copy";
            this.ChkB_Copy.Size = new System.Drawing.Size(15, 14);
            this.ChkB_Copy.TabIndex = 1;
            this.ChkB_Copy.UseVisualStyleBackColor = true;
            this.ChkB_Copy.CheckedChanged += new System.EventHandler(this.ChkB_Copy_CheckedChanged);
            // 
            // BUT_SearchPaste
            // 
            this.BUT_SearchPaste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_SearchPaste.Location = new System.Drawing.Point(86, 193);
            this.BUT_SearchPaste.Name = "BUT_SearchPaste";
            this.BUT_SearchPaste.Size = new System.Drawing.Size(113, 44);
            this.BUT_SearchPaste.TabIndex = 5;
            this.BUT_SearchPaste.Text = "Replace and Find Next";
            this.BUT_SearchPaste.UseVisualStyleBackColor = true;
            this.BUT_SearchPaste.Click += new System.EventHandler(this.BUT_SearchPaste_Click);
            // 
            // EDT_Copy
            // 
            this.EDT_Copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.EDT_Copy.Location = new System.Drawing.Point(86, 39);
            this.EDT_Copy.Name = "EDT_Copy";
            this.EDT_Copy.Size = new System.Drawing.Size(113, 20);
            this.EDT_Copy.TabIndex = 3;
            // 
            // BUT_Save
            // 
            this.BUT_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Save.Location = new System.Drawing.Point(94, 254);
            this.BUT_Save.Name = "BUT_Save";
            this.BUT_Save.Size = new System.Drawing.Size(105, 23);
            this.BUT_Save.TabIndex = 12;
            this.BUT_Save.Text = "Save";
            this.BUT_Save.UseVisualStyleBackColor = true;
            this.BUT_Save.Click += new System.EventHandler(this.BUT_Save_Click);
            // 
            // BUT_SaveAs
            // 
            this.BUT_SaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_SaveAs.Location = new System.Drawing.Point(94, 283);
            this.BUT_SaveAs.Name = "BUT_SaveAs";
            this.BUT_SaveAs.Size = new System.Drawing.Size(105, 23);
            this.BUT_SaveAs.TabIndex = 13;
            this.BUT_SaveAs.Text = "Save as...";
            this.BUT_SaveAs.UseVisualStyleBackColor = true;
            this.BUT_SaveAs.Click += new System.EventHandler(this.BUT_SaveAs_Click);
            // 
            // ChkLB_Language
            // 
            this.ChkLB_Language.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkLB_Language.FormattingEnabled = true;
            this.ChkLB_Language.Location = new System.Drawing.Point(13, 26);
            this.ChkLB_Language.Name = "ChkLB_Language";
            this.ChkLB_Language.Size = new System.Drawing.Size(186, 124);
            this.ChkLB_Language.TabIndex = 14;
            this.ChkLB_Language.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ChkLB_Language_ItemCheck);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Spaltenanzeige:";
            // 
            // EDT_Search
            // 
            this.EDT_Search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.EDT_Search.Location = new System.Drawing.Point(86, 13);
            this.EDT_Search.Name = "EDT_Search";
            this.EDT_Search.Size = new System.Drawing.Size(113, 20);
            this.EDT_Search.TabIndex = 16;
            this.EDT_Search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EDT_Search_KeyDown);
            // 
            // BUT_Find
            // 
            this.BUT_Find.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Find.Location = new System.Drawing.Point(86, 106);
            this.BUT_Find.Name = "BUT_Find";
            this.BUT_Find.Size = new System.Drawing.Size(113, 23);
            this.BUT_Find.TabIndex = 17;
            this.BUT_Find.Text = "Find Next (F3)";
            this.BUT_Find.UseVisualStyleBackColor = true;
            this.BUT_Find.Click += new System.EventHandler(this.BUT_Find_Click);
            // 
            // LBL_Find
            // 
            this.LBL_Find.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_Find.AutoSize = true;
            this.LBL_Find.Location = new System.Drawing.Point(10, 16);
            this.LBL_Find.Name = "LBL_Find";
            this.LBL_Find.Size = new System.Drawing.Size(30, 13);
            this.LBL_Find.TabIndex = 18;
            this.LBL_Find.Text = "Find:";
            // 
            // LBL_Copy
            // 
            this.LBL_Copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_Copy.AutoSize = true;
            this.LBL_Copy.Location = new System.Drawing.Point(10, 42);
            this.LBL_Copy.Name = "LBL_Copy";
            this.LBL_Copy.Size = new System.Drawing.Size(72, 13);
            this.LBL_Copy.TabIndex = 19;
            this.LBL_Copy.Text = "Replace with:";
            // 
            // ChkB_MatchFullCell
            // 
            this.ChkB_MatchFullCell.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkB_MatchFullCell.AutoSize = true;
            this.ChkB_MatchFullCell.Location = new System.Drawing.Point(13, 65);
            this.ChkB_MatchFullCell.Name = "ChkB_MatchFullCell";
            this.ChkB_MatchFullCell.Size = new System.Drawing.Size(98, 17);
            this.ChkB_MatchFullCell.TabIndex = 21;
            this.ChkB_MatchFullCell.Text = "Match total cell";
            this.ChkB_MatchFullCell.UseVisualStyleBackColor = true;
            this.ChkB_MatchFullCell.CheckedChanged += new System.EventHandler(this.ChkB_MatchFullCell_CheckedChanged);
            // 
            // ChkB_MatchCase
            // 
            this.ChkB_MatchCase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkB_MatchCase.AutoSize = true;
            this.ChkB_MatchCase.Location = new System.Drawing.Point(13, 83);
            this.ChkB_MatchCase.Name = "ChkB_MatchCase";
            this.ChkB_MatchCase.Size = new System.Drawing.Size(82, 17);
            this.ChkB_MatchCase.TabIndex = 22;
            this.ChkB_MatchCase.Text = "Match case";
            this.ChkB_MatchCase.UseVisualStyleBackColor = true;
            this.ChkB_MatchCase.CheckedChanged += new System.EventHandler(this.ChkB_MatchCase_CheckedChanged);
            // 
            // MainSplitContainer
            // 
            this.MainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.MainSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.MainSplitContainer.Name = "MainSplitContainer";
            // 
            // MainSplitContainer.Panel1
            // 
            this.MainSplitContainer.Panel1.Controls.Add(this.DGV_Text);
            // 
            // MainSplitContainer.Panel2
            // 
            this.MainSplitContainer.Panel2.Controls.Add(this.CommandSplitContainer);
            this.MainSplitContainer.Size = new System.Drawing.Size(1106, 705);
            this.MainSplitContainer.SplitterDistance = 884;
            this.MainSplitContainer.TabIndex = 23;
            // 
            // CommandSplitContainer
            // 
            this.CommandSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommandSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.CommandSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.CommandSplitContainer.Name = "CommandSplitContainer";
            this.CommandSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // CommandSplitContainer.Panel1
            // 
            this.CommandSplitContainer.Panel1.Controls.Add(this.EDT_Search);
            this.CommandSplitContainer.Panel1.Controls.Add(this.BUT_Copy);
            this.CommandSplitContainer.Panel1.Controls.Add(this.ChkB_MatchCase);
            this.CommandSplitContainer.Panel1.Controls.Add(this.BUT_Paste);
            this.CommandSplitContainer.Panel1.Controls.Add(this.ChkB_MatchFullCell);
            this.CommandSplitContainer.Panel1.Controls.Add(this.ChkB_Copy);
            this.CommandSplitContainer.Panel1.Controls.Add(this.LBL_Copy);
            this.CommandSplitContainer.Panel1.Controls.Add(this.BUT_SearchPaste);
            this.CommandSplitContainer.Panel1.Controls.Add(this.LBL_Find);
            this.CommandSplitContainer.Panel1.Controls.Add(this.EDT_Copy);
            this.CommandSplitContainer.Panel1.Controls.Add(this.BUT_Find);
            // 
            // CommandSplitContainer.Panel2
            // 
            this.CommandSplitContainer.Panel2.Controls.Add(this.ChkLB_Language);
            this.CommandSplitContainer.Panel2.Controls.Add(this.label1);
            this.CommandSplitContainer.Panel2.Controls.Add(this.BUT_Cancel);
            this.CommandSplitContainer.Panel2.Controls.Add(this.BUT_Ok);
            this.CommandSplitContainer.Panel2.Controls.Add(this.BUT_SaveAs);
            this.CommandSplitContainer.Panel2.Controls.Add(this.BUT_Import);
            this.CommandSplitContainer.Panel2.Controls.Add(this.BUT_Save);
            this.CommandSplitContainer.Panel2.Controls.Add(this.BUT_Export);
            this.CommandSplitContainer.Size = new System.Drawing.Size(218, 705);
            this.CommandSplitContainer.SplitterDistance = 251;
            this.CommandSplitContainer.TabIndex = 0;
            // 
            // FRM_EditResources_ByCommand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1106, 705);
            this.Controls.Add(this.MainSplitContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FRM_EditResources_ByCommand";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CyneTo - Resources - Edit Text";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FRM_EditResources_FormClosing);
            this.Load += new System.EventHandler(this.FRM_EditResources_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FRM_EditResources_KeyDown);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.FRM_EditResources_PreviewKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Text)).EndInit();
            this.m_ContextMenu.ResumeLayout(false);
            this.MainSplitContainer.Panel1.ResumeLayout(false);
            this.MainSplitContainer.Panel2.ResumeLayout(false);
            this.MainSplitContainer.ResumeLayout(false);
            this.CommandSplitContainer.Panel1.ResumeLayout(false);
            this.CommandSplitContainer.Panel1.PerformLayout();
            this.CommandSplitContainer.Panel2.ResumeLayout(false);
            this.CommandSplitContainer.Panel2.PerformLayout();
            this.CommandSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }

    //*******************************************************
    //*******************************************************
    //*******************************************************
}
