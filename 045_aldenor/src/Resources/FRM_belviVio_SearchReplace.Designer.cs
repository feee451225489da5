using System;
using System.Windows.Forms;
using aldenor.Resources;
using aldenor.Language;

namespace aldenor.Resources
{
    public class FRM_belviVio_SearchReplace : Form
    {
        private CheckBox ChkB_MatchCase;
        private CheckBox ChkB_MatchFullCell;
        private Label LBL_Copy;
        private Label LBL_Find;
        private Button BUT_Find;
        private TextBox EDT_Search;
        private TextBox EDT_Copy;
        private Button BUT_SearchPaste;
        private CheckBox ChkB_Copy;
        private Button BUT_Paste;
        private Button BUT_Copy;

        private FRM_EditResources_ByCommand m_clCurrentFormResources = null;
        
        public FRM_belviVio_SearchReplace(FRM_EditResources_ByCommand clCurrentFormResources)
        {
            InitializeComponent();
            m_clCurrentFormResources = clCurrentFormResources;
        }

        public FRM_EditResources_ByCommand CurrentFormResources
        {
            set
            {
                m_clCurrentFormResources = value;
                UpdateDialogControls();
            }
            get
            {
                return m_clCurrentFormResources;
            }
        }
        public void UpdateDialogControls()
        {
            ChkB_MatchFullCell.Checked = m_clCurrentFormResources.MatchTotalCell;
            ChkB_MatchCase.Checked = m_clCurrentFormResources.MatchCase;
            ChkB_Copy.Checked = m_clCurrentFormResources.CopyChecked;

            BUT_Paste.Enabled = ChkB_Copy.Checked;
            BUT_SearchPaste.Enabled = ChkB_Copy.Checked;
        }

