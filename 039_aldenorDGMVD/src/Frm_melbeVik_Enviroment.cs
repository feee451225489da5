/*
 * Lets the user maintain a list of named data paths, mark one as current and change the folder
 * that initialization files are read from. Every list edit works on a clone of the application's
 * environment set, so Cancel leaves the application untouched. SaveData is the only place the
 * clone is written to disk and handed back to the application. Each edit handler changes m_clEnvir
 * and then calls Set_LvEnvir, which rebuilds the list view and reselects the row the handler
 * passes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Serialize;
using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Render;

using aldenor.DGM;
using aldenor.DGM_VD.Properties;

namespace aldenor.DGM_VD
{
   /// <summary>
   /// melbeVik Environment init
   /// </summary>
   /// <remarks>
   /// Die Verarbeitung der initialen Daten erfolgt in der Klasse <indO>CL_melbeVik_EnvItem</indO>.
   /// </remarks>
   public partial class Frm_melbeVik_Enviroment : System.Windows.Forms.Form
    {
        #region private member

        /// <summary>
        /// Application object; read for paths, and written only when the ini path is accepted and
        /// in SaveData.
        /// </summary>
        private CL_melbeVik_App                  m_clDgmApp;
        /// <summary>
        /// Working copy that all list edits change; the application does not see it until SaveData
        /// assigns it.
        /// </summary>
        private CL_melbeVik_Enviroment    m_clEnvir;

        #endregion

        internal Frm_melbeVik_Enviroment(CL_melbeVik_App clDgmApp)
        {
            InitializeComponent();
            m_clDgmApp = clDgmApp;
            // Cloning keeps edits away from the application's own environment until OK.
            m_clEnvir = clDgmApp.Enviroment.Clone();
            Edt_IniPath.Text = clDgmApp.UserIniPath;
            Lbl_AktEnvir.Text = m_clEnvir.ActEnviroment.Name;

            // A width of -2 makes WinForms size the column to its header text.
            LV_Envir.Columns.Add(dorvoVioRes.Name, -2, HorizontalAlignment.Left);
            LV_Envir.Columns.Add(dorvoVioRes.Path, -2, HorizontalAlignment.Left);
            // Count is never negative, so 0 is passed; with an empty list Set_LvEnvir returns
            // before the index is used.
            Set_LvEnvir(m_clEnvir.Count>=0?0:-1);
        }

        /// <summary>
        /// Redraws every row from m_clEnvir and relabels the current entry; nIndex -1 leaves
        /// nothing selected, otherwise that row is selected, scrolled into view and copied into the
        /// edit fields.
        /// </summary>
        private void Set_LvEnvir(int nIndex)
        {
            LV_Envir.Items.Clear();
            if(m_clEnvir.Count==0)return;
            ListViewItem 		LVI=null;
            CL_melbeVik_EnvItem  envItem=null;
            for(int i=0; i<m_clEnvir.Count; i++)
            {
                envItem = m_clEnvir[i];
                LVI = new ListViewItem(envItem.Name);
                LVI.SubItems.Add(envItem.Path);
                if(envItem.IsActual)
                {
                    LVI.ForeColor = Color.Green;
                    Lbl_AktEnvir.Text = envItem.Name;
                }
                // Checked after the green marking, so a missing folder shows red even on the
                // current entry.
                if(!envItem.PathExist) LVI.ForeColor = Color.Red;
                LV_Envir.Items.Add(LVI);
            }
            if(nIndex>=0)
            {
                LV_Envir.SelectedIndices.Add(nIndex);
                Edt_Name.Text = m_clEnvir[nIndex].Name;
                Edt_Path.Text = m_clEnvir[nIndex].Path;
                LV_Envir.EnsureVisible(nIndex);
            }
        }

        private void But_IniPath_Click(object sender, System.EventArgs e)
        {
            DlgFolderBrowser.SelectedPath = m_clDgmApp.UserIniPath;
            if(DlgFolderBrowser.ShowDialog(this)!=DialogResult.OK)return;
            Edt_IniPath.Text = DlgFolderBrowser.SelectedPath;
        }

        private void But_IniPathAccept_Click(object sender, System.EventArgs e)
        {
            // Persists the path and reloads at once, then re-clones, so unsaved list edits are
            // dropped and the current entry gets selected.
            m_clDgmApp.UserIniPath = Edt_IniPath.Text.Trim();
            m_clDgmApp.SetRegistry_IniPath();
            m_clDgmApp.Load_Ini_LastUsed();

            m_clEnvir = m_clDgmApp.Enviroment.Clone();
            Set_LvEnvir(m_clEnvir.IndexActEnviroment);
        }

        private void But_Aktuell_Click(object sender, System.EventArgs e)
        {
            if(LV_Envir.SelectedIndices.Count==0)return;
            int nIndex = LV_Envir.SelectedIndices[0];
            // SetAktuell's returned index, not the clicked one, decides which row is reselected.
            nIndex = m_clEnvir.SetAktuell(nIndex);
            Set_LvEnvir(nIndex);
        }

        private void But_Modi_Click(object sender, System.EventArgs e)
        {
            if(LV_Envir.SelectedIndices.Count==0)return;
            CL_melbeVik_EnvItem temp = new CL_melbeVik_EnvItem();
            temp.Name = Edt_Name.Text.Trim();  
            temp.Path = Edt_Path.Text.Trim();  
            // A matching entry whose folder exists is rejected with a message and selected
            // instead; a match whose folder is missing lets the edit go through. The row changed
            // is always the selected one, not the match.
            int nIndex = m_clEnvir.IndexOf(temp);  
            if(nIndex>=0)
            {
                if(temp.PathExist)
                {
                    MessageBox.Show(dorvoVioRes.IDS_DGM_30201, dorvoVioRes.IDS_DGM_30100);
                    Set_LvEnvir(nIndex);
                    return;
                }
            }
            nIndex = LV_Envir.SelectedIndices[0];
            m_clEnvir[nIndex].Name = Edt_Name.Text.Trim();  
            m_clEnvir[nIndex].Path = Edt_Path.Text.Trim();  
            Set_LvEnvir(nIndex);
        }

        private void But_Add_Click(object sender, System.EventArgs e)
        {
            CL_melbeVik_EnvItem temp = new CL_melbeVik_EnvItem();
            temp.Name = Edt_Name.Text.Trim();  
            temp.Path = Edt_Path.Text.Trim();  
            int nIndex = m_clEnvir.IndexOf(temp);  
            if(nIndex>=0)
            {
                if(temp.PathExist)
                {
                    MessageBox.Show(dorvoVioRes.IDS_DGM_30201, dorvoVioRes.IDS_DGM_30100);
                    Set_LvEnvir(nIndex);
                    return;
                }
            }
            // Add returns the new entry's position, which becomes the selection.
            nIndex = m_clEnvir.Add(temp);
            Set_LvEnvir(nIndex);
        }

        private void But_New_Click(object sender, System.EventArgs e)
        {
            CL_melbeVik_EnvItem temp = new CL_melbeVik_EnvItem();
            temp.Name = Edt_Name.Text.Trim();  
            temp.Path = Edt_Path.Text.Trim();  
            int nIndex = m_clEnvir.IndexOf(temp);  
            if(nIndex>=0)
            {
                if(temp.PathExist)
                {
                    MessageBox.Show(dorvoVioRes.IDS_DGM_30201, dorvoVioRes.IDS_DGM_30100);
                    Set_LvEnvir(nIndex);
                    return;
                }
            }
            // The folder is created before any entry is added; if creation fails, nothing changes
            // but the message.
            if(!temp.CreatePath())
            {
                MessageBox.Show(dorvoVioRes.IDS_DGM_30201, dorvoVioRes.IDS_DGM_30100);
            }
            else
            {
                // For a match whose folder was missing, no second entry is added; the existing one
                // is selected once its folder exists.
                if(nIndex<0)nIndex = m_clEnvir.Add(temp);
                Set_LvEnvir(nIndex);
            }
        }

        private void But_Delete_Click(object sender, System.EventArgs e)
        {
            if(LV_Envir.SelectedIndices.Count==0)return;
            // The last entry cannot be removed, so the list always keeps at least one.
            if(m_clEnvir.Count==1)return;
            int nIndex = LV_Envir.SelectedIndices[0];
            m_clEnvir.RemoveAt(nIndex);
            // Keeps the selection in range: with 3 entries, deleting index 2 leaves Count 2, so 2
            // becomes 1.
            if(nIndex>=m_clEnvir.Count)nIndex=m_clEnvir.Count-1;
            Set_LvEnvir(nIndex);
        }

        private void But_GetPath_Click(object sender, System.EventArgs e)
        {
            DlgFolderBrowser.SelectedPath = m_clEnvir.ActEnviroment.Path;
            if(DlgFolderBrowser.ShowDialog(this)!=DialogResult.OK)return;
            Edt_Path.Text = DlgFolderBrowser.SelectedPath;
        }

        private bool SaveData()
        {
            // Saving is refused while the current entry's folder is missing, and the list is
            // redrawn with that entry selected.
            if(!m_clEnvir.ActEnviroment.PathExist)
            {
                    MessageBox.Show(dorvoVioRes.IDS_DGM_30200, dorvoVioRes.IDS_DGM_30100);
                    Set_LvEnvir(m_clEnvir.IndexActEnviroment);
                    return false;
            }
  
            // The list is stored beside the user ini application file, with only the extension
            // swapped.
            string sEnvirFile = Path.ChangeExtension(m_clDgmApp.UserIniAppFileName,dorvoVioRes.IDS_EXT_31002_ENX);
            m_clEnvir.Serialize(sEnvirFile);

            // From here on, the application and this form share the same environment object.
            m_clDgmApp.Enviroment = m_clEnvir;
            m_clDgmApp.DefaultDataPath = m_clEnvir.ActEnviroment.Path;
            return true;
        }

        private void BUT_Ok_Click(object sender, System.EventArgs e)
        {
            if(!SaveData())return;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void BUT_Cancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BUT_Help_Click(object sender, System.EventArgs e)
        {
          
        }

        private void LV_Envir_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(LV_Envir.SelectedIndices.Count==0)return;
            int nIndex = LV_Envir.SelectedIndices[0];
            // Mirrors the selected row into the edit fields, so Modify and Add start from it.
            Edt_Name.Text = m_clEnvir[nIndex].Name;  
            Edt_Path.Text = m_clEnvir[nIndex].Path;  
        }

        private void LV_Envir_DoubleClick(object sender, System.EventArgs e)
        {
            if(LV_Envir.SelectedIndices.Count==0)return;
            int nIndex = LV_Envir.SelectedIndices[0];
            // A double click marks the entry current and then acts like OK, closing only if
            // SaveData succeeds.
            nIndex = m_clEnvir.SetAktuell(nIndex);
            Set_LvEnvir(nIndex);
            
            // Ok
            if(!SaveData())return;

            DialogResult = DialogResult.OK;
            Close();
        }



    }
}
