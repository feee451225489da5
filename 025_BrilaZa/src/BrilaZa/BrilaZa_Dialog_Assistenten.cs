/*
 * Shows a window that offers the assistants and, when it is built, reads the file versions of two
 * assistant DLLs from the parent page's startup folder. The template's top panel lets the user
 * drag the window. The template image and the cancel button both close it with a false dialog
 * result. The Baugrube button either shows a license message box or hides the window, depending on
 * a flag attached to that button. Translate replaces the title and button captions and keeps the
 * XAML text as the fallback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Generics;
using VectorDraw.Serialize;
using System.IO;
using System.Diagnostics;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using System.Windows.Shell;

namespace BrilaZa
{
    public partial class BrilaZa_Dialog_Assistenten : Window
    {
        #region ######################## Variablen ########################
        /// <summary>
        /// Version info of the two DLLs, read once in the constructor;
        /// FileVersionInfo.GetVersionInfo throws FileNotFoundException if a file is absent, so both
        /// DLLs must sit in the startup folder.
        /// </summary>
        FileVersionInfo Fvi_Volumen;
        FileVersionInfo Fvi_Baugrube;
        BrilaZa_Arbeiten m_clParentPage = null;
        #endregion
        /// <summary>
        /// Copies of FileVersion from the two version infos; FileVersion can be null when a DLL
        /// carries no version resource.
        /// </summary>
        private string csVersion_Volumenassisten = string.Empty;
        private string csVersion_Baugrubenassisten = string.Empty;

        #region ######################## Konstruktor ########################
        public BrilaZa_Dialog_Assistenten(BrilaZa_Arbeiten clParentPage)
        {
            InitializeComponent();
            // Translate runs right after InitializeComponent because it reads the captions set in
            // XAML as its fallback text.
            Translate();

            m_clParentPage = clParentPage;

            // m_clParentPage has to be assigned before these lines, since the paths are built from
            // its startup folder.
            Fvi_Volumen = FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(m_clParentPage.m_csStartupPath, "OBMENO-Volumen.dll"));
            Fvi_Baugrube = FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(m_clParentPage.m_csStartupPath, "OBMENO-Baugrube.dll"));

            csVersion_Volumenassisten = Fvi_Volumen.FileVersion;
            csVersion_Baugrubenassisten = Fvi_Baugrube.FileVersion;
        }
        #endregion
        #region ######################## Vorlagenbearbeitung ########################
        /// <summary>
        /// Template parts are looked up by name after the base call; if the template lacks
        /// border_top or picOBMENO, the as-casts yield null and the handler hookup throws.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            DockPanel border_top = GetTemplateChild("border_top") as DockPanel;
            border_top.MouseLeftButtonDown += new MouseButtonEventHandler(lbl_Kopf_MouseLeftButtonDown);

            Image picOBMENO = GetTemplateChild("picOBMENO") as Image;
            picOBMENO.MouseLeftButtonDown += new MouseButtonEventHandler(picOBMENO_MouseLeftButtonDown);
        }        
        #endregion
        #region ######################## Controlevents ########################
        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DialogResult = false;
            Close();
        }
        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void btn_Baugrube_Click(object sender, RoutedEventArgs e)
        {
            // The flag attached to btn_Baugrube chooses the path: when it is set, a modal OK
            // message about an invalid license appears and the window stays as it is; otherwise
            // the window is only hidden, not closed, so the instance remains and can be shown
            // again.
            if (obmeno.WPF.OBMENO_Button.obmenoButtonExtension.GetIsDisableWithClick(btn_Baugrube))
            {
                // The message falls back to the German literal when the key has no translation;
                // the point, the size and the user's country code are passed to the message box as
                // they stand.
                using (OBMENOMessageBoxen.ObmenoMessageBox obmenoMsg = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Information, OBMENOMessageBoxen.ButLayout.OK, App.Translate("MSG_invalidLicense", "Ungültige Lizenz. \n \nBitte setzen sie sich mit OBMENO in Verbindung"), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    obmenoMsg.ShowDialog();
                }
            }
            else
            {
                Hide();
            }
        }

        // Bauhelfer --------------------------------------------------
        private void btn_Bauhelfer_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion
        #region ######################## Abbruch ########################
        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
        #endregion

        #region ######################## mehrsprachig ########################
        /// <summary>
        /// Each App.Translate call gets a resource key and the current XAML text as the default, so
        /// a missing key leaves the original caption in place.
        /// </summary>
        private void Translate()
        {
            //// Übersetzungen der Oberfläche

            //// Titelzeile
            Title = App.Translate("BrilaZa_LabelAssistenten", Title.ToString());

            //// Buttons
            btn_Volumen.Content = App.Translate("Glossar_Volumen", btn_Volumen.Content.ToString());
            btn_Baugrube.Content = App.Translate("Glossar_Baugrube", btn_Baugrube.Content.ToString());
            btn_Bauhelfer.Content = App.Translate("Glossar_Bauhelfer", btn_Bauhelfer.Content.ToString());
        }
        #endregion
    }
}
