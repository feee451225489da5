using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;

namespace ZendeTra
{
    public partial class DateiInfo : Form
    {
        /// <summary>
        /// Gibt den Plan an, der modifiziert werden soll
        /// </summary>
        public vdDocument Plan
        {
            get
            {
                return m_vdDokument;
            }
            set
            {
                m_vdDokument = value;
            }
        }

        /// <summary>
        /// Hilfsvariabel, die anzeigt ob die Combobox gefüllt ist
        /// </summary>
        internal bool CBOgefuellt = false;

        /// <summary>
        /// Beinhaltet den vdPlan
        /// </summary>
        internal vdDocument m_vdDokument;

        /// <summary>
        /// Hilfsvariabel, die beinhaltet wie die Maßstabseinheit nach der Bearbeitung ist
        /// </summary>
        internal vdDocument.InsUnitsEnum neuerMassstab = vdDocument.InsUnitsEnum.Unspecified;

        /// <summary>
        /// Hilfsvariabel, die anzeigt ob der Dialog beweg wird
        /// </summary>
        internal bool FensterBewegen = false;

        /// <summary>
        /// Hilfsvariabel, die für das Dialog verschieben ist 
        /// </summary>
        internal Point MausPosition;
        /// <summary>
        /// Liste, die alle Einheiten beinhaltet, die man im Dialog schreiben muss mit UNIT_ am anfang
        /// </summary>
        internal List<string> Einheiten = new List<string>(new string[] { "Unspecified", "Inches", "Feet", "Miles", "Millimeters", "Centimeters", "Meters", "Kilometers", "Microinches", "Mils", "Yards", "Angstroms", "Nanometers", "Microns", "Decimeters", "Dekameters", "Hectometers", "Gigameters", "Astronomical_Units", "Light_Years", "Parsecs" });

        public DateiInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Übergabeparameter ist der Plan, der geändert wird
        /// </summary>
        /// <param name="Plan"></param>
        public DateiInfo(vdDocument Plan)
            : this()
        {
            m_vdDokument = Plan;
        }

        /// <summary>
        /// Übergabeparameter sind der Plan, der geändert wird und das Ländereinstellungskürzel, für die Sprache mit der das Fenster geladen werden soll. Das Fenster wird dann in der eingestellten Sprache geladen und die Texte werden ausgetauscht
        /// </summary>
        /// <param name="Plan"></param>
        /// <param name="LaenderCode">e.g. de-DE, en-US, it-IT</param>
        public DateiInfo(vdDocument Plan, String LaenderCode)
            : this()
        {
            // This sets the shared language code before Load, so SpracheUmschalten already uses
            // it.
            Maincontroller.Daten.Laendereinstellung.Code = LaenderCode;
            m_vdDokument = Plan;
        }

        /// <summary>
        /// Initialisiert das Fenster
        /// *füllt die Überschrift
        /// *stellt den Namen den Pfad und die Version des Plans ein
        /// *setzt das Drawing Units ein
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DateiInfo_Load(object sender, EventArgs e)
        {
            SpracheUmschalten();

            // The flag must be set before SelectedIndex is assigned below. That assignment raises
            // SelectedIndexChanged, which copies the drawing's current unit into neuerMassstab.
            // Without it, OK would write Unspecified unless the user picks a unit.
            CBOgefuellt = true;
            LBL_Datei_Wert.Text = System.IO.Path.GetFileName(this.m_vdDokument.FileName);
            TXT_Verzeichniss_Wert.Text = System.IO.Path.GetDirectoryName(this.m_vdDokument.FileName);
            // The index is looked up in Einheiten, so that list's order has to match the enum
            // order used to fill the box. A unit missing from Einheiten gives -1, which leaves
            // nothing selected.
            CBO_Massstab.SelectedIndex = Einheiten.IndexOf(this.m_vdDokument.InsUnits.ToString());
            LBL_Version_Wert.Text = this.m_vdDokument.Version;

            TXT_Verzeichniss_Wert.Text = System.IO.Path.GetDirectoryName(this.m_vdDokument.FileName);
            
            // If the value differs from the unchecked default, this raises CheckedChanged, which
            // writes the same value back and regenerates the drawing.
            CHK_LinienStearke.Checked = this.m_vdDokument.LineWeightDisplay;
        }

        /// <summary>
        /// Kopf des Fensters, damit man es Verschieben kann.
        /// Wird beim drücken der Maustaste aktiviert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            // The grab point is kept relative to the header, so the window does not jump to the
            // cursor.
            MausPosition = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Bewegt das Fenster, wenn FensterBewegen True ist
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen)
            {
                // MousePosition is the cursor in screen coordinates, and the offset inside the
                // header is subtracted from it. E.g. grabbed at (40,10) with the cursor at
                // (500,300), the window moves to (460,290).
                this.Location = new Point(MousePosition.X - MausPosition.X, MousePosition.Y - MausPosition.Y);
            }
        }

        /// <summary>
        /// Bewegen wird beim loslassen von der Maustaste abgeschaltet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }

        /// <summary>
        /// Schreibt im OK Fall die Änderungen in den Plan, ändert den DialogResult und schließt das Fenster
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTN_OK_Click(object sender, EventArgs e)
        {
            m_vdDokument.InsUnits = neuerMassstab;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Ändert den DialogResult und schließt das Fenster
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTN_Abbruch_Click(object sender, EventArgs e)
        {
            // The close picture in the header also calls this handler.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Wenn die Combobox gefüllt ist baut er den Index um als InsUnitsEnum
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CBO_Massstab_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CBOgefuellt)
            {
                // The box is filled in Enum.GetNames order, so the index is taken as the enum
                // value. This holds only while the enum's values match their declaration
                // positions.
                neuerMassstab = (vdDocument.InsUnitsEnum)CBO_Massstab.SelectedIndex;
            }
        }

        /// <summary>
        /// Tauscht die Texte des Fensters aus
        /// </summary>
        private void SpracheUmschalten()
        {
            string[] names = Enum.GetNames(typeof(vdDocument.InsUnitsEnum));

            CBO_Massstab.Items.Clear();

            foreach (string unitName in names)
            {
                // Names listed in Einheiten are shown through the translation key, e.g. "Meters"
                // uses "DateiInfo_UNIT_Meters". Any other enum name is shown untranslated.
                if (Einheiten.IndexOf(unitName) != -1)
                {
                    CBO_Massstab.Items.Add(Maincontroller.Daten.Laendereinstellung.UebersetzeText("DateiInfo_UNIT_" + unitName));
                }
                else
                    CBO_Massstab.Items.Add(unitName);
            }

            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("DateiInfo_", LBL_Kopf, "", new string[0]);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("DateiInfo_", LBL_Datei, "", new string[0]);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("DateiInfo_", LBL_Massstab, "", new string[0]);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("DateiInfo_", LBL_Version, "", new string[0]);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("DateiInfo_", LBL_Verzeichnis, "", new string[0]);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("DateiInfo_", LBL_LinienStaerke, "", new string[0]);
            CHK_LinienStearke.Text = Maincontroller.Daten.Laendereinstellung.UebersetzeText("DateiInfo_CHK_LinienStaerke");
        }

        private void CHK_LinienStearke_CheckedChanged(object sender, EventArgs e)
        {
            // The change goes into the drawing at once, not on OK. Cancel leaves it in place.
            this.m_vdDokument.LineWeightDisplay = CHK_LinienStearke.Checked;
            // Regenerates the drawing so the new line-weight setting is displayed.
            this.m_vdDokument.CommandAction.RegenAll();
        }
    }
}