        // Dialog handling functions
        private void FRM_belviVio_SearchReplace_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_clCurrentFormResources == null)
                return;
            if (e.KeyCode == Keys.F3)
                m_clCurrentFormResources.Find_Data(EDT_Search.Text);
        }

        private void EDT_Search_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_clCurrentFormResources == null)
                return;
            if (e.KeyCode == Keys.F3 || e.KeyCode == Keys.Return)
                m_clCurrentFormResources.Find_Data(EDT_Search.Text);
        }

        private void ChkB_MatchFullCell_CheckedChanged(object sender, EventArgs e)
        {
            if (m_clCurrentFormResources == null)
                return;
            m_clCurrentFormResources.MatchTotalCell = ChkB_MatchFullCell.Checked;
        }

        private void ChkB_MatchCase_CheckedChanged(object sender, EventArgs e)
        {
            if (m_clCurrentFormResources == null)
                return;
            m_clCurrentFormResources.MatchCase = ChkB_MatchCase.Checked;
        }

        private void ChkB_Copy_CheckedChanged(object sender, EventArgs e)
        {
            if (m_clCurrentFormResources == null)
                return;
            m_clCurrentFormResources.Perform_ChkB_Copy_CheckedChanged(ChkB_Copy.Checked);
        }

        private void BUT_Find_Click(object sender, EventArgs e)
        {
            if (m_clCurrentFormResources == null)
                return;
            m_clCurrentFormResources.Find_Data(EDT_Search.Text);
        }

        private void BUT_Copy_Click(object sender, EventArgs e)
        {
            if (m_clCurrentFormResources == null)
                return;
            m_clCurrentFormResources.StartCopy(EDT_Search.Text);
        }

        private void BUT_Paste_Click(object sender, EventArgs e)
        {
            if (m_clCurrentFormResources == null)
                return;
            m_clCurrentFormResources.Paste(EDT_Search.Text, EDT_Copy.Text);
        }

        private void BUT_SearchPaste_Click(object sender, EventArgs e)
        {
            if (m_clCurrentFormResources == null)
                return;
            m_clCurrentFormResources.Paste(EDT_Search.Text, EDT_Copy.Text);
            m_clCurrentFormResources.Find_Data(EDT_Search.Text);
        }

        #region Vom Designer generiert

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.ChkB_MatchCase = new System.Windows.Forms.CheckBox();
            this.ChkB_MatchFullCell = new System.Windows.Forms.CheckBox();
            this.LBL_Copy = new System.Windows.Forms.Label();
            this.LBL_Find = new System.Windows.Forms.Label();
            this.BUT_Find = new System.Windows.Forms.Button();
            this.EDT_Search = new System.Windows.Forms.TextBox();
            this.EDT_Copy = new System.Windows.Forms.TextBox();
            this.BUT_SearchPaste = new System.Windows.Forms.Button();
            this.ChkB_Copy = new System.Windows.Forms.CheckBox();
            this.BUT_Paste = new System.Windows.Forms.Button();
            this.BUT_Copy = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ChkB_MatchCase
            // 
            this.ChkB_MatchCase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkB_MatchCase.AutoSize = true;
            this.ChkB_MatchCase.Location = new System.Drawing.Point(212, 64);
            this.ChkB_MatchCase.Name = "ChkB_MatchCase";
            this.ChkB_MatchCase.Size = new System.Drawing.Size(82, 17);
            this.ChkB_MatchCase.TabIndex = 33;
            this.ChkB_MatchCase.Text = "Match case";
            this.ChkB_MatchCase.UseVisualStyleBackColor = true;
            this.ChkB_MatchCase.CheckedChanged += new System.EventHandler(this.ChkB_MatchCase_CheckedChanged);
            // 
            // ChkB_MatchFullCell
            // 
            this.ChkB_MatchFullCell.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkB_MatchFullCell.AutoSize = true;
            this.ChkB_MatchFullCell.Location = new System.Drawing.Point(89, 64);
            this.ChkB_MatchFullCell.Name = "ChkB_MatchFullCell";
            this.ChkB_MatchFullCell.Size = new System.Drawing.Size(98, 17);
            this.ChkB_MatchFullCell.TabIndex = 32;
            this.ChkB_MatchFullCell.Text = "Match total cell";
            this.ChkB_MatchFullCell.UseVisualStyleBackColor = true;
            this.ChkB_MatchFullCell.CheckedChanged += new System.EventHandler(this.ChkB_MatchFullCell_CheckedChanged);
            // 
            // LBL_Copy
            // 
            this.LBL_Copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_Copy.AutoSize = true;
            this.LBL_Copy.Location = new System.Drawing.Point(13, 41);
            this.LBL_Copy.Name = "LBL_Copy";
            this.LBL_Copy.Size = new System.Drawing.Size(72, 13);
            this.LBL_Copy.TabIndex = 31;
            this.LBL_Copy.Text = "Replace with:";
            // 
            // LBL_Find
            // 
            this.LBL_Find.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_Find.AutoSize = true;
            this.LBL_Find.Location = new System.Drawing.Point(13, 15);
            this.LBL_Find.Name = "LBL_Find";
            this.LBL_Find.Size = new System.Drawing.Size(30, 13);
            this.LBL_Find.TabIndex = 30;
            this.LBL_Find.Text = "Find:";
            // 
            // BUT_Find
            // 
            this.BUT_Find.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Find.Location = new System.Drawing.Point(13, 147);
            this.BUT_Find.Name = "BUT_Find";
            this.BUT_Find.Size = new System.Drawing.Size(113, 23);
            this.BUT_Find.TabIndex = 29;
            this.BUT_Find.Text = "Find Next (F3)";
            this.BUT_Find.UseVisualStyleBackColor = true;
            this.BUT_Find.Click += new System.EventHandler(this.BUT_Find_Click);
            // 
            // EDT_Search
            // 
            this.EDT_Search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.EDT_Search.Location = new System.Drawing.Point(89, 12);
            this.EDT_Search.Name = "EDT_Search";
            this.EDT_Search.Size = new System.Drawing.Size(324, 20);
            this.EDT_Search.TabIndex = 28;
            this.EDT_Search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EDT_Search_KeyDown);
            // 
            // EDT_Copy
            // 
            this.EDT_Copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.EDT_Copy.Location = new System.Drawing.Point(89, 38);
            this.EDT_Copy.Name = "EDT_Copy";
            this.EDT_Copy.Size = new System.Drawing.Size(324, 20);
            this.EDT_Copy.TabIndex = 25;
            // 
            // BUT_SearchPaste
            // 
            this.BUT_SearchPaste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_SearchPaste.Location = new System.Drawing.Point(181, 176);
            this.BUT_SearchPaste.Name = "BUT_SearchPaste";
            this.BUT_SearchPaste.Size = new System.Drawing.Size(232, 23);
            this.BUT_SearchPaste.TabIndex = 27;
            this.BUT_SearchPaste.Text = "Replace and Find Next";
            this.BUT_SearchPaste.UseVisualStyleBackColor = true;
            this.BUT_SearchPaste.Click += new System.EventHandler(this.BUT_SearchPaste_Click);
            // 
            // ChkB_Copy
            // 
            this.ChkB_Copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkB_Copy.AutoSize = true;
            this.ChkB_Copy.Location = new System.Drawing.Point(160, 152);
            this.ChkB_Copy.Name = "ChkB_Copy";
            this.ChkB_Copy.Size = new System.Drawing.Size(15, 14);
            this.ChkB_Copy.TabIndex = 23;
            this.ChkB_Copy.UseVisualStyleBackColor = true;
            this.ChkB_Copy.CheckedChanged += new System.EventHandler(this.ChkB_Copy_CheckedChanged);
            // 
            // BUT_Paste
            // 
            this.BUT_Paste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Paste.Location = new System.Drawing.Point(300, 147);
            this.BUT_Paste.Name = "BUT_Paste";
            this.BUT_Paste.Size = new System.Drawing.Size(113, 23);
            this.BUT_Paste.TabIndex = 26;
            this.BUT_Paste.Text = "Paste";
            this.BUT_Paste.UseVisualStyleBackColor = true;
            this.BUT_Paste.Click += new System.EventHandler(this.BUT_Paste_Click);
            // 
            // BUT_Copy
            // 
            this.BUT_Copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Copy.Location = new System.Drawing.Point(181, 147);
            this.BUT_Copy.Name = "BUT_Copy";
            this.BUT_Copy.Size = new System.Drawing.Size(113, 23);
            this.BUT_Copy.TabIndex = 24;
            this.BUT_Copy.Text = "Copy";
            this.BUT_Copy.UseVisualStyleBackColor = true;
            this.BUT_Copy.Click += new System.EventHandler(this.BUT_Copy_Click);
            // 
            // FRM_belviVio_SearchReplace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 222);
            this.Controls.Add(this.ChkB_MatchCase);
            this.Controls.Add(this.ChkB_MatchFullCell);
            this.Controls.Add(this.LBL_Copy);
            this.Controls.Add(this.LBL_Find);
            this.Controls.Add(this.BUT_Find);
            this.Controls.Add(this.EDT_Search);
            this.Controls.Add(this.EDT_Copy);
            this.Controls.Add(this.BUT_SearchPaste);
            this.Controls.Add(this.ChkB_Copy);
            this.Controls.Add(this.BUT_Paste);
            this.Controls.Add(this.BUT_Copy);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FRM_belviVio_SearchReplace";
            this.Text = "FRM_belviVio_SearchReplace";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FRM_belviVio_SearchReplace_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        
    }

}
