using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VectorDraw.Render;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Actions;

namespace aldenor.DGM_VD
{
	/// <summary>
	/// Summary description for Frm_melbeVik_Enviroment.
	/// </summary>
	partial class Frm_melbeVik_Enviroment
	{
		private System.Windows.Forms.Button BUT_Ok;
		private System.Windows.Forms.Button BUT_Cancel;
		private System.Windows.Forms.Button BUT_Help;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            GrpIniPath = new System.Windows.Forms.GroupBox();
            But_IniPathAccept = new System.Windows.Forms.Button();
            But_IniPath = new System.Windows.Forms.Button();
            Edt_IniPath = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            GrpEnviroment = new System.Windows.Forms.GroupBox();
            But_GetPath = new System.Windows.Forms.Button();
            Edt_Path = new System.Windows.Forms.TextBox();
            Edt_Name = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            But_Delete = new System.Windows.Forms.Button();
            But_New = new System.Windows.Forms.Button();
            But_Add = new System.Windows.Forms.Button();
            But_Modi = new System.Windows.Forms.Button();
            But_Aktuell = new System.Windows.Forms.Button();
            LV_Envir = new System.Windows.Forms.ListView();
            Lbl_AktEnvir = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            BUT_Ok = new System.Windows.Forms.Button();
            BUT_Cancel = new System.Windows.Forms.Button();
            BUT_Help = new System.Windows.Forms.Button();
            DlgFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            GrpIniPath.SuspendLayout();
            GrpEnviroment.SuspendLayout();
            this.SuspendLayout();
            // 
            // GrpIniPath
            // 
            GrpIniPath.Controls.Add(But_IniPathAccept);
            GrpIniPath.Controls.Add(But_IniPath);
            GrpIniPath.Controls.Add(Edt_IniPath);
            GrpIniPath.Controls.Add(label1);
            GrpIniPath.Location = new System.Drawing.Point(12, 12);
            GrpIniPath.Name = "GrpIniPath";
            GrpIniPath.Size = new System.Drawing.Size(480, 50);
            GrpIniPath.TabIndex = 0;
            GrpIniPath.TabStop = false;
            GrpIniPath.Text = "Suchpfad für Initialisierungsdateien";
            // 
            // But_IniPathAccept
            // 
            But_IniPathAccept.Location = new System.Drawing.Point(388, 17);
            But_IniPathAccept.Name = "But_IniPathAccept";
            But_IniPathAccept.Size = new System.Drawing.Size(84, 23);
            But_IniPathAccept.TabIndex = 3;
            But_IniPathAccept.Text = "übernehmen";
            But_IniPathAccept.UseVisualStyleBackColor = true;
            But_IniPathAccept.Click += new System.EventHandler(But_IniPathAccept_Click);
            // 
            // But_IniPath
            // 
            But_IniPath.Location = new System.Drawing.Point(356, 17);
            But_IniPath.Name = "But_IniPath";
            But_IniPath.Size = new System.Drawing.Size(26, 23);
            But_IniPath.TabIndex = 2;
            But_IniPath.Text = "...";
            But_IniPath.UseVisualStyleBackColor = true;
            But_IniPath.Click += new System.EventHandler(But_IniPath_Click);
            // 
            // Edt_IniPath
            // 
            Edt_IniPath.Location = new System.Drawing.Point(44, 19);
            Edt_IniPath.Name = "Edt_IniPath";
            Edt_IniPath.Size = new System.Drawing.Size(306, 20);
            Edt_IniPath.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 22);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(32, 13);
            label1.TabIndex = 0;
            label1.Text = "Pfad:";
            // 
            // GrpEnviroment
            // 
            GrpEnviroment.Controls.Add(But_GetPath);
            GrpEnviroment.Controls.Add(Edt_Path);
            GrpEnviroment.Controls.Add(Edt_Name);
            GrpEnviroment.Controls.Add(label4);
            GrpEnviroment.Controls.Add(label3);
            GrpEnviroment.Controls.Add(But_Delete);
            GrpEnviroment.Controls.Add(But_New);
            GrpEnviroment.Controls.Add(But_Add);
            GrpEnviroment.Controls.Add(But_Modi);
            GrpEnviroment.Controls.Add(But_Aktuell);
            GrpEnviroment.Controls.Add(LV_Envir);
            GrpEnviroment.Controls.Add(Lbl_AktEnvir);
            GrpEnviroment.Controls.Add(label2);
            GrpEnviroment.Location = new System.Drawing.Point(12, 68);
            GrpEnviroment.Name = "GrpEnviroment";
            GrpEnviroment.Size = new System.Drawing.Size(480, 290);
            GrpEnviroment.TabIndex = 1;
            GrpEnviroment.TabStop = false;
            GrpEnviroment.Text = "Datenpfade";
            // 
            // But_GetPath
            // 
            But_GetPath.Location = new System.Drawing.Point(428, 251);
            But_GetPath.Name = "But_GetPath";
            But_GetPath.Size = new System.Drawing.Size(37, 23);
            But_GetPath.TabIndex = 12;
            But_GetPath.Text = "...";
            But_GetPath.UseVisualStyleBackColor = true;
            But_GetPath.Click += new System.EventHandler(But_GetPath_Click);
            // 
            // Edt_Path
            // 
            Edt_Path.Location = new System.Drawing.Point(90, 253);
            Edt_Path.Name = "Edt_Path";
            Edt_Path.Size = new System.Drawing.Size(332, 20);
            Edt_Path.TabIndex = 11;
            // 
            // Edt_Name
            // 
            Edt_Name.Location = new System.Drawing.Point(90, 227);
            Edt_Name.Name = "Edt_Name";
            Edt_Name.Size = new System.Drawing.Size(375, 20);
            Edt_Name.TabIndex = 10;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 256);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(32, 13);
            label4.TabIndex = 9;
            label4.Text = "Pfad:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 230);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(72, 13);
            label3.TabIndex = 8;
            label3.Text = "Bezeichnung:";
            // 
            // But_Delete
            // 
            But_Delete.Location = new System.Drawing.Point(397, 192);
            But_Delete.Name = "But_Delete";
            But_Delete.Size = new System.Drawing.Size(75, 23);
            But_Delete.TabIndex = 7;
            But_Delete.Text = "löschen";
            But_Delete.UseVisualStyleBackColor = true;
            But_Delete.Click += new System.EventHandler(But_Delete_Click);
            // 
            // But_New
            // 
            But_New.Location = new System.Drawing.Point(300, 192);
            But_New.Name = "But_New";
            But_New.Size = new System.Drawing.Size(75, 23);
            But_New.TabIndex = 6;
            But_New.Text = "neu erstellen";
            But_New.UseVisualStyleBackColor = true;
            But_New.Click += new System.EventHandler(But_New_Click);
            // 
            // But_Add
            // 
            But_Add.Location = new System.Drawing.Point(203, 192);
            But_Add.Name = "But_Add";
            But_Add.Size = new System.Drawing.Size(75, 23);
            But_Add.TabIndex = 5;
            But_Add.Text = "hinzufügen";
            But_Add.UseVisualStyleBackColor = true;
            But_Add.Click += new System.EventHandler(But_Add_Click);
            // 
            // But_Modi
            // 
            But_Modi.Location = new System.Drawing.Point(106, 192);
            But_Modi.Name = "But_Modi";
            But_Modi.Size = new System.Drawing.Size(75, 23);
            But_Modi.TabIndex = 4;
            But_Modi.Text = "ändern";
            But_Modi.UseVisualStyleBackColor = true;
            But_Modi.Click += new System.EventHandler(But_Modi_Click);
            // 
            // But_Aktuell
            // 
            But_Aktuell.Location = new System.Drawing.Point(9, 192);
            But_Aktuell.Name = "But_Aktuell";
            But_Aktuell.Size = new System.Drawing.Size(75, 23);
            But_Aktuell.TabIndex = 3;
            But_Aktuell.Text = "aktuell";
            But_Aktuell.UseVisualStyleBackColor = true;
            But_Aktuell.Click += new System.EventHandler(But_Aktuell_Click);
            // 
            // LV_Envir
            // 
            LV_Envir.FullRowSelect = true;
            LV_Envir.GridLines = true;
            LV_Envir.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            LV_Envir.HideSelection = false;
            LV_Envir.Location = new System.Drawing.Point(9, 52);
            LV_Envir.MultiSelect = false;
            LV_Envir.Name = "LV_Envir";
            LV_Envir.Size = new System.Drawing.Size(463, 134);
            LV_Envir.TabIndex = 2;
            LV_Envir.UseCompatibleStateImageBehavior = false;
            LV_Envir.View = System.Windows.Forms.View.Details;
            LV_Envir.DoubleClick += new System.EventHandler(LV_Envir_DoubleClick);
            LV_Envir.SelectedIndexChanged += new System.EventHandler(LV_Envir_SelectedIndexChanged);
            // 
            // Lbl_AktEnvir
            // 
            Lbl_AktEnvir.AutoSize = true;
            Lbl_AktEnvir.Location = new System.Drawing.Point(87, 26);
            Lbl_AktEnvir.Name = "Lbl_AktEnvir";
            Lbl_AktEnvir.Size = new System.Drawing.Size(19, 13);
            Lbl_AktEnvir.TabIndex = 1;
            Lbl_AktEnvir.Text = "??";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 26);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(75, 13);
            label2.TabIndex = 0;
            label2.Text = "aktueller Pfad:";
            // 
            // BUT_Ok
            // 
            BUT_Ok.Location = new System.Drawing.Point(255, 364);
            BUT_Ok.Name = "BUT_Ok";
            BUT_Ok.Size = new System.Drawing.Size(75, 23);
            BUT_Ok.TabIndex = 2;
            BUT_Ok.Text = "OK";
            BUT_Ok.UseVisualStyleBackColor = true;
            BUT_Ok.Click += new System.EventHandler(BUT_Ok_Click);
            // 
            // BUT_Cancel
            // 
            BUT_Cancel.Location = new System.Drawing.Point(336, 364);
            BUT_Cancel.Name = "BUT_Cancel";
            BUT_Cancel.Size = new System.Drawing.Size(75, 23);
            BUT_Cancel.TabIndex = 3;
            BUT_Cancel.Text = "Abbrechen";
            BUT_Cancel.UseVisualStyleBackColor = true;
            BUT_Cancel.Click += new System.EventHandler(BUT_Cancel_Click);
            // 
            // BUT_Help
            // 
            BUT_Help.Location = new System.Drawing.Point(417, 364);
            BUT_Help.Name = "BUT_Help";
            BUT_Help.Size = new System.Drawing.Size(75, 23);
            BUT_Help.TabIndex = 4;
            BUT_Help.Text = "Hilfe";
            BUT_Help.UseVisualStyleBackColor = true;
            BUT_Help.Click += new System.EventHandler(BUT_Help_Click);
            // 
            // Frm_melbeVik_Enviroment
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(504, 397);
            ControlBox = false;
            Controls.Add(BUT_Help);
            Controls.Add(BUT_Cancel);
            Controls.Add(BUT_Ok);
            Controls.Add(GrpEnviroment);
            Controls.Add(GrpIniPath);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "Frm_melbeVik_Enviroment";
            Text = "Frm_melbeVik_Enviroment";
            GrpIniPath.ResumeLayout(false);
            GrpIniPath.PerformLayout();
            GrpEnviroment.ResumeLayout(false);
            GrpEnviroment.PerformLayout();
            ResumeLayout(false);

        }


        private System.Windows.Forms.GroupBox GrpIniPath;
        private System.Windows.Forms.GroupBox GrpEnviroment;
        private System.Windows.Forms.Label Lbl_AktEnvir;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button But_IniPathAccept;
        private System.Windows.Forms.Button But_IniPath;
        private System.Windows.Forms.TextBox Edt_IniPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView LV_Envir;
        private System.Windows.Forms.Button But_Aktuell;
        private System.Windows.Forms.Button But_Delete;
        private System.Windows.Forms.Button But_New;
        private System.Windows.Forms.Button But_Add;
        private System.Windows.Forms.Button But_Modi;
        private System.Windows.Forms.Button But_GetPath;
        private System.Windows.Forms.TextBox Edt_Path;
        private System.Windows.Forms.TextBox Edt_Name;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private FolderBrowserDialog DlgFolderBrowser;
		#endregion
	}
}
