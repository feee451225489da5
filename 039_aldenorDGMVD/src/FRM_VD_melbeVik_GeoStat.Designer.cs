namespace aldenor.DGM_VD
{
    partial class FRM_VD_melbeVik_GeoStat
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

        private void InitializeComponent()
        {
            this.TabCtrl_GeoStat = new System.Windows.Forms.TabControl();
            this.TabPg_GeoStat = new System.Windows.Forms.TabPage();
            this.BUT_Grid = new System.Windows.Forms.Button();
            this.BUT_TriangRas = new System.Windows.Forms.Button();
            this.BUT_IsoPntSet = new System.Windows.Forms.Button();
            this.BUT_DrawTrend = new System.Windows.Forms.Button();
            this.BUT_LoadSollData = new System.Windows.Forms.Button();
            this.BUT_Calc = new System.Windows.Forms.Button();
            this.BUT_DrawHisto = new System.Windows.Forms.Button();
            this.BUT_LoadInput = new System.Windows.Forms.Button();
            this.GrB_Statistik = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.RB_Cubic_1 = new System.Windows.Forms.RadioButton();
            this.RB_Quadratic_1 = new System.Windows.Forms.RadioButton();
            this.RB_Linear_1 = new System.Windows.Forms.RadioButton();
            this.RB_NoTrend_1 = new System.Windows.Forms.RadioButton();
            this.EDT_StdAbwZTrend = new System.Windows.Forms.TextBox();
            this.EDT_MidZTrend = new System.Windows.Forms.TextBox();
            this.EDT_StdAbwZ = new System.Windows.Forms.TextBox();
            this.EDT_MidZ = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.EDT_MaxZ = new System.Windows.Forms.TextBox();
            this.EDT_MinZ = new System.Windows.Forms.TextBox();
            this.EDT_MaxH = new System.Windows.Forms.TextBox();
            this.EDT_MinH = new System.Windows.Forms.TextBox();
            this.EDT_MaxR = new System.Windows.Forms.TextBox();
            this.EDT_MinR = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.EDT_CountInput = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.TabPg_Trend = new System.Windows.Forms.TabPage();
            this.BUT_GetInput = new System.Windows.Forms.Button();
            this.BUT_Optimize = new System.Windows.Forms.Button();
            this.BUT_Estimate = new System.Windows.Forms.Button();
            this.BUT_Load = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.EDT_Alpha = new System.Windows.Forms.TextBox();
            this.GrB_Trend = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.EDT_A9 = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.EDT_A8 = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.EDT_A7 = new System.Windows.Forms.TextBox();
            this.EDT_A6 = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.EDT_A5 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.EDT_A4 = new System.Windows.Forms.TextBox();
            this.EDT_A3 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.EDT_A2 = new System.Windows.Forms.TextBox();
            this.EDT_A1 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.EDT_A0 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.RB_Cubic = new System.Windows.Forms.RadioButton();
            this.RB_Quadratic = new System.Windows.Forms.RadioButton();
            this.RB_Linear = new System.Windows.Forms.RadioButton();
            this.RB_NoTrend = new System.Windows.Forms.RadioButton();
            this.EDT_StdAbwZTrend_2 = new System.Windows.Forms.TextBox();
            this.EDT_MidZTrend_2 = new System.Windows.Forms.TextBox();
            this.EDT_StdAbwZ_2 = new System.Windows.Forms.TextBox();
            this.EDT_MidZ_2 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.TabPg_Modell = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.Lbl_Nugget = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.EDT_Radius = new System.Windows.Forms.TextBox();
            this.EDT_Richtung = new System.Windows.Forms.TextBox();
            this.EDT_RWmin = new System.Windows.Forms.TextBox();
            this.EDT_RWmax = new System.Windows.Forms.TextBox();
            this.EDT_Anteil = new System.Windows.Forms.TextBox();
            this.GrB_AutoKorrFkt = new System.Windows.Forms.GroupBox();
            this.RB_AutoKorr4 = new System.Windows.Forms.RadioButton();
            this.RB_AutoKorr3 = new System.Windows.Forms.RadioButton();
            this.RB_AutoKorr2 = new System.Windows.Forms.RadioButton();
            this.RB_AutoKorr1 = new System.Windows.Forms.RadioButton();
            this.GrB_Stuktur = new System.Windows.Forms.GroupBox();
            this.RB_Struktur4 = new System.Windows.Forms.RadioButton();
            this.RB_Struktur3 = new System.Windows.Forms.RadioButton();
            this.RB_Struktur2 = new System.Windows.Forms.RadioButton();
            this.RB_Struktur1 = new System.Windows.Forms.RadioButton();
            this.NumUD_Anzahl = new System.Windows.Forms.NumericUpDown();
            this.label31 = new System.Windows.Forms.Label();
            this.GrB_EstimateType = new System.Windows.Forms.GroupBox();
            this.RB_Estimate3 = new System.Windows.Forms.RadioButton();
            this.RB_Estimate2 = new System.Windows.Forms.RadioButton();
            this.RB_Estimate1 = new System.Windows.Forms.RadioButton();
            this.TabPg_Estimate = new System.Windows.Forms.TabPage();
            this.EDT_AnzMin = new System.Windows.Forms.NumericUpDown();
            this.EDT_AnzKlassen = new System.Windows.Forms.NumericUpDown();
            this.BUT_Calculate = new System.Windows.Forms.Button();
            this.ChkB_CutOff = new System.Windows.Forms.CheckBox();
            this.ChkB_Transf = new System.Windows.Forms.CheckBox();
            this.ChkB_Trend = new System.Windows.Forms.CheckBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.EDT_CutOff = new System.Windows.Forms.TextBox();
            this.EDT_AnzMin1 = new System.Windows.Forms.TextBox();
            this.EDT_KlassenBreite = new System.Windows.Forms.TextBox();
            this.EDT_AnzKlassen1 = new System.Windows.Forms.TextBox();
            this.GrB_EstimateAutoKorr = new System.Windows.Forms.GroupBox();
            this.RB_Verfahren6 = new System.Windows.Forms.RadioButton();
            this.RB_Verfahren5 = new System.Windows.Forms.RadioButton();
            this.RB_Verfahren4 = new System.Windows.Forms.RadioButton();
            this.RB_Verfahren3 = new System.Windows.Forms.RadioButton();
            this.RB_Verfahren2 = new System.Windows.Forms.RadioButton();
            this.RB_Verfahren1 = new System.Windows.Forms.RadioButton();
            this.TabCtrl_GeoStat.SuspendLayout();
            this.TabPg_GeoStat.SuspendLayout();
            this.GrB_Statistik.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.TabPg_Trend.SuspendLayout();
            this.GrB_Trend.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.TabPg_Modell.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.GrB_AutoKorrFkt.SuspendLayout();
            this.GrB_Stuktur.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumUD_Anzahl)).BeginInit();
            this.GrB_EstimateType.SuspendLayout();
            this.TabPg_Estimate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EDT_AnzMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EDT_AnzKlassen)).BeginInit();
            this.GrB_EstimateAutoKorr.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabCtrl_GeoStat
            // 
            this.TabCtrl_GeoStat.Controls.Add(this.TabPg_GeoStat);
            this.TabCtrl_GeoStat.Controls.Add(this.TabPg_Trend);
            this.TabCtrl_GeoStat.Controls.Add(this.TabPg_Modell);
            this.TabCtrl_GeoStat.Controls.Add(this.TabPg_Estimate);
            this.TabCtrl_GeoStat.Location = new System.Drawing.Point(12, 12);
            this.TabCtrl_GeoStat.Name = "TabCtrl_GeoStat";
            this.TabCtrl_GeoStat.SelectedIndex = 0;
            this.TabCtrl_GeoStat.Size = new System.Drawing.Size(625, 376);
            this.TabCtrl_GeoStat.TabIndex = 0;
            this.TabCtrl_GeoStat.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_GeoStat_SelectedIndexChanged);
            // 
            // TabPg_GeoStat
            // 
            this.TabPg_GeoStat.Controls.Add(this.BUT_Grid);
            this.TabPg_GeoStat.Controls.Add(this.BUT_TriangRas);
            this.TabPg_GeoStat.Controls.Add(this.BUT_IsoPntSet);
            this.TabPg_GeoStat.Controls.Add(this.BUT_DrawTrend);
            this.TabPg_GeoStat.Controls.Add(this.BUT_LoadSollData);
            this.TabPg_GeoStat.Controls.Add(this.BUT_Calc);
            this.TabPg_GeoStat.Controls.Add(this.BUT_DrawHisto);
            this.TabPg_GeoStat.Controls.Add(this.BUT_LoadInput);
            this.TabPg_GeoStat.Controls.Add(this.GrB_Statistik);
            this.TabPg_GeoStat.Location = new System.Drawing.Point(4, 22);
            this.TabPg_GeoStat.Name = "TabPg_GeoStat";
            this.TabPg_GeoStat.Padding = new System.Windows.Forms.Padding(3);
            this.TabPg_GeoStat.Size = new System.Drawing.Size(617, 350);
            this.TabPg_GeoStat.TabIndex = 0;
            this.TabPg_GeoStat.Text = "melbeVik - GeoStatistik";
            this.TabPg_GeoStat.UseVisualStyleBackColor = true;
            // 
            // BUT_Grid
            // 
            this.BUT_Grid.Location = new System.Drawing.Point(426, 231);
            this.BUT_Grid.Name = "BUT_Grid";
            this.BUT_Grid.Size = new System.Drawing.Size(152, 23);
            this.BUT_Grid.TabIndex = 8;
            this.BUT_Grid.Text = "Isolinien Punktraster";
            this.BUT_Grid.UseVisualStyleBackColor = true;
            this.BUT_Grid.Click += new System.EventHandler(this.BUT_Grid_Click);
            // 
            // BUT_TriangRas
            // 
            this.BUT_TriangRas.Location = new System.Drawing.Point(426, 202);
            this.BUT_TriangRas.Name = "BUT_TriangRas";
            this.BUT_TriangRas.Size = new System.Drawing.Size(152, 23);
            this.BUT_TriangRas.TabIndex = 7;
            this.BUT_TriangRas.Text = "Isolinien Raster Triang.";
            this.BUT_TriangRas.UseVisualStyleBackColor = true;
            this.BUT_TriangRas.Click += new System.EventHandler(this.BUT_TriangRas_Click);
            // 
            // BUT_IsoPntSet
            // 
            this.BUT_IsoPntSet.Location = new System.Drawing.Point(426, 173);
            this.BUT_IsoPntSet.Name = "BUT_IsoPntSet";
            this.BUT_IsoPntSet.Size = new System.Drawing.Size(152, 23);
            this.BUT_IsoPntSet.TabIndex = 6;
            this.BUT_IsoPntSet.Text = "Isolinien Punktwolke";
            this.BUT_IsoPntSet.UseVisualStyleBackColor = true;
            this.BUT_IsoPntSet.Click += new System.EventHandler(this.BUT_IsoPntSet_Click);
            // 
            // BUT_DrawTrend
            // 
            this.BUT_DrawTrend.Location = new System.Drawing.Point(426, 86);
            this.BUT_DrawTrend.Name = "BUT_DrawTrend";
            this.BUT_DrawTrend.Size = new System.Drawing.Size(152, 23);
            this.BUT_DrawTrend.TabIndex = 5;
            this.BUT_DrawTrend.Text = "Trendfunktion zeichnen";
            this.BUT_DrawTrend.UseVisualStyleBackColor = true;
            // 
            // BUT_LoadSollData
            // 
            this.BUT_LoadSollData.Location = new System.Drawing.Point(426, 115);
            this.BUT_LoadSollData.Name = "BUT_LoadSollData";
            this.BUT_LoadSollData.Size = new System.Drawing.Size(152, 23);
            this.BUT_LoadSollData.TabIndex = 4;
            this.BUT_LoadSollData.Text = "Schätzwert-Datei";
            this.BUT_LoadSollData.UseVisualStyleBackColor = true;
            this.BUT_LoadSollData.Click += new System.EventHandler(this.BUT_LoadSollData_Click);
            // 
            // BUT_Calc
            // 
            this.BUT_Calc.Location = new System.Drawing.Point(426, 144);
            this.BUT_Calc.Name = "BUT_Calc";
            this.BUT_Calc.Size = new System.Drawing.Size(152, 23);
            this.BUT_Calc.TabIndex = 3;
            this.BUT_Calc.Text = "Berechnung";
            this.BUT_Calc.UseVisualStyleBackColor = true;
            this.BUT_Calc.Click += new System.EventHandler(this.BUT_Calc_Click);
            // 
            // BUT_DrawHisto
            // 
            this.BUT_DrawHisto.Location = new System.Drawing.Point(426, 57);
            this.BUT_DrawHisto.Name = "BUT_DrawHisto";
            this.BUT_DrawHisto.Size = new System.Drawing.Size(152, 23);
            this.BUT_DrawHisto.TabIndex = 2;
            this.BUT_DrawHisto.Text = "Histogramm zeichnen";
            this.BUT_DrawHisto.UseVisualStyleBackColor = true;
            // 
            // BUT_LoadInput
            // 
            this.BUT_LoadInput.Location = new System.Drawing.Point(426, 28);
            this.BUT_LoadInput.Name = "BUT_LoadInput";
            this.BUT_LoadInput.Size = new System.Drawing.Size(152, 23);
            this.BUT_LoadInput.TabIndex = 1;
            this.BUT_LoadInput.Text = "Stützwerte lesen";
            this.BUT_LoadInput.UseVisualStyleBackColor = true;
            this.BUT_LoadInput.Click += new System.EventHandler(this.BUT_LoadInput_Click);
            // 
            // GrB_Statistik
            // 
            this.GrB_Statistik.Controls.Add(this.groupBox1);
            this.GrB_Statistik.Controls.Add(this.EDT_StdAbwZTrend);
            this.GrB_Statistik.Controls.Add(this.EDT_MidZTrend);
            this.GrB_Statistik.Controls.Add(this.EDT_StdAbwZ);
            this.GrB_Statistik.Controls.Add(this.EDT_MidZ);
            this.GrB_Statistik.Controls.Add(this.label10);
            this.GrB_Statistik.Controls.Add(this.label9);
            this.GrB_Statistik.Controls.Add(this.label8);
            this.GrB_Statistik.Controls.Add(this.label7);
            this.GrB_Statistik.Controls.Add(this.EDT_MaxZ);
            this.GrB_Statistik.Controls.Add(this.EDT_MinZ);
            this.GrB_Statistik.Controls.Add(this.EDT_MaxH);
            this.GrB_Statistik.Controls.Add(this.EDT_MinH);
            this.GrB_Statistik.Controls.Add(this.EDT_MaxR);
            this.GrB_Statistik.Controls.Add(this.EDT_MinR);
            this.GrB_Statistik.Controls.Add(this.label6);
            this.GrB_Statistik.Controls.Add(this.label5);
            this.GrB_Statistik.Controls.Add(this.label4);
            this.GrB_Statistik.Controls.Add(this.EDT_CountInput);
            this.GrB_Statistik.Controls.Add(this.label3);
            this.GrB_Statistik.Controls.Add(this.label2);
            this.GrB_Statistik.Controls.Add(this.label1);
            this.GrB_Statistik.Location = new System.Drawing.Point(6, 6);
            this.GrB_Statistik.Name = "GrB_Statistik";
            this.GrB_Statistik.Size = new System.Drawing.Size(414, 326);
            this.GrB_Statistik.TabIndex = 0;
            this.GrB_Statistik.TabStop = false;
            this.GrB_Statistik.Text = "Statistik";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.RB_Cubic_1);
            this.groupBox1.Controls.Add(this.RB_Quadratic_1);
            this.groupBox1.Controls.Add(this.RB_Linear_1);
            this.groupBox1.Controls.Add(this.RB_NoTrend_1);
            this.groupBox1.Location = new System.Drawing.Point(22, 279);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(370, 39);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Trend";
            // 
            // RB_Cubic_1
            // 
            this.RB_Cubic_1.AutoSize = true;
            this.RB_Cubic_1.Enabled = false;
            this.RB_Cubic_1.Location = new System.Drawing.Point(228, 16);
            this.RB_Cubic_1.Name = "RB_Cubic_1";
            this.RB_Cubic_1.Size = new System.Drawing.Size(62, 17);
            this.RB_Cubic_1.TabIndex = 3;
            this.RB_Cubic_1.TabStop = true;
            this.RB_Cubic_1.Text = "kubisch";
            this.RB_Cubic_1.UseVisualStyleBackColor = true;
            // 
            // RB_Quadratic_1
            // 
            this.RB_Quadratic_1.AutoSize = true;
            this.RB_Quadratic_1.Enabled = false;
            this.RB_Quadratic_1.Location = new System.Drawing.Point(142, 16);
            this.RB_Quadratic_1.Name = "RB_Quadratic_1";
            this.RB_Quadratic_1.Size = new System.Drawing.Size(80, 17);
            this.RB_Quadratic_1.TabIndex = 2;
            this.RB_Quadratic_1.TabStop = true;
            this.RB_Quadratic_1.Text = "quadratisch";
            this.RB_Quadratic_1.UseVisualStyleBackColor = true;
            // 
            // RB_Linear_1
            // 
            this.RB_Linear_1.AutoSize = true;
            this.RB_Linear_1.Enabled = false;
            this.RB_Linear_1.Location = new System.Drawing.Point(76, 16);
            this.RB_Linear_1.Name = "RB_Linear_1";
            this.RB_Linear_1.Size = new System.Drawing.Size(50, 17);
            this.RB_Linear_1.TabIndex = 1;
            this.RB_Linear_1.TabStop = true;
            this.RB_Linear_1.Text = "linear";
            this.RB_Linear_1.UseVisualStyleBackColor = true;
            // 
            // RB_NoTrend_1
            // 
            this.RB_NoTrend_1.AutoSize = true;
            this.RB_NoTrend_1.Enabled = false;
            this.RB_NoTrend_1.Location = new System.Drawing.Point(7, 16);
            this.RB_NoTrend_1.Name = "RB_NoTrend_1";
            this.RB_NoTrend_1.Size = new System.Drawing.Size(54, 17);
            this.RB_NoTrend_1.TabIndex = 0;
            this.RB_NoTrend_1.TabStop = true;
            this.RB_NoTrend_1.Text = "keiner";
            this.RB_NoTrend_1.UseVisualStyleBackColor = true;
            // 
            // EDT_StdAbwZTrend
            // 
            this.EDT_StdAbwZTrend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_StdAbwZTrend.Location = new System.Drawing.Point(186, 253);
            this.EDT_StdAbwZTrend.Name = "EDT_StdAbwZTrend";
            this.EDT_StdAbwZTrend.ReadOnly = true;
            this.EDT_StdAbwZTrend.Size = new System.Drawing.Size(100, 20);
            this.EDT_StdAbwZTrend.TabIndex = 20;
            // 
            // EDT_MidZTrend
            // 
            this.EDT_MidZTrend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_MidZTrend.Location = new System.Drawing.Point(186, 227);
            this.EDT_MidZTrend.Name = "EDT_MidZTrend";
            this.EDT_MidZTrend.ReadOnly = true;
            this.EDT_MidZTrend.Size = new System.Drawing.Size(100, 20);
            this.EDT_MidZTrend.TabIndex = 19;
            // 
            // EDT_StdAbwZ
            // 
            this.EDT_StdAbwZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_StdAbwZ.Location = new System.Drawing.Point(186, 201);
            this.EDT_StdAbwZ.Name = "EDT_StdAbwZ";
            this.EDT_StdAbwZ.ReadOnly = true;
            this.EDT_StdAbwZ.Size = new System.Drawing.Size(100, 20);
            this.EDT_StdAbwZ.TabIndex = 18;
            // 
            // EDT_MidZ
            // 
            this.EDT_MidZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_MidZ.Location = new System.Drawing.Point(186, 175);
            this.EDT_MidZ.Name = "EDT_MidZ";
            this.EDT_MidZ.ReadOnly = true;
            this.EDT_MidZ.Size = new System.Drawing.Size(100, 20);
            this.EDT_MidZ.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(19, 255);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(154, 13);
            this.label10.TabIndex = 16;
            this.label10.Text = "emp. Standardabw. Z (trendb.):";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 229);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(133, 13);
            this.label9.TabIndex = 15;
            this.label9.Text = "emp. Mittelwert Z (trendb.):";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 203);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "emp. Standardabw. Z:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 177);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(91, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "emp. Mittelwert Z:";
            // 
            // EDT_MaxZ
            // 
            this.EDT_MaxZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_MaxZ.Location = new System.Drawing.Point(292, 136);
            this.EDT_MaxZ.Name = "EDT_MaxZ";
            this.EDT_MaxZ.ReadOnly = true;
            this.EDT_MaxZ.Size = new System.Drawing.Size(100, 20);
            this.EDT_MaxZ.TabIndex = 12;
            // 
            // EDT_MinZ
            // 
            this.EDT_MinZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_MinZ.Location = new System.Drawing.Point(186, 136);
            this.EDT_MinZ.Name = "EDT_MinZ";
            this.EDT_MinZ.ReadOnly = true;
            this.EDT_MinZ.Size = new System.Drawing.Size(100, 20);
            this.EDT_MinZ.TabIndex = 11;
            // 
            // EDT_MaxH
            // 
            this.EDT_MaxH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_MaxH.Location = new System.Drawing.Point(292, 110);
            this.EDT_MaxH.Name = "EDT_MaxH";
            this.EDT_MaxH.ReadOnly = true;
            this.EDT_MaxH.Size = new System.Drawing.Size(100, 20);
            this.EDT_MaxH.TabIndex = 10;
            // 
            // EDT_MinH
            // 
            this.EDT_MinH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_MinH.Location = new System.Drawing.Point(186, 110);
            this.EDT_MinH.Name = "EDT_MinH";
            this.EDT_MinH.ReadOnly = true;
            this.EDT_MinH.Size = new System.Drawing.Size(100, 20);
            this.EDT_MinH.TabIndex = 9;
            // 
            // EDT_MaxR
            // 
            this.EDT_MaxR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_MaxR.Location = new System.Drawing.Point(292, 84);
            this.EDT_MaxR.Name = "EDT_MaxR";
            this.EDT_MaxR.ReadOnly = true;
            this.EDT_MaxR.Size = new System.Drawing.Size(100, 20);
            this.EDT_MaxR.TabIndex = 8;
            // 
            // EDT_MinR
            // 
            this.EDT_MinR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_MinR.Location = new System.Drawing.Point(186, 84);
            this.EDT_MinR.Name = "EDT_MinR";
            this.EDT_MinR.ReadOnly = true;
            this.EDT_MinR.Size = new System.Drawing.Size(100, 20);
            this.EDT_MinR.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 138);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Höhe / Z:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Hochwert / Y:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Rechtswert / X:";
            // 
            // EDT_CountInput
            // 
            this.EDT_CountInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_CountInput.Location = new System.Drawing.Point(186, 30);
            this.EDT_CountInput.Name = "EDT_CountInput";
            this.EDT_CountInput.ReadOnly = true;
            this.EDT_CountInput.Size = new System.Drawing.Size(100, 20);
            this.EDT_CountInput.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(315, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Maximum";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(207, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Minimum";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Anzahl Stützwerte:";
            // 
            // TabPg_Trend
            // 
            this.TabPg_Trend.Controls.Add(this.BUT_GetInput);
            this.TabPg_Trend.Controls.Add(this.BUT_Optimize);
            this.TabPg_Trend.Controls.Add(this.BUT_Estimate);
            this.TabPg_Trend.Controls.Add(this.BUT_Load);
            this.TabPg_Trend.Controls.Add(this.label30);
            this.TabPg_Trend.Controls.Add(this.EDT_Alpha);
            this.TabPg_Trend.Controls.Add(this.GrB_Trend);
            this.TabPg_Trend.Controls.Add(this.groupBox2);
            this.TabPg_Trend.Controls.Add(this.EDT_StdAbwZTrend_2);
            this.TabPg_Trend.Controls.Add(this.EDT_MidZTrend_2);
            this.TabPg_Trend.Controls.Add(this.EDT_StdAbwZ_2);
            this.TabPg_Trend.Controls.Add(this.EDT_MidZ_2);
            this.TabPg_Trend.Controls.Add(this.label16);
            this.TabPg_Trend.Controls.Add(this.label17);
            this.TabPg_Trend.Controls.Add(this.label18);
            this.TabPg_Trend.Controls.Add(this.label19);
            this.TabPg_Trend.Controls.Add(this.label15);
            this.TabPg_Trend.Controls.Add(this.label14);
            this.TabPg_Trend.Controls.Add(this.label13);
            this.TabPg_Trend.Controls.Add(this.label12);
            this.TabPg_Trend.Controls.Add(this.label11);
            this.TabPg_Trend.Location = new System.Drawing.Point(4, 22);
            this.TabPg_Trend.Name = "TabPg_Trend";
            this.TabPg_Trend.Padding = new System.Windows.Forms.Padding(3);
            this.TabPg_Trend.Size = new System.Drawing.Size(617, 350);
            this.TabPg_Trend.TabIndex = 1;
            this.TabPg_Trend.Text = "Trend";
            this.TabPg_Trend.UseVisualStyleBackColor = true;
            // 
            // BUT_GetInput
            // 
            this.BUT_GetInput.Location = new System.Drawing.Point(468, 220);
            this.BUT_GetInput.Name = "BUT_GetInput";
            this.BUT_GetInput.Size = new System.Drawing.Size(130, 23);
            this.BUT_GetInput.TabIndex = 32;
            this.BUT_GetInput.Text = "Eingabe übernehmen";
            this.BUT_GetInput.UseVisualStyleBackColor = true;
            this.BUT_GetInput.Click += new System.EventHandler(this.BUT_GetInput_Click);
            // 
            // BUT_Optimize
            // 
            this.BUT_Optimize.Location = new System.Drawing.Point(468, 191);
            this.BUT_Optimize.Name = "BUT_Optimize";
            this.BUT_Optimize.Size = new System.Drawing.Size(130, 23);
            this.BUT_Optimize.TabIndex = 31;
            this.BUT_Optimize.Text = "optimieren";
            this.BUT_Optimize.UseVisualStyleBackColor = true;
            this.BUT_Optimize.Click += new System.EventHandler(this.BUT_Optimize_Click);
            // 
            // BUT_Estimate
            // 
            this.BUT_Estimate.Location = new System.Drawing.Point(468, 162);
            this.BUT_Estimate.Name = "BUT_Estimate";
            this.BUT_Estimate.Size = new System.Drawing.Size(130, 23);
            this.BUT_Estimate.TabIndex = 30;
            this.BUT_Estimate.Text = "schätzen";
            this.BUT_Estimate.UseVisualStyleBackColor = true;
            this.BUT_Estimate.Click += new System.EventHandler(this.BUT_Estimate_Click);
            // 
            // BUT_Load
            // 
            this.BUT_Load.Location = new System.Drawing.Point(468, 133);
            this.BUT_Load.Name = "BUT_Load";
            this.BUT_Load.Size = new System.Drawing.Size(130, 23);
            this.BUT_Load.TabIndex = 29;
            this.BUT_Load.Text = "Datei laden";
            this.BUT_Load.UseVisualStyleBackColor = true;
            this.BUT_Load.Click += new System.EventHandler(this.BUT_Load_Click);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(19, 321);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(145, 13);
            this.label30.TabIndex = 28;
            this.label30.Text = "Irrtumswahrscheinlichkeit [%]:";
            // 
            // EDT_Alpha
            // 
            this.EDT_Alpha.Location = new System.Drawing.Point(170, 318);
            this.EDT_Alpha.Name = "EDT_Alpha";
            this.EDT_Alpha.Size = new System.Drawing.Size(74, 20);
            this.EDT_Alpha.TabIndex = 27;
            // 
            // GrB_Trend
            // 
            this.GrB_Trend.Controls.Add(this.label29);
            this.GrB_Trend.Controls.Add(this.EDT_A9);
            this.GrB_Trend.Controls.Add(this.label26);
            this.GrB_Trend.Controls.Add(this.EDT_A8);
            this.GrB_Trend.Controls.Add(this.label27);
            this.GrB_Trend.Controls.Add(this.EDT_A7);
            this.GrB_Trend.Controls.Add(this.EDT_A6);
            this.GrB_Trend.Controls.Add(this.label28);
            this.GrB_Trend.Controls.Add(this.label25);
            this.GrB_Trend.Controls.Add(this.EDT_A5);
            this.GrB_Trend.Controls.Add(this.label23);
            this.GrB_Trend.Controls.Add(this.EDT_A4);
            this.GrB_Trend.Controls.Add(this.EDT_A3);
            this.GrB_Trend.Controls.Add(this.label24);
            this.GrB_Trend.Controls.Add(this.label22);
            this.GrB_Trend.Controls.Add(this.EDT_A2);
            this.GrB_Trend.Controls.Add(this.EDT_A1);
            this.GrB_Trend.Controls.Add(this.label21);
            this.GrB_Trend.Controls.Add(this.EDT_A0);
            this.GrB_Trend.Controls.Add(this.label20);
            this.GrB_Trend.Location = new System.Drawing.Point(15, 118);
            this.GrB_Trend.Name = "GrB_Trend";
            this.GrB_Trend.Size = new System.Drawing.Size(447, 143);
            this.GrB_Trend.TabIndex = 26;
            this.GrB_Trend.TabStop = false;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(334, 106);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(22, 13);
            this.label29.TabIndex = 21;
            this.label29.Text = "a9:";
            // 
            // EDT_A9
            // 
            this.EDT_A9.Location = new System.Drawing.Point(362, 103);
            this.EDT_A9.Name = "EDT_A9";
            this.EDT_A9.Size = new System.Drawing.Size(74, 20);
            this.EDT_A9.TabIndex = 20;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(334, 80);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(22, 13);
            this.label26.TabIndex = 19;
            this.label26.Text = "a8:";
            // 
            // EDT_A8
            // 
            this.EDT_A8.Location = new System.Drawing.Point(362, 77);
            this.EDT_A8.Name = "EDT_A8";
            this.EDT_A8.Size = new System.Drawing.Size(74, 20);
            this.EDT_A8.TabIndex = 18;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(334, 54);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(22, 13);
            this.label27.TabIndex = 17;
            this.label27.Text = "a7:";
            // 
            // EDT_A7
            // 
            this.EDT_A7.Location = new System.Drawing.Point(362, 51);
            this.EDT_A7.Name = "EDT_A7";
            this.EDT_A7.Size = new System.Drawing.Size(74, 20);
            this.EDT_A7.TabIndex = 16;
            // 
            // EDT_A6
            // 
            this.EDT_A6.Location = new System.Drawing.Point(362, 25);
            this.EDT_A6.Name = "EDT_A6";
            this.EDT_A6.Size = new System.Drawing.Size(74, 20);
            this.EDT_A6.TabIndex = 15;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(334, 28);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(22, 13);
            this.label28.TabIndex = 14;
            this.label28.Text = "a6:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(226, 80);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(22, 13);
            this.label25.TabIndex = 13;
            this.label25.Text = "a5:";
            // 
            // EDT_A5
            // 
            this.EDT_A5.Location = new System.Drawing.Point(254, 77);
            this.EDT_A5.Name = "EDT_A5";
            this.EDT_A5.Size = new System.Drawing.Size(74, 20);
            this.EDT_A5.TabIndex = 12;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(226, 54);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(22, 13);
            this.label23.TabIndex = 11;
            this.label23.Text = "a4:";
            // 
            // EDT_A4
            // 
            this.EDT_A4.Location = new System.Drawing.Point(254, 51);
            this.EDT_A4.Name = "EDT_A4";
            this.EDT_A4.Size = new System.Drawing.Size(74, 20);
            this.EDT_A4.TabIndex = 10;
            // 
            // EDT_A3
            // 
            this.EDT_A3.Location = new System.Drawing.Point(254, 25);
            this.EDT_A3.Name = "EDT_A3";
            this.EDT_A3.Size = new System.Drawing.Size(74, 20);
            this.EDT_A3.TabIndex = 9;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(226, 28);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(22, 13);
            this.label24.TabIndex = 8;
            this.label24.Text = "a3:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(117, 54);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(22, 13);
            this.label22.TabIndex = 7;
            this.label22.Text = "a2:";
            // 
            // EDT_A2
            // 
            this.EDT_A2.Location = new System.Drawing.Point(145, 51);
            this.EDT_A2.Name = "EDT_A2";
            this.EDT_A2.Size = new System.Drawing.Size(74, 20);
            this.EDT_A2.TabIndex = 6;
            // 
            // EDT_A1
            // 
            this.EDT_A1.Location = new System.Drawing.Point(145, 25);
            this.EDT_A1.Name = "EDT_A1";
            this.EDT_A1.Size = new System.Drawing.Size(74, 20);
            this.EDT_A1.TabIndex = 5;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(117, 28);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(22, 13);
            this.label21.TabIndex = 4;
            this.label21.Text = "a1:";
            // 
            // EDT_A0
            // 
            this.EDT_A0.Location = new System.Drawing.Point(37, 25);
            this.EDT_A0.Name = "EDT_A0";
            this.EDT_A0.Size = new System.Drawing.Size(74, 20);
            this.EDT_A0.TabIndex = 3;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(9, 28);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(22, 13);
            this.label20.TabIndex = 2;
            this.label20.Text = "a0:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.RB_Cubic);
            this.groupBox2.Controls.Add(this.RB_Quadratic);
            this.groupBox2.Controls.Add(this.RB_Linear);
            this.groupBox2.Controls.Add(this.RB_NoTrend);
            this.groupBox2.Location = new System.Drawing.Point(15, 267);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(370, 39);
            this.groupBox2.TabIndex = 25;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Trend";
            // 
            // RB_Cubic
            // 
            this.RB_Cubic.AutoSize = true;
            this.RB_Cubic.Location = new System.Drawing.Point(228, 16);
            this.RB_Cubic.Name = "RB_Cubic";
            this.RB_Cubic.Size = new System.Drawing.Size(62, 17);
            this.RB_Cubic.TabIndex = 3;
            this.RB_Cubic.TabStop = true;
            this.RB_Cubic.Text = "kubisch";
            this.RB_Cubic.UseVisualStyleBackColor = true;
            this.RB_Cubic.CheckedChanged += new System.EventHandler(this.RB_Trend_CheckedChanged);
            // 
            // RB_Quadratic
            // 
            this.RB_Quadratic.AutoSize = true;
            this.RB_Quadratic.Location = new System.Drawing.Point(142, 16);
            this.RB_Quadratic.Name = "RB_Quadratic";
            this.RB_Quadratic.Size = new System.Drawing.Size(80, 17);
            this.RB_Quadratic.TabIndex = 2;
            this.RB_Quadratic.TabStop = true;
            this.RB_Quadratic.Text = "quadratisch";
            this.RB_Quadratic.UseVisualStyleBackColor = true;
            this.RB_Quadratic.CheckedChanged += new System.EventHandler(this.RB_Trend_CheckedChanged);
            // 
            // RB_Linear
            // 
            this.RB_Linear.AutoSize = true;
            this.RB_Linear.Location = new System.Drawing.Point(76, 16);
            this.RB_Linear.Name = "RB_Linear";
            this.RB_Linear.Size = new System.Drawing.Size(50, 17);
            this.RB_Linear.TabIndex = 1;
            this.RB_Linear.TabStop = true;
            this.RB_Linear.Text = "linear";
            this.RB_Linear.UseVisualStyleBackColor = true;
            this.RB_Linear.CheckedChanged += new System.EventHandler(this.RB_Trend_CheckedChanged);
            // 
            // RB_NoTrend
            // 
            this.RB_NoTrend.AutoSize = true;
            this.RB_NoTrend.Location = new System.Drawing.Point(7, 16);
            this.RB_NoTrend.Name = "RB_NoTrend";
            this.RB_NoTrend.Size = new System.Drawing.Size(54, 17);
            this.RB_NoTrend.TabIndex = 0;
            this.RB_NoTrend.TabStop = true;
            this.RB_NoTrend.Text = "keiner";
            this.RB_NoTrend.UseVisualStyleBackColor = true;
            this.RB_NoTrend.CheckedChanged += new System.EventHandler(this.RB_Trend_CheckedChanged);
            // 
            // EDT_StdAbwZTrend_2
            // 
            this.EDT_StdAbwZTrend_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_StdAbwZTrend_2.Location = new System.Drawing.Point(464, 92);
            this.EDT_StdAbwZTrend_2.Name = "EDT_StdAbwZTrend_2";
            this.EDT_StdAbwZTrend_2.ReadOnly = true;
            this.EDT_StdAbwZTrend_2.Size = new System.Drawing.Size(100, 20);
            this.EDT_StdAbwZTrend_2.TabIndex = 24;
            // 
            // EDT_MidZTrend_2
            // 
            this.EDT_MidZTrend_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_MidZTrend_2.Location = new System.Drawing.Point(464, 66);
            this.EDT_MidZTrend_2.Name = "EDT_MidZTrend_2";
            this.EDT_MidZTrend_2.ReadOnly = true;
            this.EDT_MidZTrend_2.Size = new System.Drawing.Size(100, 20);
            this.EDT_MidZTrend_2.TabIndex = 23;
            // 
            // EDT_StdAbwZ_2
            // 
            this.EDT_StdAbwZ_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_StdAbwZ_2.Location = new System.Drawing.Point(464, 40);
            this.EDT_StdAbwZ_2.Name = "EDT_StdAbwZ_2";
            this.EDT_StdAbwZ_2.ReadOnly = true;
            this.EDT_StdAbwZ_2.Size = new System.Drawing.Size(100, 20);
            this.EDT_StdAbwZ_2.TabIndex = 22;
            // 
            // EDT_MidZ_2
            // 
            this.EDT_MidZ_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EDT_MidZ_2.Location = new System.Drawing.Point(464, 14);
            this.EDT_MidZ_2.Name = "EDT_MidZ_2";
            this.EDT_MidZ_2.ReadOnly = true;
            this.EDT_MidZ_2.Size = new System.Drawing.Size(100, 20);
            this.EDT_MidZ_2.TabIndex = 21;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(308, 94);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(154, 13);
            this.label16.TabIndex = 20;
            this.label16.Text = "emp. Standardabw. Z (trendb.):";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(308, 68);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(133, 13);
            this.label17.TabIndex = 19;
            this.label17.Text = "emp. Mittelwert Z (trendb.):";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(308, 42);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(112, 13);
            this.label18.TabIndex = 18;
            this.label18.Text = "emp. Standardabw. Z:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(308, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(91, 13);
            this.label19.TabIndex = 17;
            this.label19.Text = "emp. Mittelwert Z:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(69, 94);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(231, 13);
            this.label15.TabIndex = 4;
            this.label15.Text = "+ a6 * h**3 + a7 * h**2*r + a8 * h*r**2 + a9 * r**3";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(69, 68);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(156, 13);
            this.label14.TabIndex = 3;
            this.label14.Text = "+ a3 * h**2 + a4 * h*r + a5 * r**2";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(69, 42);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(81, 13);
            this.label13.TabIndex = 2;
            this.label13.Text = "+ a1 * h + a2 * r";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(69, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(28, 13);
            this.label12.TabIndex = 1;
            this.label12.Text = "   a0";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(23, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(40, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Tr(z) = ";
            // 
            // TabPg_Modell
            // 
            this.TabPg_Modell.Controls.Add(this.groupBox3);
            this.TabPg_Modell.Controls.Add(this.GrB_EstimateType);
            this.TabPg_Modell.Location = new System.Drawing.Point(4, 22);
            this.TabPg_Modell.Name = "TabPg_Modell";
            this.TabPg_Modell.Size = new System.Drawing.Size(617, 350);
            this.TabPg_Modell.TabIndex = 2;
            this.TabPg_Modell.Text = "Modellparameter";
            this.TabPg_Modell.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.Lbl_Nugget);
            this.groupBox3.Controls.Add(this.label37);
            this.groupBox3.Controls.Add(this.label36);
            this.groupBox3.Controls.Add(this.label35);
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.label33);
            this.groupBox3.Controls.Add(this.label32);
            this.groupBox3.Controls.Add(this.EDT_Radius);
            this.groupBox3.Controls.Add(this.EDT_Richtung);
            this.groupBox3.Controls.Add(this.EDT_RWmin);
            this.groupBox3.Controls.Add(this.EDT_RWmax);
            this.groupBox3.Controls.Add(this.EDT_Anteil);
            this.groupBox3.Controls.Add(this.GrB_AutoKorrFkt);
            this.groupBox3.Controls.Add(this.GrB_Stuktur);
            this.groupBox3.Controls.Add(this.NumUD_Anzahl);
            this.groupBox3.Controls.Add(this.label31);
            this.groupBox3.Location = new System.Drawing.Point(19, 104);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(565, 215);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            // 
            // Lbl_Nugget
            // 
            this.Lbl_Nugget.AutoSize = true;
            this.Lbl_Nugget.Location = new System.Drawing.Point(445, 184);
            this.Lbl_Nugget.Name = "Lbl_Nugget";
            this.Lbl_Nugget.Size = new System.Drawing.Size(13, 13);
            this.Lbl_Nugget.TabIndex = 15;
            this.Lbl_Nugget.Text = "--";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(281, 184);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(155, 13);
            this.label37.TabIndex = 14;
            this.label37.Text = "Nuggeteffekt                       [%]:";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(281, 162);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(154, 13);
            this.label36.TabIndex = 13;
            this.label36.Text = "Suchradius f. Stützwerte     [m]:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(281, 136);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(165, 13);
            this.label35.TabIndex = 12;
            this.label35.Text = "Richtung der max. Reichw. [gon]:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(281, 110);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(153, 13);
            this.label34.TabIndex = 11;
            this.label34.Text = "min. Reichweite der ac.f.    [m]:";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(281, 84);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(153, 13);
            this.label33.TabIndex = 10;
            this.label33.Text = "max. Reichweite der ac.f.   [m]:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(281, 58);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(151, 13);
            this.label32.TabIndex = 9;
            this.label32.Text = "proz. Anteil der ac.f.           [%]:";
            // 
            // EDT_Radius
            // 
            this.EDT_Radius.Location = new System.Drawing.Point(448, 159);
            this.EDT_Radius.Name = "EDT_Radius";
            this.EDT_Radius.Size = new System.Drawing.Size(100, 20);
            this.EDT_Radius.TabIndex = 8;
            // 
            // EDT_Richtung
            // 
            this.EDT_Richtung.Location = new System.Drawing.Point(448, 133);
            this.EDT_Richtung.Name = "EDT_Richtung";
            this.EDT_Richtung.Size = new System.Drawing.Size(100, 20);
            this.EDT_Richtung.TabIndex = 7;
            // 
            // EDT_RWmin
            // 
            this.EDT_RWmin.Location = new System.Drawing.Point(448, 107);
            this.EDT_RWmin.Name = "EDT_RWmin";
            this.EDT_RWmin.Size = new System.Drawing.Size(100, 20);
            this.EDT_RWmin.TabIndex = 6;
            // 
            // EDT_RWmax
            // 
            this.EDT_RWmax.Location = new System.Drawing.Point(448, 81);
            this.EDT_RWmax.Name = "EDT_RWmax";
            this.EDT_RWmax.Size = new System.Drawing.Size(100, 20);
            this.EDT_RWmax.TabIndex = 5;
            // 
            // EDT_Anteil
            // 
            this.EDT_Anteil.Location = new System.Drawing.Point(448, 55);
            this.EDT_Anteil.Name = "EDT_Anteil";
            this.EDT_Anteil.Size = new System.Drawing.Size(100, 20);
            this.EDT_Anteil.TabIndex = 4;
            // 
            // GrB_AutoKorrFkt
            // 
            this.GrB_AutoKorrFkt.Controls.Add(this.RB_AutoKorr4);
            this.GrB_AutoKorrFkt.Controls.Add(this.RB_AutoKorr3);
            this.GrB_AutoKorrFkt.Controls.Add(this.RB_AutoKorr2);
            this.GrB_AutoKorrFkt.Controls.Add(this.RB_AutoKorr1);
            this.GrB_AutoKorrFkt.Location = new System.Drawing.Point(107, 55);
            this.GrB_AutoKorrFkt.Name = "GrB_AutoKorrFkt";
            this.GrB_AutoKorrFkt.Size = new System.Drawing.Size(152, 125);
            this.GrB_AutoKorrFkt.TabIndex = 3;
            this.GrB_AutoKorrFkt.TabStop = false;
            this.GrB_AutoKorrFkt.Text = "Autokorrelationsfunktion";
            // 
            // RB_AutoKorr4
            // 
            this.RB_AutoKorr4.AutoSize = true;
            this.RB_AutoKorr4.Checked = true;
            this.RB_AutoKorr4.Location = new System.Drawing.Point(20, 88);
            this.RB_AutoKorr4.Name = "RB_AutoKorr4";
            this.RB_AutoKorr4.Size = new System.Drawing.Size(50, 17);
            this.RB_AutoKorr4.TabIndex = 3;
            this.RB_AutoKorr4.TabStop = true;
            this.RB_AutoKorr4.Tag = "4";
            this.RB_AutoKorr4.Text = "linear";
            this.RB_AutoKorr4.UseVisualStyleBackColor = true;
            this.RB_AutoKorr4.CheckedChanged += new System.EventHandler(this.RB_AutoKorr_CheckedChanged);
            // 
            // RB_AutoKorr3
            // 
            this.RB_AutoKorr3.AutoSize = true;
            this.RB_AutoKorr3.Location = new System.Drawing.Point(20, 65);
            this.RB_AutoKorr3.Name = "RB_AutoKorr3";
            this.RB_AutoKorr3.Size = new System.Drawing.Size(70, 17);
            this.RB_AutoKorr3.TabIndex = 2;
            this.RB_AutoKorr3.TabStop = true;
            this.RB_AutoKorr3.Tag = "3";
            this.RB_AutoKorr3.Text = "sphärisch";
            this.RB_AutoKorr3.UseVisualStyleBackColor = true;
            this.RB_AutoKorr3.CheckedChanged += new System.EventHandler(this.RB_AutoKorr_CheckedChanged);
            // 
            // RB_AutoKorr2
            // 
            this.RB_AutoKorr2.AutoSize = true;
            this.RB_AutoKorr2.Location = new System.Drawing.Point(20, 42);
            this.RB_AutoKorr2.Name = "RB_AutoKorr2";
            this.RB_AutoKorr2.Size = new System.Drawing.Size(74, 17);
            this.RB_AutoKorr2.TabIndex = 1;
            this.RB_AutoKorr2.TabStop = true;
            this.RB_AutoKorr2.Tag = "2";
            this.RB_AutoKorr2.Text = "Gauss'sch";
            this.RB_AutoKorr2.UseVisualStyleBackColor = true;
            this.RB_AutoKorr2.CheckedChanged += new System.EventHandler(this.RB_AutoKorr_CheckedChanged);
            // 
            // RB_AutoKorr1
            // 
            this.RB_AutoKorr1.AutoSize = true;
            this.RB_AutoKorr1.Location = new System.Drawing.Point(20, 19);
            this.RB_AutoKorr1.Name = "RB_AutoKorr1";
            this.RB_AutoKorr1.Size = new System.Drawing.Size(81, 17);
            this.RB_AutoKorr1.TabIndex = 0;
            this.RB_AutoKorr1.TabStop = true;
            this.RB_AutoKorr1.Tag = "1";
            this.RB_AutoKorr1.Text = "exponentiell";
            this.RB_AutoKorr1.UseVisualStyleBackColor = true;
            this.RB_AutoKorr1.CheckedChanged += new System.EventHandler(this.RB_AutoKorr_CheckedChanged);
            // 
            // GrB_Stuktur
            // 
            this.GrB_Stuktur.Controls.Add(this.RB_Struktur4);
            this.GrB_Stuktur.Controls.Add(this.RB_Struktur3);
            this.GrB_Stuktur.Controls.Add(this.RB_Struktur2);
            this.GrB_Stuktur.Controls.Add(this.RB_Struktur1);
            this.GrB_Stuktur.Location = new System.Drawing.Point(15, 55);
            this.GrB_Stuktur.Name = "GrB_Stuktur";
            this.GrB_Stuktur.Size = new System.Drawing.Size(71, 125);
            this.GrB_Stuktur.TabIndex = 2;
            this.GrB_Stuktur.TabStop = false;
            this.GrB_Stuktur.Text = "Struktur";
            // 
            // RB_Struktur4
            // 
            this.RB_Struktur4.AutoSize = true;
            this.RB_Struktur4.Location = new System.Drawing.Point(15, 88);
            this.RB_Struktur4.Name = "RB_Struktur4";
            this.RB_Struktur4.Size = new System.Drawing.Size(31, 17);
            this.RB_Struktur4.TabIndex = 3;
            this.RB_Struktur4.TabStop = true;
            this.RB_Struktur4.Tag = "4";
            this.RB_Struktur4.Text = "4";
            this.RB_Struktur4.UseVisualStyleBackColor = true;
            this.RB_Struktur4.CheckedChanged += new System.EventHandler(this.RB_Struktur_CheckedChanged);
            // 
            // RB_Struktur3
            // 
            this.RB_Struktur3.AutoSize = true;
            this.RB_Struktur3.Location = new System.Drawing.Point(15, 65);
            this.RB_Struktur3.Name = "RB_Struktur3";
            this.RB_Struktur3.Size = new System.Drawing.Size(31, 17);
            this.RB_Struktur3.TabIndex = 2;
            this.RB_Struktur3.TabStop = true;
            this.RB_Struktur3.Tag = "3";
            this.RB_Struktur3.Text = "3";
            this.RB_Struktur3.UseVisualStyleBackColor = true;
            this.RB_Struktur3.CheckedChanged += new System.EventHandler(this.RB_Struktur_CheckedChanged);
            // 
            // RB_Struktur2
            // 
            this.RB_Struktur2.AutoSize = true;
            this.RB_Struktur2.Location = new System.Drawing.Point(15, 42);
            this.RB_Struktur2.Name = "RB_Struktur2";
            this.RB_Struktur2.Size = new System.Drawing.Size(31, 17);
            this.RB_Struktur2.TabIndex = 1;
            this.RB_Struktur2.TabStop = true;
            this.RB_Struktur2.Tag = "2";
            this.RB_Struktur2.Text = "2";
            this.RB_Struktur2.UseVisualStyleBackColor = true;
            this.RB_Struktur2.CheckedChanged += new System.EventHandler(this.RB_Struktur_CheckedChanged);
            // 
            // RB_Struktur1
            // 
            this.RB_Struktur1.AutoSize = true;
            this.RB_Struktur1.Checked = true;
            this.RB_Struktur1.Location = new System.Drawing.Point(15, 19);
            this.RB_Struktur1.Name = "RB_Struktur1";
            this.RB_Struktur1.Size = new System.Drawing.Size(31, 17);
            this.RB_Struktur1.TabIndex = 0;
            this.RB_Struktur1.TabStop = true;
            this.RB_Struktur1.Tag = "1";
            this.RB_Struktur1.Text = "1";
            this.RB_Struktur1.UseVisualStyleBackColor = true;
            this.RB_Struktur1.CheckedChanged += new System.EventHandler(this.RB_Struktur_CheckedChanged);
            // 
            // NumUD_Anzahl
            // 
            this.NumUD_Anzahl.Location = new System.Drawing.Point(265, 25);
            this.NumUD_Anzahl.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.NumUD_Anzahl.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumUD_Anzahl.Name = "NumUD_Anzahl";
            this.NumUD_Anzahl.Size = new System.Drawing.Size(42, 20);
            this.NumUD_Anzahl.TabIndex = 1;
            this.NumUD_Anzahl.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumUD_Anzahl.ValueChanged += new System.EventHandler(this.NumUD_Anzahl_ValueChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(12, 27);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(247, 13);
            this.label31.TabIndex = 0;
            this.label31.Text = "Anzahl der Strukturen (Autokorrelationsfunktionen):";
            // 
            // GrB_EstimateType
            // 
            this.GrB_EstimateType.Controls.Add(this.RB_Estimate3);
            this.GrB_EstimateType.Controls.Add(this.RB_Estimate2);
            this.GrB_EstimateType.Controls.Add(this.RB_Estimate1);
            this.GrB_EstimateType.Location = new System.Drawing.Point(19, 14);
            this.GrB_EstimateType.Name = "GrB_EstimateType";
            this.GrB_EstimateType.Size = new System.Drawing.Size(565, 67);
            this.GrB_EstimateType.TabIndex = 0;
            this.GrB_EstimateType.TabStop = false;
            this.GrB_EstimateType.Text = "Schätzverfahren";
            // 
            // RB_Estimate3
            // 
            this.RB_Estimate3.AutoSize = true;
            this.RB_Estimate3.Location = new System.Drawing.Point(405, 28);
            this.RB_Estimate3.Name = "RB_Estimate3";
            this.RB_Estimate3.Size = new System.Drawing.Size(125, 17);
            this.RB_Estimate3.TabIndex = 2;
            this.RB_Estimate3.TabStop = true;
            this.RB_Estimate3.Text = "gewöhnliches Kriging";
            this.RB_Estimate3.UseVisualStyleBackColor = true;
            this.RB_Estimate3.CheckedChanged += new System.EventHandler(this.RB_Estimate3_CheckedChanged);
            // 
            // RB_Estimate2
            // 
            this.RB_Estimate2.AutoSize = true;
            this.RB_Estimate2.Location = new System.Drawing.Point(250, 28);
            this.RB_Estimate2.Name = "RB_Estimate2";
            this.RB_Estimate2.Size = new System.Drawing.Size(106, 17);
            this.RB_Estimate2.TabIndex = 1;
            this.RB_Estimate2.TabStop = true;
            this.RB_Estimate2.Text = "einfaches Kriging";
            this.RB_Estimate2.UseVisualStyleBackColor = true;
            this.RB_Estimate2.CheckedChanged += new System.EventHandler(this.RB_Estimate2_CheckedChanged);
            // 
            // RB_Estimate1
            // 
            this.RB_Estimate1.AutoSize = true;
            this.RB_Estimate1.Location = new System.Drawing.Point(15, 28);
            this.RB_Estimate1.Name = "RB_Estimate1";
            this.RB_Estimate1.Size = new System.Drawing.Size(186, 17);
            this.RB_Estimate1.TabIndex = 0;
            this.RB_Estimate1.TabStop = true;
            this.RB_Estimate1.Text = "sequentielle Gauß'sche Simulation";
            this.RB_Estimate1.UseVisualStyleBackColor = true;
            this.RB_Estimate1.CheckedChanged += new System.EventHandler(this.RB_Estimate1_CheckedChanged);
            // 
            // TabPg_Estimate
            // 
            this.TabPg_Estimate.Controls.Add(this.EDT_AnzMin);
            this.TabPg_Estimate.Controls.Add(this.EDT_AnzKlassen);
            this.TabPg_Estimate.Controls.Add(this.BUT_Calculate);
            this.TabPg_Estimate.Controls.Add(this.ChkB_CutOff);
            this.TabPg_Estimate.Controls.Add(this.ChkB_Transf);
            this.TabPg_Estimate.Controls.Add(this.ChkB_Trend);
            this.TabPg_Estimate.Controls.Add(this.label41);
            this.TabPg_Estimate.Controls.Add(this.label40);
            this.TabPg_Estimate.Controls.Add(this.label39);
            this.TabPg_Estimate.Controls.Add(this.label38);
            this.TabPg_Estimate.Controls.Add(this.EDT_CutOff);
            this.TabPg_Estimate.Controls.Add(this.EDT_AnzMin1);
            this.TabPg_Estimate.Controls.Add(this.EDT_KlassenBreite);
            this.TabPg_Estimate.Controls.Add(this.EDT_AnzKlassen1);
            this.TabPg_Estimate.Controls.Add(this.GrB_EstimateAutoKorr);
            this.TabPg_Estimate.Location = new System.Drawing.Point(4, 22);
            this.TabPg_Estimate.Name = "TabPg_Estimate";
            this.TabPg_Estimate.Size = new System.Drawing.Size(617, 350);
            this.TabPg_Estimate.TabIndex = 3;
            this.TabPg_Estimate.Text = "Schätzung der 1D- und 2D-Autokorrelation";
            this.TabPg_Estimate.UseVisualStyleBackColor = true;
            // 
            // EDT_AnzMin
            // 
            this.EDT_AnzMin.Location = new System.Drawing.Point(350, 96);
            this.EDT_AnzMin.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.EDT_AnzMin.Name = "EDT_AnzMin";
            this.EDT_AnzMin.Size = new System.Drawing.Size(100, 20);
            this.EDT_AnzMin.TabIndex = 14;
            this.EDT_AnzMin.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // EDT_AnzKlassen
            // 
            this.EDT_AnzKlassen.Location = new System.Drawing.Point(350, 41);
            this.EDT_AnzKlassen.Name = "EDT_AnzKlassen";
            this.EDT_AnzKlassen.Size = new System.Drawing.Size(100, 20);
            this.EDT_AnzKlassen.TabIndex = 13;
            // 
            // BUT_Calculate
            // 
            this.BUT_Calculate.Location = new System.Drawing.Point(236, 179);
            this.BUT_Calculate.Name = "BUT_Calculate";
            this.BUT_Calculate.Size = new System.Drawing.Size(157, 23);
            this.BUT_Calculate.TabIndex = 12;
            this.BUT_Calculate.Text = "Schätzung ausführen";
            this.BUT_Calculate.UseVisualStyleBackColor = true;
            this.BUT_Calculate.Click += new System.EventHandler(this.BUT_Calculate_Click);
            // 
            // ChkB_CutOff
            // 
            this.ChkB_CutOff.AutoSize = true;
            this.ChkB_CutOff.Location = new System.Drawing.Point(484, 124);
            this.ChkB_CutOff.Name = "ChkB_CutOff";
            this.ChkB_CutOff.Size = new System.Drawing.Size(100, 17);
            this.ChkB_CutOff.TabIndex = 11;
            this.ChkB_CutOff.Text = "Cutoff festlegen";
            this.ChkB_CutOff.UseVisualStyleBackColor = true;
            // 
            // ChkB_Transf
            // 
            this.ChkB_Transf.AutoSize = true;
            this.ChkB_Transf.Location = new System.Drawing.Point(484, 72);
            this.ChkB_Transf.Name = "ChkB_Transf";
            this.ChkB_Transf.Size = new System.Drawing.Size(102, 17);
            this.ChkB_Transf.TabIndex = 10;
            this.ChkB_Transf.Text = "Transf. in N(0,1)";
            this.ChkB_Transf.UseVisualStyleBackColor = true;
            // 
            // ChkB_Trend
            // 
            this.ChkB_Trend.AutoSize = true;
            this.ChkB_Trend.Location = new System.Drawing.Point(484, 44);
            this.ChkB_Trend.Name = "ChkB_Trend";
            this.ChkB_Trend.Size = new System.Drawing.Size(103, 17);
            this.ChkB_Trend.TabIndex = 9;
            this.ChkB_Trend.Text = "Trend abspalten";
            this.ChkB_Trend.UseVisualStyleBackColor = true;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(233, 124);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(38, 13);
            this.label41.TabIndex = 8;
            this.label41.Text = "Cutoff:";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(233, 98);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(104, 13);
            this.label40.TabIndex = 7;
            this.label40.Text = "min. Anzahl für Korr.:";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(233, 72);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(73, 13);
            this.label39.TabIndex = 6;
            this.label39.Text = "Klassenbreite:";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(233, 46);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(100, 13);
            this.label38.TabIndex = 5;
            this.label38.Text = "Anzahl der Klassen:";
            // 
            // EDT_CutOff
            // 
            this.EDT_CutOff.Location = new System.Drawing.Point(350, 121);
            this.EDT_CutOff.Name = "EDT_CutOff";
            this.EDT_CutOff.Size = new System.Drawing.Size(100, 20);
            this.EDT_CutOff.TabIndex = 4;
            this.EDT_CutOff.Text = "0";
            // 
            // EDT_AnzMin1
            // 
            this.EDT_AnzMin1.Location = new System.Drawing.Point(233, 227);
            this.EDT_AnzMin1.Name = "EDT_AnzMin1";
            this.EDT_AnzMin1.Size = new System.Drawing.Size(100, 20);
            this.EDT_AnzMin1.TabIndex = 3;
            // 
            // EDT_KlassenBreite
            // 
            this.EDT_KlassenBreite.Location = new System.Drawing.Point(350, 69);
            this.EDT_KlassenBreite.Name = "EDT_KlassenBreite";
            this.EDT_KlassenBreite.Size = new System.Drawing.Size(100, 20);
            this.EDT_KlassenBreite.TabIndex = 2;
            this.EDT_KlassenBreite.Text = "0";
            // 
            // EDT_AnzKlassen1
            // 
            this.EDT_AnzKlassen1.Location = new System.Drawing.Point(350, 227);
            this.EDT_AnzKlassen1.Name = "EDT_AnzKlassen1";
            this.EDT_AnzKlassen1.Size = new System.Drawing.Size(100, 20);
            this.EDT_AnzKlassen1.TabIndex = 1;
            // 
            // GrB_EstimateAutoKorr
            // 
            this.GrB_EstimateAutoKorr.Controls.Add(this.RB_Verfahren6);
            this.GrB_EstimateAutoKorr.Controls.Add(this.RB_Verfahren5);
            this.GrB_EstimateAutoKorr.Controls.Add(this.RB_Verfahren4);
            this.GrB_EstimateAutoKorr.Controls.Add(this.RB_Verfahren3);
            this.GrB_EstimateAutoKorr.Controls.Add(this.RB_Verfahren2);
            this.GrB_EstimateAutoKorr.Controls.Add(this.RB_Verfahren1);
            this.GrB_EstimateAutoKorr.Location = new System.Drawing.Point(13, 19);
            this.GrB_EstimateAutoKorr.Name = "GrB_EstimateAutoKorr";
            this.GrB_EstimateAutoKorr.Size = new System.Drawing.Size(188, 183);
            this.GrB_EstimateAutoKorr.TabIndex = 0;
            this.GrB_EstimateAutoKorr.TabStop = false;
            this.GrB_EstimateAutoKorr.Text = "Schätzverfahren";
            // 
            // RB_Verfahren6
            // 
            this.RB_Verfahren6.AutoSize = true;
            this.RB_Verfahren6.Location = new System.Drawing.Point(15, 140);
            this.RB_Verfahren6.Name = "RB_Verfahren6";
            this.RB_Verfahren6.Size = new System.Drawing.Size(119, 17);
            this.RB_Verfahren6.TabIndex = 5;
            this.RB_Verfahren6.TabStop = true;
            this.RB_Verfahren6.Tag = "6";
            this.RB_Verfahren6.Text = "2D-Semivariogramm";
            this.RB_Verfahren6.UseVisualStyleBackColor = true;
            this.RB_Verfahren6.CheckedChanged += new System.EventHandler(this.RB_Verfahren_CheckedChanged);
            // 
            // RB_Verfahren5
            // 
            this.RB_Verfahren5.AutoSize = true;
            this.RB_Verfahren5.Location = new System.Drawing.Point(15, 117);
            this.RB_Verfahren5.Name = "RB_Verfahren5";
            this.RB_Verfahren5.Size = new System.Drawing.Size(106, 17);
            this.RB_Verfahren5.TabIndex = 4;
            this.RB_Verfahren5.TabStop = true;
            this.RB_Verfahren5.Tag = "5";
            this.RB_Verfahren5.Text = "2D-Korrelogramm";
            this.RB_Verfahren5.UseVisualStyleBackColor = true;
            this.RB_Verfahren5.CheckedChanged += new System.EventHandler(this.RB_Verfahren_CheckedChanged);
            // 
            // RB_Verfahren4
            // 
            this.RB_Verfahren4.AutoSize = true;
            this.RB_Verfahren4.Location = new System.Drawing.Point(15, 94);
            this.RB_Verfahren4.Name = "RB_Verfahren4";
            this.RB_Verfahren4.Size = new System.Drawing.Size(127, 17);
            this.RB_Verfahren4.TabIndex = 3;
            this.RB_Verfahren4.TabStop = true;
            this.RB_Verfahren4.Tag = "4";
            this.RB_Verfahren4.Text = "2D-Kovarianzfunktion";
            this.RB_Verfahren4.UseVisualStyleBackColor = true;
            this.RB_Verfahren4.CheckedChanged += new System.EventHandler(this.RB_Verfahren_CheckedChanged);
            // 
            // RB_Verfahren3
            // 
            this.RB_Verfahren3.AutoSize = true;
            this.RB_Verfahren3.Location = new System.Drawing.Point(15, 71);
            this.RB_Verfahren3.Name = "RB_Verfahren3";
            this.RB_Verfahren3.Size = new System.Drawing.Size(119, 17);
            this.RB_Verfahren3.TabIndex = 2;
            this.RB_Verfahren3.TabStop = true;
            this.RB_Verfahren3.Tag = "3";
            this.RB_Verfahren3.Text = "1D-Semivariogramm";
            this.RB_Verfahren3.UseVisualStyleBackColor = true;
            this.RB_Verfahren3.CheckedChanged += new System.EventHandler(this.RB_Verfahren_CheckedChanged);
            // 
            // RB_Verfahren2
            // 
            this.RB_Verfahren2.AutoSize = true;
            this.RB_Verfahren2.Location = new System.Drawing.Point(15, 48);
            this.RB_Verfahren2.Name = "RB_Verfahren2";
            this.RB_Verfahren2.Size = new System.Drawing.Size(106, 17);
            this.RB_Verfahren2.TabIndex = 1;
            this.RB_Verfahren2.TabStop = true;
            this.RB_Verfahren2.Tag = "2";
            this.RB_Verfahren2.Text = "1D-Korrelogramm";
            this.RB_Verfahren2.UseVisualStyleBackColor = true;
            this.RB_Verfahren2.CheckedChanged += new System.EventHandler(this.RB_Verfahren_CheckedChanged);
            // 
            // RB_Verfahren1
            // 
            this.RB_Verfahren1.AutoSize = true;
            this.RB_Verfahren1.Location = new System.Drawing.Point(15, 25);
            this.RB_Verfahren1.Name = "RB_Verfahren1";
            this.RB_Verfahren1.Size = new System.Drawing.Size(127, 17);
            this.RB_Verfahren1.TabIndex = 0;
            this.RB_Verfahren1.TabStop = true;
            this.RB_Verfahren1.Tag = "1";
            this.RB_Verfahren1.Text = "1D-Kovarianzfunktion";
            this.RB_Verfahren1.UseVisualStyleBackColor = true;
            this.RB_Verfahren1.CheckedChanged += new System.EventHandler(this.RB_Verfahren_CheckedChanged);
            // 
            // FRM_VD_melbeVik_GeoStat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(649, 393);
            this.Controls.Add(this.TabCtrl_GeoStat);
            this.Name = "FRM_VD_melbeVik_GeoStat";
            this.Text = "FRM_VD_melbeVik_GeoStat";
            this.TabCtrl_GeoStat.ResumeLayout(false);
            this.TabPg_GeoStat.ResumeLayout(false);
            this.GrB_Statistik.ResumeLayout(false);
            this.GrB_Statistik.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.TabPg_Trend.ResumeLayout(false);
            this.TabPg_Trend.PerformLayout();
            this.GrB_Trend.ResumeLayout(false);
            this.GrB_Trend.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.TabPg_Modell.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.GrB_AutoKorrFkt.ResumeLayout(false);
            this.GrB_AutoKorrFkt.PerformLayout();
            this.GrB_Stuktur.ResumeLayout(false);
            this.GrB_Stuktur.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumUD_Anzahl)).EndInit();
            this.GrB_EstimateType.ResumeLayout(false);
            this.GrB_EstimateType.PerformLayout();
            this.TabPg_Estimate.ResumeLayout(false);
            this.TabPg_Estimate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EDT_AnzMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EDT_AnzKlassen)).EndInit();
            this.GrB_EstimateAutoKorr.ResumeLayout(false);
            this.GrB_EstimateAutoKorr.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl TabCtrl_GeoStat;
        private System.Windows.Forms.TabPage TabPg_GeoStat;
        private System.Windows.Forms.GroupBox GrB_Statistik;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage TabPg_Trend;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox EDT_MaxZ;
        private System.Windows.Forms.TextBox EDT_MinZ;
        private System.Windows.Forms.TextBox EDT_MaxH;
        private System.Windows.Forms.TextBox EDT_MinH;
        private System.Windows.Forms.TextBox EDT_MaxR;
        private System.Windows.Forms.TextBox EDT_MinR;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox EDT_CountInput;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton RB_Quadratic_1;
        private System.Windows.Forms.RadioButton RB_Linear_1;
        private System.Windows.Forms.RadioButton RB_NoTrend_1;
        private System.Windows.Forms.TextBox EDT_StdAbwZTrend;
        private System.Windows.Forms.TextBox EDT_MidZTrend;
        private System.Windows.Forms.TextBox EDT_StdAbwZ;
        private System.Windows.Forms.TextBox EDT_MidZ;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button BUT_Grid;
        private System.Windows.Forms.Button BUT_TriangRas;
        private System.Windows.Forms.Button BUT_IsoPntSet;
        private System.Windows.Forms.Button BUT_DrawTrend;
        private System.Windows.Forms.Button BUT_LoadSollData;
        private System.Windows.Forms.Button BUT_Calc;
        private System.Windows.Forms.Button BUT_DrawHisto;
        private System.Windows.Forms.Button BUT_LoadInput;
        private System.Windows.Forms.RadioButton RB_Cubic_1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton RB_Cubic;
        private System.Windows.Forms.RadioButton RB_Quadratic;
        private System.Windows.Forms.RadioButton RB_Linear;
        private System.Windows.Forms.RadioButton RB_NoTrend;
        private System.Windows.Forms.TextBox EDT_StdAbwZTrend_2;
        private System.Windows.Forms.TextBox EDT_MidZTrend_2;
        private System.Windows.Forms.TextBox EDT_StdAbwZ_2;
        private System.Windows.Forms.TextBox EDT_MidZ_2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox EDT_Alpha;
        private System.Windows.Forms.GroupBox GrB_Trend;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox EDT_A9;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox EDT_A8;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox EDT_A7;
        private System.Windows.Forms.TextBox EDT_A6;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox EDT_A5;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox EDT_A4;
        private System.Windows.Forms.TextBox EDT_A3;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox EDT_A2;
        private System.Windows.Forms.TextBox EDT_A1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox EDT_A0;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button BUT_GetInput;
        private System.Windows.Forms.Button BUT_Optimize;
        private System.Windows.Forms.Button BUT_Estimate;
        private System.Windows.Forms.Button BUT_Load;
        private System.Windows.Forms.TabPage TabPg_Modell;
        private System.Windows.Forms.GroupBox GrB_EstimateType;
        private System.Windows.Forms.RadioButton RB_Estimate3;
        private System.Windows.Forms.RadioButton RB_Estimate2;
        private System.Windows.Forms.RadioButton RB_Estimate1;
        private System.Windows.Forms.TabPage TabPg_Estimate;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.GroupBox GrB_AutoKorrFkt;
        private System.Windows.Forms.RadioButton RB_AutoKorr4;
        private System.Windows.Forms.RadioButton RB_AutoKorr3;
        private System.Windows.Forms.RadioButton RB_AutoKorr2;
        private System.Windows.Forms.RadioButton RB_AutoKorr1;
        private System.Windows.Forms.GroupBox GrB_Stuktur;
        private System.Windows.Forms.RadioButton RB_Struktur4;
        private System.Windows.Forms.RadioButton RB_Struktur3;
        private System.Windows.Forms.RadioButton RB_Struktur2;
        private System.Windows.Forms.RadioButton RB_Struktur1;
        private System.Windows.Forms.NumericUpDown NumUD_Anzahl;
        private System.Windows.Forms.Label Lbl_Nugget;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox EDT_Radius;
        private System.Windows.Forms.TextBox EDT_Richtung;
        private System.Windows.Forms.TextBox EDT_RWmin;
        private System.Windows.Forms.TextBox EDT_RWmax;
        private System.Windows.Forms.TextBox EDT_Anteil;
        private System.Windows.Forms.GroupBox GrB_EstimateAutoKorr;
        private System.Windows.Forms.RadioButton RB_Verfahren6;
        private System.Windows.Forms.RadioButton RB_Verfahren5;
        private System.Windows.Forms.RadioButton RB_Verfahren4;
        private System.Windows.Forms.RadioButton RB_Verfahren3;
        private System.Windows.Forms.RadioButton RB_Verfahren2;
        private System.Windows.Forms.RadioButton RB_Verfahren1;
        private System.Windows.Forms.CheckBox ChkB_CutOff;
        private System.Windows.Forms.CheckBox ChkB_Transf;
        private System.Windows.Forms.CheckBox ChkB_Trend;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox EDT_CutOff;
        private System.Windows.Forms.TextBox EDT_AnzMin1;
        private System.Windows.Forms.TextBox EDT_KlassenBreite;
        private System.Windows.Forms.TextBox EDT_AnzKlassen1;
        private System.Windows.Forms.Button BUT_Calculate;
        private System.Windows.Forms.NumericUpDown EDT_AnzMin;
        private System.Windows.Forms.NumericUpDown EDT_AnzKlassen;
    }
}
