/*
 * Shows a small always-on-top panel of buttons that turn the view of a VectorDraw document in
 * fixed angle steps. Each rotate button reads the active layout's world-to-view matrix, turns it
 * about a point in view space by GradDrehwinkel degrees, writes the result back to the document
 * and redraws; the top-view button instead applies the "VTop" preset. GradDrehwinkel is shared by
 * the step text box and the spin box, and whichever was edited last sets it. The document must be
 * given through the constructor or Plan before any button is clicked. With IstPC true the form
 * switches from a borderless-style touch layout with a draggable header to a compact grid with a
 * normal control box.
 */
#region Using Directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using VectorDraw.Render;
using VectorDraw.Professional.vdFigures;
using System.IO;
#endregion

namespace ZendeTra
{
    public class FRM_Orbit : System.Windows.Forms.Form
    {

        #region Designer generated code

        private TelsaNex.CustomButton BTN_Left;
        private TelsaNex.CustomButton BTN_Right;
        private TelsaNex.CustomButton BTN_Down;
        private TelsaNex.CustomButton BTN_Top;
        private TelsaNex.CustomButton BTN_Up;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox PIC_Kugel;
        private System.Windows.Forms.Label LBL_Kopf;
        private System.Windows.Forms.Panel PNL_Buttons;
        private TelsaNex.CustomButton BTN_TurnLeft;
        private TelsaNex.CustomButton BTN_TurnRight;
        private System.Windows.Forms.NumericUpDown NUM_UPDO_Step;
        private System.Windows.Forms.Panel PNL_Unten;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TXT_Schrittwinkel;
        private System.Windows.Forms.Label LBL_Schrittwinkel;
        /// <summary>
        /// Owns toolTip1, so disposing the container also disposes the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handler names are crossed relative to button names: BTN_Left runs BTN_Right_Click,
        /// BTN_Right runs BTN_Left_Click, BTN_Down runs BTN_Up_Click and BTN_Up runs
        /// BTN_Down_Click, so renaming or rewiring one side reverses that button's turn direction.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.PNL_Buttons = new System.Windows.Forms.Panel();
            this.BTN_TurnLeft = new TelsaNex.CustomButton();
            this.BTN_TurnRight = new TelsaNex.CustomButton();
            this.BTN_Left = new TelsaNex.CustomButton();
            this.BTN_Right = new TelsaNex.CustomButton();
            this.BTN_Down = new TelsaNex.CustomButton();
            this.BTN_Top = new TelsaNex.CustomButton();
            this.BTN_Up = new TelsaNex.CustomButton();
            this.NUM_UPDO_Step = new System.Windows.Forms.NumericUpDown();
            this.PIC_Kugel = new System.Windows.Forms.PictureBox();
            this.PNL_Unten = new System.Windows.Forms.Panel();
            this.TXT_Schrittwinkel = new System.Windows.Forms.TextBox();
            this.LBL_Schrittwinkel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.PNL_Buttons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUM_UPDO_Step)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).BeginInit();
            this.PNL_Unten.SuspendLayout();
            this.SuspendLayout();
            // 
            // LBL_Kopf
            // 
            this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
            this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
            this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
            this.LBL_Kopf.Name = "LBL_Kopf";
            this.LBL_Kopf.Size = new System.Drawing.Size(214, 50);
            this.LBL_Kopf.TabIndex = 180;
            this.LBL_Kopf.Text = "Orbit";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // PNL_Buttons
            // 
            this.PNL_Buttons.Controls.Add(this.BTN_TurnLeft);
            this.PNL_Buttons.Controls.Add(this.BTN_TurnRight);
            this.PNL_Buttons.Controls.Add(this.BTN_Left);
            this.PNL_Buttons.Controls.Add(this.BTN_Right);
            this.PNL_Buttons.Controls.Add(this.BTN_Down);
            this.PNL_Buttons.Controls.Add(this.BTN_Top);
            this.PNL_Buttons.Controls.Add(this.BTN_Up);
            this.PNL_Buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PNL_Buttons.Location = new System.Drawing.Point(0, 50);
            this.PNL_Buttons.Name = "PNL_Buttons";
            this.PNL_Buttons.Size = new System.Drawing.Size(214, 209);
            this.PNL_Buttons.TabIndex = 182;
            // 
            // BTN_TurnLeft
            // 
            this.BTN_TurnLeft.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_TurnLeft.ActiveBackgroundImage = null;
            this.BTN_TurnLeft.ActiveImageIndex = -1;
            this.BTN_TurnLeft.ActiveText = "";
            this.BTN_TurnLeft.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_TurnLeft.BackgroundImage = ZendeTra.Properties.Resources.TurnLeft;
            this.BTN_TurnLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_TurnLeft.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_TurnLeft.BorderColor = System.Drawing.Color.Black;
            this.BTN_TurnLeft.CornerRadius = 15;
            this.BTN_TurnLeft.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_TurnLeft.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_TurnLeft.DisableImage = true;
            this.BTN_TurnLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_TurnLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_TurnLeft.ImageIndex = 11;
            this.BTN_TurnLeft.Location = new System.Drawing.Point(12, 146);
            this.BTN_TurnLeft.MarkerColor = System.Drawing.Color.Red;
            this.BTN_TurnLeft.Name = "BTN_TurnLeft";
            this.BTN_TurnLeft.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_TurnLeft.Size = new System.Drawing.Size(64, 64);
            this.BTN_TurnLeft.TabIndex = 181;
            this.BTN_TurnLeft.Tag = "VTop";
            this.BTN_TurnLeft.Translate = false;
            this.BTN_TurnLeft.UseVisualStyleBackColor = false;
            this.BTN_TurnLeft.Click += new System.EventHandler(this.BTN_TurnLeft_Click);
            // 
            // BTN_TurnRight
            // 
            this.BTN_TurnRight.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_TurnRight.ActiveBackgroundImage = null;
            this.BTN_TurnRight.ActiveImageIndex = -1;
            this.BTN_TurnRight.ActiveText = "";
            this.BTN_TurnRight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_TurnRight.BackgroundImage = ZendeTra.Properties.Resources.TurnRight;
            this.BTN_TurnRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_TurnRight.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_TurnRight.BorderColor = System.Drawing.Color.Black;
            this.BTN_TurnRight.CornerRadius = 15;
            this.BTN_TurnRight.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_TurnRight.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_TurnRight.DisableImage = true;
            this.BTN_TurnRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_TurnRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_TurnRight.ImageIndex = 11;
            this.BTN_TurnRight.Location = new System.Drawing.Point(152, 146);
            this.BTN_TurnRight.MarkerColor = System.Drawing.Color.Red;
            this.BTN_TurnRight.Name = "BTN_TurnRight";
            this.BTN_TurnRight.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_TurnRight.Size = new System.Drawing.Size(64, 64);
            this.BTN_TurnRight.TabIndex = 180;
            this.BTN_TurnRight.Tag = "VTop";
            this.BTN_TurnRight.Translate = false;
            this.BTN_TurnRight.UseVisualStyleBackColor = false;
            this.BTN_TurnRight.Click += new System.EventHandler(this.BTN_TurnRight_Click);
            // 
            // BTN_Left
            // 
            this.BTN_Left.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Left.ActiveBackgroundImage = null;
            this.BTN_Left.ActiveImageIndex = -1;
            this.BTN_Left.ActiveText = "";
            this.BTN_Left.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Left.BackgroundImage = ZendeTra.Properties.Resources.arrow_left;
            this.BTN_Left.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_Left.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Left.BorderColor = System.Drawing.Color.Black;
            this.BTN_Left.CornerRadius = 15;
            this.BTN_Left.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Left.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Left.DisableImage = true;
            this.BTN_Left.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Left.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Left.ImageIndex = 11;
            this.BTN_Left.Location = new System.Drawing.Point(12, 76);
            this.BTN_Left.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Left.Name = "BTN_Left";
            this.BTN_Left.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_Left.Size = new System.Drawing.Size(64, 64);
            this.BTN_Left.TabIndex = 179;
            this.BTN_Left.Tag = "VTop";
            this.BTN_Left.Translate = false;
            this.BTN_Left.UseVisualStyleBackColor = false;
            this.BTN_Left.Click += new System.EventHandler(this.BTN_Right_Click);
            // 
            // BTN_Right
            // 
            this.BTN_Right.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Right.ActiveBackgroundImage = null;
            this.BTN_Right.ActiveImageIndex = -1;
            this.BTN_Right.ActiveText = "";
            this.BTN_Right.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Right.BackgroundImage = ZendeTra.Properties.Resources.arrow_right;
            this.BTN_Right.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_Right.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Right.BorderColor = System.Drawing.Color.Black;
            this.BTN_Right.CornerRadius = 15;
            this.BTN_Right.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Right.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Right.DisableImage = true;
            this.BTN_Right.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Right.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Right.ImageIndex = 11;
            this.BTN_Right.Location = new System.Drawing.Point(152, 76);
            this.BTN_Right.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Right.Name = "BTN_Right";
            this.BTN_Right.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_Right.Size = new System.Drawing.Size(64, 64);
            this.BTN_Right.TabIndex = 178;
            this.BTN_Right.Tag = "VTop";
            this.BTN_Right.Translate = false;
            this.BTN_Right.UseVisualStyleBackColor = false;
            this.BTN_Right.Click += new System.EventHandler(this.BTN_Left_Click);
            // 
            // BTN_Down
            // 
            this.BTN_Down.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Down.ActiveBackgroundImage = null;
            this.BTN_Down.ActiveImageIndex = -1;
            this.BTN_Down.ActiveText = "";
            this.BTN_Down.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Down.BackgroundImage = ZendeTra.Properties.Resources.arrow_down;
            this.BTN_Down.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_Down.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Down.BorderColor = System.Drawing.Color.Black;
            this.BTN_Down.CornerRadius = 15;
            this.BTN_Down.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Down.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Down.DisableImage = true;
            this.BTN_Down.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Down.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Down.ImageIndex = 11;
            this.BTN_Down.Location = new System.Drawing.Point(82, 146);
            this.BTN_Down.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Down.Name = "BTN_Down";
            this.BTN_Down.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_Down.Size = new System.Drawing.Size(64, 64);
            this.BTN_Down.TabIndex = 177;
            this.BTN_Down.Tag = "VTop";
            this.BTN_Down.Translate = false;
            this.BTN_Down.UseVisualStyleBackColor = false;
            this.BTN_Down.Click += new System.EventHandler(this.BTN_Up_Click);
            // 
            // BTN_Top
            // 
            this.BTN_Top.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Top.ActiveBackgroundImage = null;
            this.BTN_Top.ActiveImageIndex = -1;
            this.BTN_Top.ActiveText = "";
            this.BTN_Top.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Top.BackgroundImage = ZendeTra.Properties.Resources.TopView;
            this.BTN_Top.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_Top.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Top.BorderColor = System.Drawing.Color.Black;
            this.BTN_Top.CornerRadius = 15;
            this.BTN_Top.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Top.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Top.DisableImage = true;
            this.BTN_Top.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Top.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Top.ImageIndex = 11;
            this.BTN_Top.Location = new System.Drawing.Point(82, 76);
            this.BTN_Top.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Top.Name = "BTN_Top";
            this.BTN_Top.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_Top.Size = new System.Drawing.Size(64, 64);
            this.BTN_Top.TabIndex = 176;
            this.BTN_Top.Tag = "VTop";
            this.BTN_Top.Translate = false;
            this.BTN_Top.UseVisualStyleBackColor = false;
            this.BTN_Top.Click += new System.EventHandler(this.BTN_Top_Click);
            // 
            // BTN_Up
            // 
            this.BTN_Up.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Up.ActiveBackgroundImage = null;
            this.BTN_Up.ActiveImageIndex = -1;
            this.BTN_Up.ActiveText = "";
            this.BTN_Up.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Up.BackgroundImage = ZendeTra.Properties.Resources.arrow_up;
            this.BTN_Up.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_Up.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Up.BorderColor = System.Drawing.Color.Black;
            this.BTN_Up.CornerRadius = 15;
            this.BTN_Up.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Up.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Up.DisableImage = true;
            this.BTN_Up.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Up.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Up.ImageIndex = 11;
            this.BTN_Up.Location = new System.Drawing.Point(82, 6);
            this.BTN_Up.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Up.Name = "BTN_Up";
            this.BTN_Up.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_Up.Size = new System.Drawing.Size(64, 64);
            this.BTN_Up.TabIndex = 175;
            this.BTN_Up.Tag = "VTop";
            this.BTN_Up.Translate = false;
            this.BTN_Up.UseVisualStyleBackColor = false;
            this.BTN_Up.Click += new System.EventHandler(this.BTN_Down_Click);
            // 
            // NUM_UPDO_Step
            // 
            this.NUM_UPDO_Step.Location = new System.Drawing.Point(126, 6);
            this.NUM_UPDO_Step.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
            this.NUM_UPDO_Step.Name = "NUM_UPDO_Step";
            this.NUM_UPDO_Step.Size = new System.Drawing.Size(48, 20);
            this.NUM_UPDO_Step.TabIndex = 182;
            this.NUM_UPDO_Step.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NUM_UPDO_Step.Visible = false;
            this.NUM_UPDO_Step.ValueChanged += new System.EventHandler(this.NUM_UPDO_Drehwinkel_ValueChanged);
            // 
            // PIC_Kugel
            // 
            this.PIC_Kugel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.PIC_Kugel.BackColor = System.Drawing.Color.Black;
            this.PIC_Kugel.BackgroundImage = ZendeTra.Properties.Resources.Cancel1;
            this.PIC_Kugel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PIC_Kugel.Location = new System.Drawing.Point(172, 0);
            this.PIC_Kugel.Name = "PIC_Kugel";
            this.PIC_Kugel.Size = new System.Drawing.Size(50, 50);
            this.PIC_Kugel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_Kugel.TabIndex = 181;
            this.PIC_Kugel.TabStop = false;
            this.PIC_Kugel.Click += new System.EventHandler(this.PIC_Kugel_Click);
            // 
            // PNL_Unten
            // 
            this.PNL_Unten.Controls.Add(this.TXT_Schrittwinkel);
            this.PNL_Unten.Controls.Add(this.LBL_Schrittwinkel);
            this.PNL_Unten.Controls.Add(this.NUM_UPDO_Step);
            this.PNL_Unten.Controls.Add(this.label1);
            this.PNL_Unten.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PNL_Unten.Location = new System.Drawing.Point(0, 259);
            this.PNL_Unten.Name = "PNL_Unten";
            this.PNL_Unten.Size = new System.Drawing.Size(214, 34);
            this.PNL_Unten.TabIndex = 183;
            // 
            // TXT_Schrittwinkel
            // 
            this.TXT_Schrittwinkel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Schrittwinkel.Location = new System.Drawing.Point(126, 3);
            this.TXT_Schrittwinkel.Name = "TXT_Schrittwinkel";
            this.TXT_Schrittwinkel.Size = new System.Drawing.Size(48, 29);
            this.TXT_Schrittwinkel.TabIndex = 184;
            this.TXT_Schrittwinkel.TextChanged += new System.EventHandler(this.TXT_Schrittwinkel_TextChanged);
            // 
            // LBL_Schrittwinkel
            // 
            this.LBL_Schrittwinkel.AutoSize = true;
            this.LBL_Schrittwinkel.BackColor = System.Drawing.SystemColors.Control;
            this.LBL_Schrittwinkel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Schrittwinkel.Location = new System.Drawing.Point(6, 5);
            this.LBL_Schrittwinkel.Name = "LBL_Schrittwinkel";
            this.LBL_Schrittwinkel.Size = new System.Drawing.Size(114, 24);
            this.LBL_Schrittwinkel.TabIndex = 183;
            this.LBL_Schrittwinkel.Text = "Schrittwinkel";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(173, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 29);
            this.label1.TabIndex = 185;
            this.label1.Text = "°";
            // 
            // FRM_Orbit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(214, 293);
            this.ControlBox = false;
            this.Controls.Add(this.PNL_Buttons);
            this.Controls.Add(this.PNL_Unten);
            this.Controls.Add(this.PIC_Kugel);
            this.Controls.Add(this.LBL_Kopf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FRM_Orbit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FRM_Orbit_FormClosing);
            this.PNL_Buttons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NUM_UPDO_Step)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).EndInit();
            this.PNL_Unten.ResumeLayout(false);
            this.PNL_Unten.PerformLayout();
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// Target of every view change; it is null until the constructor or Plan sets it, and the
        /// click handlers dereference it without a check.
        /// </summary>
        private VectorDraw.Professional.vdObjects.vdDocument m_vdDocument;
        
        public VectorDraw.Professional.vdObjects.vdDocument Plan
        {
            set { m_vdDocument = value; }
        }

        bool m_IstPC = false;
        /// <summary>
        /// Edge length in pixels of each button in the compact layout built by PCAnsicht.
        /// </summary>
        int PCGroesse = 48;
        /// <summary>
        /// Gap in pixels between and around the buttons in the compact layout.
        /// </summary>
        int Abstand = 6;
        /// <summary>
        /// Step angle in degrees used by all six rotate handlers; the default of 10 also seeds both
        /// input controls in the constructor.
        /// </summary>
        double GradDrehwinkel = 10;

        OBMENO_Sprache.FRM_Sprache Uebersetzung = new OBMENO_Sprache.FRM_Sprache();
        /// <summary>
        /// True only between a mouse press and release on LBL_Kopf, so moving the mouse over the
        /// header without pressing does not move the form.
        /// </summary>
        internal bool FensterBewegen = false;
        /// <summary>
        /// Cursor offset inside LBL_Kopf at the moment of the press, subtracted from the screen
        /// cursor position while dragging.
        /// </summary>
        internal System.Drawing.Point MausPosition;


        /// <summary>
        /// Only a true value changes the layout; setting false stores the flag and leaves a layout
        /// that PCAnsicht has already rebuilt in place.
        /// </summary>
        public bool IstPC 
        {
            set
            {
                m_IstPC = value;
                if (m_IstPC)
                {
                    PCAnsicht();
                }
            }
        }
        /// <summary>
        /// Sets the tooltip of BTN_Up, not BTN_Top; BTN_Top's tooltip comes from TTIP_Zurueck.
        /// </summary>
        public string TTIP_Top
        {
            set
            {
                toolTip1.SetToolTip(BTN_Up, value);
            }
        }
        public string TTIP_Left
        {
            set
            {
                toolTip1.SetToolTip(BTN_Left, value);
            }
        }
        public string TTIP_Right
        {
            set
            {
                toolTip1.SetToolTip(BTN_Right, value);
            }
        }
        public string TTIP_Down
        {
            set
            {
                toolTip1.SetToolTip(BTN_Down, value);
            }
        }
        public string TTIP_Zurueck
        {
            set
            {
                toolTip1.SetToolTip(BTN_Top, value);
            }
        }
        public string TTIP_TurnLeft
        {
            set
            {
                toolTip1.SetToolTip(BTN_TurnLeft, value);
            }
        }
        public string TTIP_TurnRight
        {
            set
            {
                toolTip1.SetToolTip(BTN_TurnRight, value);
            }
        }

        /// <summary>
        /// InitializeComponent must run first because the next two lines write to controls it
        /// creates.
        /// </summary>
        public FRM_Orbit()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Assigning the value raises ValueChanged, and setting the text raises TextChanged;
            // both write the same 10 back into GradDrehwinkel.
            NUM_UPDO_Step.Value = (decimal)GradDrehwinkel;
            TXT_Schrittwinkel.Text = GradDrehwinkel.ToString();
        }
        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before PCAnsicht and the
        /// translation calls touch them.
        /// </summary>
        public FRM_Orbit(bool IstPC, vdDocument Plan, string Laendercode) :
            this()
        {
            m_vdDocument = Plan;
            m_IstPC = IstPC;
            if (m_IstPC)
            {
                PCAnsicht();
            }
            // Code, DLLName and ResourceStream are all assigned before the first UebersetzeObjekt
            // call that uses them.
            Uebersetzung.Code = Laendercode;
            Uebersetzung.DLLName = "Controls";
            Uebersetzung.ResourceStream = new System.IO.MemoryStream(ZendeTra.Properties.Resources.aldenorOBMENO_Resources_VD_UserInterface);
            Uebersetzung.UebersetzeObjekt("FRM_Orbit_", LBL_Kopf);
            Uebersetzung.UebersetzeObjekt("FRM_Orbit_", LBL_Schrittwinkel);

            // These replace any tooltip texts set earlier through the TTIP_ properties.
            toolTip1.SetToolTip(this.BTN_Up, Uebersetzung.UebersetzeText("FRM_Orbit_TTIP_BTN_Up"));
            toolTip1.SetToolTip(this.BTN_Left, Uebersetzung.UebersetzeText("FRM_Orbit_TTIP_BTN_Left"));
            toolTip1.SetToolTip(this.BTN_Top, Uebersetzung.UebersetzeText("FRM_Orbit_TTIP_BTN_Top"));
            toolTip1.SetToolTip(this.BTN_Right, Uebersetzung.UebersetzeText("FRM_Orbit_TTIP_BTN_Right"));
            toolTip1.SetToolTip(this.BTN_TurnLeft, Uebersetzung.UebersetzeText("FRM_Orbit_TTIP_BTN_TurnLeft"));
            toolTip1.SetToolTip(this.BTN_Down, Uebersetzung.UebersetzeText("FRM_Orbit_TTIP_BTN_Down"));
            toolTip1.SetToolTip(this.BTN_TurnRight, Uebersetzung.UebersetzeText("FRM_Orbit_TTIP_BTN_TurnRight"));
        }
        #region Ziehen des Formulars mit der Maus
        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            MausPosition = new System.Drawing.Point(e.X, e.Y);
        }

        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen)
            {
                // Places the form so the cursor keeps its pressed offset, for example cursor at
                // screen (400, 300) with offset (20, 10) puts the form at (380, 290).
                this.Location = new System.Drawing.Point(Control.MousePosition.X - MausPosition.X, Control.MousePosition.Y - MausPosition.Y);
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }
        #endregion

        #endregion

        #region Veränderung der Dialogbox für Smartphone oder Tablet

        /// <summary>
        /// Rearranges the seven buttons into a 3 by 3 grid with cell pitch PCGroesse + Abstand =
        /// 54, giving column and row starts 6, 60 and 114 for 48 and 6; the middle column holds
        /// BTN_Up, BTN_Top and BTN_Down. It also swaps the text box for the spin box and shows the
        /// window's own control box in place of the header label and close picture.
        /// </summary>
        private void PCAnsicht()
        {
            Text = "Orbit";
            ControlBox = true;
            LBL_Kopf.Visible = false;
            PIC_Kugel.Visible = false;
            BTN_Up.Size = new Size(PCGroesse, PCGroesse);
            BTN_Up.Location = new System.Drawing.Point(PCGroesse + 2 * Abstand, Abstand);
            BTN_Left.Size = new Size(PCGroesse, PCGroesse);
            BTN_Left.Location = new System.Drawing.Point(Abstand, PCGroesse + 2 * Abstand);
            BTN_Top.Size = new Size(PCGroesse, PCGroesse);
            BTN_Top.Location = new System.Drawing.Point(PCGroesse + 2 * Abstand, PCGroesse + 2 * Abstand);
            BTN_Right.Size = new Size(PCGroesse, PCGroesse);
            BTN_Right.Location = new System.Drawing.Point(2 * (PCGroesse + Abstand) + Abstand, PCGroesse + 2 * Abstand);
            BTN_TurnLeft.Size = new Size(PCGroesse, PCGroesse);
            BTN_TurnLeft.Location = new System.Drawing.Point(Abstand, 2 * (PCGroesse + Abstand) + Abstand);
            BTN_Down.Size = new Size(PCGroesse, PCGroesse);
            BTN_Down.Location = new System.Drawing.Point(PCGroesse + 2 * Abstand, 2 * (PCGroesse + Abstand) + Abstand);
            BTN_TurnRight.Size = new Size(PCGroesse, PCGroesse);
            BTN_TurnRight.Location = new System.Drawing.Point(2 * (PCGroesse + Abstand) + Abstand, 2 * (PCGroesse + Abstand) + Abstand);
            TXT_Schrittwinkel.Visible = false;
            LBL_Schrittwinkel.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
            NUM_UPDO_Step.Visible = true;
            NUM_UPDO_Step.Location = new System.Drawing.Point(100, TXT_Schrittwinkel.Location.Y);
            // Keeps the degree sign just right of the spin box and 5 pixels higher to line up with
            // its larger font.
            label1.Location = new System.Drawing.Point(NUM_UPDO_Step.Location.X + NUM_UPDO_Step.Width, NUM_UPDO_Step.Location.Y - 5);
            NUM_UPDO_Step.BringToFront();
            // With the defaults, width is 18 + 3 × 54 + 6 = 186 and height is 35 + 162 + 6 + 34 =
            // 237, the last term being the bottom panel's height.
            this.Size = new Size(18 + 3 * (PCGroesse + Abstand) + Abstand, 35+ 3 * (PCGroesse + Abstand) + Abstand + PNL_Unten.Height);
        }
        private void SpracheUmstellen()
        {
        }
        #endregion

        #region Ansicht Change

        private void BTN_Up_Click(object sender, EventArgs e)
        {

            // Maps the view-space origin back through the inverted projection to get the point the
            // view turns about.
            VectorDraw.Geometry.gPoint centralPoint = m_vdDocument.ActiveLayOut.Render.ProjectionMatrix.GetInvertion().projectTransform(0, 0, 0);
            VectorDraw.Geometry.Matrix mtr = new VectorDraw.Geometry.Matrix();
            mtr.Multiply(m_vdDocument.ActiveLayOut.World2ViewMatrix);
            // Moving centralPoint to the origin, rotating, then moving it back makes the rotation
            // pivot on centralPoint instead of the coordinate origin; dropping either translation
            // shifts the drawing sideways on each click.
            mtr.TranslateMatrix(centralPoint * -1.0);
            mtr.RotateXMatrix(VectorDraw.Geometry.Globals.DegreesToRadians(GradDrehwinkel));
            mtr.TranslateMatrix(centralPoint);
            // The new matrix only shows after Redraw.
            m_vdDocument.World2ViewMatrix = mtr;
            m_vdDocument.Redraw(true);
        }
        /// <summary>
        /// Same pivot rotation as BTN_Up_Click but about the Y axis with a positive angle.
        /// </summary>
        private void BTN_Left_Click(object sender, EventArgs e)
        {
            VectorDraw.Geometry.gPoint centralPoint = m_vdDocument.ActiveLayOut.Render.ProjectionMatrix.GetInvertion().projectTransform(0, 0, 0);
            VectorDraw.Geometry.Matrix mtr = new VectorDraw.Geometry.Matrix();
            mtr.Multiply(m_vdDocument.ActiveLayOut.World2ViewMatrix);
            mtr.TranslateMatrix(centralPoint * -1.0);
            mtr.RotateYMatrix(VectorDraw.Geometry.Globals.DegreesToRadians(GradDrehwinkel));
            mtr.TranslateMatrix(centralPoint);
            m_vdDocument.World2ViewMatrix = mtr;
            m_vdDocument.Redraw(true);
        }

        /// <summary>
        /// Replaces the whole current view with the "VTop" preset rather than stepping from it.
        /// </summary>
        private void BTN_Top_Click(object sender, EventArgs e)
        {
            m_vdDocument.CommandAction.View3D("VTop");
            m_vdDocument.Redraw(true);
        }

        /// <summary>
        /// Y-axis rotation with the angle negated, the opposite turn to BTN_Left_Click.
        /// </summary>
        private void BTN_Right_Click(object sender, EventArgs e)
        {
            VectorDraw.Geometry.gPoint centralPoint = m_vdDocument.ActiveLayOut.Render.ProjectionMatrix.GetInvertion().projectTransform(0, 0, 0);
            VectorDraw.Geometry.Matrix mtr = new VectorDraw.Geometry.Matrix();
            mtr.Multiply(m_vdDocument.ActiveLayOut.World2ViewMatrix);
            mtr.TranslateMatrix(centralPoint * -1.0);
            mtr.RotateYMatrix(VectorDraw.Geometry.Globals.DegreesToRadians(GradDrehwinkel) * -1.0);
            mtr.TranslateMatrix(centralPoint);
            m_vdDocument.World2ViewMatrix = mtr;
            m_vdDocument.Redraw(true);
        }

        /// <summary>
        /// Z-axis rotation with the angle negated, the opposite turn to BTN_TurnRight_Click.
        /// </summary>
        private void BTN_TurnLeft_Click(object sender, EventArgs e)
        {
            VectorDraw.Geometry.gPoint centralPoint = m_vdDocument.ActiveLayOut.Render.ProjectionMatrix.GetInvertion().projectTransform(0, 0, 0);
            VectorDraw.Geometry.Matrix mtr = new VectorDraw.Geometry.Matrix();
            mtr.Multiply(m_vdDocument.ActiveLayOut.World2ViewMatrix);
            mtr.TranslateMatrix(centralPoint * -1.0);
            mtr.RotateZMatrix(VectorDraw.Geometry.Globals.DegreesToRadians(GradDrehwinkel) * -1.0);
            mtr.TranslateMatrix(centralPoint);
            m_vdDocument.World2ViewMatrix = mtr;
            m_vdDocument.Redraw(true);
        }

        /// <summary>
        /// X-axis rotation with the angle negated, the opposite turn to BTN_Up_Click.
        /// </summary>
        private void BTN_Down_Click(object sender, EventArgs e)
        {

            VectorDraw.Geometry.gPoint centralPoint = m_vdDocument.ActiveLayOut.Render.ProjectionMatrix.GetInvertion().projectTransform(0, 0, 0);
            VectorDraw.Geometry.Matrix mtr = new VectorDraw.Geometry.Matrix();
            mtr.Multiply(m_vdDocument.ActiveLayOut.World2ViewMatrix);
            mtr.TranslateMatrix(centralPoint * -1.0);
            mtr.RotateXMatrix(VectorDraw.Geometry.Globals.DegreesToRadians(GradDrehwinkel) * -1.0);
            mtr.TranslateMatrix(centralPoint);
            m_vdDocument.World2ViewMatrix = mtr;
            m_vdDocument.Redraw(true);
        }
        private void BTN_TurnRight_Click(object sender, EventArgs e)
        {
            VectorDraw.Geometry.gPoint centralPoint = m_vdDocument.ActiveLayOut.Render.ProjectionMatrix.GetInvertion().projectTransform(0, 0, 0);
            VectorDraw.Geometry.Matrix mtr = new VectorDraw.Geometry.Matrix();
            mtr.Multiply(m_vdDocument.ActiveLayOut.World2ViewMatrix);
            mtr.TranslateMatrix(centralPoint * -1.0);
            mtr.RotateZMatrix(VectorDraw.Geometry.Globals.DegreesToRadians(GradDrehwinkel));
            mtr.TranslateMatrix(centralPoint);
            m_vdDocument.World2ViewMatrix = mtr;
            m_vdDocument.Redraw(true);
        }
        private void NUM_UPDO_Drehwinkel_ValueChanged(object sender, EventArgs e)
        {
            // The spin box limits the value to 0 through 90, so values typed here stay in that
            // range.
            GradDrehwinkel = (double)NUM_UPDO_Step.Value;
        }
        private double RadDrehwinkel()
        {
            // Converts the step to radians, for example 10 × π / 180 ≈ 0.1745.
            return GradDrehwinkel * Math.PI / 180;
        }

        private void TXT_Schrittwinkel_TextChanged(object sender, EventArgs e)
        {
            double Winkel = 0;
            // Parses with the current culture; text that fails to parse, such as an empty box,
            // leaves the previous step unchanged, while any parsed number, including negatives or
            // values above 90, is accepted.
            if (Double.TryParse(TXT_Schrittwinkel.Text, out Winkel))
            {
                GradDrehwinkel = Winkel;
            }
        }
        #endregion
        /// <summary>
        /// Hides rather than closes, so the same instance keeps its document and step angle for the
        /// next show.
        /// </summary>
        public void PIC_Kugel_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void FRM_Orbit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is cancelled and turned into Hide; closes for other reasons, such
            // as application exit, go through and end the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

    }
}
