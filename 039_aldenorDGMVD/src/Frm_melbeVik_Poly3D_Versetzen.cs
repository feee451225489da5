/*
 * Dialog for editing the settings of a 3D polyline offset. It works on one of two parameter
 * objects, chosen by the constructor the caller uses. Each constructor copies that object's values
 * into the controls and records the mode in m_bDoOffsetParameter. The OK handler reads that flag
 * and writes the controls back into the same object, so the caller sees the edits through
 * BoeschParameter or OffsetParameter after ShowDialog returns OK. The color field is a palette
 * index of the document held by m_clDgm, and it is kept in step with the color button's
 * background.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using aldenor.VDRAW;
using aldenor.DGM;
using aldenor.DGM_VD.Properties;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Dialogs;
namespace aldenor.DGM_VD
{
	/// <summary>
	/// Summary description for Frm_melbeVik_Poly3D_Versetzen.
	/// </summary>
	public class Frm_melbeVik_Poly3D_Versetzen : System.Windows.Forms.Form
	{
		#region private Members
		/// <summary>
		/// Only one of m_clParameter and m_clOffsetParameter is assigned, by whichever constructor
		/// ran; the other stays null.
		/// </summary>
		private aldenor.DGM.CL_melbeVik_BoeschParameter	m_clParameter;
		private CL_aldenorPolyOffsetParameter   m_clOffsetParameter;
		/// <summary>
		/// Its document's palette is used to convert between color index and screen color in the
		/// color functions.
		/// </summary>
		private VectorDrawDgmLoader				m_clDgm;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.NumericUpDown NUD_Distance;
		private System.Windows.Forms.NumericUpDown NUD_PointDist;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox ChkB_DrawTempPoly;
		private System.Windows.Forms.CheckBox ChkB_DrawHelpLines;
		private System.Windows.Forms.CheckBox ChkB_Links;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button BUT_Help;
		private System.Windows.Forms.Button BUT_Cancel;
		private System.Windows.Forms.Button BUT_Ok;
		private System.Windows.Forms.TextBox EDT_Layer;
		private System.Windows.Forms.NumericUpDown NUD_Color;
		private System.Windows.Forms.Button BUT_Color;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown NUD_DistanceVertical;
        /// <summary>
        /// True when the form edits m_clOffsetParameter; BUT_Ok_Click uses it to decide which
        /// object to fill.
        /// </summary>
        private bool m_bDoOffsetParameter;
		private System.Windows.Forms.RadioButton RB_Ausduennen_3D;
		private System.Windows.Forms.RadioButton RB_Ausduennen_2D;
		private System.Windows.Forms.RadioButton RB_Ausduennen_None;
		private System.Windows.Forms.Label LBL_Ausduennen;
		private System.Windows.Forms.CheckBox ChkB_Generalisieren;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// constructor for slope parameters
		/// </summary>
		public Frm_melbeVik_Poly3D_Versetzen(aldenor.DGM_VD.VectorDrawDgmLoader clDgm, aldenor.DGM.CL_melbeVik_BoeschParameter clParameter)
		{
			//Required for Windows Form Designer support
			InitializeComponent();
            
			// m_clDgm must be assigned before NUD_Color.Value is set below, because that
			// assignment can raise NUD_Color_ValueChanged, which reads the document palette.
			m_clParameter		= clParameter;
			m_clDgm				= clDgm;
            m_bDoOffsetParameter = false;

			// NumericUpDown throws ArgumentOutOfRangeException for values outside its range, so a
			// stored width below 0.001 or above 1000 makes the constructor fail here.
			NUD_Distance.Value      = (decimal)m_clParameter.m_dBreite;
			// This mode has no vertical offset; the control keeps its designer value and is not
			// read back on OK.
			NUD_DistanceVertical.Enabled = false;
			NUD_PointDist.Value     = (decimal)m_clParameter.m_dStep;
			
            ChkB_Links.Checked       = m_clParameter.m_bDoLinksVomPolygon;
            ChkB_DrawHelpLines.Checked = m_clParameter.m_bPlotHilfslinien;
			ChkB_DrawTempPoly.Checked = m_clParameter.m_bPlotPolygon;
			EDT_Layer.Text          = m_clParameter.m_csLayer;	

			NUD_Color.Value         = (decimal)m_clParameter.m_nFarbe;
			// Called directly because ValueChanged fires only on a change: with a stored color of
			// 3, equal to the designer default, the button would otherwise keep its default
			// background.
			NUD_ColorChanged(BUT_Color, NUD_Color);
			// Generalising and thinning belong only to offset parameters, so their controls are
			// hidden in this mode.
			ChkB_Generalisieren.Visible = false;
			LBL_Ausduennen.Visible = false;
			RB_Ausduennen_None.Visible = false;
			RB_Ausduennen_2D.Visible = false;
			RB_Ausduennen_3D.Visible = false;	
		}
		
		/// <summary>
		/// constructor for offset parameters
		/// </summary>
        public Frm_melbeVik_Poly3D_Versetzen(aldenor.DGM_VD.VectorDrawDgmLoader clDgm, aldenor.VDRAW.CL_aldenorPolyOffsetParameter clParameter)
        {
            //Required for Windows Form Designer support
            InitializeComponent();

            m_clOffsetParameter = clParameter;
            m_clDgm = clDgm;
            m_bDoOffsetParameter = true;

            // The vertical offset accepts -1000 to 1000, while the horizontal one must lie between
            // 0.001 and 1000.
            NUD_Distance.Value      = (decimal)m_clOffsetParameter.m_dHorizDist;
            NUD_DistanceVertical.Value = (decimal)m_clOffsetParameter.m_dVertDist;
            NUD_PointDist.Value     = (decimal)m_clOffsetParameter.m_dStep;
			
            ChkB_Links.Checked      = m_clOffsetParameter.m_bDoLinksVomPolygon;
            // Offset parameters hold no drawing flags, so both boxes start cleared; their state is
            // still available through PlotHilfslinien and PlotPolygon.
            ChkB_DrawHelpLines.Checked = false;
            ChkB_DrawTempPoly.Checked = false;
            EDT_Layer.Text          = m_clOffsetParameter.m_csLayer;

            NUD_Color.Value         = (decimal)m_clOffsetParameter.m_nColorIndex;
            NUD_ColorChanged(BUT_Color, NUD_Color);
			
			ChkB_Generalisieren.Visible = true;
			LBL_Ausduennen.Visible = true;
			RB_Ausduennen_None.Visible = true;
			RB_Ausduennen_2D.Visible = true;
			RB_Ausduennen_3D.Visible = true;
			
			ChkB_Generalisieren.Checked = m_clOffsetParameter.m_bGeneralisieren;
			// At most one of these comparisons is true; if the stored value is none of the three,
			// no button starts checked.
			RB_Ausduennen_None.Checked = m_clOffsetParameter.m_eAusduennen == CL_aldenorPolyOffsetParameter.eAusduennen.None;
			RB_Ausduennen_2D.Checked = m_clOffsetParameter.m_eAusduennen == CL_aldenorPolyOffsetParameter.eAusduennen.Do_2D;
			RB_Ausduennen_3D.Checked = m_clOffsetParameter.m_eAusduennen == CL_aldenorPolyOffsetParameter.eAusduennen.Do_3D;
        }

		/// <summary>
		/// Boeschungsparameter
		/// </summary>
		public aldenor.DGM.CL_melbeVik_BoeschParameter BoeschParameter
		{
			// Null when the form was built with offset parameters.
			get
			{
				return m_clParameter;
			}
		}

        /// <summary>
		/// Versatz Parameter
		/// </summary>
		public CL_aldenorPolyOffsetParameter OffsetParameter
        {
			// Null when the form was built with slope parameters.
			get
			{
				return m_clOffsetParameter;
			}
		}

		/// <summary>
		/// plot Hilfslinien
		/// </summary>
		public bool PlotHilfslinien
		{
			// Read straight from the checkbox, so it reflects the user's choice in either mode,
			// though only slope mode stores it on OK.
			get
			{
				return ChkB_DrawHelpLines.Checked;
			}
		}

		/// <summary>
		/// plot Ergebnispolygon
		/// </summary>
		public bool PlotPolygon
		{
			get
			{
				return ChkB_DrawTempPoly.Checked;
			}
		}

		#region button events
		private void BUT_Ok_Click(object sender, System.EventArgs e)
		{
            if (m_bDoOffsetParameter)
            {
                // Offset mode stores both distances, the thinning choice and the generalise flag,
                // but not the two drawing flags.
                m_clOffsetParameter.m_dHorizDist = (double)NUD_Distance.Value;
                m_clOffsetParameter.m_dVertDist = (double)NUD_DistanceVertical.Value;
                m_clOffsetParameter.m_dStep = (double)NUD_PointDist.Value;
			
                m_clOffsetParameter.m_bDoLinksVomPolygon = ChkB_Links.Checked;
                // Blanks around the layer name are removed; an empty box yields an empty name.
                m_clOffsetParameter.m_csLayer = EDT_Layer.Text.Trim();
                m_clOffsetParameter.m_nColorIndex = (int)NUD_Color.Value;
				m_clOffsetParameter.m_bGeneralisieren = ChkB_Generalisieren.Checked;
				// Tested in the order None, then 2D, else 3D, so if no button is selected the
				// value saved is Do_3D.
				m_clOffsetParameter.m_eAusduennen  = RB_Ausduennen_None.Checked ? CL_aldenorPolyOffsetParameter.eAusduennen.None :
					 RB_Ausduennen_2D.Checked ? CL_aldenorPolyOffsetParameter.eAusduennen.Do_2D :
					 CL_aldenorPolyOffsetParameter.eAusduennen.Do_3D;
            }
            else
            {
                m_clParameter.m_dBreite = (double)NUD_Distance.Value;
		        m_clParameter.m_dStep   = (double)NUD_PointDist.Value;

		        m_clParameter.m_bDoLinksVomPolygon = ChkB_Links.Checked;
		        m_clParameter.m_bPlotHilfslinien   = ChkB_DrawHelpLines.Checked;
		        m_clParameter.m_bPlotPolygon       = ChkB_DrawTempPoly.Checked;
		        m_clParameter.m_csLayer            = EDT_Layer.Text.Trim();
		        m_clParameter.m_nFarbe               = (int)NUD_Color.Value;
            }
			// The parameter objects are changed only on this path, so callers should read them
			// only after an OK result.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void BUT_Cancel_Click(object sender, System.EventArgs e)
		{
			// Nothing is written back, so the parameter object keeps the values it had when the
			// form opened.
			DialogResult = System.Windows.Forms.DialogResult.Cancel ;
			Close();
		}

		private void BUT_Help_Click(object sender, System.EventArgs e)
		{
			// Opens a fixed topic of the application help file.
			Help.ShowHelp(this, CL_melbeVik_App.HelpFile, HelpNavigator.Topic, dorvoVioRes.IDH_HLP_33515);
		}
		#endregion

		#region color functions
		/// <summary>
		/// Starts the color dialog from the button's current screen color, matched against the
		/// document palette; on OK the button takes the chosen color. Writing the index into
		/// NUD_Color afterwards raises NUD_Color_ValueChanged when the index differs, which
		/// recomputes the button color from the index.
		/// </summary>
		private void SelectColor(System.Windows.Forms.Button BUT_Color, System.Windows.Forms.NumericUpDown NUD_Color)
		{
			vdColor color = new vdColor();
			color.Palette = m_clDgm.m_clVdDocument.Palette;
			color.SystemColor = BUT_Color.BackColor;
			frmColor frm = new frmColor(color);
			frm.ShowDialog(this);
			if(frm.DialogResult == DialogResult.OK)
				BUT_Color.BackColor  = color.SystemColor;
			NUD_Color.Value = color.ColorIndex;
		}

		/// <summary>
		/// Converts in the other direction from SelectColor: the index in the box, 0 to 256, is
		/// cast to short and looked up in the document palette to color the button.
		/// </summary>
		private void NUD_ColorChanged(System.Windows.Forms.Button BUT_Color, System.Windows.Forms.NumericUpDown NUD_Color)
		{
			vdColor vdCol	 = new vdColor();
			vdCol.Palette	 = m_clDgm.m_clVdDocument.Palette;
			vdCol.ColorIndex = (short)NUD_Color.Value;
			BUT_Color.BackColor   = vdCol.SystemColor;
		}
		private void BUT_Color_Click(object sender, System.EventArgs e)
		{
			SelectColor(BUT_Color, NUD_Color);
		}

		private void NUD_Color_ValueChanged(object sender, System.EventArgs e)
		{
			NUD_ColorChanged(BUT_Color, NUD_Color);
		}
		#endregion

		#region dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing is true when called through Dispose(); the base call then also releases
			// the form's controls.
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.NUD_DistanceVertical = new System.Windows.Forms.NumericUpDown();
			this.NUD_Distance = new System.Windows.Forms.NumericUpDown();
			this.NUD_PointDist = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.ChkB_DrawTempPoly = new System.Windows.Forms.CheckBox();
			this.ChkB_DrawHelpLines = new System.Windows.Forms.CheckBox();
			this.ChkB_Links = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.BUT_Help = new System.Windows.Forms.Button();
			this.BUT_Cancel = new System.Windows.Forms.Button();
			this.BUT_Ok = new System.Windows.Forms.Button();
			this.EDT_Layer = new System.Windows.Forms.TextBox();
			this.NUD_Color = new System.Windows.Forms.NumericUpDown();
			this.BUT_Color = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.LBL_Ausduennen = new System.Windows.Forms.Label();
			this.RB_Ausduennen_None = new System.Windows.Forms.RadioButton();
			this.RB_Ausduennen_2D = new System.Windows.Forms.RadioButton();
			this.RB_Ausduennen_3D = new System.Windows.Forms.RadioButton();
			this.ChkB_Generalisieren = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_DistanceVertical)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Distance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_PointDist)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Color)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ChkB_Generalisieren);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.NUD_DistanceVertical);
			this.groupBox1.Controls.Add(this.NUD_Distance);
			this.groupBox1.Controls.Add(this.NUD_PointDist);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(200, 132);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 47);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(73, 13);
			this.label4.TabIndex = 5;
			this.label4.Text = "vert. Abstand:";
			// 
			// NUD_DistanceVertical
			// 
			this.NUD_DistanceVertical.DecimalPlaces = 3;
			this.NUD_DistanceVertical.Location = new System.Drawing.Point(116, 45);
			this.NUD_DistanceVertical.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.NUD_DistanceVertical.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.NUD_DistanceVertical.Name = "NUD_DistanceVertical";
			this.NUD_DistanceVertical.Size = new System.Drawing.Size(78, 20);
			this.NUD_DistanceVertical.TabIndex = 4;
			this.NUD_DistanceVertical.Value = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			// 
			// NUD_Distance
			// 
			this.NUD_Distance.DecimalPlaces = 3;
			this.NUD_Distance.Location = new System.Drawing.Point(116, 19);
			this.NUD_Distance.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.NUD_Distance.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			this.NUD_Distance.Name = "NUD_Distance";
			this.NUD_Distance.Size = new System.Drawing.Size(78, 20);
			this.NUD_Distance.TabIndex = 3;
			this.NUD_Distance.Value = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			// 
			// NUD_PointDist
			// 
			this.NUD_PointDist.DecimalPlaces = 2;
			this.NUD_PointDist.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.NUD_PointDist.Location = new System.Drawing.Point(116, 71);
			this.NUD_PointDist.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.NUD_PointDist.Name = "NUD_PointDist";
			this.NUD_PointDist.Size = new System.Drawing.Size(78, 20);
			this.NUD_PointDist.TabIndex = 2;
			this.NUD_PointDist.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 73);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(101, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "max. Punktabstand:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "horiz. Abstand:";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.RB_Ausduennen_3D);
			this.groupBox2.Controls.Add(this.RB_Ausduennen_2D);
			this.groupBox2.Controls.Add(this.RB_Ausduennen_None);
			this.groupBox2.Controls.Add(this.LBL_Ausduennen);
			this.groupBox2.Controls.Add(this.ChkB_DrawTempPoly);
			this.groupBox2.Controls.Add(this.ChkB_DrawHelpLines);
			this.groupBox2.Controls.Add(this.ChkB_Links);
			this.groupBox2.Location = new System.Drawing.Point(218, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(184, 132);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			// 
			// ChkB_DrawTempPoly
			// 
			this.ChkB_DrawTempPoly.AutoSize = true;
			this.ChkB_DrawTempPoly.Location = new System.Drawing.Point(6, 63);
			this.ChkB_DrawTempPoly.Name = "ChkB_DrawTempPoly";
			this.ChkB_DrawTempPoly.Size = new System.Drawing.Size(166, 17);
			this.ChkB_DrawTempPoly.TabIndex = 2;
			this.ChkB_DrawTempPoly.Text = "verdichtete Polylinie zeichnen";
			this.ChkB_DrawTempPoly.UseVisualStyleBackColor = true;
			// 
			// ChkB_DrawHelpLines
			// 
			this.ChkB_DrawHelpLines.AutoSize = true;
			this.ChkB_DrawHelpLines.Location = new System.Drawing.Point(6, 40);
			this.ChkB_DrawHelpLines.Name = "ChkB_DrawHelpLines";
			this.ChkB_DrawHelpLines.Size = new System.Drawing.Size(116, 17);
			this.ChkB_DrawHelpLines.TabIndex = 1;
			this.ChkB_DrawHelpLines.Text = "Hilfslinien zeichnen";
			this.ChkB_DrawHelpLines.UseVisualStyleBackColor = true;
			// 
			// ChkB_Links
			// 
			this.ChkB_Links.AutoSize = true;
			this.ChkB_Links.Location = new System.Drawing.Point(6, 17);
			this.ChkB_Links.Name = "ChkB_Links";
			this.ChkB_Links.Size = new System.Drawing.Size(111, 17);
			this.ChkB_Links.TabIndex = 0;
			this.ChkB_Links.Text = "links vom Polygon";
			this.ChkB_Links.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(18, 164);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(36, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Layer:";
			// 
			// BUT_Help
			// 
			this.BUT_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BUT_Help.Location = new System.Drawing.Point(335, 225);
			this.BUT_Help.Name = "BUT_Help";
			this.BUT_Help.Size = new System.Drawing.Size(75, 23);
			this.BUT_Help.TabIndex = 12;
			this.BUT_Help.Text = "Hilfe";
			this.BUT_Help.UseVisualStyleBackColor = true;
			this.BUT_Help.Click += new System.EventHandler(this.BUT_Help_Click);
			// 
			// BUT_Cancel
			// 
			this.BUT_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BUT_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BUT_Cancel.Location = new System.Drawing.Point(252, 225);
			this.BUT_Cancel.Name = "BUT_Cancel";
			this.BUT_Cancel.Size = new System.Drawing.Size(75, 23);
			this.BUT_Cancel.TabIndex = 11;
			this.BUT_Cancel.Text = "Abbrechen";
			this.BUT_Cancel.UseVisualStyleBackColor = true;
			this.BUT_Cancel.Click += new System.EventHandler(this.BUT_Cancel_Click);
			// 
			// BUT_Ok
			// 
			this.BUT_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BUT_Ok.Location = new System.Drawing.Point(166, 225);
			this.BUT_Ok.Name = "BUT_Ok";
			this.BUT_Ok.Size = new System.Drawing.Size(75, 23);
			this.BUT_Ok.TabIndex = 10;
			this.BUT_Ok.Text = "OK";
			this.BUT_Ok.UseVisualStyleBackColor = true;
			this.BUT_Ok.Click += new System.EventHandler(this.BUT_Ok_Click);
			// 
			// EDT_Layer
			// 
			this.EDT_Layer.Location = new System.Drawing.Point(60, 161);
			this.EDT_Layer.Name = "EDT_Layer";
			this.EDT_Layer.Size = new System.Drawing.Size(342, 20);
			this.EDT_Layer.TabIndex = 13;
			// 
			// NUD_Color
			// 
			this.NUD_Color.Location = new System.Drawing.Point(60, 187);
			this.NUD_Color.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
			this.NUD_Color.Name = "NUD_Color";
			this.NUD_Color.Size = new System.Drawing.Size(52, 20);
			this.NUD_Color.TabIndex = 57;
			this.NUD_Color.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.NUD_Color.ValueChanged += new System.EventHandler(this.NUD_Color_ValueChanged);
			// 
			// BUT_Color
			// 
			this.BUT_Color.Location = new System.Drawing.Point(118, 187);
			this.BUT_Color.Name = "BUT_Color";
			this.BUT_Color.Size = new System.Drawing.Size(37, 20);
			this.BUT_Color.TabIndex = 56;
			this.BUT_Color.Text = "?";
			this.BUT_Color.UseVisualStyleBackColor = true;
			this.BUT_Color.Click += new System.EventHandler(this.BUT_Color_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(17, 191);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(37, 13);
			this.label6.TabIndex = 55;
			this.label6.Text = "Farbe:";
			// 
			// LBL_Ausduennen
			// 
			this.LBL_Ausduennen.AutoSize = true;
			this.LBL_Ausduennen.Location = new System.Drawing.Point(6, 89);
			this.LBL_Ausduennen.Name = "LBL_Ausduennen";
			this.LBL_Ausduennen.Size = new System.Drawing.Size(148, 13);
			this.LBL_Ausduennen.TabIndex = 3;
			this.LBL_Ausduennen.Text = "Ergebnis-Polygon ausdünnen:";
			// 
			// RB_Ausduennen_None
			// 
			this.RB_Ausduennen_None.AutoSize = true;
			this.RB_Ausduennen_None.Location = new System.Drawing.Point(24, 105);
			this.RB_Ausduennen_None.Name = "RB_Ausduennen_None";
			this.RB_Ausduennen_None.Size = new System.Drawing.Size(45, 17);
			this.RB_Ausduennen_None.TabIndex = 4;
			this.RB_Ausduennen_None.TabStop = true;
			this.RB_Ausduennen_None.Text = "nein";
			this.RB_Ausduennen_None.UseVisualStyleBackColor = true;
			// 
			// RB_Ausduennen_2D
			// 
			this.RB_Ausduennen_2D.AutoSize = true;
			this.RB_Ausduennen_2D.Location = new System.Drawing.Point(75, 105);
			this.RB_Ausduennen_2D.Name = "RB_Ausduennen_2D";
			this.RB_Ausduennen_2D.Size = new System.Drawing.Size(39, 17);
			this.RB_Ausduennen_2D.TabIndex = 5;
			this.RB_Ausduennen_2D.TabStop = true;
			this.RB_Ausduennen_2D.Text = "2D";
			this.RB_Ausduennen_2D.UseVisualStyleBackColor = true;
			// 
			// RB_Ausduennen_3D
			// 
			this.RB_Ausduennen_3D.AutoSize = true;
			this.RB_Ausduennen_3D.Location = new System.Drawing.Point(120, 105);
			this.RB_Ausduennen_3D.Name = "RB_Ausduennen_3D";
			this.RB_Ausduennen_3D.Size = new System.Drawing.Size(39, 17);
			this.RB_Ausduennen_3D.TabIndex = 6;
			this.RB_Ausduennen_3D.TabStop = true;
			this.RB_Ausduennen_3D.Text = "3D";
			this.RB_Ausduennen_3D.UseVisualStyleBackColor = true;
			// 
			// ChkB_Generalisieren
			// 
			this.ChkB_Generalisieren.AutoSize = true;
			this.ChkB_Generalisieren.Location = new System.Drawing.Point(9, 97);
			this.ChkB_Generalisieren.Name = "ChkB_Generalisieren";
			this.ChkB_Generalisieren.Size = new System.Drawing.Size(124, 17);
			this.ChkB_Generalisieren.TabIndex = 6;
			this.ChkB_Generalisieren.Text = "vorher generalisieren";
			this.ChkB_Generalisieren.UseVisualStyleBackColor = true;
			// 
			// Frm_melbeVik_Poly3D_Versetzen
			// 
			this.AcceptButton = this.BUT_Ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.BUT_Cancel;
			this.ClientSize = new System.Drawing.Size(422, 260);
			this.Controls.Add(this.NUD_Color);
			this.Controls.Add(this.BUT_Color);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.EDT_Layer);
			this.Controls.Add(this.BUT_Help);
			this.Controls.Add(this.BUT_Cancel);
			this.Controls.Add(this.BUT_Ok);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Frm_melbeVik_Poly3D_Versetzen";
			this.Text = "melbeVik - 3D-Polygon versetzen";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_DistanceVertical)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Distance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_PointDist)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Color)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
