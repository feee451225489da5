namespace EvraRio
{
    partial class UC_Alpha
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Alpha));
            this.PNL_Buchstaben = new System.Windows.Forms.Panel();
            this.BTN__ = new TelsaNex.CustomButton();
            this.BTN_Shift = new TelsaNex.CustomButton();
            this.IMG_Shift = new System.Windows.Forms.ImageList(this.components);
            this.BTN_L = new TelsaNex.CustomButton();
            this.BTN_K = new TelsaNex.CustomButton();
            this.BTN_P = new TelsaNex.CustomButton();
            this.BTN_O = new TelsaNex.CustomButton();
            this.BTN_M = new TelsaNex.CustomButton();
            this.BTN_J = new TelsaNex.CustomButton();
            this.BTN_H = new TelsaNex.CustomButton();
            this.BTN_I = new TelsaNex.CustomButton();
            this.BTN_U = new TelsaNex.CustomButton();
            this.BTN_N = new TelsaNex.CustomButton();
            this.BTN_B = new TelsaNex.CustomButton();
            this.BTN_G = new TelsaNex.CustomButton();
            this.BTN_F = new TelsaNex.CustomButton();
            this.BTN_Z = new TelsaNex.CustomButton();
            this.BTN_T = new TelsaNex.CustomButton();
            this.BTN_V = new TelsaNex.CustomButton();
            this.BTN_C = new TelsaNex.CustomButton();
            this.BTN_D = new TelsaNex.CustomButton();
            this.BTN_S = new TelsaNex.CustomButton();
            this.BTN_R = new TelsaNex.CustomButton();
            this.BTN_E = new TelsaNex.CustomButton();
            this.BTN_X = new TelsaNex.CustomButton();
            this.BTN_Y = new TelsaNex.CustomButton();
            this.BTN_A = new TelsaNex.CustomButton();
            this.BTN_W = new TelsaNex.CustomButton();
            this.BTN_Q = new TelsaNex.CustomButton();
            this.PNL_Buchstaben.SuspendLayout();
            this.SuspendLayout();
            // 
            // PNL_Buchstaben
            // 
            this.PNL_Buchstaben.Controls.Add(this.BTN__);
            this.PNL_Buchstaben.Controls.Add(this.BTN_Shift);
            this.PNL_Buchstaben.Controls.Add(this.BTN_L);
            this.PNL_Buchstaben.Controls.Add(this.BTN_K);
            this.PNL_Buchstaben.Controls.Add(this.BTN_P);
            this.PNL_Buchstaben.Controls.Add(this.BTN_O);
            this.PNL_Buchstaben.Controls.Add(this.BTN_M);
            this.PNL_Buchstaben.Controls.Add(this.BTN_J);
            this.PNL_Buchstaben.Controls.Add(this.BTN_H);
            this.PNL_Buchstaben.Controls.Add(this.BTN_I);
            this.PNL_Buchstaben.Controls.Add(this.BTN_U);
            this.PNL_Buchstaben.Controls.Add(this.BTN_N);
            this.PNL_Buchstaben.Controls.Add(this.BTN_B);
            this.PNL_Buchstaben.Controls.Add(this.BTN_G);
            this.PNL_Buchstaben.Controls.Add(this.BTN_F);
            this.PNL_Buchstaben.Controls.Add(this.BTN_Z);
            this.PNL_Buchstaben.Controls.Add(this.BTN_T);
            this.PNL_Buchstaben.Controls.Add(this.BTN_V);
            this.PNL_Buchstaben.Controls.Add(this.BTN_C);
            this.PNL_Buchstaben.Controls.Add(this.BTN_D);
            this.PNL_Buchstaben.Controls.Add(this.BTN_S);
            this.PNL_Buchstaben.Controls.Add(this.BTN_R);
            this.PNL_Buchstaben.Controls.Add(this.BTN_E);
            this.PNL_Buchstaben.Controls.Add(this.BTN_X);
            this.PNL_Buchstaben.Controls.Add(this.BTN_Y);
            this.PNL_Buchstaben.Controls.Add(this.BTN_A);
            this.PNL_Buchstaben.Controls.Add(this.BTN_W);
            this.PNL_Buchstaben.Controls.Add(this.BTN_Q);
            this.PNL_Buchstaben.Location = new System.Drawing.Point(0, 0);
            this.PNL_Buchstaben.Name = "PNL_Buchstaben";
            this.PNL_Buchstaben.Size = new System.Drawing.Size(1055, 312);
            this.PNL_Buchstaben.TabIndex = 157;
            // 
            // BTN__
            // 
            this.BTN__.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN__.ActiveBackgroundImage = null;
            this.BTN__.ActiveImageIndex = -1;
            this.BTN__.ActiveText = "";
            this.BTN__.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN__.BorderColor = System.Drawing.Color.Black;
            this.BTN__.CornerRadius = 25;
            this.BTN__.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN__.DisabledTextColor = System.Drawing.Color.White;
            this.BTN__.DisableImage = true;
            this.BTN__.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN__.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN__.Location = new System.Drawing.Point(952, 212);
            this.BTN__.MarkerColor = System.Drawing.Color.Red;
            this.BTN__.Name = "BTN__";
            this.BTN__.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN__.Size = new System.Drawing.Size(100, 100);
            this.BTN__.TabIndex = 119;
            this.BTN__.Text = "_";
            this.BTN__.Translate = false;
            this.BTN__.UseVisualStyleBackColor = false;
            this.BTN__.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_Shift
            // 
            this.BTN_Shift.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Shift.ActiveBackgroundImage = null;
            this.BTN_Shift.ActiveImageIndex = -1;
            this.BTN_Shift.ActiveText = "";
            this.BTN_Shift.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Shift.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_Shift.BorderColor = System.Drawing.Color.Black;
            this.BTN_Shift.CornerRadius = 32;
            this.BTN_Shift.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Shift.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Shift.DisableImage = true;
            this.BTN_Shift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Shift.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_Shift.ImageIndex = 1;
            this.BTN_Shift.ImageList = this.IMG_Shift;
            this.BTN_Shift.Location = new System.Drawing.Point(0, 212);
            this.BTN_Shift.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Shift.Name = "BTN_Shift";
            this.BTN_Shift.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_Shift.Size = new System.Drawing.Size(206, 100);
            this.BTN_Shift.TabIndex = 118;
            this.BTN_Shift.Translate = false;
            this.BTN_Shift.UseVisualStyleBackColor = false;
            this.BTN_Shift.Click += new System.EventHandler(this.BTN_Shift_Click);
            // 
            // IMG_Shift
            // 
            this.IMG_Shift.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("IMG_Shift.ImageStream");
            this.IMG_Shift.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_Shift.Images.SetKeyName(0, "PfeilOben.png");
            this.IMG_Shift.Images.SetKeyName(1, "PfeilUnten.png");
            // 
            // BTN_L
            // 
            this.BTN_L.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_L.ActiveBackgroundImage = null;
            this.BTN_L.ActiveImageIndex = -1;
            this.BTN_L.ActiveText = "";
            this.BTN_L.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_L.BorderColor = System.Drawing.Color.Black;
            this.BTN_L.CornerRadius = 25;
            this.BTN_L.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_L.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_L.DisableImage = true;
            this.BTN_L.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_L.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_L.Location = new System.Drawing.Point(952, 106);
            this.BTN_L.MarkerColor = System.Drawing.Color.Red;
            this.BTN_L.Name = "BTN_L";
            this.BTN_L.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_L.Size = new System.Drawing.Size(100, 100);
            this.BTN_L.TabIndex = 117;
            this.BTN_L.Tag = "lL";
            this.BTN_L.Text = "L";
            this.BTN_L.Translate = false;
            this.BTN_L.UseVisualStyleBackColor = false;
            this.BTN_L.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_K
            // 
            this.BTN_K.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_K.ActiveBackgroundImage = null;
            this.BTN_K.ActiveImageIndex = -1;
            this.BTN_K.ActiveText = "";
            this.BTN_K.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_K.BorderColor = System.Drawing.Color.Black;
            this.BTN_K.CornerRadius = 25;
            this.BTN_K.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_K.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_K.DisableImage = true;
            this.BTN_K.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_K.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_K.Location = new System.Drawing.Point(846, 106);
            this.BTN_K.MarkerColor = System.Drawing.Color.Red;
            this.BTN_K.Name = "BTN_K";
            this.BTN_K.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_K.Size = new System.Drawing.Size(100, 101);
            this.BTN_K.TabIndex = 116;
            this.BTN_K.Tag = "kK";
            this.BTN_K.Text = "K";
            this.BTN_K.Translate = false;
            this.BTN_K.UseVisualStyleBackColor = false;
            this.BTN_K.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_P
            // 
            this.BTN_P.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_P.ActiveBackgroundImage = null;
            this.BTN_P.ActiveImageIndex = -1;
            this.BTN_P.ActiveText = "";
            this.BTN_P.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_P.BorderColor = System.Drawing.Color.Black;
            this.BTN_P.CornerRadius = 25;
            this.BTN_P.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_P.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_P.DisableImage = true;
            this.BTN_P.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_P.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_P.Location = new System.Drawing.Point(952, 0);
            this.BTN_P.MarkerColor = System.Drawing.Color.Red;
            this.BTN_P.Name = "BTN_P";
            this.BTN_P.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_P.Size = new System.Drawing.Size(100, 100);
            this.BTN_P.TabIndex = 115;
            this.BTN_P.Tag = "pP";
            this.BTN_P.Text = "P";
            this.BTN_P.Translate = false;
            this.BTN_P.UseVisualStyleBackColor = false;
            this.BTN_P.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_O
            // 
            this.BTN_O.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_O.ActiveBackgroundImage = null;
            this.BTN_O.ActiveImageIndex = -1;
            this.BTN_O.ActiveText = "";
            this.BTN_O.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_O.BorderColor = System.Drawing.Color.Black;
            this.BTN_O.CornerRadius = 25;
            this.BTN_O.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_O.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_O.DisableImage = true;
            this.BTN_O.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_O.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_O.Location = new System.Drawing.Point(846, 0);
            this.BTN_O.MarkerColor = System.Drawing.Color.Red;
            this.BTN_O.Name = "BTN_O";
            this.BTN_O.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_O.Size = new System.Drawing.Size(100, 100);
            this.BTN_O.TabIndex = 114;
            this.BTN_O.Tag = "oO";
            this.BTN_O.Text = "O";
            this.BTN_O.Translate = false;
            this.BTN_O.UseVisualStyleBackColor = false;
            this.BTN_O.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_M
            // 
            this.BTN_M.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_M.ActiveBackgroundImage = null;
            this.BTN_M.ActiveImageIndex = -1;
            this.BTN_M.ActiveText = "";
            this.BTN_M.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_M.BorderColor = System.Drawing.Color.Black;
            this.BTN_M.CornerRadius = 25;
            this.BTN_M.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_M.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_M.DisableImage = true;
            this.BTN_M.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_M.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_M.Location = new System.Drawing.Point(846, 212);
            this.BTN_M.MarkerColor = System.Drawing.Color.Red;
            this.BTN_M.Name = "BTN_M";
            this.BTN_M.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_M.Size = new System.Drawing.Size(100, 101);
            this.BTN_M.TabIndex = 112;
            this.BTN_M.Tag = "mM";
            this.BTN_M.Text = "M";
            this.BTN_M.Translate = false;
            this.BTN_M.UseVisualStyleBackColor = false;
            this.BTN_M.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_J
            // 
            this.BTN_J.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_J.ActiveBackgroundImage = null;
            this.BTN_J.ActiveImageIndex = -1;
            this.BTN_J.ActiveText = "";
            this.BTN_J.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_J.BorderColor = System.Drawing.Color.Black;
            this.BTN_J.CornerRadius = 25;
            this.BTN_J.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_J.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_J.DisableImage = true;
            this.BTN_J.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_J.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_J.Location = new System.Drawing.Point(742, 106);
            this.BTN_J.MarkerColor = System.Drawing.Color.Red;
            this.BTN_J.Name = "BTN_J";
            this.BTN_J.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_J.Size = new System.Drawing.Size(100, 101);
            this.BTN_J.TabIndex = 111;
            this.BTN_J.Tag = "jJ";
            this.BTN_J.Text = "J";
            this.BTN_J.Translate = false;
            this.BTN_J.UseVisualStyleBackColor = false;
            this.BTN_J.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_H
            // 
            this.BTN_H.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_H.ActiveBackgroundImage = null;
            this.BTN_H.ActiveImageIndex = -1;
            this.BTN_H.ActiveText = "";
            this.BTN_H.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_H.BorderColor = System.Drawing.Color.Black;
            this.BTN_H.CornerRadius = 25;
            this.BTN_H.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_H.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_H.DisableImage = true;
            this.BTN_H.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_H.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_H.Location = new System.Drawing.Point(636, 106);
            this.BTN_H.MarkerColor = System.Drawing.Color.Red;
            this.BTN_H.Name = "BTN_H";
            this.BTN_H.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_H.Size = new System.Drawing.Size(100, 101);
            this.BTN_H.TabIndex = 110;
            this.BTN_H.Tag = "hH";
            this.BTN_H.Text = "H";
            this.BTN_H.Translate = false;
            this.BTN_H.UseVisualStyleBackColor = false;
            this.BTN_H.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_I
            // 
            this.BTN_I.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_I.ActiveBackgroundImage = null;
            this.BTN_I.ActiveImageIndex = -1;
            this.BTN_I.ActiveText = "";
            this.BTN_I.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_I.BorderColor = System.Drawing.Color.Black;
            this.BTN_I.CornerRadius = 25;
            this.BTN_I.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_I.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_I.DisableImage = true;
            this.BTN_I.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_I.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_I.Location = new System.Drawing.Point(742, 0);
            this.BTN_I.MarkerColor = System.Drawing.Color.Red;
            this.BTN_I.Name = "BTN_I";
            this.BTN_I.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_I.Size = new System.Drawing.Size(100, 100);
            this.BTN_I.TabIndex = 109;
            this.BTN_I.Tag = "iI";
            this.BTN_I.Text = "I";
            this.BTN_I.Translate = false;
            this.BTN_I.UseVisualStyleBackColor = false;
            this.BTN_I.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_U
            // 
            this.BTN_U.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_U.ActiveBackgroundImage = null;
            this.BTN_U.ActiveImageIndex = -1;
            this.BTN_U.ActiveText = "";
            this.BTN_U.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_U.BorderColor = System.Drawing.Color.Black;
            this.BTN_U.CornerRadius = 25;
            this.BTN_U.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_U.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_U.DisableImage = true;
            this.BTN_U.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_U.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_U.Location = new System.Drawing.Point(636, 0);
            this.BTN_U.MarkerColor = System.Drawing.Color.Red;
            this.BTN_U.Name = "BTN_U";
            this.BTN_U.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_U.Size = new System.Drawing.Size(100, 100);
            this.BTN_U.TabIndex = 108;
            this.BTN_U.Tag = "uU";
            this.BTN_U.Text = "U";
            this.BTN_U.Translate = false;
            this.BTN_U.UseVisualStyleBackColor = false;
            this.BTN_U.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_N
            // 
            this.BTN_N.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_N.ActiveBackgroundImage = null;
            this.BTN_N.ActiveImageIndex = -1;
            this.BTN_N.ActiveText = "";
            this.BTN_N.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_N.BorderColor = System.Drawing.Color.Black;
            this.BTN_N.CornerRadius = 25;
            this.BTN_N.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_N.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_N.DisableImage = true;
            this.BTN_N.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_N.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_N.Location = new System.Drawing.Point(742, 212);
            this.BTN_N.MarkerColor = System.Drawing.Color.Red;
            this.BTN_N.Name = "BTN_N";
            this.BTN_N.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_N.Size = new System.Drawing.Size(100, 101);
            this.BTN_N.TabIndex = 107;
            this.BTN_N.Tag = "nN";
            this.BTN_N.Text = "N";
            this.BTN_N.Translate = false;
            this.BTN_N.UseVisualStyleBackColor = false;
            this.BTN_N.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_B
            // 
            this.BTN_B.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_B.ActiveBackgroundImage = null;
            this.BTN_B.ActiveImageIndex = -1;
            this.BTN_B.ActiveText = "";
            this.BTN_B.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_B.BorderColor = System.Drawing.Color.Black;
            this.BTN_B.CornerRadius = 25;
            this.BTN_B.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_B.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_B.DisableImage = true;
            this.BTN_B.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_B.Location = new System.Drawing.Point(636, 212);
            this.BTN_B.MarkerColor = System.Drawing.Color.Red;
            this.BTN_B.Name = "BTN_B";
            this.BTN_B.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_B.Size = new System.Drawing.Size(100, 101);
            this.BTN_B.TabIndex = 106;
            this.BTN_B.Tag = "bB";
            this.BTN_B.Text = "B";
            this.BTN_B.Translate = false;
            this.BTN_B.UseVisualStyleBackColor = false;
            this.BTN_B.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_G
            // 
            this.BTN_G.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_G.ActiveBackgroundImage = null;
            this.BTN_G.ActiveImageIndex = -1;
            this.BTN_G.ActiveText = "";
            this.BTN_G.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_G.BorderColor = System.Drawing.Color.Black;
            this.BTN_G.CornerRadius = 25;
            this.BTN_G.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_G.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_G.DisableImage = true;
            this.BTN_G.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_G.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_G.Location = new System.Drawing.Point(530, 106);
            this.BTN_G.MarkerColor = System.Drawing.Color.Red;
            this.BTN_G.Name = "BTN_G";
            this.BTN_G.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_G.Size = new System.Drawing.Size(100, 101);
            this.BTN_G.TabIndex = 105;
            this.BTN_G.Tag = "gG";
            this.BTN_G.Text = "G";
            this.BTN_G.Translate = false;
            this.BTN_G.UseVisualStyleBackColor = false;
            this.BTN_G.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_F
            // 
            this.BTN_F.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_F.ActiveBackgroundImage = null;
            this.BTN_F.ActiveImageIndex = -1;
            this.BTN_F.ActiveText = "";
            this.BTN_F.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_F.BorderColor = System.Drawing.Color.Black;
            this.BTN_F.CornerRadius = 25;
            this.BTN_F.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_F.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_F.DisableImage = true;
            this.BTN_F.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_F.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_F.Location = new System.Drawing.Point(424, 106);
            this.BTN_F.MarkerColor = System.Drawing.Color.Red;
            this.BTN_F.Name = "BTN_F";
            this.BTN_F.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_F.Size = new System.Drawing.Size(100, 101);
            this.BTN_F.TabIndex = 104;
            this.BTN_F.Tag = "fF";
            this.BTN_F.Text = "F";
            this.BTN_F.Translate = false;
            this.BTN_F.UseVisualStyleBackColor = false;
            this.BTN_F.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_Z
            // 
            this.BTN_Z.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Z.ActiveBackgroundImage = null;
            this.BTN_Z.ActiveImageIndex = -1;
            this.BTN_Z.ActiveText = "";
            this.BTN_Z.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Z.BorderColor = System.Drawing.Color.Black;
            this.BTN_Z.CornerRadius = 25;
            this.BTN_Z.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Z.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Z.DisableImage = true;
            this.BTN_Z.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Z.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_Z.Location = new System.Drawing.Point(530, 0);
            this.BTN_Z.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Z.Name = "BTN_Z";
            this.BTN_Z.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_Z.Size = new System.Drawing.Size(100, 100);
            this.BTN_Z.TabIndex = 103;
            this.BTN_Z.Tag = "zZ";
            this.BTN_Z.Text = "Z";
            this.BTN_Z.Translate = false;
            this.BTN_Z.UseVisualStyleBackColor = false;
            this.BTN_Z.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_T
            // 
            this.BTN_T.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_T.ActiveBackgroundImage = null;
            this.BTN_T.ActiveImageIndex = -1;
            this.BTN_T.ActiveText = "";
            this.BTN_T.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_T.BorderColor = System.Drawing.Color.Black;
            this.BTN_T.CornerRadius = 25;
            this.BTN_T.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_T.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_T.DisableImage = true;
            this.BTN_T.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_T.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_T.Location = new System.Drawing.Point(424, 0);
            this.BTN_T.MarkerColor = System.Drawing.Color.Red;
            this.BTN_T.Name = "BTN_T";
            this.BTN_T.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_T.Size = new System.Drawing.Size(100, 100);
            this.BTN_T.TabIndex = 102;
            this.BTN_T.Tag = "tT";
            this.BTN_T.Text = "T";
            this.BTN_T.Translate = false;
            this.BTN_T.UseVisualStyleBackColor = false;
            this.BTN_T.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_V
            // 
            this.BTN_V.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_V.ActiveBackgroundImage = null;
            this.BTN_V.ActiveImageIndex = -1;
            this.BTN_V.ActiveText = "";
            this.BTN_V.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_V.BorderColor = System.Drawing.Color.Black;
            this.BTN_V.CornerRadius = 25;
            this.BTN_V.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_V.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_V.DisableImage = true;
            this.BTN_V.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_V.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_V.Location = new System.Drawing.Point(530, 212);
            this.BTN_V.MarkerColor = System.Drawing.Color.Red;
            this.BTN_V.Name = "BTN_V";
            this.BTN_V.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_V.Size = new System.Drawing.Size(100, 101);
            this.BTN_V.TabIndex = 101;
            this.BTN_V.Tag = "vV";
            this.BTN_V.Text = "V";
            this.BTN_V.Translate = false;
            this.BTN_V.UseVisualStyleBackColor = false;
            this.BTN_V.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_C
            // 
            this.BTN_C.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_C.ActiveBackgroundImage = null;
            this.BTN_C.ActiveImageIndex = -1;
            this.BTN_C.ActiveText = "";
            this.BTN_C.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_C.BorderColor = System.Drawing.Color.Black;
            this.BTN_C.CornerRadius = 25;
            this.BTN_C.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_C.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_C.DisableImage = true;
            this.BTN_C.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_C.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_C.Location = new System.Drawing.Point(424, 212);
            this.BTN_C.MarkerColor = System.Drawing.Color.Red;
            this.BTN_C.Name = "BTN_C";
            this.BTN_C.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_C.Size = new System.Drawing.Size(100, 101);
            this.BTN_C.TabIndex = 100;
            this.BTN_C.Tag = "cC";
            this.BTN_C.Text = "C";
            this.BTN_C.Translate = false;
            this.BTN_C.UseVisualStyleBackColor = false;
            this.BTN_C.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_D
            // 
            this.BTN_D.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_D.ActiveBackgroundImage = null;
            this.BTN_D.ActiveImageIndex = -1;
            this.BTN_D.ActiveText = "";
            this.BTN_D.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_D.BorderColor = System.Drawing.Color.Black;
            this.BTN_D.CornerRadius = 25;
            this.BTN_D.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_D.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_D.DisableImage = true;
            this.BTN_D.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_D.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_D.Location = new System.Drawing.Point(318, 105);
            this.BTN_D.MarkerColor = System.Drawing.Color.Red;
            this.BTN_D.Name = "BTN_D";
            this.BTN_D.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_D.Size = new System.Drawing.Size(100, 101);
            this.BTN_D.TabIndex = 99;
            this.BTN_D.Tag = "dD";
            this.BTN_D.Text = "D";
            this.BTN_D.Translate = false;
            this.BTN_D.UseVisualStyleBackColor = false;
            this.BTN_D.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_S
            // 
            this.BTN_S.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_S.ActiveBackgroundImage = null;
            this.BTN_S.ActiveImageIndex = -1;
            this.BTN_S.ActiveText = "";
            this.BTN_S.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_S.BorderColor = System.Drawing.Color.Black;
            this.BTN_S.CornerRadius = 25;
            this.BTN_S.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_S.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_S.DisableImage = true;
            this.BTN_S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_S.Location = new System.Drawing.Point(212, 106);
            this.BTN_S.MarkerColor = System.Drawing.Color.Red;
            this.BTN_S.Name = "BTN_S";
            this.BTN_S.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_S.Size = new System.Drawing.Size(100, 100);
            this.BTN_S.TabIndex = 98;
            this.BTN_S.Tag = "sS";
            this.BTN_S.Text = "S";
            this.BTN_S.Translate = false;
            this.BTN_S.UseVisualStyleBackColor = false;
            this.BTN_S.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_R
            // 
            this.BTN_R.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_R.ActiveBackgroundImage = null;
            this.BTN_R.ActiveImageIndex = -1;
            this.BTN_R.ActiveText = "";
            this.BTN_R.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_R.BorderColor = System.Drawing.Color.Black;
            this.BTN_R.CornerRadius = 25;
            this.BTN_R.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_R.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_R.DisableImage = true;
            this.BTN_R.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_R.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_R.Location = new System.Drawing.Point(318, 0);
            this.BTN_R.MarkerColor = System.Drawing.Color.Red;
            this.BTN_R.Name = "BTN_R";
            this.BTN_R.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_R.Size = new System.Drawing.Size(100, 100);
            this.BTN_R.TabIndex = 97;
            this.BTN_R.Tag = "rR";
            this.BTN_R.Text = "R";
            this.BTN_R.Translate = false;
            this.BTN_R.UseVisualStyleBackColor = false;
            this.BTN_R.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_E
            // 
            this.BTN_E.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_E.ActiveBackgroundImage = null;
            this.BTN_E.ActiveImageIndex = -1;
            this.BTN_E.ActiveText = "";
            this.BTN_E.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_E.BorderColor = System.Drawing.Color.Black;
            this.BTN_E.CornerRadius = 25;
            this.BTN_E.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_E.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_E.DisableImage = true;
            this.BTN_E.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_E.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_E.Location = new System.Drawing.Point(212, 0);
            this.BTN_E.MarkerColor = System.Drawing.Color.Red;
            this.BTN_E.Name = "BTN_E";
            this.BTN_E.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_E.Size = new System.Drawing.Size(100, 100);
            this.BTN_E.TabIndex = 96;
            this.BTN_E.Tag = "eE";
            this.BTN_E.Text = "E";
            this.BTN_E.Translate = false;
            this.BTN_E.UseVisualStyleBackColor = false;
            this.BTN_E.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_X
            // 
            this.BTN_X.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_X.ActiveBackgroundImage = null;
            this.BTN_X.ActiveImageIndex = -1;
            this.BTN_X.ActiveText = "";
            this.BTN_X.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_X.BorderColor = System.Drawing.Color.Black;
            this.BTN_X.CornerRadius = 25;
            this.BTN_X.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_X.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_X.DisableImage = true;
            this.BTN_X.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_X.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_X.Location = new System.Drawing.Point(318, 212);
            this.BTN_X.MarkerColor = System.Drawing.Color.Red;
            this.BTN_X.Name = "BTN_X";
            this.BTN_X.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_X.Size = new System.Drawing.Size(100, 101);
            this.BTN_X.TabIndex = 95;
            this.BTN_X.Tag = "xX";
            this.BTN_X.Text = "X";
            this.BTN_X.Translate = false;
            this.BTN_X.UseVisualStyleBackColor = false;
            this.BTN_X.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_Y
            // 
            this.BTN_Y.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Y.ActiveBackgroundImage = null;
            this.BTN_Y.ActiveImageIndex = -1;
            this.BTN_Y.ActiveText = "";
            this.BTN_Y.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Y.BorderColor = System.Drawing.Color.Black;
            this.BTN_Y.CornerRadius = 25;
            this.BTN_Y.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Y.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Y.DisableImage = true;
            this.BTN_Y.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Y.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_Y.Location = new System.Drawing.Point(212, 212);
            this.BTN_Y.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Y.Name = "BTN_Y";
            this.BTN_Y.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_Y.Size = new System.Drawing.Size(100, 101);
            this.BTN_Y.TabIndex = 94;
            this.BTN_Y.Tag = "yY";
            this.BTN_Y.Text = "Y";
            this.BTN_Y.Translate = false;
            this.BTN_Y.UseVisualStyleBackColor = false;
            this.BTN_Y.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_A
            // 
            this.BTN_A.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_A.ActiveBackgroundImage = null;
            this.BTN_A.ActiveImageIndex = -1;
            this.BTN_A.ActiveText = "";
            this.BTN_A.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_A.BorderColor = System.Drawing.Color.Black;
            this.BTN_A.CornerRadius = 25;
            this.BTN_A.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_A.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_A.DisableImage = true;
            this.BTN_A.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_A.Location = new System.Drawing.Point(106, 106);
            this.BTN_A.MarkerColor = System.Drawing.Color.Red;
            this.BTN_A.Name = "BTN_A";
            this.BTN_A.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_A.Size = new System.Drawing.Size(100, 100);
            this.BTN_A.TabIndex = 93;
            this.BTN_A.Tag = "aA";
            this.BTN_A.Text = "A";
            this.BTN_A.Translate = false;
            this.BTN_A.UseVisualStyleBackColor = false;
            this.BTN_A.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_W
            // 
            this.BTN_W.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_W.ActiveBackgroundImage = null;
            this.BTN_W.ActiveImageIndex = -1;
            this.BTN_W.ActiveText = "";
            this.BTN_W.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_W.BorderColor = System.Drawing.Color.Black;
            this.BTN_W.CornerRadius = 25;
            this.BTN_W.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_W.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_W.DisableImage = true;
            this.BTN_W.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_W.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_W.Location = new System.Drawing.Point(106, 0);
            this.BTN_W.MarkerColor = System.Drawing.Color.Red;
            this.BTN_W.Name = "BTN_W";
            this.BTN_W.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_W.Size = new System.Drawing.Size(100, 100);
            this.BTN_W.TabIndex = 91;
            this.BTN_W.Tag = "wW";
            this.BTN_W.Text = "W";
            this.BTN_W.Translate = false;
            this.BTN_W.UseVisualStyleBackColor = false;
            this.BTN_W.Click += new System.EventHandler(this.Button_Click);
            // 
            // BTN_Q
            // 
            this.BTN_Q.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            this.BTN_Q.ActiveBackgroundImage = null;
            this.BTN_Q.ActiveImageIndex = -1;
            this.BTN_Q.ActiveText = "";
            this.BTN_Q.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Q.BorderColor = System.Drawing.Color.Black;
            this.BTN_Q.CornerRadius = 25;
            this.BTN_Q.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Q.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Q.DisableImage = true;
            this.BTN_Q.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Q.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BTN_Q.Location = new System.Drawing.Point(0, 0);
            this.BTN_Q.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Q.Name = "BTN_Q";
            this.BTN_Q.RoundCorners = TelsaNex.Corners.TopLeft | TelsaNex.Corners.TopRight | TelsaNex.Corners.BottomLeft | TelsaNex.Corners.BottomRight;
            this.BTN_Q.Size = new System.Drawing.Size(100, 100);
            this.BTN_Q.TabIndex = 90;
            this.BTN_Q.Tag = "qQ";
            this.BTN_Q.Text = "Q";
            this.BTN_Q.Translate = false;
            this.BTN_Q.UseVisualStyleBackColor = false;
            this.BTN_Q.Click += new System.EventHandler(this.Button_Click);
            // 
            // UC_Alpha
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.PNL_Buchstaben);
            this.Name = "UC_Alpha";
            this.Size = new System.Drawing.Size(1054, 312);
            this.PNL_Buchstaben.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel PNL_Buchstaben;
        private TelsaNex.CustomButton BTN__;
        private TelsaNex.CustomButton BTN_L;
        private TelsaNex.CustomButton BTN_K;
        private TelsaNex.CustomButton BTN_P;
        private TelsaNex.CustomButton BTN_O;
        private TelsaNex.CustomButton BTN_M;
        private TelsaNex.CustomButton BTN_J;
        private TelsaNex.CustomButton BTN_H;
        private TelsaNex.CustomButton BTN_I;
        private TelsaNex.CustomButton BTN_U;
        private TelsaNex.CustomButton BTN_N;
        private TelsaNex.CustomButton BTN_B;
        private TelsaNex.CustomButton BTN_G;
        private TelsaNex.CustomButton BTN_F;
        private TelsaNex.CustomButton BTN_Z;
        private TelsaNex.CustomButton BTN_T;
        private TelsaNex.CustomButton BTN_V;
        private TelsaNex.CustomButton BTN_C;
        private TelsaNex.CustomButton BTN_D;
        private TelsaNex.CustomButton BTN_S;
        private TelsaNex.CustomButton BTN_R;
        private TelsaNex.CustomButton BTN_E;
        private TelsaNex.CustomButton BTN_X;
        private TelsaNex.CustomButton BTN_Y;
        private TelsaNex.CustomButton BTN_A;
        private TelsaNex.CustomButton BTN_W;
        private TelsaNex.CustomButton BTN_Q;
        private System.Windows.Forms.ImageList IMG_Shift;
        internal TelsaNex.CustomButton BTN_Shift;
    }
}
