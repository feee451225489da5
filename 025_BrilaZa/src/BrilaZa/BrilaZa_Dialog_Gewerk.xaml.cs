/*
 * Code-behind for a window whose view model is the resource named "viewmodel". Both constructors
 * give that view model a reference to this window. The constructor that takes a parent page also
 * translates the texts, stores the page and fills LV_Gewerk through BrilaZa_Start.dir, using the
 * Gewerk path and name from the user config.
 */
using BrilaZa.Source.Dialoge;
using System.Windows;
using System.Windows.Input;

namespace BrilaZa
{
    public partial class BrilaZa_Dialog_Gewerk : Window
    {
        /// <summary>
        /// The cast throws if the resource is missing or has another type.
        /// </summary>
        public BrilaZa_Dialog_Gewerk_Model viewmodel => (BrilaZa_Dialog_Gewerk_Model)Resources["viewmodel"];

        public BrilaZa_Dialog_Gewerk()
        {
            InitializeComponent();

            viewmodel.ThisWindow = this;
        }

        public BrilaZa_Dialog_Gewerk(BrilaZa_Arbeiten clParentPage)
        {
            InitializeComponent();

            viewmodel.ThisWindow = this;

            //Sprachen übersetzen
            viewmodel.Translate();

            viewmodel.m_clParentPage = clParentPage;

            // An empty string is passed as the third argument.
            BrilaZa_Start.dir(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DefaultPath, CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Name, string.Empty, LV_Gewerk);
        }

        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            viewmodel.picOBMENO_MouseLeftButtonDown_Execute();
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
