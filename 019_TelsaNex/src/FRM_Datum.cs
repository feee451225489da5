/*
 * Shows a date-selection dialog with a black header label, a logo that cancels, and two designer
 * date/time pickers. Dragging the header moves the window by tracking the cursor offset from
 * mouse-down until mouse-up. When the parameterised constructor gets IstPC false, it adds a
 * UC_Calendar under the header and wires the calendar's cancel and OK events to the form. The
 * calendar's OK copies its Heute value into AuswahlDatum and closes the dialog with
 * DialogResult.OK, while both cancel paths close it with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.IO;

namespace TelsaNex
{
    public partial class FRM_Datum : System.Windows.Forms.Form
    {
        #region Eigenschaften
        /// <summary>
        /// Callers read this after the dialog returns OK; within this form it is only assigned in
        /// OK_Click.
        /// </summary>
        public DateTime AuswahlDatum { get; set; }
        #endregion

        #region Variablen
        /// <summary>
        /// Starts as a default calendar that is never shown; the non-PC constructor replaces it,
        /// and OK_Click reads whichever instance is current.
        /// </summary>
        private UC_Calendar Kalender = new UC_Calendar();
        /// <summary>
        /// Grab point inside the header at mouse-down, for example (40,20); with the cursor at
        /// screen (540,320) the form moves to (500,300).
        /// </summary>
        private Point MausPosition;
        private bool FensterBewegen = false;
        private OBMENO_Sprache.FRM_Sprache Uebersetzung = new OBMENO_Sprache.FRM_Sprache();
        #endregion

        #region Fenster bewegen
        private void LBL_Kopf_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            FensterBewegen = true;
            MausPosition = new Point(e.X, e.Y);
        }

        private void LBL_Kopf_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (FensterBewegen)
            {
                this.Location = new Point(System.Windows.Forms.Cursor.Position.X - MausPosition.X, System.Windows.Forms.Cursor.Position.Y - MausPosition.Y);
            }
        }

        private void LBL_Kopf_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            FensterBewegen = false;
        } 
        #endregion

        #region Fenster
        public FRM_Datum()
        {
            InitializeComponent();
        }

        /// <summary>
        /// `: this()` runs InitializeComponent first, so LBL_Kopf exists when it is translated at
        /// the end. The translator is set up before the calendar is built because the calendar
        /// receives it.
        /// </summary>
        public FRM_Datum(DateTime Datum, string Laendercode, bool IstPC)            
            : this()
        {
            Uebersetzung.Code = Laendercode;
            Uebersetzung.DLLName = "Controls";
            Uebersetzung.ResourceStream = new MemoryStream(Properties.Resources.aldenorOBMENO_Resources_Controls);

            if (!IstPC)
            {
                Kalender = new UC_Calendar(Datum, Uebersetzung);
                // Y of 50 places the calendar directly below the 50-pixel-high header.
                Kalender.Location = new Point(0, 50);
                // Cancelling in the calendar reuses the logo handler, so both paths end with
                // DialogResult.Cancel.
                Kalender.Cancel_Click += new EventHandler(PIC_OBMENO_Logo_Click);
                Kalender.OK_Click += new EventHandler(OK_Click);                
                this.Controls.Add(Kalender);
            }          
            
            Uebersetzung.UebersetzeObjekt(LBL_Kopf);
	    }

        private void PIC_OBMENO_Logo_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void OK_Click(object sender, EventArgs e)
        {
            AuswahlDatum = Kalender.Heute;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        #endregion
    }
}
