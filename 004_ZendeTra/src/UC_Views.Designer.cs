namespace ZendeTra
{
    partial class UC_Views
    {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BTN_Left = new TelsaNex.CustomButton();
            this.BTN_Right = new TelsaNex.CustomButton();
            this.BTN_Front = new TelsaNex.CustomButton();
            this.BTN_SW = new TelsaNex.CustomButton();
            this.BTN_Top = new TelsaNex.CustomButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // BTN_Left
            // 
            this.BTN_Left.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Left.ActiveBackgroundImage = null;
            this.BTN_Left.ActiveImageIndex = -1;
            this.BTN_Left.ActiveText = "";
            this.BTN_Left.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Left.BackgroundImage = global::ZendeTra.Properties.Resources.ViewLeft;
            this.BTN_Left.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_Left.BorderColor = System.Drawing.Color.Black;
            this.BTN_Left.CornerRadius = 15;
            this.BTN_Left.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Left.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Left.DisableImage = true;
            this.BTN_Left.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Left.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Left.ImageIndex = 11;
            this.BTN_Left.Location = new System.Drawing.Point(70, 0);
            this.BTN_Left.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Left.Name = "BTN_Left";
            this.BTN_Left.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_Left.Size = new System.Drawing.Size(64, 64);
            this.BTN_Left.TabIndex = 173;
            this.BTN_Left.Tag = "VLeft";
            this.BTN_Left.Translate = false;
            this.BTN_Left.UseVisualStyleBackColor = false;
            this.BTN_Left.Click += new System.EventHandler(this.BTN_Alle_Click);
            // 
            // BTN_Right
            // 
            this.BTN_Right.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Right.ActiveBackgroundImage = null;
            this.BTN_Right.ActiveImageIndex = -1;
            this.BTN_Right.ActiveText = "";
            this.BTN_Right.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Right.BackgroundImage = global::ZendeTra.Properties.Resources.ViewRight;
            this.BTN_Right.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_Right.BorderColor = System.Drawing.Color.Black;
            this.BTN_Right.CornerRadius = 15;
            this.BTN_Right.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Right.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Right.DisableImage = true;
            this.BTN_Right.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Right.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Right.ImageIndex = 11;
            this.BTN_Right.Location = new System.Drawing.Point(140, 0);
            this.BTN_Right.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Right.Name = "BTN_Right";
            this.BTN_Right.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_Right.Size = new System.Drawing.Size(64, 64);
            this.BTN_Right.TabIndex = 172;
            this.BTN_Right.Tag = "VRight";
            this.BTN_Right.Translate = false;
            this.BTN_Right.UseVisualStyleBackColor = false;
            this.BTN_Right.Click += new System.EventHandler(this.BTN_Alle_Click);
            // 
            // BTN_Front
            // 
            this.BTN_Front.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Front.ActiveBackgroundImage = null;
            this.BTN_Front.ActiveImageIndex = -1;
            this.BTN_Front.ActiveText = "";
            this.BTN_Front.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Front.BackgroundImage = global::ZendeTra.Properties.Resources.ViewFront;
            this.BTN_Front.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_Front.BorderColor = System.Drawing.Color.Black;
            this.BTN_Front.CornerRadius = 15;
            this.BTN_Front.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Front.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Front.DisableImage = true;
            this.BTN_Front.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Front.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Front.ImageIndex = 11;
            this.BTN_Front.Location = new System.Drawing.Point(210, 0);
            this.BTN_Front.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Front.Name = "BTN_Front";
            this.BTN_Front.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_Front.Size = new System.Drawing.Size(64, 64);
            this.BTN_Front.TabIndex = 171;
            this.BTN_Front.Tag = "VFront";
            this.BTN_Front.Translate = false;
            this.BTN_Front.UseVisualStyleBackColor = false;
            this.BTN_Front.Click += new System.EventHandler(this.BTN_Alle_Click);
            // 
            // BTN_SW
            // 
            this.BTN_SW.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_SW.ActiveBackgroundImage = null;
            this.BTN_SW.ActiveImageIndex = -1;
            this.BTN_SW.ActiveText = "";
            this.BTN_SW.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_SW.BackgroundImage = global::ZendeTra.Properties.Resources.ViewSW;
            this.BTN_SW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_SW.BorderColor = System.Drawing.Color.Black;
            this.BTN_SW.CornerRadius = 15;
            this.BTN_SW.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_SW.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_SW.DisableImage = true;
            this.BTN_SW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_SW.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_SW.ImageIndex = 11;
            this.BTN_SW.Location = new System.Drawing.Point(280, 0);
            this.BTN_SW.MarkerColor = System.Drawing.Color.Red;
            this.BTN_SW.Name = "BTN_SW";
            this.BTN_SW.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_SW.Size = new System.Drawing.Size(64, 64);
            this.BTN_SW.TabIndex = 170;
            this.BTN_SW.Tag = "VISW";
            this.BTN_SW.Translate = false;
            this.BTN_SW.UseVisualStyleBackColor = false;
            this.BTN_SW.Click += new System.EventHandler(this.BTN_Alle_Click);
            // 
            // BTN_Top
            // 
            this.BTN_Top.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Top.ActiveBackgroundImage = null;
            this.BTN_Top.ActiveImageIndex = -1;
            this.BTN_Top.ActiveText = "";
            this.BTN_Top.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Top.BackgroundImage = global::ZendeTra.Properties.Resources.ViewTop;
            this.BTN_Top.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_Top.BorderColor = System.Drawing.Color.Black;
            this.BTN_Top.CornerRadius = 15;
            this.BTN_Top.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Top.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Top.DisableImage = true;
            this.BTN_Top.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Top.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Top.ImageIndex = 11;
            this.BTN_Top.Location = new System.Drawing.Point(0, 0);
            this.BTN_Top.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Top.Name = "BTN_Top";
            this.BTN_Top.RoundCorners = ((TelsaNex.Corners)((((TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight) 
            | TelsaNex.Corners.BottomLeft) 
            | TelsaNex.Corners.BottomRight)));
            this.BTN_Top.Size = new System.Drawing.Size(64, 64);
            this.BTN_Top.TabIndex = 169;
            this.BTN_Top.Tag = "VTop";
            this.BTN_Top.Translate = false;
            this.BTN_Top.UseVisualStyleBackColor = false;
            this.BTN_Top.Click += new System.EventHandler(this.BTN_Alle_Click);
            // 
            // UC_Views
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.BTN_Left);
            this.Controls.Add(this.BTN_Right);
            this.Controls.Add(this.BTN_Front);
            this.Controls.Add(this.BTN_SW);
            this.Controls.Add(this.BTN_Top);
            this.Name = "UC_Views";
            this.Size = new System.Drawing.Size(344, 64);
            this.ResumeLayout(false);

        }

        #endregion

        private TelsaNex.CustomButton BTN_Left;
        private TelsaNex.CustomButton BTN_Right;
        private TelsaNex.CustomButton BTN_Front;
        private TelsaNex.CustomButton BTN_SW;
        private TelsaNex.CustomButton BTN_Top;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
