namespace obmeno.Korrekturdatendienst
{
  partial class FRM_Test
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Alle verwendeten Ressourcen bereinigen.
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

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.BTN_Parameter = new System.Windows.Forms.Button();
        this.BTN_Verbindung_Start_COM = new System.Windows.Forms.Button();
        this.BTN_Ende = new System.Windows.Forms.Button();
        this.BTN_Verbindung_Ende = new System.Windows.Forms.Button();
        this.BTN_Navi = new System.Windows.Forms.Button();
        this.TXT_GGA = new System.Windows.Forms.TextBox();
        this.timer1 = new System.Windows.Forms.Timer(this.components);
        this.TXT_Korrekturdaten = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.LBL_Rover = new System.Windows.Forms.Label();
        this.BTN_Verbindung_Start_IP = new System.Windows.Forms.Button();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.TXT_IPPort = new System.Windows.Forms.TextBox();
        this.TXT_IPAdresse = new System.Windows.Forms.TextBox();
        this.label6 = new System.Windows.Forms.Label();
        this.label7 = new System.Windows.Forms.Label();
        this.label8 = new System.Windows.Forms.Label();
        this.TXT_GGA_Status = new System.Windows.Forms.TextBox();
        this.TXT_NTRIP_Status = new System.Windows.Forms.TextBox();
        this.TXT_Rover_Status = new System.Windows.Forms.TextBox();
        this.CBO_Ports = new System.Windows.Forms.ComboBox();
        this.CHK_HITARGET = new System.Windows.Forms.CheckBox();
        this.SuspendLayout();
        // 
        // BTN_Parameter
        // 
        this.BTN_Parameter.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.BTN_Parameter.Location = new System.Drawing.Point(3, 22);
        this.BTN_Parameter.Name = "BTN_Parameter";
        this.BTN_Parameter.Size = new System.Drawing.Size(296, 85);
        this.BTN_Parameter.TabIndex = 0;
        this.BTN_Parameter.Text = "Parameter\r\nnormal";
        this.BTN_Parameter.UseVisualStyleBackColor = true;
        this.BTN_Parameter.Click += new System.EventHandler(this.BTN_Parameter_Click);
        // 
        // BTN_Verbindung_Start_COM
        // 
        this.BTN_Verbindung_Start_COM.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.BTN_Verbindung_Start_COM.Location = new System.Drawing.Point(3, 204);
        this.BTN_Verbindung_Start_COM.Name = "BTN_Verbindung_Start_COM";
        this.BTN_Verbindung_Start_COM.Size = new System.Drawing.Size(296, 85);
        this.BTN_Verbindung_Start_COM.TabIndex = 1;
        this.BTN_Verbindung_Start_COM.Text = "Verbindung\r\nStart COM";
        this.BTN_Verbindung_Start_COM.UseVisualStyleBackColor = true;
        this.BTN_Verbindung_Start_COM.Click += new System.EventHandler(this.BTN_Verbindung_Start_COM_Click);
        // 
        // BTN_Ende
        // 
        this.BTN_Ende.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.BTN_Ende.Location = new System.Drawing.Point(816, 386);
        this.BTN_Ende.Name = "BTN_Ende";
        this.BTN_Ende.Size = new System.Drawing.Size(296, 85);
        this.BTN_Ende.TabIndex = 2;
        this.BTN_Ende.Text = "Ende";
        this.BTN_Ende.UseVisualStyleBackColor = true;
        this.BTN_Ende.Click += new System.EventHandler(this.BTN_Ende_Click);
        // 
        // BTN_Verbindung_Ende
        // 
        this.BTN_Verbindung_Ende.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.BTN_Verbindung_Ende.Location = new System.Drawing.Point(3, 386);
        this.BTN_Verbindung_Ende.Name = "BTN_Verbindung_Ende";
        this.BTN_Verbindung_Ende.Size = new System.Drawing.Size(296, 85);
        this.BTN_Verbindung_Ende.TabIndex = 3;
        this.BTN_Verbindung_Ende.Text = "Verbindung\r\nEnde";
        this.BTN_Verbindung_Ende.UseVisualStyleBackColor = true;
        this.BTN_Verbindung_Ende.Click += new System.EventHandler(this.BTN_Verbindung_Ende_Click);
        // 
        // BTN_Navi
        // 
        this.BTN_Navi.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.BTN_Navi.Location = new System.Drawing.Point(3, 113);
        this.BTN_Navi.Name = "BTN_Navi";
        this.BTN_Navi.Size = new System.Drawing.Size(296, 85);
        this.BTN_Navi.TabIndex = 4;
        this.BTN_Navi.Text = "Parameter\r\nNavi";
        this.BTN_Navi.UseVisualStyleBackColor = true;
        this.BTN_Navi.Click += new System.EventHandler(this.BTN_Navi_Click);
        // 
        // TXT_GGA
        // 
        this.TXT_GGA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.TXT_GGA.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.TXT_GGA.Location = new System.Drawing.Point(483, 29);
        this.TXT_GGA.Name = "TXT_GGA";
        this.TXT_GGA.Size = new System.Drawing.Size(629, 29);
        this.TXT_GGA.TabIndex = 5;
        // 
        // timer1
        // 
        this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
        // 
        // TXT_Korrekturdaten
        // 
        this.TXT_Korrekturdaten.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.TXT_Korrekturdaten.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.TXT_Korrekturdaten.Location = new System.Drawing.Point(483, 94);
        this.TXT_Korrekturdaten.Name = "TXT_Korrekturdaten";
        this.TXT_Korrekturdaten.Size = new System.Drawing.Size(629, 29);
        this.TXT_Korrekturdaten.TabIndex = 6;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.label1.Location = new System.Drawing.Point(305, 28);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(64, 29);
        this.label1.TabIndex = 7;
        this.label1.Text = "GGA";
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.label2.Location = new System.Drawing.Point(305, 93);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(172, 29);
        this.label2.TabIndex = 8;
        this.label2.Text = "Korrekturdaten";
        // 
        // LBL_Rover
        // 
        this.LBL_Rover.AutoSize = true;
        this.LBL_Rover.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.LBL_Rover.Location = new System.Drawing.Point(305, 57);
        this.LBL_Rover.Name = "LBL_Rover";
        this.LBL_Rover.Size = new System.Drawing.Size(79, 29);
        this.LBL_Rover.TabIndex = 9;
        this.LBL_Rover.Text = "Status";
        // 
        // BTN_Verbindung_Start_IP
        // 
        this.BTN_Verbindung_Start_IP.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.BTN_Verbindung_Start_IP.Location = new System.Drawing.Point(3, 295);
        this.BTN_Verbindung_Start_IP.Name = "BTN_Verbindung_Start_IP";
        this.BTN_Verbindung_Start_IP.Size = new System.Drawing.Size(296, 85);
        this.BTN_Verbindung_Start_IP.TabIndex = 11;
        this.BTN_Verbindung_Start_IP.Text = "Verbindung\r\nStart TCP/IP";
        this.BTN_Verbindung_Start_IP.UseVisualStyleBackColor = true;
        this.BTN_Verbindung_Start_IP.Click += new System.EventHandler(this.BTN_Verbindung_Start_IP_Click);
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.label3.Location = new System.Drawing.Point(305, 232);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(119, 29);
        this.label3.TabIndex = 12;
        this.label3.Text = "COM Port";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.label4.Location = new System.Drawing.Point(811, 324);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(85, 29);
        this.label4.TabIndex = 13;
        this.label4.Text = "IP Port";
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.label5.Location = new System.Drawing.Point(305, 323);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(132, 29);
        this.label5.TabIndex = 14;
        this.label5.Text = "IP-Adresse";
        // 
        // TXT_IPPort
        // 
        this.TXT_IPPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.TXT_IPPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.TXT_IPPort.Location = new System.Drawing.Point(902, 323);
        this.TXT_IPPort.Name = "TXT_IPPort";
        this.TXT_IPPort.Size = new System.Drawing.Size(210, 29);
        this.TXT_IPPort.TabIndex = 15;
        this.TXT_IPPort.Text = "2011";
        // 
        // TXT_IPAdresse
        // 
        this.TXT_IPAdresse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.TXT_IPAdresse.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.TXT_IPAdresse.Location = new System.Drawing.Point(483, 324);
        this.TXT_IPAdresse.Name = "TXT_IPAdresse";
        this.TXT_IPAdresse.Size = new System.Drawing.Size(221, 29);
        this.TXT_IPAdresse.TabIndex = 16;
        this.TXT_IPAdresse.Text = "169.254.1.2";
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.label6.Location = new System.Drawing.Point(682, 151);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(64, 29);
        this.label6.TabIndex = 18;
        this.label6.Text = "GGA";
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.label7.Location = new System.Drawing.Point(488, 151);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(86, 29);
        this.label7.TabIndex = 19;
        this.label7.Text = "NTRIP";
        // 
        // label8
        // 
        this.label8.AutoSize = true;
        this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.label8.Location = new System.Drawing.Point(316, 151);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(77, 29);
        this.label8.TabIndex = 20;
        this.label8.Text = "Rover";
        // 
        // TXT_GGA_Status
        // 
        this.TXT_GGA_Status.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.TXT_GGA_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.TXT_GGA_Status.Location = new System.Drawing.Point(752, 152);
        this.TXT_GGA_Status.Name = "TXT_GGA_Status";
        this.TXT_GGA_Status.Size = new System.Drawing.Size(65, 29);
        this.TXT_GGA_Status.TabIndex = 21;
        // 
        // TXT_NTRIP_Status
        // 
        this.TXT_NTRIP_Status.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.TXT_NTRIP_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.TXT_NTRIP_Status.Location = new System.Drawing.Point(580, 152);
        this.TXT_NTRIP_Status.Name = "TXT_NTRIP_Status";
        this.TXT_NTRIP_Status.Size = new System.Drawing.Size(65, 29);
        this.TXT_NTRIP_Status.TabIndex = 22;
        // 
        // TXT_Rover_Status
        // 
        this.TXT_Rover_Status.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.TXT_Rover_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.TXT_Rover_Status.Location = new System.Drawing.Point(399, 152);
        this.TXT_Rover_Status.Name = "TXT_Rover_Status";
        this.TXT_Rover_Status.Size = new System.Drawing.Size(65, 29);
        this.TXT_Rover_Status.TabIndex = 23;
        // 
        // CBO_Ports
        // 
        this.CBO_Ports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.CBO_Ports.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.CBO_Ports.FormattingEnabled = true;
        this.CBO_Ports.Location = new System.Drawing.Point(483, 224);
        this.CBO_Ports.Name = "CBO_Ports";
        this.CBO_Ports.Size = new System.Drawing.Size(334, 37);
        this.CBO_Ports.Sorted = true;
        this.CBO_Ports.TabIndex = 24;
        this.CBO_Ports.SelectedIndexChanged += new System.EventHandler(this.CBO_Ports_SelectedIndexChanged);
        // 
        // CHK_HITARGET
        // 
        this.CHK_HITARGET.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
        this.CHK_HITARGET.Location = new System.Drawing.Point(851, 220);
        this.CHK_HITARGET.Name = "CHK_HITARGET";
        this.CHK_HITARGET.Size = new System.Drawing.Size(130, 41);
        this.CHK_HITARGET.TabIndex = 25;
        this.CHK_HITARGET.Text = "HI-Target";
        this.CHK_HITARGET.UseVisualStyleBackColor = true;
        // 
        // FRM_Test
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1124, 485);
        this.ControlBox = false;
        this.Controls.Add(this.CHK_HITARGET);
        this.Controls.Add(this.CBO_Ports);
        this.Controls.Add(this.TXT_Rover_Status);
        this.Controls.Add(this.TXT_NTRIP_Status);
        this.Controls.Add(this.TXT_GGA_Status);
        this.Controls.Add(this.label8);
        this.Controls.Add(this.label7);
        this.Controls.Add(this.label6);
        this.Controls.Add(this.TXT_IPAdresse);
        this.Controls.Add(this.TXT_IPPort);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.BTN_Verbindung_Start_IP);
        this.Controls.Add(this.LBL_Rover);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.TXT_Korrekturdaten);
        this.Controls.Add(this.TXT_GGA);
        this.Controls.Add(this.BTN_Navi);
        this.Controls.Add(this.BTN_Verbindung_Ende);
        this.Controls.Add(this.BTN_Ende);
        this.Controls.Add(this.BTN_Verbindung_Start_COM);
        this.Controls.Add(this.BTN_Parameter);
        this.Name = "FRM_Test";
        this.Text = "Test";
        this.Load += new System.EventHandler(this.FRM_Test_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Button BTN_Parameter;
    private System.Windows.Forms.Button BTN_Verbindung_Start_COM;
    private System.Windows.Forms.Button BTN_Ende;
    private System.Windows.Forms.Button BTN_Verbindung_Ende;
    private System.Windows.Forms.Button BTN_Navi;
    private System.Windows.Forms.TextBox TXT_GGA;
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.TextBox TXT_Korrekturdaten;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label LBL_Rover;
    private System.Windows.Forms.Button BTN_Verbindung_Start_IP;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox TXT_IPPort;
    private System.Windows.Forms.TextBox TXT_IPAdresse;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TextBox TXT_GGA_Status;
    private System.Windows.Forms.TextBox TXT_NTRIP_Status;
    private System.Windows.Forms.TextBox TXT_Rover_Status;
    private System.Windows.Forms.ComboBox CBO_Ports;
    private System.Windows.Forms.CheckBox CHK_HITARGET;
  }
}
