namespace ZendeTra
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using TelsaNex;

    using VectorDraw.Professional.vdObjects;

    using ButtonBase = System.Windows.Forms.ButtonBase;
    using Control = System.Windows.Forms.Control;
    using Label = System.Windows.Forms.Label;
    using OsnapMode = VectorDraw.Geometry.OsnapMode;
    using Panel = System.Windows.Forms.Panel;
    using VectorDraw.Actions;

    #endregion

    /// <summary>
    /// Punktfangeinstellungen Für VectorDraw
    /// </summary>
    public partial class Punktfang
    {
        /// <summary>
        /// Das Aktuelle Dokument
        /// </summary>
        private VectorDraw.Professional.vdObjects.vdDocument m_aktuellesDokument;
        /// <summary>
        /// Holds the offset of the mouse inside LBL_Kopf at the moment of MouseDown.
        /// </summary>
        private Point MausPosition;
        private VectorDraw.Geometry.OsnapMode OriginalWert = VectorDraw.Geometry.OsnapMode.NONE;

        /// <summary>
        /// Maps each OsnapMode name to its checkbox and is filled once in the constructor.
        /// </summary>
        private Dictionary<string, CheckBox> BoxListe = new Dictionary<string, CheckBox>();
        private bool FensterBewegen = false;
        private FRM_PunktfangHilfe FensterHilfe = new FRM_PunktfangHilfe();
        private string m_Punktfang = string.Empty;

        /// <summary>
        /// Erzeugt ein neues Fensterobjekt
        /// </summary>
        public Punktfang()
        {
            this.InitializeComponent();

            // Every control in PNL_Optionen is cast to CheckBox, and its Tag must be an OsnapMode
            // name. Enum.Parse throws on an unknown name, and Add throws on a duplicate Tag.
            foreach (CheckBox Box in PNL_Optionen.Controls)
            {
                BoxListe.Add(Box.Tag.ToString(), Box);
                // The original Tag string stays as the dictionary key, and the Tag itself is
                // replaced by the parsed enum value that ModusUmschalten casts back.
                Box.Tag = ((OsnapMode)Enum.Parse(typeof(OsnapMode), Box.Tag.ToString()));

            }

            // OsnapCrossPointsAddvalue is a static setting on BaseAction, so it applies beyond
            // this dialog.
            BaseAction.OsnapCrossPointsAddvalue = OsnapCrossPointsAddenum.None;

            this.SpracheUmschalten();

            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                var dpiX = graphics.DpiX;
                var dpiY = graphics.DpiY;
                // The scale is the screen DPI relative to 96. For example, 144 dpi gives a factor
                // of 1.5 on each axis.
                SizeF scale = new SizeF(dpiX / 96, dpiY / 96);

                this.Scale(scale);
            }
        }

        /// <summary>
        /// Erzeugt ein neues Fensterobjekt
        /// </summary>
        /// <param name="aktuellesDokument"> Das aktuelle VectorDraw Dokument </param>
        public Punktfang(vdDocument aktuellesDokument)
            : this()
        {
            this.m_aktuellesDokument = aktuellesDokument;

            // CheckBoxenSetzen reads the document, so it can only run once m_aktuellesDokument is
            // set.
            this.CheckBoxenSetzen();

            BaseAction.OsnapCrossPointsAddvalue = OsnapCrossPointsAddenum.None;
        }

        /// <summary>
        /// Erzeugt ein neues Fensterobjekt
        /// </summary>
        /// <param name="aktuellesDokument"> Das aktuelle VectorDraw Dokument </param>
        /// <param name="LaenderCode">Die Spracheinstellung</param>
        public Punktfang(vdDocument aktuellesDokument, string LaenderCode)
            : this()
        {
            this.m_aktuellesDokument = aktuellesDokument;

            BaseAction.OsnapCrossPointsAddvalue = OsnapCrossPointsAddenum.None;

            // The language code must be set before SpracheUmschalten so the texts are translated
            // again in that language.
            Maincontroller.Daten.Laendereinstellung.Code = LaenderCode;
            this.SpracheUmschalten();

            this.CheckBoxenSetzen();
        }

        /// <summary>
        /// Erzeugt ein neues Fensterobjekt
        /// </summary>
        /// <param name="aktuellesDokument">Das aktuelle VectorDraw Dokument</param>
        /// <param name="LaenderCode">Die Spracheinstellung</param>
        /// <param name="Punktfang">Die aktuellen Punktfang einstellungen</param>
        public Punktfang(vdDocument aktuellesDokument, string LaenderCode, string Punktfang)
            : this()
        {
            this.m_aktuellesDokument = aktuellesDokument;

            BaseAction.OsnapCrossPointsAddvalue = OsnapCrossPointsAddenum.None;

            Maincontroller.Daten.Laendereinstellung.Code = LaenderCode;
            // The caller's mode list has to be stored before CheckBoxenSetzen, which reads it to
            // check the matching boxes.
            this.m_Punktfang = Punktfang;
            this.SpracheUmschalten();

            this.CheckBoxenSetzen();
        }

        #region Properties

        /// <summary>
        /// die aktuellen Punktfang einstellungen
        /// </summary>
        public string PunktfangListe
        {
            get
            {
                // This stays at the constructor value until OK or cancel stores the current mode's
                // string form.
                return this.m_Punktfang;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Zeigt das Punktfangfenster an.
        /// </summary>
        /// <param name="aktuellesDokument"> Das aktuelle VectorDraw Dokument </param>
        public static void Anzeigen(vdDocument aktuellesDokument)
        {
            var Fenster = new Punktfang(aktuellesDokument);
            Fenster.ShowDialog();
        }

        /// <summary>
        /// Zeigt das Punktfangfenster an.
        /// </summary>
        /// <param name="aktuellesDokument">Das aktuelle VectorDraw Dokument</param>
        /// <param name="LaenderCode">Der Ländercode</param>
        public static void Anzeigen(vdDocument aktuellesDokument, string LaenderCode)
        {
            // The one-argument constructor takes no language, so the global code is set before the
            // dialog is built.
            Maincontroller.Daten.Laendereinstellung.Code = LaenderCode;
            var Fenster = new Punktfang(aktuellesDokument);
            Fenster.ShowDialog();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Setzt die Checkboxen entsprechend der VectorDraw-Einstellungen
        /// </summary>
        private void CheckBoxenSetzen()
        {
            this.OriginalWert = this.m_aktuellesDokument.osnapMode;
            // The name list is read before the boxes are unchecked, because unchecking strips the
            // bits from the document.
            string ListeMitAuswahl = OriginalWert.ToString();
            
            // Unchecking a box raises CheckedChanged, which runs ModusUmschalten and removes that
            // mode's bit from the document. Checking it again below adds the bit back, so the
            // document mode ends up holding exactly the checked modes.
            foreach (var checkBox in BoxListe)
            {
                checkBox.Value.Checked = false;
            }

            foreach (OsnapMode osn in (OsnapMode[])Enum.GetValues(typeof(OsnapMode)))
            {
                if (BoxListe.ContainsKey(osn.ToString()))
                {
                    // A box is checked when its enum name appears in the mode list passed by the
                    // caller or in the string form of the current mode, for example "END, MID"
                    // checks End and Mid. It is also checked when the mode is exactly ALL.
                    if (m_Punktfang.Contains(osn.ToString()) | ListeMitAuswahl.Contains(osn.ToString()) | OriginalWert.Equals(OsnapMode.ALL))
                    {
                        this.BoxListe[osn.ToString()].Checked = true;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Prüft welcher Modus in das VectorDraw-Dokument soll und fügt diesen ein
        /// </summary>
        /// <param name="sender">CheckBox</param>
        /// <param name="e">EventArgs</param>
        private void ModusUmschalten(object sender, EventArgs e)
        {
            var Box = (CheckBox)sender;
            // While help mode is active, clicking a box shows help for that mode instead of
            // changing the document.
            if (!BTN_Hilfe.Active)
            {
                if (Box.Checked)
                {
                    this.m_aktuellesDokument.osnapMode |= (OsnapMode)Box.Tag;
                }
                else
                {
                    // The OR first makes sure the bit is set, so the XOR that follows always
                    // clears it. An XOR alone would switch the mode on if its bit was already
                    // clear.
                    this.m_aktuellesDokument.osnapMode |= (OsnapMode)Box.Tag;
                    this.m_aktuellesDokument.osnapMode ^= (OsnapMode)Box.Tag;
                }
            }

            else
            {
                // The handler is detached so that resetting Checked does not re-enter this method
                // and show the help a second time.
                Box.CheckedChanged -= ModusUmschalten;
                Box.Checked = false;
                this.FensterHilfe.Anzeigen(Box);
                Box.CheckedChanged += ModusUmschalten;
            }
        }

        /// <summary>
        /// Setzt alle CheckBoxen zurück und den VectorDraw-Modus auf nichts!
        /// </summary>
        /// <param name="sender"> Button </param>
        /// <param name="e"> EventArgs </param>
        private void BTN_AlleAbwaehlen_Click(object sender, EventArgs e)
        {
            foreach (CheckBox checkBox in this.PNL_Optionen.Controls)
            {
                checkBox.Checked = false;
            }

            // Assigning NONE also clears any bits for modes that have no checkbox.
            this.m_aktuellesDokument.osnapMode = OsnapMode.NONE;
        }

        /// <summary>
        /// Setzt alle Checkboxen auf Checked und den VectorDraw-Modus auf Alles!
        /// </summary>
        /// <param name="sender"> Button </param>
        /// <param name="e"> EventArgs </param>
        private void BTN_AlleAuswaehlen_Click(object sender, EventArgs e)
        {
            foreach (CheckBox checkBox in this.PNL_Optionen.Controls)
            {
                checkBox.Checked = true;
            }

            // These are the same eleven modes as the checkboxes. The assignment also drops any
            // other bit that was set before.
            this.m_aktuellesDokument.osnapMode = OsnapMode.END | OsnapMode.MID | OsnapMode.CEN | OsnapMode.NODE
                                                 | OsnapMode.QUA | OsnapMode.INTERS | OsnapMode.INS | OsnapMode.PER
                                                 | OsnapMode.TANG | OsnapMode.NEA | OsnapMode.APPARENTINT;
        }

        /// <summary>
        /// Setzt die Checkboxen und den VectorDraw modus zurück auf den beim Start eingestellten Modus
        /// </summary>
        /// <param name="sender"> Button </param>
        /// <param name="e"> EventArgs </param>
        private void BTN_Reset_Click(object sender, EventArgs e)
        {
            // The document is restored first because CheckBoxenSetzen reloads OriginalWert from
            // the document. This order keeps the starting value unchanged.
            this.m_aktuellesDokument.osnapMode = this.OriginalWert;
            this.CheckBoxenSetzen();
        }

        /// <summary>
        /// Bricht das Fenster ab ohne etwas zu ändern
        /// </summary>
        /// <param name="sender"> Button </param>
        /// <param name="e"> EventArgs </param>
        private void BTN_Abbruch_Click(object sender, EventArgs e)
        {
            this.m_aktuellesDokument.osnapMode = OriginalWert;
            // The restored mode is also exposed through PunktfangListe after a cancel.
            this.m_Punktfang = this.m_aktuellesDokument.osnapMode.ToString();
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Übernimmt die Einstellungen und schließt das Fenster
        /// </summary>
        /// <param name="sender"> Button </param>
        /// <param name="e"> EventArgs </param>
        private void BTN_OK_Click(object sender, EventArgs e)
        {
            // The checkboxes have already changed the document while the dialog was open. OK
            // reports Cancel when the net result equals the starting mode, so callers only act on
            // a real change.
            this.DialogResult = this.m_aktuellesDokument.osnapMode ==
                                this.OriginalWert ? System.Windows.Forms.DialogResult.Cancel : System.Windows.Forms.DialogResult.OK;
            this.m_Punktfang = this.m_aktuellesDokument.osnapMode.ToString();
            this.Close();
        }

        /// <summary>
        /// Fenster setzt beim Berühren der Kopfzeile den aktuellen Cursor in die Kopfzeile
        /// und erlaubt dem Programmbenutzer das Fenster zu verschieben
        /// </summary>
        /// <param name="sender">LBL_Kopf</param>
        /// <param name="e">MouseEventArgs</param>
        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            this.FensterBewegen = true;
            // The offset is relative to the label and keeps the grabbed point under the cursor.
            this.MausPosition = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Fenster setzt beim Berühren der Kopfzeile den aktuellen Cursor in die Kopfzeile
        /// und verschiebt gleichzeitig das Fenster
        /// </summary>
        /// <param name="sender">Label</param>
        /// <param name="e">MouseEventArgs</param>
        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.FensterBewegen)
            {
                // With a grab at (40, 10) and the cursor at screen (500, 300), the window moves to
                // (460, 290).
                this.Location = new Point(Cursor.Position.X - this.MausPosition.X, Cursor.Position.Y - this.MausPosition.Y);
            }
        }

        /// <summary>
        /// Erlaubt das sofortige Bewegen des Fensters ausgehend von jeder Mausposition
        /// </summary>
        /// <param name="sender">Label</param>
        /// <param name="e">MouseEventargs</param>
        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            this.FensterBewegen = false;
        }

        private void SpracheUmschalten()
        {
            #region Buttons

            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.BTN_AlleAbwaehlen);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.BTN_AlleAuswaehlen);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.BTN_OK);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.BTN_Reset);

            #endregion

            #region Checkboxen

            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.CHK_Apparent);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.CHK_Center);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.CHK_EndPoint);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.CHK_Insertion);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.CHK_Intersection);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.CHK_MidPoint);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.CHK_Nearest);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.CHK_Node);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.CHK_Perpendicular);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.CHK_Quadrant);
            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.CHK_Tangent);

            #endregion

            #region Labels

            Maincontroller.Daten.Laendereinstellung.UebersetzeObjekt("Punktfang_", this.LBL_Kopf);

            this.toolTip.SetToolTip(CHK_Apparent, Maincontroller.Daten.Laendereinstellung.UebersetzeText("TTIP_Punktfang_CHK_Apparent"));
            this.toolTip.SetToolTip(CHK_Center, Maincontroller.Daten.Laendereinstellung.UebersetzeText("TTIP_Punktfang_CHK_Center"));
            this.toolTip.SetToolTip(CHK_EndPoint, Maincontroller.Daten.Laendereinstellung.UebersetzeText("TTIP_Punktfang_CHK_EndPoint"));
            this.toolTip.SetToolTip(CHK_Insertion, Maincontroller.Daten.Laendereinstellung.UebersetzeText("TTIP_Punktfang_CHK_Insertion"));
            this.toolTip.SetToolTip(CHK_Intersection, Maincontroller.Daten.Laendereinstellung.UebersetzeText("TTIP_Punktfang_CHK_Intersection"));
            this.toolTip.SetToolTip(CHK_MidPoint, Maincontroller.Daten.Laendereinstellung.UebersetzeText("TTIP_Punktfang_CHK_MidPoint"));
            this.toolTip.SetToolTip(CHK_Nearest, Maincontroller.Daten.Laendereinstellung.UebersetzeText("TTIP_Punktfang_CHK_Nearest"));
            this.toolTip.SetToolTip(CHK_Node, Maincontroller.Daten.Laendereinstellung.UebersetzeText("TTIP_Punktfang_CHK_Node"));
            this.toolTip.SetToolTip(CHK_Perpendicular, Maincontroller.Daten.Laendereinstellung.UebersetzeText("TTIP_Punktfang_CHK_Perpendicular"));
            this.toolTip.SetToolTip(CHK_Quadrant, Maincontroller.Daten.Laendereinstellung.UebersetzeText("TTIP_Punktfang_CHK_Quadrant"));
            this.toolTip.SetToolTip(CHK_Tangent, Maincontroller.Daten.Laendereinstellung.UebersetzeText("TTIP_Punktfang_CHK_Tangent"));

            #endregion
        }

        /// <summary>
        /// Öffnet bzw schließt das Hilfefenster
        /// </summary>
        /// <param name="sender">BTN_Hilfe</param>
        /// <param name="e">EventArgs</param>
        private void BTN_Hilfe_Click(object sender, EventArgs e)
        {
            if (this.BTN_Hilfe.Active)
            {
                this.FensterHilfe.Show();
            }
            else
            {
                this.FensterHilfe.Hide();
            }
        }

        /// <summary>
        /// Überwacht beim Laden die Sichtbarkeit des Hilfefensters
        /// </summary>
        /// <param name="sender">Form-Punktfang</param>
        /// <param name="e">EventArgs</param>
        private void Punktfang_Load(object sender, EventArgs e)
        {
            // The handler is attached on Load, which runs after the constructor, so help
            // visibility is watched only once the dialog is shown.
            this.FensterHilfe.VisibleChanged += FensterHilfe_VisibleChanged;
        }

        private void FensterHilfe_VisibleChanged(object sender, EventArgs e)
        {
            if(!FensterHilfe.Visible && this.BTN_Hilfe.Active)
            {
                // While help mode is still active, a hidden help window raises a click on
                // BTN_Hilfe, which runs BTN_Hilfe_Click again.
                this.BTN_Hilfe.PerformClick();
            }
        }
    }
}
