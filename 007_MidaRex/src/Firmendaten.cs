/*
 * Edits two address records, the user's own firm and a client stored per site folder, plus a list
 * of employee names for whichever record is active. FirmendatenLesen loads both records from XML
 * into Daten objects and FirmendatenAnzeigen copies them into the text boxes. FirmendatenUpdate
 * copies the boxes back after keyboard input or validation, and FirmendatenSchreiben writes the
 * files on OK or after an employee name is confirmed. The TABEigene flag, set by selecting the
 * first or second tab, decides which record's Mitarbeiter list the ListBox binds to and which list
 * the add, edit and delete buttons change.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MelneRen;
using OBMENO_Sprache;
using OBMENOMessageBoxen;
using EvraRio;
using obmeno.Util;
using System.Windows.Interop;

namespace MidaRex
{
    public partial class Firmendaten : Form
    {
        #region Fensterparameter

        /// <summary>
        /// True only between MouseDown and MouseUp on the header label; MausPosition keeps the
        /// cursor offset inside the label at the moment of the press.
        /// </summary>
        internal bool FensterBewegen = false;
        internal Point MausPosition;

        /// <summary>
        /// Assigning through the property reloads both records at once, so the client file comes
        /// from that site's folder. Constructors assign the field directly and must call
        /// FirmendatenLesen themselves.
        /// </summary>
        internal string m_Baustelle = string.Empty;
        public string Baustelle
        {
            get => m_Baustelle;
            set
            {
                m_Baustelle = value;
                FirmendatenLesen();
            }
        }

        /// <summary>
        /// The setter only swaps the object; text boxes and the list binding are not refreshed.
        /// FirmendatenLesen also replaces this object whenever the file exists, so a reference
        /// obtained before a reload points to the old record.
        /// </summary>
        internal Daten m_EigeneFirma = new Daten();
        public Daten EigeneFirma
        {
            get => m_EigeneFirma;
            set => m_EigeneFirma = value;
        }

        internal Daten m_Auftraggeber = new Daten();
        public Daten Auftraggeber
        {
            get => m_Auftraggeber;
            set => m_Auftraggeber = value;
        }

        /// <summary>
        /// Setting this switches to the employee tab and selects the matching name if one is given.
        /// BTN_OK_Click later overwrites the field with the list's selected value.
        /// </summary>
        internal string m_Mitarbeiter = string.Empty;
        public string Mitarbeiter
        {
            get => m_Mitarbeiter;
            set
            {
                m_Mitarbeiter = value;
                TAB_Daten.SelectedIndex = 2;
                if (!string.IsNullOrEmpty(m_Mitarbeiter))
                    LST_Mitarbeiter.SelectedItem = m_Mitarbeiter;
            }
        }

        /// <summary>
        /// True while the own-firm record is active and false for the client record; it selects the
        /// list used by the employee tab and its buttons.
        /// </summary>
        internal bool TABEigene = true;
        internal BindingSource ListBoxBinding = new BindingSource();
        internal BindingSource testBinding = new BindingSource();

        internal FRM_Sprache m_Laendereinstellung = new FRM_Sprache();

        /// <summary>
        /// When true, MitarbeiterNeuEdit skips the on-screen keyboard and the name is typed
        /// straight into the text box.
        /// </summary>
        internal bool m_IstEinPC = false;

        /// <summary>
        /// -1 means the name panel appends a new entry; a value of 0 or more is the position of the
        /// entry being replaced.
        /// </summary>
        private int m_MitarbeiterEditIndex = -1;
        #endregion

        #region Laden und Anzeigen

        public Firmendaten()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the files before any site is set. Path.Combine with an empty second part returns
        /// the first, so the client file is looked for directly in the site base folder.
        /// </summary>
        public Firmendaten(string LaenderCode, Anzeige WelcherTAB, bool IstEinPC)
        {
            InitializeComponent();
            FirmendatenLesen();

            m_Laendereinstellung.Code = LaenderCode;
            m_Laendereinstellung.DLLName = "Firmendaten";
            m_Laendereinstellung.ResourceStream = new MemoryStream(Properties.Resources.aldenorOBMENO_Resources_Firmendaten);
            // Only Anzeige.Auftraggeber makes the client record active; every other value keeps
            // the own-firm record.
            if(WelcherTAB == Anzeige.Auftraggeber)
                TABEigene = false;
            
            // Binding happens after FirmendatenLesen so it points at the list of the objects that
            // were just loaded, not the initial empty ones.
            ListBoxBinding.DataSource = TABEigene ? m_EigeneFirma.Mitarbeiter : m_Auftraggeber.Mitarbeiter;

            LST_Mitarbeiter.DataSource = ListBoxBinding;
            ListBoxBinding.ResetBindings(false);
            
            // Translation runs only after Code and ResourceStream are set, since both are what the
            // language object works from.
            SpracheUmstellen();
            
            // The enum value is cast straight to a tab index, so its numbering decides which of
            // the three pages opens.
            TAB_Daten.SelectedIndex = (int)WelcherTAB;

            m_IstEinPC = IstEinPC;
        }
        /// <summary>
        /// The chained constructor has already read the files with no site. This body sets the site
        /// and reads again, which replaces both Daten objects, so the binding must be pointed at
        /// the new list and reset.
        /// </summary>
        public Firmendaten(string Baustelle, string LaenderCode, Anzeige WelcherTAB, bool IstEinPC) : this(LaenderCode, WelcherTAB, IstEinPC)
        {
            m_IstEinPC = IstEinPC;
            m_Baustelle = Baustelle;
            FirmendatenLesen();
            ListBoxBinding.DataSource = TABEigene ? m_EigeneFirma.Mitarbeiter : m_Auftraggeber.Mitarbeiter;
            ListBoxBinding.ResetBindings(false);
        }

        /// <summary>
        /// Unlike the other constructors this one sets no language code and binds nothing to the
        /// employee list.
        /// </summary>
        public Firmendaten(string Baustelle)
        {
            InitializeComponent();
            m_Baustelle = Baustelle;
            FirmendatenLesen();
        }

        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            MausPosition = new Point(e.X, e.Y);
        }

        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen)
            {
                // Screen cursor minus the grab offset keeps the grabbed point under the pointer.
                // Example: pressed at (20,10) inside the label, cursor now at screen (500,300),
                // the form moves to (480,290).
                Location = new Point(MousePosition.X - MausPosition.X, MousePosition.Y - MausPosition.Y);
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }

        /// <summary>
        /// Aktuellen Stand auslesen und anzeigen
        /// </summary>
        internal void FirmendatenLesen()
        {
            // A missing own-firm file leaves the current object in place; errors from
            // deserializing are not caught here.
            if (File.Exists(Path.Combine("C:\\obmeno-pilot-data\\current", "Firmendaten.xml")))
                m_EigeneFirma = Cl_XmlSerDeser<Daten>.DeserializeXMLFile(Path.Combine("C:\\obmeno-pilot-data\\current", "Firmendaten.xml"));

            // The client file sits in a subfolder named after m_Baustelle; with an empty name that
            // is the base site folder.
            if (File.Exists(Path.Combine(Path.Combine("C:\\obmeno-pilot-data\\current\\Baustelle", m_Baustelle), "Auftraggeber.xml")))
                m_Auftraggeber = Cl_XmlSerDeser<Daten>.DeserializeXMLFile(Path.Combine(Path.Combine("C:\\obmeno-pilot-data\\current\\Baustelle", m_Baustelle), "Auftraggeber.xml"));

            FirmendatenAnzeigen();
        }

        /// <summary>
        /// Schreibt die aktuellen Angaben zurück in die Firmendaten und speichert Sie in Aktuelles Verzeichnis
        /// </summary>
        internal void FirmendatenSchreiben()
        {
            // The own-firm file is always written. The client file is written only if the site
            // folder already exists, since no folder is created here.
            Daten schreiben = m_EigeneFirma;
            Cl_XmlSerDeser<Daten>.SerializeXmlFile(Path.Combine("C:\\obmeno-pilot-data\\current", "Firmendaten.xml"), schreiben);
            if (Directory.Exists(Path.Combine("C:\\obmeno-pilot-data\\current\\Baustelle", m_Baustelle)))
            {
                schreiben = m_Auftraggeber;
                Cl_XmlSerDeser<Daten>.SerializeXmlFile(Path.Combine(Path.Combine("C:\\obmeno-pilot-data\\current\\Baustelle", m_Baustelle), "Auftraggeber.xml"), schreiben);
            }
        }

        internal void FirmendatenAnzeigen()
        {
            TXT_Firma.Text = m_EigeneFirma.Name;
            TXT_Strasse.Text = m_EigeneFirma.Strasse;
            TXT_Telefon.Text = m_EigeneFirma.Telefon;
            TXT_PLZ.Text = m_EigeneFirma.PLZ;
            TXT_Ort.Text = m_EigeneFirma.Ort;

            
            // An empty LogoName leaves the picture as it is. If loading fails, the stored path is
            // cleared, the placeholder label returns and the user is told to choose a new picture.
            if (!string.IsNullOrEmpty(m_EigeneFirma.LogoName))
            {
                try
                {
                    PIC_Logo.Image = Image.FromFile(m_EigeneFirma.LogoName);
                    LBL_Logo.Visible = false;
                }
                catch
                {
                    LBL_Logo.Visible = true;
                    m_EigeneFirma.LogoName = string.Empty;
                    Util.MeldungAnzeigen(m_Laendereinstellung.UebersetzeText("TXT_Logo_nicht_gefunden", "Logo wurde nicht mehr gefunden.\r\nEinrag gelöscht.\r\nNeues Bild auswählen."));
                }
            }

            TXT_Firma_Auftraggeber.Text = m_Auftraggeber.Name; 
            TXT_Strasse_Auftraggeber.Text = m_Auftraggeber.Strasse;
            TXT_Telefon_Auftraggeber.Text = m_Auftraggeber.Telefon;
            TXT_PLZ_Auftraggeber.Text = m_Auftraggeber.PLZ;
            TXT_Ort_Auftraggeber.Text = m_Auftraggeber.Ort;
        }

        /// <summary>
        /// This is the only path from the text boxes to the records, so typed values reach the
        /// files only if this ran before FirmendatenSchreiben.
        /// </summary>
        internal void FirmendatenUpdate()
        {
            m_EigeneFirma.Name = TXT_Firma.Text;
            m_EigeneFirma.Strasse = TXT_Strasse.Text;
            m_EigeneFirma.Telefon = TXT_Telefon.Text;
            m_EigeneFirma.PLZ = TXT_PLZ.Text;
            m_EigeneFirma.Ort = TXT_Ort.Text;
            
            m_Auftraggeber.Name = TXT_Firma_Auftraggeber.Text; 
            m_Auftraggeber.Strasse = TXT_Strasse_Auftraggeber.Text;
            m_Auftraggeber.Telefon = TXT_Telefon_Auftraggeber.Text;
            m_Auftraggeber.PLZ = TXT_PLZ_Auftraggeber.Text;
            m_Auftraggeber.Ort = TXT_Ort_Auftraggeber.Text;
        }

        #endregion

        #region Formatierung und Buttons
        /// <summary>
        /// Paints each tab header WhiteSmoke with centred text, sets the page background white,
        /// then fills the strip right of the last tab white. Example: control 657 wide, last tab
        /// ending at 300, gives a strip 357 wide and one pixel taller than the tab.
        /// </summary>
        private void TAB_Daten_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabPage tp = TAB_Daten.TabPages[e.Index];
            Rectangle r = TAB_Daten.GetTabRect(e.Index);
            SolidBrush brushBackGround = new SolidBrush(Color.White);
            SolidBrush brushText = new SolidBrush(Color.Black);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            
            e.Graphics.FillRectangle(new SolidBrush(Color.WhiteSmoke), r);
            e.Graphics.DrawString(tp.Text, e.Font, brushText, r, sf);

            TAB_Daten.TabPages[e.Index].BackColor = brushBackGround.Color;
            brushBackGround.Dispose();
            brushText.Dispose();

            Rectangle tabRect = TAB_Daten.GetTabRect(TAB_Daten.TabPages.Count - 1);

            var background = new Rectangle();
            background.Location = new Point(tabRect.Right, 0);
            background.Size = new Size(TAB_Daten.Right - background.Left, tabRect.Height + 1);

            e.Graphics.FillRectangle(new SolidBrush(Color.White), background);
        }

        /// <summary>
        /// Setting DialogResult closes a modally shown form without saving anything; the header
        /// logo click uses this handler too.
        /// </summary>
        private void BTN_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Takes the selected name, writes both records and closes with OK.
        /// </summary>
        private void BTN_OK_Click(object sender, EventArgs e)
        {
            if (!(LST_Mitarbeiter.SelectedIndex == -1))
                m_Mitarbeiter = LST_Mitarbeiter.SelectedValue.ToString();
            FirmendatenSchreiben();
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region Löschen und Bearbeiten von Firmenlogo und Mitarbeitern
        
        
        /// <summary>
        /// Auswahl und Speicherung eines individuellen Firmenlogos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PIC_Logo_Click(object sender, EventArgs e)
        {
            // Setting the owner handle ties the dialog to this form so it stays in front of it.
            Transfer Explo = new Transfer();
            new WindowInteropHelper(Explo).Owner = Handle;
            Explo.Filter = "Bild-Dateien (*.bmp, *.gif, *.jpg, *.tif, *.png)|(*.bmp; *.gif; *.jpg; *.tif; *.png" +
                           "|Bitmaps (*.bmp)|*.bmp" + "|GIF-Dateien (*.gif)|*.gif" + "|JPEG-Dateien (*.jpg)|*.jpg" +
                           "|TIF-Dateien (*.tif)|*.tif" + "|PNG-Dateien (*.png)|*.png";
            Explo.LoadSave = DialogType.Laden;
            Explo.Title = m_Laendereinstellung.UebersetzeText("TXT_Logo_auswaehlern", "Firmenlogo auswählen");
            Explo.AddExtension = true;
            Explo.DefaultExt = "bmp";
            Explo.FileName = "Bild.bmp";
            Explo.PreviewWindow = true;

            Explo.ShowDialog();

            // A cancelled dialog or an empty path leaves the logo unchanged.
            if (Explo.DialogResult != true || string.IsNullOrWhiteSpace(Explo.FileComplete))
            {
                return;
            }

            // The copy is always named Firmenlogo plus the chosen extension, so there is one
            // stored logo per extension.
            string file = "Firmenlogo" + Explo.FileExtension;

            try
            {
                if (File.Exists(Path.Combine("C:\\obmeno-pilot-data\\current", file)))
                {
                    // Image.FromFile keeps its file locked, so the shown image is disposed before
                    // the old copy can be deleted.
                    if (PIC_Logo.Image != null)
                    {
                        PIC_Logo.Image.Dispose();
                        PIC_Logo.Image = null;
                    }
                    File.Delete(Path.Combine("C:\\obmeno-pilot-data\\current", file));
                }

                // Any failure while deleting or copying shows a message and keeps the earlier logo
                // path.
                File.Copy(Explo.FileComplete, Path.Combine("C:\\obmeno-pilot-data\\current", file));
            }
            catch
            {
                Util.MeldungAnzeigen(m_Laendereinstellung.UebersetzeText("TXT_Logo_Fehler", "Fehler bei Übernahme des Bildes"));
                return;
            }

            // The stored path lets FirmendatenAnzeigen reload the logo later; it reaches disk only
            // at the next FirmendatenSchreiben.
            PIC_Logo.Image = Image.FromFile(Path.Combine("C:\\obmeno-pilot-data\\current", file));
            EigeneFirma.LogoName = Path.Combine("C:\\obmeno-pilot-data\\current", file);
            EigeneFirma.LogoBild = PIC_Logo.Image;
            LBL_Logo.Visible = false;
        }
        #endregion

        #region Texteingabe von Textboxen und Aktualisierung der Firmendaten
        /// <summary>
        /// Eingabe der allgemeinen Firmendaten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TXT_AlleTextboxen_Click(object sender, EventArgs e)
        {
            // The cast assumes the sender is a TextBox; all ten address boxes use this handler.
            // After input returns, both records are refreshed from every box.
            var TB = (TextBox)sender;
            TastaturKomplett.Eingabe(TB);
            FirmendatenUpdate();
        }

        private void TXT_AlleTextboxen_TextChanged(object sender, EventArgs e)
        {
            FirmendatenUpdate();
        }
        /// <summary>
        /// Selecting the client tab without a site shows a message and forces the first tab.
        /// </summary>
        private void TAB_Daten_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (TAB_Daten.SelectedIndex == 1 && string.IsNullOrEmpty(m_Baustelle))
            {
                Util.MeldungAnzeigen(m_Laendereinstellung.UebersetzeText("TXT_Keine_Baustelle", "Keine Baustelle ausgewählt.\r\nAuftraggeber nicht pflegbar!"));
                TAB_Daten.SelectedIndex = 0;
            }

            // Tabs 0 and 1 set which record is active. Tab 2 rebinds to that record's list, so the
            // employee page shows the staff of whichever address tab was chosen last.
            switch (TAB_Daten.SelectedIndex)
            {
                case 0:
                    TABEigene = true;
                    PNL_Mitarbeiter_Buttons.Visible = false;
                    break;
                case 1:
                    TABEigene = false;
                    PNL_Mitarbeiter_Buttons.Visible = false;
                    break;
                case 2:
                    ListBoxBinding.DataSource = TABEigene ? m_EigeneFirma.Mitarbeiter : m_Auftraggeber.Mitarbeiter;
                    ListBoxBinding.ResetBindings(false);
                    PNL_Mitarbeiter_Buttons.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Leaving the client street box copies all boxes into the records.
        /// </summary>
        private void TXT_Strasse_Auftraggeber_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FirmendatenUpdate();
        }
        #endregion

        #region Buttons zum Mitarbeiter hinzufügen, Editieren und löschen

        /// <summary>
        /// Once any selection change happens, edit and delete stay enabled; both handlers still
        /// check for a missing selection.
        /// </summary>
        private void LST_Mitarbeiter_SelectedIndexChanged(object sender, EventArgs e)
        {
            BTN_Mitarbeiter_Edit.Enabled = true;
            BTN_Mitarbeiter_Loeschen.Enabled = true;
        }

        /// <summary>
        /// Eintrag zur Liste hinzufügen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTN_Mitarbeiter_Plus_Click(object sender, EventArgs e)
        {
            // Clears the text and sets -1 so confirming the panel appends instead of replacing.
            TXT_Mitarbeiter.Text = "";
            m_MitarbeiterEditIndex = -1;
            MitarbeiterNeuEdit();
        }

        /// <summary>
        /// Eintrag auswählen und Bearbeiten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTN_Mitarbeiter_Edit_Click(object sender, EventArgs e)
        {
            if (LST_Mitarbeiter.SelectedIndex == -1)
                return;
            // The ListBox is bound to this same list, so its selected index is the position in the
            // active record's list.
            TXT_Mitarbeiter.Text = TABEigene ? m_EigeneFirma.Mitarbeiter[LST_Mitarbeiter.SelectedIndex] : m_Auftraggeber.Mitarbeiter[LST_Mitarbeiter.SelectedIndex];
            m_MitarbeiterEditIndex = LST_Mitarbeiter.SelectedIndex;
            MitarbeiterNeuEdit();
        }

        private void MitarbeiterNeuEdit()
        {
            // Shows the name panel first. On a non-PC device the on-screen keyboard returns the
            // name; an empty result keeps the earlier text in the box.
            var NeuerName = TXT_Mitarbeiter.Text;
            MitarbeiterNamePanel(true);
            if (!m_IstEinPC)
                NeuerName = TastaturKomplett.Eingabe(NeuerName, m_Laendereinstellung.aktuellesLand.Code);
            if (!string.IsNullOrEmpty(NeuerName))
                TXT_Mitarbeiter.Text = NeuerName;
            ActiveControl = TXT_Mitarbeiter;
        }

        /// <summary>
        /// Eintrag löschen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTN_Mitarbeiter_Loeschen_Click(object sender, EventArgs e)
        {
            if (LST_Mitarbeiter.SelectedIndex == -1)
                return;
            // Removes from the active list by the selected position and refreshes the binding;
            // nothing is written to disk here.
            if(TABEigene)
                m_EigeneFirma.Mitarbeiter.RemoveAt(LST_Mitarbeiter.SelectedIndex);
            else
                m_Auftraggeber.Mitarbeiter.RemoveAt(LST_Mitarbeiter.SelectedIndex);
            ListBoxBinding.ResetBindings(false);
        }


        /// <summary>
        /// Wenn der Text nicht leer ist zur Liste hinzufügen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTN_MitarbeiterName_OK_Click(object sender, EventArgs e)
        {
            // Empty text adds nothing, but the panel still closes and both files are still
            // written.
            if (!string.IsNullOrEmpty(TXT_Mitarbeiter.Text))
            {
                if (m_MitarbeiterEditIndex >= 0)
                {
                    if(TABEigene)
                        m_EigeneFirma.Mitarbeiter[m_MitarbeiterEditIndex] = TXT_Mitarbeiter.Text;
                    else
                        m_Auftraggeber.Mitarbeiter[m_MitarbeiterEditIndex] = TXT_Mitarbeiter.Text;
                }
                else if(TABEigene)
                m_EigeneFirma.Mitarbeiter.Add(TXT_Mitarbeiter.Text);
                else
                    m_Auftraggeber.Mitarbeiter.Add(TXT_Mitarbeiter.Text);
                ListBoxBinding.ResetBindings(false);
            }
            m_MitarbeiterEditIndex = -1;
            MitarbeiterNamePanel(false);
            // Writes both records at once, so employee changes persist even if the form is closed
            // with Cancel afterwards.
            FirmendatenSchreiben();
        }

        private void BTN_MitarbeiterName_Cancel_Click(object sender, EventArgs e)
        {
            MitarbeiterNamePanel(false);
        }

        /// <summary>
        /// Schaltet Controls zum hinzufügen und Editieren frei/sichtbar
        /// </summary>
        /// <param name="Sichtbar"></param>
        private void MitarbeiterNamePanel(bool Sichtbar)
        {
            // While the name panel is visible every other button is disabled, so only the panel's
            // OK or Cancel can close it.
            BTN_OK.Enabled = !Sichtbar;
            BTN_Cancel.Enabled = !Sichtbar;
            PNL_Mitarbeiter_Buttons.Enabled = !Sichtbar;
            PNL_Mitarbeiter_Name.Visible = Sichtbar;
        }
        #endregion

        #region Sprache umstellen

        private void SpracheUmstellen()
        {
            m_Laendereinstellung.UebersetzeObjekt(LBL_Kopf);
            m_Laendereinstellung.UebersetzeObjekt(TAB_eigene_Firma);
            m_Laendereinstellung.UebersetzeObjekt(TAB_Auftraggeber);
            m_Laendereinstellung.UebersetzeObjekt(TAB_Mitarbeiter);

            m_Laendereinstellung.UebersetzeObjekt(LBL_Firma);
            m_Laendereinstellung.UebersetzeObjekt(LBL_Strasse);
            m_Laendereinstellung.UebersetzeObjekt(LBL_PLZ_Ort);
            m_Laendereinstellung.UebersetzeObjekt(LBL_Telefon);

            // The client labels reuse the keys of the own-firm labels, so both tabs show the same
            // translated captions.
            LBL_Firma_Auftraggeber.Text = m_Laendereinstellung.UebersetzeText("LBL_Firma");
            LBL_Strasse_Auftraggeber.Text = m_Laendereinstellung.UebersetzeText("LBL_Strasse");
            LBL_PLZ_Ort_Auftraggeber.Text = m_Laendereinstellung.UebersetzeText("LBL_PLZ_Ort");
            LBL_Telefon_Auftraggeber.Text = m_Laendereinstellung.UebersetzeText("LBL_Telefon");
        }
        #endregion

        /// <summary>
        /// Entering the employee page shows the add, edit and delete buttons; selecting either
        /// address tab hides them again.
        /// </summary>
        private void TAB_Mitarbeiter_Enter(object sender, EventArgs e)
        {
            PNL_Mitarbeiter_Buttons.Visible = true;
        }

    }
}
