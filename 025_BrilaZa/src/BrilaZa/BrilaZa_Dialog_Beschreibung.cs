/*
 * Lets the user view and edit one description text and hands it back in the public Beschreibung
 * field. The constructor puts the given text into a clickable content control. Clicking it opens a
 * keyboard dialog seeded with that text, and the result is taken only on OK with non-blank input.
 * OK copies the shown text to Beschreibung, while the cancel button and the template image set it
 * to empty, so the field carries a value only after a true result.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Actions;
using System.Windows.Interop;
using VectorDraw.Render;
using VectorDraw.Geometry;

namespace BrilaZa
{
    /// <summary>
    /// Dialog Beschreibung (OBMENO-Geo-Dialog-Beschreibung.xaml)
    /// </summary>
    public partial class BrilaZa_Dialog_Beschreibung : Window
    {
        #region ######################## Variablen ########################
        // Übergabe aus Arbeiten
        public BrilaZa_Arbeiten m_clParentPage = null;
        /// <summary>
        /// Result field: the shown text after OK, empty after either cancel path.
        /// </summary>
        public string Beschreibung = string.Empty;

        #endregion
        #region ######################## Konstruktor ########################
        public BrilaZa_Dialog_Beschreibung(BrilaZa_Arbeiten clParentPage, string Text)
        {
            InitializeComponent();
            Translate();

            m_clParentPage = clParentPage;
            // A null Text leaves Content null, and both the edit click and OK then call ToString
            // on it.
            txt_Beschreibung.Content = Text;

        }
        #endregion

        #region ######################## Vorlagenbearbeitung ########################
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            DockPanel border_top = GetTemplateChild("border_top") as DockPanel;
            border_top.MouseLeftButtonDown += new MouseButtonEventHandler(lbl_Kopf_MouseLeftButtonDown);

            Image picOBMENO = GetTemplateChild("picOBMENO") as Image;
            picOBMENO.MouseLeftButtonDown += new MouseButtonEventHandler(picOBMENO_MouseLeftButtonDown);
        }
        #endregion

        #region ######################## Code Auswahl ########################
        private void txt_Beschreibung_Click(object sender, RoutedEventArgs e)
        {
            // The WinForms TextBox only carries the text into and out of the TastaturAlpha dialog,
            // which edits its Text property.
            System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
            txt.Text = txt_Beschreibung.Content.ToString();
            using (EvraRio.TastaturAlpha ttv_Alpha = new EvraRio.TastaturAlpha(txt, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
            {
                ttv_Alpha.ShowDialog();

                if (ttv_Alpha.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // Blank or whitespace-only input is ignored, so the description cannot be
                    // cleared this way and keeps its previous value.
                    if (!string.IsNullOrWhiteSpace(txt.Text))
                    {
                        txt_Beschreibung.Content = txt.Text;
                    }
                }
            }
        }
        #endregion
        #region ######################## Controlevents ########################
        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            Beschreibung = txt_Beschreibung.Content.ToString();
            // Setting DialogResult ends the modal dialog, so no separate Close is needed here.
            DialogResult = true;
        }
        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Beschreibung = string.Empty;
            DialogResult = false;
        }
        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Beschreibung = string.Empty;
            DialogResult = false;
            Close();
        }
        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        #endregion
        #region ######################## mehrsprachig ########################
        private void Translate()
        {
            //// Übersetzungen der Oberfläche

            //// Titelzeile
            Title = App.Translate("BrilaZa_LabelBeschreibung", Title.ToString());
        }
        #endregion
    }
}
