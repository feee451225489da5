/*
 * Code-behind for the line bundle panel. It keeps the work page and forwards Init, with the
 * document, source line and symbol, to the viewmodel held in its resources. Its finish button
 * navigates back and notifies the line menu.
 */
using aldenor.VDRAW;
using obmeno.PaL;
using OBMENOMessageBoxen;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Shapes;
using VectorDraw.Geometry;
using System.Windows.Automation.Peers;
using aldenor.GEO;

namespace obmeno.Geo.Source.Dialoge.LineBundel
{
    /// <summary>
    /// Interaction logic for LineBundle.xaml
    /// </summary>
    public partial class UC_LineBundel : UserControl
    {
        /// <summary>
        /// Init must be called after construction, because the viewmodel receives the page stored
        /// here.
        /// </summary>
        public UC_LineBundel(BrilaZa.BrilaZa_Arbeiten clParentPage)
        {
            InitializeComponent();

            m_clParentPage = clParentPage;
        }


        BrilaZa.BrilaZa_Arbeiten m_clParentPage = null;

        internal LineBundel_VM viewmodel_LineBundel
        {
            get
            {
                return (LineBundel_VM)Resources["viewmodel_LineBundel"];
            }
        }


        public void Init(global::VectorDraw.Professional.vdObjects.vdDocument _vdDokument, PolyLine3D Line, CL_obmenoLineSymbol Symbol)
        {
            viewmodel_LineBundel.Init(_vdDokument, Line, Symbol, m_clParentPage);
        }


        /// <summary>
        /// Navigates the menu frame back first, then calls LinienBündel_Selected on the line menu's
        /// viewmodel.
        /// </summary>
        private void btn_Beenden_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.frame_menue.NavigationService.GoBack();
            m_clParentPage.m_clLinieMenu.Viewmodel.LinienBündel_Selected();
        }



    }
}
