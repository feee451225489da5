/*
 * Lets the user pick a text style of a VectorDraw plan and edit its font, height and font flags,
 * with a live preview. When the form is shown, it lists the plan's styles, records each style's
 * font and height in StilVorher, copies each style into the preview document TextAnzeige, and
 * fills the font list from the installed families. Choosing a style, font, flag or size runs
 * AnzeigeUpdate, which reloads the controls from the two documents and redraws the sample text.
 * Load must run before Shown, because Shown fills TextAnzeige. OK hands back the chosen preview
 * copy through aktuellerStyle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;

namespace ZendeTra
{
    public partial class TextStyle : Form
    {
        /// <summary>
        /// Cursor offset inside the title label at mouse-down, so that dragging keeps the grabbed
        /// point under the cursor.
        /// </summary>
        internal System.Drawing.Point MausPosition;

        /// <summary>
        /// The plan's styles get font and height changes directly (Cancel puts them back from
        /// StilVorher), while the bold, italic and line flags change only the copies in TextAnzeige.
        /// </summary>
        private vdDocument m_vdDocument;

        internal bool FensterBewegen = false;
        public VectorDraw.Professional.vdPrimaries.vdTextstyle aktuellerStyle { get; set; }
        internal vdDocument TextAnzeige;
        internal VectorDraw.Professional.vdFigures.vdText BeispielText = new VectorDraw.Professional.vdFigures.vdText();
        /// <summary>
        /// Maps a style name to its position in LST_Style. That same position is used as the index
        /// into both m_vdDocument.TextStyles and TextAnzeige.TextStyles.
        /// </summary>
        internal Dictionary<string, int> StyleIndex = new Dictionary<string, int>();
        /// <summary>
        /// Maps an upper-cased family name to its LST_Font position, so a style's FontFile is
        /// matched regardless of case: "arial" finds the entry for "Arial".
        /// </summary>
        internal Dictionary<string, int> FamilienListe = new Dictionary<string, int>();
        /// <summary>
        /// Font file and height of each plan style in list order, read back by index on Cancel.
        /// </summary>
        internal List<KeyValuePair<string, double>> StilVorher = new List<KeyValuePair<string, double>>();
        internal int StandardEintrag = 0;
        /// <summary>
        /// Set while AnzeigeUpdate loads the check boxes, so that CHK_FontStile_CheckedChanged
        /// neither writes back half-loaded flags nor calls AnzeigeUpdate again.
        /// </summary>
        internal bool ChecksAktualisieren = false;

        public TextStyle(vdDocument Plan, string LaenderCode)
        {
            InitializeComponent();
            m_vdDocument = Plan;
        }

        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            MausPosition = new System.Drawing.Point(e.X, e.Y);
        }

        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen)
            {
                // Form.MousePosition is the cursor in screen coordinates. For example, grab the
                // label at (100, 20) and move the cursor to (600, 300), and the form moves to
                // (500, 280).
                this.Location = new System.Drawing.Point(MousePosition.X - MausPosition.X, MousePosition.Y - MausPosition.Y);
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }

        private void BTN_Cancel_Click(object sender, EventArgs e)
        {
            // Puts back each style's font and height as they were when shown, without touching
            // aktuellerStyle.
            for (int i = 0; i < StilVorher.Count; i++)
            {
                m_vdDocument.TextStyles[i].FontFile = StilVorher[i].Key;
                m_vdDocument.TextStyles[i].Height = StilVorher[i].Value;
            }
            this.Close();
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {

            // Returns the preview copy, which carries the flags set here, rather than the plan's
            // own style.
            aktuellerStyle = TextAnzeige.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]];
            this.Close();
        }

        private void TextStyle_Shown(object sender, EventArgs e)
        {
            foreach (VectorDraw.Professional.vdPrimaries.vdTextstyle stile in m_vdDocument.TextStyles)
            {
                LST_Style.Items.Add(stile.Name);

                // If several names start with STANDARD, the last one wins. With none, the first
                // style stays preselected.
                if (stile.Name.StartsWith("STANDARD"))
                {
                    StandardEintrag = LST_Style.Items.Count - 1;
                }

                StyleIndex.Add(stile.Name, LST_Style.Items.Count - 1);
                StilVorher.Add(new KeyValuePair<string, double>(stile.FontFile, stile.Height));
                // The copy goes into the preview document, so flag changes made there leave the
                // plan's style untouched.
                TextAnzeige.TextStyles.InsertCopyOf(stile);
            }

            foreach (var fam in System.Drawing.FontFamily.Families)
            {
                // Any family whose Font construction throws is skipped and gets no FamilienListe
                // entry.
                try
                {
                    if (fam.Name != null || fam.Name != "")
                    {
                        LST_Font.Items.Add(new System.Drawing.Font(fam, 14));
                        FamilienListe.Add(fam.Name.ToUpper(), LST_Font.Items.Count - 1);
                    }
                }
                catch
                {
                }
            }

            // Changing the selection fires LST_Style_SelectedIndexChanged, so the controls are
            // loaded here, before the sample text is added to the preview.
            LST_Style.SelectedIndex = StandardEintrag;

            BeispielText.SetUnRegisterDocument(TextAnzeige);
            BeispielText.setDocumentDefaults();

            BeispielText.InsertionPoint = new VectorDraw.Geometry.gPoint(0,0,0);
            BeispielText.TextString = "Dies ist ein Beispieltext";

            TextAnzeige.ActiveLayOut.Entities.AddItem(BeispielText);
            TextAnzeige.CommandAction.Zoom("E", 0, 0);

            TextAnzeige.Redraw(true);

        }

        private void LST_Font_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Items hold Font objects in size 14, so each family name is drawn in its own face.
            System.Drawing.Font _drawfont = (System.Drawing.Font)(LST_Font.Items[e.Index]);
            e.Graphics.DrawString(_drawfont.Name, _drawfont, System.Drawing.Brushes.Black, e.Bounds, System.Drawing.StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        private void LST_Style_SelectedIndexChanged(object sender, EventArgs e)
        {
            AnzeigeUpdate();
        }

        private void AnzeigeUpdate()
        {
            // Detached so that setting SelectedIndex below does not run
            // LST_Font_SelectedIndexChanged and write the font back into the plan.
            LST_Font.SelectedIndexChanged -= new EventHandler(LST_Font_SelectedIndexChanged);

            if (FamilienListe.ContainsKey(m_vdDocument.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].FontFile.ToUpper()))
            {
                LST_Font.SelectedIndex = FamilienListe[m_vdDocument.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].FontFile.ToUpper()];
                TXT_Unbekannt.Text = "";
            }
            else
            {
                // The FontFile is not among the installed families, so nothing is selected in the
                // list and the raw name is shown in TXT_Unbekannt instead.
                LST_Font.SelectedIndex = -1;
                TXT_Unbekannt.Text = m_vdDocument.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].FontFile;
            }

            ChecksAktualisieren = true;
            CHK_Fett.Checked = TextAnzeige.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].Bold;
            CHK_Kursiv.Checked = TextAnzeige.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].IsItalic;
            CHK_Unterstrichen.Checked = TextAnzeige.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].IsUnderLine;
            CHK_Durchgestrichen.Checked = TextAnzeige.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].IsStrikeOut;
            CHK_Ueberstrich.Checked = TextAnzeige.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].IsOverLine;
            ChecksAktualisieren = false;

            // Shows four decimals, so a height of 2.75 reads "2.7500".
            TXT_Groesse.Text = String.Format("{0:0.0000}", m_vdDocument.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].Height);

            LST_Font.SelectedIndexChanged += new EventHandler(LST_Font_SelectedIndexChanged);


            // The sample text takes the preview copy, then the view is fitted to it and redrawn.
            BeispielText.Style = TextAnzeige.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]];
            BeispielText.Invalidate();
            TextAnzeige.CommandAction.Zoom("E", 0, 0);
            TextAnzeige.Redraw(true);
        }

        private void LST_Font_SelectedIndexChanged(object sender, EventArgs e)
        {
            LST_Font.SelectedIndexChanged -= new EventHandler(LST_Font_SelectedIndexChanged);

            // Writes the family name straight into the plan's style as its font file, and
            // AnzeigeUpdate then reads it back into the controls.
            m_vdDocument.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].FontFile = ((System.Drawing.Font)LST_Font.SelectedItem).Name;

            AnzeigeUpdate();

            LST_Font.SelectedIndexChanged += new EventHandler(LST_Font_SelectedIndexChanged);
        }

        private void TextStyle_Load(object sender, EventArgs e)
        {
            // Runs before Shown, which relies on TextAnzeige being set here.
            TextAnzeige = vdBaseControl1.ActiveDocument;
            TextAnzeige.Palette.Background = System.Drawing.Color.White;
            TextAnzeige.ShowUCSAxis = false;
            TextAnzeige.GlobalRenderProperties.ShowCursor = false;
            TextAnzeige.Layers[0].Lock = true;
        }

        private void CHK_FontStile_CheckedChanged(object sender, EventArgs e)
        {
            if (ChecksAktualisieren)
            {
                return;
            }

            // All five flags are written from the boxes together, so a single change rewrites the
            // whole set on the preview copy.
            TextAnzeige.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].Bold = CHK_Fett.Checked;
            TextAnzeige.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].IsItalic= CHK_Kursiv.Checked;
            TextAnzeige.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].IsUnderLine = CHK_Unterstrichen.Checked;
            TextAnzeige.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].IsStrikeOut = CHK_Durchgestrichen.Checked;
            TextAnzeige.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].IsOverLine = CHK_Ueberstrich.Checked;
            AnzeigeUpdate();
        }

        private void BTN_Groesse_Up_Click(object sender, EventArgs e)
        {
            // Steps up by 0.25 on the plan style, so 2.5 becomes 2.75.
            m_vdDocument.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].Height = m_vdDocument.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].Height + 0.25;
            AnzeigeUpdate();
        }

        private void BTN_Groesse_Down_Click(object sender, EventArgs e)
        {
            if(m_vdDocument.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].Height > 0)
            {
                // Clamped at zero: 0.1 goes to max(-0.15, 0) = 0, and at 0 the guard leaves the
                // height unchanged.
                m_vdDocument.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].Height = Math.Max(m_vdDocument.TextStyles[StyleIndex[LST_Style.SelectedItem.ToString()]].Height - 0.25, 0);
            }

            AnzeigeUpdate();
        }
    }
}
