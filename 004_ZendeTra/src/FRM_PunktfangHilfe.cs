using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZendeTra
{
    /// <summary>
    /// This form contains the punktfang-help.
    /// </summary>
    public partial class FRM_PunktfangHilfe : Form
    {
        private Point MausPosition;
        private Boolean FensterBewegen = false;

        /// <summary>
        /// The form constructor. 
        /// Does all the basic initiation.
        /// </summary>
        public FRM_PunktfangHilfe()
        {
            InitializeComponent();
        }

        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            this.MausPosition = new Point(e.X, e.Y);
        }

        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen)
            {
                // Control.MousePosition is in screen coordinates; subtracting the grab offset
                // inside the header keeps the grabbed point under the cursor.
                this.Location = new Point(MousePosition.X - MausPosition.X, MousePosition.Y - MausPosition.Y);
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen =false;
        }


        /// <summary>
        /// Displays the relevant description and graphical representation
        /// on the help form.
        /// </summary>
        /// <param name="WelcheCheckbox">The checkbox that called this method.</param>
        public void Anzeigen(CheckBox WelcheCheckbox)
        {
            // The picture resource must share the checkbox name; GetObject returns null for a
            // missing name, which clears the picture.
            PIC_Hilfe.BackgroundImage = (System.Drawing.Image)global::ZendeTra.Properties.Resources.ResourceManager.GetObject(WelcheCheckbox.Name);
            // The text key is "TTIP_Punktfang_" plus the checkbox name.
            LBL_Hilfe.Text = Maincontroller.Daten.Laendereinstellung.UebersetzeText("TTIP_Punktfang_" + WelcheCheckbox.Name);
        }
               
        private void BTN_Abbruch_Click(object sender, EventArgs e)
        {
            // Hides rather than closes, so the form is not disposed; the close icon shares this
            // handler.
            this.Hide();
        }

    }
}
