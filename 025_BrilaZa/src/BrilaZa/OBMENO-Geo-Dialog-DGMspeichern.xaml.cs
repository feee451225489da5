/*
 * A modal WPF dialog that asks the user for a DGM name and returns it to the calling page. Tapping
 * the name field opens an on-screen alpha keyboard. A name whose ".dg1" file already exists in the
 * configured DGM folder is rejected, and an accepted name is shown in the label. OK copies the
 * label text into DGM_Name and closes with DialogResult true, while Cancel and the template's logo
 * close with false. The caller reads DGM_Name after ShowDialog returns.
 */
using OBMENOMessageBoxen;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using aldenor.Tools;
using System.Drawing;
using System.Windows.Forms;
using EvraRio;
using System.IO;

namespace BrilaZa
{
    /// <summary>
    /// Interaction logic for BrilaZa_Dialog_DGMspeichern.xaml
    /// </summary>
    public partial class BrilaZa_Dialog_DGMspeichern : Window
    {
        /// <summary>
        /// Grundobjekt dieser Aufgabenseite mit topologischen Informationen
        /// </summary>
        public BrilaZa_Arbeiten m_clParentPage = null;
        /// <summary>
        /// Result for the caller, written only in btn_OK_Click. The constructor shows its initial
        /// empty value in the label, so assigning it after construction does not change the
        /// display.
        /// </summary>
        public string DGM_Name = string.Empty;

        #region Init_UI
        /// <summary>
        /// Konstruktor des Dialogs.
        /// </summary>
        /// <param name="clParentPage">Seite, von welcher dieses Fenster aufgerufen wurde</param>
        public BrilaZa_Dialog_DGMspeichern(BrilaZa_Arbeiten clParentPage)
        {
            // Anzeige initialisieren
            this.InitializeComponent();
            // Runs after InitializeComponent because Translate uses the XAML-defined Title and OK
            // button text as fallback values.
            Translate();

            m_clParentPage = clParentPage;

            txt_Name.Content = DGM_Name;
        }

        /// <summary>
        /// Verbindet die Ereignisse der Vorlagenelemente
        /// </summary>
        public override void OnApplyTemplate()
        {
            // immer an oberster Stelle Basisklasse aufrufen, damit die Logikbäume richtig eingebunden werden
            base.OnApplyTemplate();

            // create events for top border
            DockPanel border_top = this.GetTemplateChild("border_top") as DockPanel;
            // Pressing on the template's top border starts a window drag through
            // lbl_Kopf_MouseLeftButtonDown.
            border_top.MouseLeftButtonDown += new MouseButtonEventHandler(lbl_Kopf_MouseLeftButtonDown);

            // create events for OBMENO-Logo 
            System.Windows.Controls.Image picOBMENO = this.GetTemplateChild("picOBMENO") as System.Windows.Controls.Image;
            picOBMENO.MouseLeftButtonDown += new MouseButtonEventHandler(picOBMENO_MouseLeftButtonDown);
        }
        #endregion

        #region Events
        /// <summary>
        /// Eingabe DGM-Name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_Name_Click(object sender, RoutedEventArgs e)
        {
            // The WinForms TextBox is handed to TastaturAlpha as its edit target, and its Text is
            // read back once the keyboard returns OK.
            System.Windows.Forms.TextBox Name = new System.Windows.Forms.TextBox();
            Name.Text = txt_Name.Content.ToString();
            using (TastaturAlpha clTast = new TastaturAlpha(Name, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
            {
                clTast.ShowDialog();
                if (clTast.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // Blank or whitespace-only input leaves the label unchanged.
                    if (!string.IsNullOrWhiteSpace(Name.Text))
                    {
                        string strPatch = Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path, Name.Text + ".dg1");

                        // For example, with DGM_Path "D:\DGM" and input "Feld1", the file
                        // "D:\DGM\Feld1.dg1" is checked.
                        if (File.Exists(Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path, Name.Text + ".dg1")))
                        {
                            using (ObmenoMessageBox a = new ObmenoMessageBox(
                                                            MsgTitle.Warn,
                                                            ButLayout.Ok,
                                                            string.Format(CL_aldenorString.DefLinesCrLf(App.Translate("WARN_ExistiertSchon", "{0} existiert schon.| Bitte anderen Namen wählen.")), App.Translate("Glossar_DGM", "DGM")),
                                                            new System.Drawing.Point(0, 0),
                                                            new System.Drawing.Size(720, 560),
                                                            CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                a.ShowDialog();
                                // The handler calls itself again after the warning, so the
                                // keyboard reopens starting from the unchanged label text. This
                                // repeats until a free name is entered, the input is blank, or the
                                // keyboard is not confirmed with OK.
                                txt_Name_Click(sender, e);
                            }
                        }
                        else
                            txt_Name.Content = Name.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Bestätigung und Rückkehr zur aufrufenden Seite
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            // Only a truly empty label reaches this branch, because txt_Name_Click never stores a
            // blank name. After the confirmation, any result other than Cancel goes on to save
            // with an empty name.
            if (string.IsNullOrEmpty(txt_Name.Content.ToString()))
            {
                using (ObmenoMessageBox a = new ObmenoMessageBox(MsgTitle.Warn,
                                                            ButLayout.OkCancel,
                                                            App.Translate("MSG_NichtSpeichern", "Ohne zu speichern beenden"),
                                                            new System.Drawing.Point(0, 0),
                                                            new System.Drawing.Size(720, 560),
                                                            CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    a.ShowDialog();

                    // Compares the enum value's name, so only a Cancel result keeps the dialog
                    // open.
                    if (a.DialogResult.ToString() == "Cancel")
                        return;
                }
            }

            DGM_Name = txt_Name.Content.ToString();

            // In WPF, setting DialogResult on a window shown with ShowDialog ends the modal loop
            // and returns this value to the caller.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Abbruch und Rückkehr zur aufrufenden Seite
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false closes the modal window, and DGM_Name keeps its
            // previous value.
            DialogResult = false;
        }

        #endregion
        #region Metoden
        /// <summary>
        /// Exit Button was clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The logo in the template works as an exit button and gives the same result as
            // Cancel.
            DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Move the form with the mouse
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbl_Kopf_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove needs the left mouse button to be pressed, which holds because this handler
            // is wired only to MouseLeftButtonDown.
            this.DragMove();
        }


        /// <summary>
        /// Translate all screen fields.
        /// </summary>
        void Translate()
        {
            // App.Translate looks up each key and falls back to the current XAML text as the
            // default.
            this.Title = App.Translate("BrilaZa_LabelDgmName", Title.ToString());
            btn_OK.Content = App.Translate("Glossar_OK", btn_OK.Content.ToString());
        }
        #endregion
    }

}
