using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OBMENOMessageBoxen;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace ZendeTra
{
    /// <summary>
    /// Sortiert den übergebenen Plan nach den Farben der Elemente. Diese Farben werden in Layer umgewandelt, und die Elemente werden dann diesen Layern zugewiesen.
    /// </summary>
    /// <remarks>Mit dem Schalter FensterAnzeigen = false kann das Fenster ausgeschaltet werden. Die Funktion erfolgt dann automatisch.</remarks>
    public partial class AuswahlNachFarben : Form
    {
        internal vdDocument m_vdDokument;
        
        public vdDocument Plan
        {
            get { return m_vdDokument; }
            set { m_vdDokument = value; }
        }
        internal System.Drawing.Point MausPosition;
        internal Dictionary<Color, List<vdFigure>> tempListe = new Dictionary<Color, List<vdFigure>>();
        internal Dictionary<Color, Boolean> FarbeSichtbar = new Dictionary<Color, Boolean>();
        internal Int32 PanelZeile = 0;
        internal Boolean FensterAnzeigen = true;
        internal Boolean FensterBewegen = false;
        /// <summary>
        /// Fenster initialisieren
        /// </summary>
        public AuswahlNachFarben()
        {
            InitializeComponent();
            SpracheUmschalten();
        }
        /// <summary>
        /// Ruft das Originalfenster auf und übergibt die benötigten Parameter.
        /// </summary>
        /// <param name="Plan">VcAD-Dokument, das sortiert werden soll.</param>
        /// <param name="LaenderCode">Ländereinstellung</param>
        public AuswahlNachFarben(vdDocument Plan, String LaenderCode) : this ()
        {
            // Eintrag kommt von aussen
            Maincontroller.Daten.Laendereinstellung.aktuellesLand.Code = LaenderCode;
            m_vdDokument = Plan;
            // The constructor called through this() has already translated the texts with the
            // previous country code. They are translated again here with the code just set.
            SpracheUmschalten();
        }
        /// <summary>
        /// sortiert den Plan nach Farben.
        /// </summary>
        /// <param name="Plan">VcAD-Dokument, das sortiert werden soll.</param>
        /// <remarks>Für jede Farbe wird eine Ebene erzeugt, der die Objekte dieser Farbe zugewiesen werden. Das Fenster wird dabei nicht angezeigt.</remarks>
        public vdDocument FarbenVerteilen(vdDocument Plan)
        {
            m_vdDokument = Plan;
            // With this flag off, ListenAufbauen builds no panel rows and no message is shown. The
            // flag stays off for this instance.
            FensterAnzeigen = false;
            FarbenVerteilenIntern();
            // The same document object is returned, changed in place.
            return m_vdDokument;
        }
        /// <summary>
        /// interne Funktion zur Erzeugung der Liste und der Layer
        /// </summary>
        private void FarbenVerteilenIntern()
        {
            // The groups are rebuilt from the current entities before layers are created, so
            // figures added since the window opened are included.
            ListenAufbauen();
            foreach (KeyValuePair<Color, List<vdFigure>> item in tempListe)
            {
                // The layer name is taken from the RGB values. Colour 255,128,0 gives "255_128_0".
                String name = String.Format("{0}_{1}_{2}", item.Key.R, item.Key.G, item.Key.B);
                // wir haben eine neue Farbe in der Zeichnung gefunden
                vdLayer farbLayer = new vdLayer(m_vdDokument, name, new vdColor(item.Key));
                // Every run adds one new layer per colour found.
                m_vdDokument.Layers.AddItem(farbLayer);
                // nun die Objekte, die vorher nicht zugewiesene Farben hatten
                List<vdFigure> liste = tempListe[item.Key];
                foreach (vdFigure tempFigure in liste)
                {
                    tempFigure.Layer = farbLayer;
                }
            }
        }

        #region Events
        /// <summary>
        /// Fenster wird geöffnet. Es wird die Liste aufgebaut
        /// </summary>
        /// <param name="sender">Auslöser</param>
        /// <param name="e">Argument</param>
        private void AuswahlNachFarben_Load(object sender, EventArgs e)
        {
            // The wait panel is placed in front of the list while the groups are built.
            PNL_Warten.BringToFront();
            PNL_Warten.Visible = true;
            ListenAufbauen();
            PNL_Warten.Visible = false;
        }

        #endregion

        /// <summary>
        /// Hier wird die Tabelle erzeugt, bzw. die Color-Layer zusammengetragen.
        /// </summary>
        private void ListenAufbauen()
        {
            tempListe = new Dictionary<Color, List<vdFigure>>();
            FarbeSichtbar = new Dictionary<Color, Boolean>();
            PNL_Werte.Controls.Clear();
            PanelZeile = 0;
            // durch alle Objekte auf der Zeichnungsseite
            foreach (vdFigure tempFigure in m_vdDokument.Model.Entities)
            {
                // The group key is only the pen's red, green and blue, built with alpha 255, so
                // figures with the same RGB values share one group. Pen 255,128,0 gives the key
                // 255,255,128,0.
                Color test = Color.FromArgb((Int32)tempFigure.PenColor.Red, (Int32)tempFigure.PenColor.Green, (Int32)tempFigure.PenColor.Blue);
                // gab's die Farbe schon?
                if (tempListe.ContainsKey(test))
                {
                    // Farbe vohanden: dann nimm die Liste und füge das neue Objekt der Liste dazu
                    tempListe[test].Add(tempFigure);
                }
                else
                {
                    // Farbe muss neu erzeugt werden mit neuer Liste
                    List<vdFigure> neueListe = new List<vdFigure>();
                    neueListe.Add(tempFigure);
                    tempListe.Add(test, neueListe);
                    FarbeSichtbar.Add(test, true);
                    // anzeigen
                    if (FensterAnzeigen)
                    {
                        // A row is built only for the first figure of a new colour, so there is
                        // one row per colour.
                        PanelAufbauen(tempFigure);
                    }
                }
            }
        }
        /// <summary>
        /// hier müssen wir schniekeln Inhalt aufbauen
        /// </summary>
        /// <param name="vdObjekt"></param>
        private void PanelAufbauen(vdFigure vdObjekt)
        {
            Color colorLayer = Color.FromArgb((Int32)vdObjekt.PenColor.Red, (Int32)vdObjekt.PenColor.Green, (Int32)vdObjekt.PenColor.Blue);
            Panel tempPanel = new Panel();
            tempPanel.Size = new Size(340, 60);
            tempPanel.Click += new EventHandler(PNL_Temp_Click);

            Label tempLabel = new Label();
            tempLabel.BorderStyle = BorderStyle.FixedSingle;
            tempLabel.Location = new Point(0, 10);
            tempLabel.Size = new Size(100, 40);
            tempLabel.BackColor = colorLayer;
            tempLabel.Name = "LBL_Farbe";
            tempPanel.Controls.Add(tempLabel);

            TelsaNex.CustomButton tempButton = new TelsaNex.CustomButton();
            tempButton.CornerRadius = 20;
            tempButton.ImageIndex = 0;
            tempButton.ImageList = IMG_List_32;
            tempButton.Location = new Point(120, 10);
            tempButton.RoundCorners = TelsaNex.Corners.BottomLeft | TelsaNex.Corners.TopLeft | TelsaNex.Corners.BottomRight | TelsaNex.Corners.TopRight;
            tempButton.Size = new Size(40, 40);
            // Index 1 is the open eye image. It matches the visible state that every colour starts
            // with.
            tempButton.ImageIndex = 1;
            // The Tag holds the group key that the click handlers use to look up tempListe and
            // FarbeSichtbar. It must be built the same way as the key in ListenAufbauen.
            tempButton.Tag = colorLayer;
            tempButton.Click += new EventHandler(BTN_Sichtbar_Click);
            tempPanel.Controls.Add(tempButton);

            TelsaNex.CustomButton tempButton1 = new TelsaNex.CustomButton();
            tempButton1.CornerRadius = 15;
            tempButton1.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
            // Only the first figure of each colour is passed here, so the row shows that figure's
            // layer. Other figures of the same colour may lie on other layers.
            tempButton1.Text = vdObjekt.Layer.Name;
            tempButton1.Location = new Point(180, 10);
            tempButton1.RoundCorners = TelsaNex.Corners.BottomLeft | TelsaNex.Corners.TopLeft | TelsaNex.Corners.BottomRight | TelsaNex.Corners.TopRight;
            tempButton1.Size = new Size(160, 40);
            tempButton1.Tag = colorLayer;
            tempButton1.Click += new EventHandler(BTN_Layer_Click);
            tempPanel.Controls.Add(tempButton1);

            tempPanel.Location = new Point(0, PanelZeile);

            PNL_Werte.Controls.Add(tempPanel);
            // Each row is 60 pixels high.
            PanelZeile = PanelZeile + 60;
        }
        /// <summary>
        /// Wird noch nicht verwendet
        /// </summary>
        /// <param name="sender">irrelevant</param>
        /// <param name="e">irrelevant</param>
        private void PNL_Temp_Click(object sender, EventArgs e)
        {
            Panel tempPanel = (Panel)sender;
            
        }
        /// <summary>
        /// Hier wird der Layer gewählt und die Objekte mit der entsprechenden Farbe diesem Layer zugewiesen
        /// </summary>
        /// <param name="sender">Auslöser</param>
        /// <param name="e">Argument</param>
        private void BTN_Layer_Click(object sender, EventArgs e)
        {
            // die Daten holen
            TelsaNex.CustomButton tempButton = (TelsaNex.CustomButton)sender;
            Color farbe = (Color)tempButton.Tag;

            Layer tempLayer = new Layer(m_vdDokument);
            tempLayer.SpalteAktiv=false;
            tempLayer.SpalteGesperrt=false;
            tempLayer.SpalteLinieFarbe=false;
            tempLayer.SpalteLoeschen=false;
            tempLayer.SpalteSichtbar=false;
            tempLayer.ButtonGruppenAnzeigen = false;
            if (tempLayer.ShowDialog() == DialogResult.OK)
            {
                // die Farbe holen
                List<vdFigure> tempListe = this.tempListe[farbe];
                // und allen objekten den neuen Layer zuweisen
                foreach (vdFigure tempFigur in tempListe)
                {
                    tempFigur.Layer = tempLayer.AusgewaehlterLayer;
                }
            }
            // The layer dialog is disposed whether or not the user confirmed it.
            tempLayer.Dispose();
        }
        /// <summary>
        /// stellt diese Farbe in der Zeichnung an oder aus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTN_Sichtbar_Click(object sender, EventArgs e)
        {
            // die Daten holen
            TelsaNex.CustomButton tempButton = (TelsaNex.CustomButton)sender;
            Color farbe = (Color)tempButton.Tag;
            // wir haben eine Liste und die neue Farbe
            vdFigure.VisibilityEnum neuSichtbar = vdFigure.VisibilityEnum.Invisible;
            // Flips the stored state of the colour. Both the figures and the button icon follow
            // this value.
            FarbeSichtbar[farbe] = !FarbeSichtbar[farbe];
            if (FarbeSichtbar[farbe])
            {
                neuSichtbar = vdFigure.VisibilityEnum.Visible;    
            }
            // die Farbe holen
            List<vdFigure> tempListe = this.tempListe[farbe];
            // und allen objekten die Sichtbarkeit zuweisen
            foreach (vdFigure tempFigur in tempListe)
            {
                tempFigur.visibility = neuSichtbar;
            }
            // Image 1 is the open eye and image 0 is the crossed eye.
            tempButton.ImageIndex = FarbeSichtbar[farbe] ? 1 : 0;
            // A redraw is needed so that the changed visibility shows in the drawing.
            m_vdDokument.Redraw(true);
        }
        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            // Stores where the header was grabbed, relative to the label.
            MausPosition = new Point(e.X, e.Y);
        }
        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen)
            {
                // This keeps the grab point under the cursor. A grab at 30,10 with the cursor at
                // screen 500,300 places the form at 470,290.
                Location = new Point(Control.MousePosition.X - MausPosition.X, Control.MousePosition.Y - MausPosition.Y);
            }
        }
        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }

        private void BTN_Abbruch_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it.
            this.DialogResult = DialogResult.Cancel;    
        }
        private void BTN_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        private void BTN_Automatik_Click(object sender, EventArgs e)
        {
            PanelZeile = 0;
            FarbenVerteilenIntern();
            // The list is built again so that each row's layer button shows the new layer name.
            // This also sets every colour back to visible in FarbeSichtbar.
            ListenAufbauen();
            // anzeigen nur, wenn das Formular geöffnet wurde
            if (FensterAnzeigen)
            {
                // The message is shown only when the form was opened as a window.
                using (ObmenoMessageBox obmenoMessageBox = new ObmenoMessageBox(MsgTitle.Hinweis, ButLayout.Ok, Maincontroller.Daten.Laendereinstellung.UebersetzeText("AuswahlNachFarben_TXT_Sortiert", "Der Plan wurde nach Farben sortiert"), new Point(0, 0), new Size(0,0), Maincontroller.Daten.Laendereinstellung.Code))
                {
                    obmenoMessageBox.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Sprache umschalten
        /// </summary>
        private void SpracheUmschalten()
        {
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("AuswahlNachFarben_", LBL_Kopf);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("AuswahlNachFarben_", LBL_TXT_1);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("AuswahlNachFarben_", LBL_TXT_2);
        }

    }
}
