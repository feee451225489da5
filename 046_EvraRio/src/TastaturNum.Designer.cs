using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvraRio {
    public class TastaturNum : Form {
        internal System.Windows.Forms.DialogResult EndeResult = System.Windows.Forms.DialogResult.None;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public TastaturNum() {
            this.InitializeComponent();
        }

        public new DialogResult ShowDialog() {
            DialogResult = EndeResult;
            return EndeResult;
        }

        public TastaturNum(System.Windows.Forms.TextBox EingabeFeld)
            : this() {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.WelcheTextbox = EingabeFeld;
            neuetastatur.m_MitTextAnzeige = true;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Num;
            EndeResult = neuetastatur.ShowDialog();
        }

        public TastaturNum(System.Windows.Forms.TextBox EingabeFeld, bool NurEinPunkt)
            : this() {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.WelcheTextbox = EingabeFeld;
            neuetastatur.m_MitTextAnzeige = true;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Num;
            neuetastatur.NurEinPunkt = NurEinPunkt;
            EndeResult = neuetastatur.ShowDialog();
        }

        public static void Eingabe(System.Windows.Forms.TextBox Eingabefeld, string Laendercode) {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.WelcheTextbox = Eingabefeld;
            neuetastatur.Laendercode = Laendercode;
            neuetastatur.m_MitTextAnzeige = true;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Num;
            neuetastatur.ShowDialog();
    }

        public static void Eingabe(System.Windows.Forms.TextBox Eingabefeld) {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.WelcheTextbox = Eingabefeld;
            neuetastatur.Laendercode = "de-DE";
            neuetastatur.m_MitTextAnzeige = true;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Num;
            neuetastatur.ShowDialog();
        }

        public static void Eingabe(System.Windows.Forms.TextBox Eingabefeld, bool NurEinPunkt, bool MitMinus, bool NurInteger, string Laendercode) {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.WelcheTextbox = Eingabefeld;
            neuetastatur.NurEinPunkt = NurEinPunkt;
            neuetastatur.NurInteger = NurInteger;
            neuetastatur.MitMinus = MitMinus;
            neuetastatur.Laendercode = Laendercode;
            neuetastatur.m_MitTextAnzeige = true;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Num;
            neuetastatur.ShowDialog();
        }

        public static void Eingabe(System.Windows.Forms.TextBox Eingabefeld, bool NurEinPunkt, bool MitMinus, bool NurInteger) {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.WelcheTextbox = Eingabefeld;
            neuetastatur.NurEinPunkt = NurEinPunkt;
            neuetastatur.NurInteger = NurInteger;
            neuetastatur.MitMinus = MitMinus;
            neuetastatur.Laendercode = "de-DE";
            neuetastatur.m_MitTextAnzeige = true;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Num;
            neuetastatur.ShowDialog();
        }
    
        private void TastaturNum_Shown(object sender, EventArgs e) {
            Hide();
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">"true", wenn verwaltete Ressourcen gelöscht werden sollen, andernfalls "false".</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // TastaturNum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "TastaturNum";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Shown += new System.EventHandler(this.TastaturNum_Shown);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
