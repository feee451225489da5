using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelsaNex;

namespace OBMENOMessageBoxen
{
    /// <summary>
    /// Heading of an ObmenoMessageBox. The parts name the same few headings in many spellings;
    /// each member shows the heading of its group (see ObmenoMessageBox.Titeltext).
    /// </summary>
    public enum MsgTitle
    {
        Fehler,
        Error,
        FehlerB,
        FE_Fehler,
        E_Error,
        ERR,
        MessageError,
        ObmenoFehlerMeldung,
        obmenoErrorFatal,
        ALDENORMessageboxError,
        OBMENO_Fehler,
        Warnung,
        Warning,
        Warn,
        WARN,
        M_TITLE_Warning,
        Attention,
        Information,
        Info,
        InfoB,
        InformationTitle,
        MessageSuccess,
        Hinweis,
        Frage,
        Confirmation
    }

    /// <summary>
    /// Buttons of an ObmenoMessageBox. The first member is an OK box, so default(ButLayout) is one.
    /// OK, Ja and the green button give DialogResult.OK; Abbrechen, Nein and the red button give
    /// DialogResult.Cancel; Wiederholen gives DialogResult.Retry.
    /// </summary>
    public enum ButLayout
    {
        Ok,
        OK,
        Okay,
        OnlyOk,
        OkOnly,
        OK_only,
        obmenoOKOnly,
        Ok_Button,
        Button_OK,
        BOK,
        ebOk,
        E_OK,
        NO,
        Empty,
        SchliessenButton,
        OkCancel,
        OK_CANCEL,
        OK_Abbrechen,
        OKAbbrechen,
        PictOKAbbr,
        Yes_No,
        JaNein,
        RedGreen,
        RetryOkCancel,
        ErrorCancelRetry
    }

    /// <summary>
    /// Modal touch message box: heading, text and one to three large buttons. A position of (0, 0)
    /// centres it on the screen and a size of (0, 0) gives 720 x 560.
    /// </summary>
    public partial class ObmenoMessageBox : Form
    {
        private OBMENO_Sprache.FRM_Sprache Uebersetzung = new OBMENO_Sprache.FRM_Sprache();

        public ObmenoMessageBox(MsgTitle Titel, ButLayout Layout, string Text, Point Position, Size Groesse)
            : this(Titel, Layout, Text, Position, Groesse, "de-DE")
        {
        }

        public ObmenoMessageBox(MsgTitle Titel, ButLayout Layout, string Text, int X, int Y, string Laendercode)
            : this(Titel, Layout, Text, new Point(X, Y), Size.Empty, Laendercode)
        {
        }

        public ObmenoMessageBox(MsgTitle Titel, ButLayout Layout, string Text, Point Position, Size Groesse, string Laendercode)
        {
            InitializeComponent();
            Uebersetzung.Code = Laendercode;
            Uebersetzung.DLLName = "Controls";
            Uebersetzung.ResourceStream = new MemoryStream(TelsaNex.Properties.Resources.aldenorOBMENO_Resources_Controls);

            if (!Groesse.IsEmpty)
            {
                this.Size = Groesse;
            }
            if (Position.IsEmpty)
            {
                this.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = Position;
            }

            // The member name is the key of the heading in the text table.
            LBL_Titel.Text = Uebersetzung.UebersetzeText(Titel.ToString(), Titeltext(Titel));
            LBL_Text.Text = Text;

            switch (Layout)
            {
                case ButLayout.SchliessenButton:
                    NeuerButton("Schließen", DialogResult.OK, Color.WhiteSmoke);
                    break;
                case ButLayout.OkCancel:
                case ButLayout.OK_CANCEL:
                case ButLayout.OK_Abbrechen:
                case ButLayout.OKAbbrechen:
                case ButLayout.PictOKAbbr:
                    NeuerButton("OK", DialogResult.OK, Color.WhiteSmoke);
                    NeuerButton("Abbrechen", DialogResult.Cancel, Color.WhiteSmoke);
                    break;
                case ButLayout.Yes_No:
                case ButLayout.JaNein:
                    NeuerButton("Ja", DialogResult.OK, Color.WhiteSmoke);
                    NeuerButton("Nein", DialogResult.Cancel, Color.WhiteSmoke);
                    break;
                case ButLayout.RedGreen:
                    NeuerButton("Ja", DialogResult.OK, Color.LimeGreen);
                    NeuerButton("Nein", DialogResult.Cancel, Color.Red);
                    break;
                case ButLayout.RetryOkCancel:
                    NeuerButton("OK", DialogResult.OK, Color.WhiteSmoke);
                    NeuerButton("Wiederholen", DialogResult.Retry, Color.WhiteSmoke);
                    NeuerButton("Abbrechen", DialogResult.Cancel, Color.WhiteSmoke);
                    break;
                case ButLayout.ErrorCancelRetry:
                    NeuerButton("Wiederholen", DialogResult.Retry, Color.WhiteSmoke);
                    NeuerButton("Abbrechen", DialogResult.Cancel, Color.WhiteSmoke);
                    break;
                default:
                    NeuerButton("OK", DialogResult.OK, Color.WhiteSmoke);
                    break;
            }
        }

        private static string Titeltext(MsgTitle Titel)
        {
            switch (Titel)
            {
                case MsgTitle.Warnung:
                case MsgTitle.Warning:
                case MsgTitle.Warn:
                case MsgTitle.WARN:
                case MsgTitle.M_TITLE_Warning:
                    return "Warnung";
                case MsgTitle.Attention:
                    return "Achtung";
                case MsgTitle.Information:
                case MsgTitle.Info:
                case MsgTitle.InfoB:
                case MsgTitle.InformationTitle:
                case MsgTitle.MessageSuccess:
                    return "Information";
                case MsgTitle.Hinweis:
                    return "Hinweis";
                case MsgTitle.Frage:
                    return "Frage";
                case MsgTitle.Confirmation:
                    return "Bestätigung";
                default:
                    return "Fehler";
            }
        }

        /// <summary>
        /// Adds a button left of the ones before; a click closes the box with Ergebnis. Its text is
        /// looked up under its name (BTN_OK, BTN_Ja, BTN_Abbrechen, ...).
        /// </summary>
        private void NeuerButton(string Text, DialogResult Ergebnis, Color Farbe)
        {
            CustomButton Button = new CustomButton();
            Button.Text = Text;
            Button.Name = "BTN_" + Text;
            Button.DialogResult = Ergebnis;
            Button.BackColor = Farbe;
            Button.Font = new Font("Microsoft Sans Serif", 20F);
            Button.CornerRadius = 25;
            Button.RoundCorners = Corners.All;
            Button.Size = new Size(200, 90);
            Button.Margin = new Padding(10);
            Uebersetzung.UebersetzeObjekt(Button);
            PNL_Buttons.Controls.Add(Button);
        }
    }
}
