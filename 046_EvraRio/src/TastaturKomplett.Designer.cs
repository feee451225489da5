using System.ComponentModel;
using System.Drawing;

namespace EvraRio {
    public class TastaturKomplett:System.Windows.Forms.Form {
	/// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TastaturKomplett() {
		this.InitializeComponent();
        }

        public static void Eingabe(System.Windows.Forms.TextBox Eingabefeld, string Laendercode) {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.WelcheTextbox = Eingabefeld;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Komplett;
            neuetastatur.Laendercode = Laendercode;
            neuetastatur.MitTextAnzeige = true;
            neuetastatur.ShowDialog();
        }

        public static void Eingabe(System.Windows.Forms.TextBox Eingabefeld) {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.WelcheTextbox = Eingabefeld;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Komplett;
            neuetastatur.Laendercode = "de-DE";
            neuetastatur.MitTextAnzeige = true;
            neuetastatur.ShowDialog();
        }

        public static string Eingabe(string Eingabetext, string Laendercode) {
            neueTastatur neuetastatur = new neueTastatur();
            neuetastatur.Ausgabe = Eingabetext;
            neuetastatur.WelchesLayout = neueTastatur.TastaturLayout.Alpha;
            neuetastatur.m_MitTextAnzeige = true;
            neuetastatur.Kleinschrift = true;
            neuetastatur.Laendercode = Laendercode;
            neuetastatur.ShowDialog();
            return neuetastatur.Ausgabe;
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
            // TastaturKomplett
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "TastaturKomplett";
            this.Text = "TastaturKomplett";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
