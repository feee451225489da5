using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvraRio {
    public class TastaturAlpha : Form {
        internal System.Windows.Forms.DialogResult EndeResult = System.Windows.Forms.DialogResult.None;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TastaturAlpha() {
            this.InitializeComponent();
        }

        public new DialogResult ShowDialog() {
            DialogResult = EndeResult;
            return EndeResult;
        }

        public TastaturAlpha(TextBox EingabeFeld)
            : this() {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.WelcheTextbox = EingabeFeld;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Alpha;
            neuetastatur.m_MitTextAnzeige = true;
            neuetastatur.Laendercode = "de-DE";
            EndeResult = neuetastatur.ShowDialog();
        }

        public TastaturAlpha(TextBox EingabeFeld, string Laendercode)
            : this() {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.WelcheTextbox = EingabeFeld;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Alpha;
            neuetastatur.m_MitTextAnzeige = true;
            neuetastatur.Laendercode = Laendercode;
            EndeResult = neuetastatur.ShowDialog();
        }

        public TastaturAlpha(TextBox EingabeFeld, string Laendercode, bool Kleinschrift)
            : this() {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.WelcheTextbox = EingabeFeld;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Alpha;
            neuetastatur.m_MitTextAnzeige = true;
            neuetastatur.Kleinschrift = Kleinschrift;
            neuetastatur.Laendercode = Laendercode;
            EndeResult = neuetastatur.ShowDialog();
        }

        public static void Eingabe(TextBox Eingabefeld, string Laendercode) {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.WelcheTextbox = Eingabefeld;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Alpha;
            neuetastatur.m_MitTextAnzeige = true;
            neuetastatur.Laendercode = Laendercode;
            neuetastatur.ShowDialog();
        }

        public static void Eingabe(TextBox Eingabefeld) {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.WelcheTextbox = Eingabefeld;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Alpha;
            neuetastatur.m_MitTextAnzeige = true;
            neuetastatur.Laendercode = "de-DE";
            neuetastatur.ShowDialog();
        }

        public static void Eingabe(TextBox Eingabefeld, bool Kleinschrift, string Laendercode) {
            neueTastatur neuetastatur = new neueTastatur(Laendercode);
            neuetastatur.WelcheTextbox = Eingabefeld;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Alpha;
            neuetastatur.m_MitTextAnzeige = true;
            neuetastatur.Kleinschrift = Kleinschrift;
            neuetastatur.ShowDialog();
        }

        public static string Eingabe(string Eingabetext, bool Kleinschrift, string Laendercode) {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.Ausgabe = Eingabetext;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Alpha;
            neuetastatur.m_MitTextAnzeige = true;
            neuetastatur.Kleinschrift = Kleinschrift;
            neuetastatur.Laendercode = Laendercode;
            neuetastatur.ShowDialog();
            return neuetastatur.Ausgabe;
        }

        public static string Eingabe(string Eingabetext) {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.Ausgabe = Eingabetext;
            neuetastatur.MitTextAnzeige = true;
            neuetastatur.Laendercode = "de-DE";
            neuetastatur.ShowDialog();
            return neuetastatur.Ausgabe;
        }

        public static string Eingabe(string Eingabetext, string Laendercode) {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.Ausgabe = Eingabetext;
            neuetastatur.MitTextAnzeige = true;
            neuetastatur.Laendercode = Laendercode;
            neuetastatur.ShowDialog();
            return neuetastatur.Ausgabe;
        }

        private void TastaturAlpha_Shown(object sender, EventArgs e) {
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
            // TastaturAlpha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "TastaturAlpha";
            this.WindowState = FormWindowState.Minimized;
            this.Shown += new System.EventHandler(this.TastaturAlpha_Shown);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
