/*
 * A small user control that previews one line style. It hosts a VectorDraw control that is
 * disabled in the designer code, so it accepts no input. When the control loads, it sets up that
 * control's document, draws a horizontal line with the stored type, weight and optional colour,
 * and zooms to fit. Aktualisieren then restyles the same line and redraws it. Aktualisieren relies
 * on Load having run first, because the document and line are assigned there. Rand flips a flag
 * and turns the background yellow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.Constants;
using VectorDraw.Geometry;
using VectorDraw.Professional;

namespace ZendeTra
{
    public class UC_Linie : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The style fields are set by the constructors and applied in Load; Aktualisieren
        /// overwrites them later.
        /// </summary>
        internal vdLineType m_Linientyp;
        internal VdConstLineWeight m_LinienStaerke;
        /// <summary>
        /// Stays null when the two-argument constructor is used, and then Load keeps the line's
        /// default pen colour.
        /// </summary>
        internal vdColor m_LinienFarbe;
        /// <summary>
        /// Assigned only in Load; before that, Aktualisieren would dereference null.
        /// </summary>
        internal vdLine tempLinie;
        internal vdDocument Dokument;
        internal bool m_Rand = false;

        private VectorDraw.Professional.Control.VectorDrawBaseControl vdBaseControl1;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves all style fields at their defaults, so Load draws the line with a null line type
        /// and the zero line weight.
        /// </summary>
        public UC_Linie()
        {
            // Dieser Aufruf ist für Windows Form-Designer erforderlich.
            InitializeComponent();
        }

        public UC_Linie(vdLineType Linientyp, VdConstLineWeight LinienStaerke, vdColor LinienFarbe)
        {
            // Dieser Aufruf ist für Windows Form-Designer erforderlich.
            InitializeComponent();
            m_Linientyp = Linientyp;
            m_LinienStaerke = LinienStaerke;
            m_LinienFarbe = LinienFarbe;
        }

        public UC_Linie(vdLineType Linientyp, VdConstLineWeight LinienStaerke)
        {
            // Dieser Aufruf ist für Windows Form-Designer erforderlich.
            InitializeComponent();
            m_Linientyp = Linientyp;
            m_LinienStaerke = LinienStaerke;
        }

        private void UC_Linie_Load(object sender, EventArgs e)
        {
            Dokument = vdBaseControl1.ActiveDocument;
            Dokument.Palette.Background = System.Drawing.Color.White;
            Dokument.ShowUCSAxis = false;
            Dokument.GlobalRenderProperties.ShowCursor = false;
            // Locks the first layer of the preview document.
            Dokument.Layers[0].Lock = true;
            // A 15-unit line from the origin along the x axis; its length only matters relative to
            // the zoom below.
            tempLinie = new vdLine(Dokument, new gPoint(), new gPoint(15, 0));
            Dokument.Model.Entities.AddItem(tempLinie);
            tempLinie.LineType = m_Linientyp;
            tempLinie.LineWeight = m_LinienStaerke;
            // Checked because the two-argument constructor never assigns a colour.
            if (m_LinienFarbe != null)
            {
                tempLinie.PenColor = m_LinienFarbe;
            }
            // Update and Invalidate apply the new properties to the line before the view is
            // fitted.
            tempLinie.Update();
            tempLinie.Invalidate();
            // Zooms to the drawing extents, so the 15-unit line fills the small control whatever
            // its size.
            Dokument.CommandAction.Zoom("E", 0, 0);
        }

        /// <summary>
        /// Unlike Load, this assigns PenColor even when LinienFarbe is null.
        /// </summary>
        public void Aktualisieren(vdLineType Linientyp, VdConstLineWeight LinienStaerke, vdColor LinienFarbe)
        {
            m_Linientyp = Linientyp;
            m_LinienStaerke = LinienStaerke;
            m_LinienFarbe = LinienFarbe;
            tempLinie.LineType = Linientyp;
            tempLinie.LineWeight = LinienStaerke;
            tempLinie.PenColor = LinienFarbe;
            this.tempLinie.Update();
            tempLinie.Invalidate();
            // Forces the whole view to repaint so the changed style shows at once.
            Dokument.Redraw(true);
        }

        public void Rand()
        {
            // The background is set to yellow on every call, whatever value the flag takes next.
            m_Rand = !m_Rand;
            Dokument.Palette.Background = System.Drawing.Color.Yellow;
        }



        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose still runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.vdBaseControl1 = new VectorDraw.Professional.Control.VectorDrawBaseControl();
            this.SuspendLayout();
            // 
            // vdBaseControl1
            // 
            this.vdBaseControl1.AccessibleRole = System.Windows.Forms.AccessibleRole.Pane;
            this.vdBaseControl1.AllowDrop = true;
            this.vdBaseControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vdBaseControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.vdBaseControl1.DisableVdrawDxf = false;
            this.vdBaseControl1.EnableAutoGripOn = true;
            this.vdBaseControl1.Enabled = false;
            this.vdBaseControl1.Location = new System.Drawing.Point(0, 0);
            this.vdBaseControl1.Name = "vdBaseControl1";
            this.vdBaseControl1.Size = new System.Drawing.Size(230, 50);
            this.vdBaseControl1.TabIndex = 4;
            // 
            // UC_Linie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vdBaseControl1);
            this.Name = "UC_Linie";
            this.Size = new System.Drawing.Size(230, 50);
            this.Load += new System.EventHandler(this.UC_Linie_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
