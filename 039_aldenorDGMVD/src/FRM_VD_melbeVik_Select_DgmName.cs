/*
 * Lets the user pick a DGM by name from a supplied list, load one from a dg1 or dg3 file, or
 * choose a dg1 output file name, with all loading done by the VectorDrawDgmLoader passed in. The
 * eSelectDGM mode, fixed by the constructor, decides which controls are shown and what the button
 * handlers and result properties do. Picking a list entry loads that DGM from the drawing only
 * when the second constructor was used, while the file buttons load through the loader. Each load
 * attempt updates a shared success flag. After the dialog closes, the caller reads SelectedDGM,
 * DGMgeladen, SaveDgmAs or SelectedFilename.
 */
using aldenor.DGM;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace aldenor.DGM_VD
{
    public partial class FRM_VD_melbeVik_Select_DgmName : Form
    {
        /// <summary>
        /// Selects where a DGM may come from; FromDrawing modes use the combo list, Dg1 and Dg3
        /// modes use the file buttons.
        /// </summary>
        public enum eSelectDGM
        {
            OnlyFromDrawing = 0,
            OnlyFromDrawingWithSaveAs = 1,
            FromDrawingOrDg1 = 2,
            OnlyDg1 = 3,
            FromDrawingOrDg3 = 4,
            OnlyDg3 = 5,
            FromDrawingOrDg1OrDg3 = 6
        }

        /// <summary>
        /// Combo text taken at the last selection change or OK click, with no check that it loaded.
        /// </summary>
        private string m_csDGMname = string.Empty;

        private VectorDrawDgmLoader m_clDgm = null;
        private string m_csAktEnvPath = string.Empty;
        private string m_csTitelFileDialog = aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30900;
        private string m_csCmdName = "CMD Null";
        private bool m_bOpenErrDatei = false;
        private eSelectDGM m_eSelectDGM = eSelectDGM.OnlyFromDrawing;
        /// <summary>
        /// Gates CB_DGMs_SelectedIndexChanged; while false, changing the selection loads nothing.
        /// </summary>
        private bool m_bLoadDGM = false;
        /// <summary>
        /// Set by each load attempt from the combo or a file button; a failed attempt clears a
        /// success from an earlier one.
        /// </summary>
        private bool m_bDgmGeladen = false;

        /// <summary>
        /// Picks only between the two drawing modes, so the dg3 button always ends up hidden, and
        /// loading on selection stays off.
        /// </summary>
        public FRM_VD_melbeVik_Select_DgmName(VectorDrawDgmLoader clDgm, string csAktEnvPath,
                                            List<string> csDGMs, bool bWithSaveAs)
        {
            InitializeComponent();
            m_clDgm                  = clDgm;
            m_csAktEnvPath           = csAktEnvPath;
            m_eSelectDGM             = bWithSaveAs ? eSelectDGM.OnlyFromDrawingWithSaveAs : eSelectDGM.OnlyFromDrawing;
            m_bLoadDGM               = false;

            // Preselecting the first entry fires SelectedIndexChanged, but the handler returns at
            // once because m_bLoadDGM is still false.
            for (int i = 0; i < csDGMs.Count; i++) CB_DGMs.Items.Add(csDGMs[i]);
            if (csDGMs.Count > 0)
                CB_DGMs.SelectedItem = CB_DGMs.Items[0];

            BUT_DGM.Visible           = !(m_eSelectDGM == eSelectDGM.OnlyFromDrawing);
            EDT_DGM.Visible           = !(m_eSelectDGM == eSelectDGM.OnlyFromDrawing);
            BUT_LoadFile_Dg3.Visible  = (m_eSelectDGM == eSelectDGM.OnlyDg3) || (m_eSelectDGM == eSelectDGM.FromDrawingOrDg1OrDg3);
            BUT_DGM.Text              = "sichern als...";
        }

        public FRM_VD_melbeVik_Select_DgmName(VectorDrawDgmLoader clDgm, string csAktEnvPath,
                                            List<string> csDGMs, 
                                            eSelectDGM _eSelectDGM,
                                            string csTitelFileDialog, string csCmdName, bool bOpenErrDatei)
        {
            InitializeComponent();
            m_clDgm = clDgm;
            m_csAktEnvPath       = csAktEnvPath;
            m_eSelectDGM         = _eSelectDGM;
            // Set before the list is filled so that preselecting the first entry below already
            // loads it from the drawing, which needs a non-null loader.
            m_bLoadDGM           = true;
            m_csTitelFileDialog  = csTitelFileDialog;
            m_csCmdName          = csCmdName;
            m_bOpenErrDatei      = bOpenErrDatei;

            // With no names the combo stays empty and disabled, so only the file buttons can
            // produce a DGM.
            if (csDGMs == null || csDGMs.Count == 0)
            {
                CB_DGMs.Enabled = false;
                LBL_DGM.Enabled = false;
            }
            else
            {
                for (int i = 0; i < csDGMs.Count; i++) CB_DGMs.Items.Add(csDGMs[i]);
                if (csDGMs.Count > 0)
                    CB_DGMs.SelectedItem = CB_DGMs.Items[0];
            }
            // Label and combo are hidden in the two file-only modes, where the drawing list plays
            // no part.
            LBL_DGM.Visible           = ((m_eSelectDGM != eSelectDGM.OnlyDg1) && !(m_eSelectDGM == eSelectDGM.OnlyDg3));
            CB_DGMs.Visible           = ((m_eSelectDGM != eSelectDGM.OnlyDg1) && !(m_eSelectDGM == eSelectDGM.OnlyDg3));
            BUT_DGM.Visible           = !(m_eSelectDGM == eSelectDGM.OnlyFromDrawing);
            EDT_DGM.Visible           = !(m_eSelectDGM == eSelectDGM.OnlyFromDrawing);
            BUT_LoadFile_Dg3.Visible  = (m_eSelectDGM == eSelectDGM.OnlyDg3) || (m_eSelectDGM == eSelectDGM.FromDrawingOrDg1OrDg3);
            BUT_DGM.Text              = (m_eSelectDGM == eSelectDGM.OnlyFromDrawingWithSaveAs) ? "sichern als..." : "Laden dg1-Datei...";
            // In dg3-only mode the dg3 button takes the hidden dg1 button's place so no gap is
            // left.
            if (m_eSelectDGM == eSelectDGM.OnlyDg3)
            {
                BUT_DGM.Visible = false;
                BUT_LoadFile_Dg3.Location = BUT_DGM.Location;
            }
        }

        public string SelectedDGM
        {
            get { return m_csDGMname; }
        }

        public bool DGMgeladen
        {
            get { return m_bDgmGeladen; }
        }

        /// <summary>
        /// Trimmed edit text in save-as mode; every other mode yields an empty string.
        /// </summary>
        public string SaveDgmAs
        {
            get 
            {
                if (m_eSelectDGM == eSelectDGM.OnlyFromDrawingWithSaveAs) return EDT_DGM.Text.Trim();
                else                                                      return string.Empty;
            }
        }

        /// <summary>
        /// Only the two modes that mix the drawing with dg1 files return the edit text; OnlyDg1,
        /// the dg3 modes and the drawing-only modes yield an empty string.
        /// </summary>
        public string SelectedFilename
        {
            get
            {
                if (m_eSelectDGM == eSelectDGM.FromDrawingOrDg1 || m_eSelectDGM == eSelectDGM.FromDrawingOrDg1OrDg3) return EDT_DGM.Text.Trim();
                else                                                                                                  return string.Empty;
            }
        }

        private void CB_DGMs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bLoadDGM) return;
            m_csDGMname = CB_DGMs.Text;
            // A successful load marks the label green; on failure both colours return to the
            // default text colour.
            if (m_clDgm.Load_TotalgtcDgmByNameFromDrawing(m_csDGMname))
            {
                LBL_DGM.ForeColor = System.Drawing.Color.Green;
                EDT_DGM.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
                m_bDgmGeladen = true;
            }
            else
            {
                LBL_DGM.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
                EDT_DGM.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
                m_bDgmGeladen = false;
            }
        }

        private void BUT_Ok_Click(object sender, EventArgs e)
        {
            m_csDGMname = CB_DGMs.Text;

            // In save-as mode OK is refused until a dg1 output name was chosen through BUT_DGM;
            // the dialog then stays open. Other modes close with OK whether or not anything
            // loaded.
            if (m_eSelectDGM == eSelectDGM.OnlyFromDrawingWithSaveAs && string.IsNullOrEmpty(m_clDgm.FileName_Dg1))
            {
                MessageBox.Show(aldenor.DGM_VD.Properties.dorvoVioRes.ERR_NoFilenameGiven,
                                aldenor.DGM_VD.Properties.dorvoVioRes.MSG_Titel_Error);
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        private void BUT_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void BUT_Help_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, CL_melbeVik_App.HelpFile, HelpNavigator.Topic, aldenor.DGM_VD.Properties.dorvoVioRes.HELP_Import3DFace);
        }

        /// <summary>
        /// A successful file load colours the edit box green and resets the label, so the green
        /// mark moves from a drawing DGM to the file.
        /// </summary>
        private void BUT_DGM_Click(object sender, EventArgs e)
        {
            // Only the save-as and the dg1 modes act on this button; other modes leave the
            // dialog unchanged.
            switch (m_eSelectDGM)
            {
                case eSelectDGM.OnlyFromDrawingWithSaveAs:
                    // The edit box is filled only when the user confirms an output name;
                    // cancelling keeps the old text.
                    if (m_clDgm.QueryDateinameForOutput(aldenor.DGM_VD.Properties.dorvoVioRes.IDS_DGM_30951, m_csAktEnvPath))
                        EDT_DGM.Text = m_clDgm.FileName_Dg1;
                    break;
                case eSelectDGM.FromDrawingOrDg1:
                case eSelectDGM.OnlyDg1:
                case eSelectDGM.FromDrawingOrDg1OrDg3:
                    if (m_clDgm.QueryAndLoad(m_csTitelFileDialog, m_csAktEnvPath, m_csCmdName, m_bOpenErrDatei, false))
                    {
                        m_bDgmGeladen     = true;
                        EDT_DGM.Text      = m_clDgm.FileName_Dg1;
                        EDT_DGM.ForeColor = System.Drawing.Color.Green;
                        LBL_DGM.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
                    }
                    else
                    {
                        // A failed or cancelled load clears the flag even if a drawing DGM was
                        // loaded earlier; the edit box keeps its text.
                        m_bDgmGeladen     = false;
                        LBL_DGM.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
                    }
                    break;
            }
        }

        private void BUT_LoadFile_Dg3_Click(object sender, EventArgs e)
        {
            // Mirrors the dg1 branch of BUT_DGM_Click but shows FileName_Dg3 in the edit box.
            if (m_clDgm.QueryAndLoad_DG3(m_csTitelFileDialog, m_csAktEnvPath, m_csCmdName, m_bOpenErrDatei, false))
            {
                m_bDgmGeladen     = true;
                EDT_DGM.Text      = m_clDgm.FileName_Dg3;
                EDT_DGM.ForeColor = System.Drawing.Color.Green;
                LBL_DGM.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
            }
            else
            {
                m_bDgmGeladen     = false;
                LBL_DGM.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
            }
        }
   }
}
