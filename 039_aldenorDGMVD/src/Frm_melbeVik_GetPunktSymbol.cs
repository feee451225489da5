/*
 * Shows a modal dialog where the user sets a layer, a point symbol, a scale factor and,
 * optionally, a text height, starting from values the caller passes in. The OK handler checks the
 * fields in a fixed order: scale, then text height, then layer, then symbol. Each value is stored
 * as soon as its own check passes. The first failure shows a message, focuses that box and keeps
 * the dialog open. A symbol that is not a block in the drawing document is looked up as a file in
 * search folders supplied by the application object. The read-only properties expose the stored
 * values after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using aldenor.DGM;
using aldenor.DGM_VD.Properties;
using aldenor.VDRAW;
using VectorDraw.Professional.vdObjects;

namespace aldenor.DGM_VD
{
    public class Frm_melbeVik_GetPunktSymbol : Form
    {
        CL_melbeVik_App m_clDgmApplication;

        private Label LBL_Layer;
        private Label label2;
        private Label label3;
        private Label LBL_TextHight;
        private TextBox EDT_Layer;
        private TextBox EDT_Symbol;
        private TextBox EDT_Scale;
        private TextBox EDT_TextHight;
        private Button BUT_SelectSymbol;
        private Button BUT_Help;
        private Button BUT_Cancel;
        private Button BUT_Ok;

        string m_csLayer = "";
        string m_csPktSymbol = "";
        double m_dMasstab = 1;
        double m_dTextHoehe = 1;

        /// <summary>
        /// Used for both formatting and parsing, so a dot is always the decimal mark whatever the
        /// user's locale.
        /// </summary>
        System.Globalization.CultureInfo m_CultureInfo = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// False hides the text-height row and skips its check, so TextHoehe keeps the value passed
        /// in.
        /// </summary>
        bool m_bMitTexthoehe = true;
        vdDocument m_clVdDocument = null;

        private IContainer components = null;

        public Frm_melbeVik_GetPunktSymbol(vdDocument clVdDocument, CL_melbeVik_App clDgmApplication, string csLayerPraefix, string csLayer, string csPktSymbol, double dMasstab, double dTextHoehe)
        {
            InitializeComponent();
            m_clVdDocument = clVdDocument;
            m_clDgmApplication = clDgmApplication;
            m_csLayer = csLayer;
            m_csPktSymbol = csPktSymbol;
            m_dMasstab = dMasstab;
            m_dTextHoehe = dTextHoehe;
            // For example, a height of 0 gives false and hides the row, while 0.5 gives true.
            m_bMitTexthoehe = (m_dTextHoehe > 0);

            // With a null prefix the designer's "Layer:" label stays.
            if (csLayerPraefix != null)
                LBL_Layer.Text = string.Format(dorvoVioRes.PROMPT_Layer, csLayerPraefix);

            EDT_Layer.Text = m_csLayer;
            EDT_Symbol.Text = m_csPktSymbol;
            // "F2" rounds the display to two decimals, so 1.234 shows as "1.23" and comes back as
            // 1.23 if OK is pressed without editing.
            EDT_Scale.Text = m_dMasstab.ToString("F2", m_CultureInfo);
            EDT_TextHight.Text = m_dTextHoehe.ToString("F2", m_CultureInfo);
            if (!m_bMitTexthoehe)
            {
                LBL_TextHight.Visible = false;
                EDT_TextHight.Visible = false;
            }
        }

        /// <summary>
        /// Layer
        /// </summary>
        public string Layer
        {
            get
            {
                return m_csLayer;
            }
        }

        /// <summary>
        /// SymbolName
        /// </summary>
        public string SymbolName
        {
            get
            {
                return m_csPktSymbol;
            }
        }

        /// <summary>
        /// Masstab
        /// </summary>
        public double Masstab
        {
            get
            {
                return m_dMasstab;
            }
        }

        /// <summary>
        /// TextHoehe
        /// </summary>
        public double TextHoehe
        {
            get
            {
                return m_dTextHoehe;
            }
        }

        private void BUT_Ok_Click(object sender, EventArgs e)
        {
            double dValue;
            // NumberStyles.Number allows thousands separators, so under the invariant culture a
            // comma counts as grouping, not as a decimal point.
            if (!double.TryParse(EDT_Scale.Text, System.Globalization.NumberStyles.Number, m_CultureInfo, out dValue))
            {
                MessageBox.Show(dorvoVioRes.ERR_IllegalMasstab, dorvoVioRes.MSG_Titel_Warning);
                EDT_Scale.Focus();
                return;
            }
            // Zero and negative scales get the same message as text that cannot be parsed.
            if (dValue <= 0)
            {
                MessageBox.Show(dorvoVioRes.ERR_IllegalMasstab, dorvoVioRes.MSG_Titel_Warning);
                EDT_Scale.Focus();
                return;
            }
            // Written before the later checks, so it stays updated even if a later field then
            // fails.
            m_dMasstab = dValue;

            if (m_bMitTexthoehe)
            {
                if (!double.TryParse(EDT_TextHight.Text, System.Globalization.NumberStyles.Number, m_CultureInfo, out dValue))
                {
                    MessageBox.Show(dorvoVioRes.ERR_IllegalTextHeight, dorvoVioRes.MSG_Titel_Error);
                    EDT_TextHight.Focus();
                    return;
                }
                if (dValue <= 0)
                {
                    MessageBox.Show(dorvoVioRes.ERR_IllegalTextHeight, dorvoVioRes.MSG_Titel_Error);
                    EDT_TextHight.Focus();
                    return;
                }
                m_dTextHoehe = dValue;
            }

            // A null result means CheckLayerName rejected the name; the trimmed text is what gets
            // checked and stored.
            if (CL_aldenorVDRAW.CheckLayerName(EDT_Layer.Text.Trim()) == null)
            {
                MessageBox.Show(dorvoVioRes.ERR_IllegalLayerName, dorvoVioRes.MSG_Titel_Error);
                EDT_Layer.Focus();
                return;
            }
            m_csLayer = EDT_Layer.Text.Trim();

            // A name that already exists as a block in the document is accepted as typed; only
            // unknown names go to the file search.
            if (!CL_aldenorVDRAW.BlockExist(EDT_Symbol.Text.Trim(), m_clVdDocument))
            {
                string sFileName = EDT_Symbol.Text.Trim();
                string sDirectory = Path.GetDirectoryName(sFileName);

                string sResultFileName = "";
                // The folder list comes from the application object and may depend on the typed
                // name.
                List<string> SearchPaths = m_clDgmApplication.ListOfSymbolSearchFolders(sFileName);

                if (!CL_aldenorVDRAW.CheckFilePunktsymbol(SearchPaths, sFileName, out sResultFileName))
                {
                    MessageBox.Show(dorvoVioRes.ERR_UnknownSymbol, dorvoVioRes.MSG_Titel_Error);
                    EDT_Symbol.Focus();
                    return;
                }
                // The resolved file name replaces the typed text, so SymbolName returns the
                // resolved name.
                EDT_Symbol.Text = sResultFileName;
            }
            m_csPktSymbol = EDT_Symbol.Text.Trim();

            // Reached only when every check has passed.
            DialogResult = DialogResult.OK;
            Close();

        }

        private void BUT_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BUT_Help_Click(object sender, EventArgs e)
        {
            // Opens the application's help file at the command-overview topic named in the
            // resources.
            Help.ShowHelp(this, CL_melbeVik_App.HelpFile, HelpNavigator.Topic, dorvoVioRes.HELP_BefehleUeberblick);
        }

        private void BUT_SelectSymbol_Click(object sender, EventArgs e)
        {
            // The document's file dialog opens with the current symbol text as its starting value,
            // and its result is cast to string.
            string SelectedFile = (string)m_clVdDocument.GetOpenFileNameDlg(0, EDT_Symbol.Text, 0, this);

            // A null result leaves the symbol field unchanged.
            if (SelectedFile != null)
                EDT_Symbol.Text = SelectedFile;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The OK, Cancel and Help buttons are anchored bottom-right, and all
        /// four button click handlers are connected here.
        /// </summary>
        private void InitializeComponent()
        {
            this.LBL_Layer = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.LBL_TextHight = new System.Windows.Forms.Label();
            this.EDT_Layer = new System.Windows.Forms.TextBox();
            this.EDT_Symbol = new System.Windows.Forms.TextBox();
            this.EDT_Scale = new System.Windows.Forms.TextBox();
            this.EDT_TextHight = new System.Windows.Forms.TextBox();
            this.BUT_SelectSymbol = new System.Windows.Forms.Button();
            this.BUT_Help = new System.Windows.Forms.Button();
            this.BUT_Cancel = new System.Windows.Forms.Button();
            this.BUT_Ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LBL_Layer
            // 
            this.LBL_Layer.AutoSize = true;
            this.LBL_Layer.Location = new System.Drawing.Point(12, 28);
            this.LBL_Layer.Name = "LBL_Layer";
            this.LBL_Layer.Size = new System.Drawing.Size(36, 13);
            this.LBL_Layer.TabIndex = 0;
            this.LBL_Layer.Text = "Layer:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Standard-Punktsymbol:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Massstabfaktor:";
            // 
            // LBL_TextHight
            // 
            this.LBL_TextHight.AutoSize = true;
            this.LBL_TextHight.Location = new System.Drawing.Point(12, 141);
            this.LBL_TextHight.Name = "LBL_TextHight";
            this.LBL_TextHight.Size = new System.Drawing.Size(55, 13);
            this.LBL_TextHight.TabIndex = 3;
            this.LBL_TextHight.Text = "Texthöhe:";
            // 
            // EDT_Layer
            // 
            this.EDT_Layer.Location = new System.Drawing.Point(149, 25);
            this.EDT_Layer.Name = "EDT_Layer";
            this.EDT_Layer.Size = new System.Drawing.Size(195, 20);
            this.EDT_Layer.TabIndex = 4;
            // 
            // EDT_Symbol
            // 
            this.EDT_Symbol.Location = new System.Drawing.Point(149, 59);
            this.EDT_Symbol.Name = "EDT_Symbol";
            this.EDT_Symbol.Size = new System.Drawing.Size(195, 20);
            this.EDT_Symbol.TabIndex = 5;
            // 
            // EDT_Scale
            // 
            this.EDT_Scale.Location = new System.Drawing.Point(149, 101);
            this.EDT_Scale.Name = "EDT_Scale";
            this.EDT_Scale.Size = new System.Drawing.Size(76, 20);
            this.EDT_Scale.TabIndex = 6;
            // 
            // EDT_TextHight
            // 
            this.EDT_TextHight.Location = new System.Drawing.Point(149, 138);
            this.EDT_TextHight.Name = "EDT_TextHight";
            this.EDT_TextHight.Size = new System.Drawing.Size(76, 20);
            this.EDT_TextHight.TabIndex = 7;
            // 
            // BUT_SelectSymbol
            // 
            this.BUT_SelectSymbol.Location = new System.Drawing.Point(350, 57);
            this.BUT_SelectSymbol.Name = "BUT_SelectSymbol";
            this.BUT_SelectSymbol.Size = new System.Drawing.Size(52, 23);
            this.BUT_SelectSymbol.TabIndex = 8;
            this.BUT_SelectSymbol.Text = "...";
            this.BUT_SelectSymbol.UseVisualStyleBackColor = true;
            this.BUT_SelectSymbol.Click += new System.EventHandler(this.BUT_SelectSymbol_Click);
            // 
            // BUT_Help
            // 
            this.BUT_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Help.Location = new System.Drawing.Point(327, 183);
            this.BUT_Help.Name = "BUT_Help";
            this.BUT_Help.Size = new System.Drawing.Size(75, 23);
            this.BUT_Help.TabIndex = 46;
            this.BUT_Help.Text = "Hilfe";
            this.BUT_Help.UseVisualStyleBackColor = true;
            this.BUT_Help.Click += new System.EventHandler(this.BUT_Help_Click);
            // 
            // BUT_Cancel
            // 
            this.BUT_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Cancel.Location = new System.Drawing.Point(244, 183);
            this.BUT_Cancel.Name = "BUT_Cancel";
            this.BUT_Cancel.Size = new System.Drawing.Size(75, 23);
            this.BUT_Cancel.TabIndex = 45;
            this.BUT_Cancel.Text = "Abbrechen";
            this.BUT_Cancel.UseVisualStyleBackColor = true;
            this.BUT_Cancel.Click += new System.EventHandler(this.BUT_Cancel_Click);
            // 
            // BUT_Ok
            // 
            this.BUT_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Ok.Location = new System.Drawing.Point(163, 183);
            this.BUT_Ok.Name = "BUT_Ok";
            this.BUT_Ok.Size = new System.Drawing.Size(75, 23);
            this.BUT_Ok.TabIndex = 44;
            this.BUT_Ok.Text = "Ok";
            this.BUT_Ok.UseVisualStyleBackColor = true;
            this.BUT_Ok.Click += new System.EventHandler(this.BUT_Ok_Click);
            // 
            // Frm_melbeVik_GetPunktSymbol
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 218);
            this.Controls.Add(this.BUT_Help);
            this.Controls.Add(this.BUT_Cancel);
            this.Controls.Add(this.BUT_Ok);
            this.Controls.Add(this.BUT_SelectSymbol);
            this.Controls.Add(this.EDT_TextHight);
            this.Controls.Add(this.EDT_Scale);
            this.Controls.Add(this.EDT_Symbol);
            this.Controls.Add(this.EDT_Layer);
            this.Controls.Add(this.LBL_TextHight);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.LBL_Layer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_melbeVik_GetPunktSymbol";
            this.Text = "melbeVik - Punktsymbol festlegen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
