#pragma warning disable 1591

namespace EvraRio
{
    partial class UC_NUM
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.customButton70 = new TelsaNex.CustomButton();
            this.customButton1 = new TelsaNex.CustomButton();
            this.customButton2 = new TelsaNex.CustomButton();
            this.customButton3 = new TelsaNex.CustomButton();
            this.customButton4 = new TelsaNex.CustomButton();
            this.customButton5 = new TelsaNex.CustomButton();
            this.customButton6 = new TelsaNex.CustomButton();
            this.customButton7 = new TelsaNex.CustomButton();
            this.customButton8 = new TelsaNex.CustomButton();
            this.customButton9 = new TelsaNex.CustomButton();
            this.BTN_Minus = new TelsaNex.CustomButton();
            this.BTN_Punkt = new TelsaNex.CustomButton();
            this.SuspendLayout();
            // 
            // customButton70
            // 
            this.customButton70.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.customButton70.ActiveBackgroundImage = null;
            this.customButton70.ActiveImageIndex = -1;
            this.customButton70.ActiveText = "";
            this.customButton70.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton70.BorderColor = System.Drawing.Color.Black;
            this.customButton70.CornerRadius = 25;
            this.customButton70.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton70.DisabledTextColor = System.Drawing.Color.White;
            this.customButton70.DisableImage = true;
            this.customButton70.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton70.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButton70.Location = new System.Drawing.Point(0, 0);
            this.customButton70.MarkerColor = System.Drawing.Color.Red;
            this.customButton70.Name = "customButton70";
            this.customButton70.RoundCorners = ((TelsaNex.Corners)((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.Bottom));
            this.customButton70.Size = new System.Drawing.Size(100, 100);
            this.customButton70.TabIndex = 166;
            this.customButton70.Text = "7";
            this.customButton70.Translate = false;
            this.customButton70.UseVisualStyleBackColor = false;
            this.customButton70.Click += new System.EventHandler(this.Button_Click);
            // 
            // customButton1
            // 
            this.customButton1.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.customButton1.ActiveBackgroundImage = null;
            this.customButton1.ActiveImageIndex = -1;
            this.customButton1.ActiveText = "";
            this.customButton1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton1.BorderColor = System.Drawing.Color.Black;
            this.customButton1.CornerRadius = 25;
            this.customButton1.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton1.DisabledTextColor = System.Drawing.Color.White;
            this.customButton1.DisableImage = true;
            this.customButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButton1.Location = new System.Drawing.Point(212, 0);
            this.customButton1.MarkerColor = System.Drawing.Color.Red;
            this.customButton1.Name = "customButton1";
            this.customButton1.RoundCorners = ((TelsaNex.Corners)((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.Bottom));
            this.customButton1.Size = new System.Drawing.Size(100, 100);
            this.customButton1.TabIndex = 167;
            this.customButton1.Text = "9";
            this.customButton1.Translate = false;
            this.customButton1.UseVisualStyleBackColor = false;
            this.customButton1.Click += new System.EventHandler(this.Button_Click);
            // 
            // customButton2
            // 
            this.customButton2.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.customButton2.ActiveBackgroundImage = null;
            this.customButton2.ActiveImageIndex = -1;
            this.customButton2.ActiveText = "";
            this.customButton2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton2.BorderColor = System.Drawing.Color.Black;
            this.customButton2.CornerRadius = 25;
            this.customButton2.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton2.DisabledTextColor = System.Drawing.Color.White;
            this.customButton2.DisableImage = true;
            this.customButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButton2.Location = new System.Drawing.Point(106, 0);
            this.customButton2.MarkerColor = System.Drawing.Color.Red;
            this.customButton2.Name = "customButton2";
            this.customButton2.RoundCorners = ((TelsaNex.Corners)((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.Bottom));
            this.customButton2.Size = new System.Drawing.Size(100, 100);
            this.customButton2.TabIndex = 168;
            this.customButton2.Text = "8";
            this.customButton2.Translate = false;
            this.customButton2.UseVisualStyleBackColor = false;
            this.customButton2.Click += new System.EventHandler(this.Button_Click);
            // 
            // customButton3
            // 
            this.customButton3.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.customButton3.ActiveBackgroundImage = null;
            this.customButton3.ActiveImageIndex = -1;
            this.customButton3.ActiveText = "";
            this.customButton3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton3.BorderColor = System.Drawing.Color.Black;
            this.customButton3.CornerRadius = 25;
            this.customButton3.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton3.DisabledTextColor = System.Drawing.Color.White;
            this.customButton3.DisableImage = true;
            this.customButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButton3.Location = new System.Drawing.Point(106, 106);
            this.customButton3.MarkerColor = System.Drawing.Color.Red;
            this.customButton3.Name = "customButton3";
            this.customButton3.RoundCorners = ((TelsaNex.Corners)((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.Bottom));
            this.customButton3.Size = new System.Drawing.Size(100, 100);
            this.customButton3.TabIndex = 171;
            this.customButton3.Text = "5";
            this.customButton3.Translate = false;
            this.customButton3.UseVisualStyleBackColor = false;
            this.customButton3.Click += new System.EventHandler(this.Button_Click);
            // 
            // customButton4
            // 
            this.customButton4.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.customButton4.ActiveBackgroundImage = null;
            this.customButton4.ActiveImageIndex = -1;
            this.customButton4.ActiveText = "";
            this.customButton4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton4.BorderColor = System.Drawing.Color.Black;
            this.customButton4.CornerRadius = 25;
            this.customButton4.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton4.DisabledTextColor = System.Drawing.Color.White;
            this.customButton4.DisableImage = true;
            this.customButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton4.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButton4.Location = new System.Drawing.Point(212, 106);
            this.customButton4.MarkerColor = System.Drawing.Color.Red;
            this.customButton4.Name = "customButton4";
            this.customButton4.RoundCorners = ((TelsaNex.Corners)((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.Bottom));
            this.customButton4.Size = new System.Drawing.Size(100, 100);
            this.customButton4.TabIndex = 170;
            this.customButton4.Text = "6";
            this.customButton4.Translate = false;
            this.customButton4.UseVisualStyleBackColor = false;
            this.customButton4.Click += new System.EventHandler(this.Button_Click);
            // 
            // customButton5
            // 
            this.customButton5.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.customButton5.ActiveBackgroundImage = null;
            this.customButton5.ActiveImageIndex = -1;
            this.customButton5.ActiveText = "";
            this.customButton5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton5.BorderColor = System.Drawing.Color.Black;
            this.customButton5.CornerRadius = 25;
            this.customButton5.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton5.DisabledTextColor = System.Drawing.Color.White;
            this.customButton5.DisableImage = true;
            this.customButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton5.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButton5.Location = new System.Drawing.Point(0, 106);
            this.customButton5.MarkerColor = System.Drawing.Color.Red;
            this.customButton5.Name = "customButton5";
            this.customButton5.RoundCorners = ((TelsaNex.Corners)((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.Bottom));
            this.customButton5.Size = new System.Drawing.Size(100, 100);
            this.customButton5.TabIndex = 169;
            this.customButton5.Text = "4";
            this.customButton5.Translate = false;
            this.customButton5.UseVisualStyleBackColor = false;
            this.customButton5.Click += new System.EventHandler(this.Button_Click);
            // 
            // customButton6
            // 
            this.customButton6.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.customButton6.ActiveBackgroundImage = null;
            this.customButton6.ActiveImageIndex = -1;
            this.customButton6.ActiveText = "";
            this.customButton6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton6.BorderColor = System.Drawing.Color.Black;
            this.customButton6.CornerRadius = 25;
            this.customButton6.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton6.DisabledTextColor = System.Drawing.Color.White;
            this.customButton6.DisableImage = true;
            this.customButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton6.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButton6.Location = new System.Drawing.Point(106, 212);
            this.customButton6.MarkerColor = System.Drawing.Color.Red;
            this.customButton6.Name = "customButton6";
            this.customButton6.RoundCorners = ((TelsaNex.Corners)((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.Bottom));
            this.customButton6.Size = new System.Drawing.Size(100, 100);
            this.customButton6.TabIndex = 174;
            this.customButton6.Text = "2";
            this.customButton6.Translate = false;
            this.customButton6.UseVisualStyleBackColor = false;
            this.customButton6.Click += new System.EventHandler(this.Button_Click);
            // 
            // customButton7
            // 
            this.customButton7.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.customButton7.ActiveBackgroundImage = null;
            this.customButton7.ActiveImageIndex = -1;
            this.customButton7.ActiveText = "";
            this.customButton7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton7.BorderColor = System.Drawing.Color.Black;
            this.customButton7.CornerRadius = 25;
            this.customButton7.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton7.DisabledTextColor = System.Drawing.Color.White;
            this.customButton7.DisableImage = true;
            this.customButton7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton7.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButton7.Location = new System.Drawing.Point(212, 212);
            this.customButton7.MarkerColor = System.Drawing.Color.Red;
            this.customButton7.Name = "customButton7";
            this.customButton7.RoundCorners = ((TelsaNex.Corners)((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.Bottom));
            this.customButton7.Size = new System.Drawing.Size(100, 100);
            this.customButton7.TabIndex = 173;
            this.customButton7.Text = "3";
            this.customButton7.Translate = false;
            this.customButton7.UseVisualStyleBackColor = false;
            this.customButton7.Click += new System.EventHandler(this.Button_Click);
            // 
            // customButton8
            // 
            this.customButton8.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.customButton8.ActiveBackgroundImage = null;
            this.customButton8.ActiveImageIndex = -1;
            this.customButton8.ActiveText = "";
            this.customButton8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton8.BorderColor = System.Drawing.Color.Black;
            this.customButton8.CornerRadius = 25;
            this.customButton8.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton8.DisabledTextColor = System.Drawing.Color.White;
            this.customButton8.DisableImage = true;
            this.customButton8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton8.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButton8.Location = new System.Drawing.Point(0, 212);
            this.customButton8.MarkerColor = System.Drawing.Color.Red;
            this.customButton8.Name = "customButton8";
            this.customButton8.RoundCorners = ((TelsaNex.Corners)((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.Bottom));
            this.customButton8.Size = new System.Drawing.Size(100, 100);
            this.customButton8.TabIndex = 172;
            this.customButton8.Text = "1";
            this.customButton8.Translate = false;
            this.customButton8.UseVisualStyleBackColor = false;
            this.customButton8.Click += new System.EventHandler(this.Button_Click);
            // 
            // customButton9
            // 
            this.customButton9.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.customButton9.ActiveBackgroundImage = null;
            this.customButton9.ActiveImageIndex = -1;
            this.customButton9.ActiveText = "";
            this.customButton9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customButton9.BorderColor = System.Drawing.Color.Black;
            this.customButton9.CornerRadius = 25;
            this.customButton9.DisabledBackColor = System.Drawing.Color.LightGray;
            this.customButton9.DisabledTextColor = System.Drawing.Color.White;
            this.customButton9.DisableImage = true;
            this.customButton9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.customButton9.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButton9.Location = new System.Drawing.Point(106, 318);
            this.customButton9.MarkerColor = System.Drawing.Color.Red;
            this.customButton9.Name = "customButton9";
            this.customButton9.RoundCorners = ((TelsaNex.Corners)((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.Bottom));
            this.customButton9.Size = new System.Drawing.Size(100, 100);
            this.customButton9.TabIndex = 177;
            this.customButton9.Text = "0";
            this.customButton9.Translate = false;
            this.customButton9.UseVisualStyleBackColor = false;
            this.customButton9.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_Minus
            // 
            this.BTN_Minus.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Minus.ActiveBackgroundImage = null;
            this.BTN_Minus.ActiveImageIndex = -1;
            this.BTN_Minus.ActiveText = "";
            this.BTN_Minus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Minus.BorderColor = System.Drawing.Color.Black;
            this.BTN_Minus.CornerRadius = 25;
            this.BTN_Minus.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Minus.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Minus.DisableImage = true;
            this.BTN_Minus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Minus.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Minus.Location = new System.Drawing.Point(0, 318);
            this.BTN_Minus.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Minus.Name = "BTN_Minus";
            this.BTN_Minus.RoundCorners = ((TelsaNex.Corners)((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.Bottom));
            this.BTN_Minus.Size = new System.Drawing.Size(100, 100);
            this.BTN_Minus.TabIndex = 176;
            this.BTN_Minus.Text = "-";
            this.BTN_Minus.Translate = false;
            this.BTN_Minus.UseVisualStyleBackColor = false;
            this.BTN_Minus.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_Punkt
            // 
            this.BTN_Punkt.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Punkt.ActiveBackgroundImage = null;
            this.BTN_Punkt.ActiveImageIndex = -1;
            this.BTN_Punkt.ActiveText = "";
            this.BTN_Punkt.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Punkt.BorderColor = System.Drawing.Color.Black;
            this.BTN_Punkt.CornerRadius = 25;
            this.BTN_Punkt.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Punkt.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Punkt.DisableImage = true;
            this.BTN_Punkt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Punkt.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Punkt.Location = new System.Drawing.Point(212, 318);
            this.BTN_Punkt.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Punkt.Name = "BTN_Punkt";
            this.BTN_Punkt.RoundCorners = ((TelsaNex.Corners)((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.Bottom));
            this.BTN_Punkt.Size = new System.Drawing.Size(100, 100);
            this.BTN_Punkt.TabIndex = 175;
            this.BTN_Punkt.Text = ".";
            this.BTN_Punkt.Translate = false;
            this.BTN_Punkt.UseVisualStyleBackColor = false;
            this.BTN_Punkt.Click += new System.EventHandler(this.Button_Click);
            // 
            // UC_NUM
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.customButton9);
            this.Controls.Add(this.BTN_Minus);
            this.Controls.Add(this.BTN_Punkt);
            this.Controls.Add(this.customButton6);
            this.Controls.Add(this.customButton7);
            this.Controls.Add(this.customButton8);
            this.Controls.Add(this.customButton3);
            this.Controls.Add(this.customButton4);
            this.Controls.Add(this.customButton5);
            this.Controls.Add(this.customButton2);
            this.Controls.Add(this.customButton1);
            this.Controls.Add(this.customButton70);
            this.Name = "UC_NUM";
            this.Size = new System.Drawing.Size(312, 418);
            this.ResumeLayout(false);

        }

        #endregion

        private TelsaNex.CustomButton customButton70;
        private TelsaNex.CustomButton customButton1;
        private TelsaNex.CustomButton customButton2;
        private TelsaNex.CustomButton customButton3;
        private TelsaNex.CustomButton customButton4;
        private TelsaNex.CustomButton customButton5;
        private TelsaNex.CustomButton customButton6;
        private TelsaNex.CustomButton customButton7;
        private TelsaNex.CustomButton customButton8;
        private TelsaNex.CustomButton customButton9;
        private TelsaNex.CustomButton BTN_Minus;
        private TelsaNex.CustomButton BTN_Punkt;
    }
}
#pragma warning restore 1591
