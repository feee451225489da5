/*
 * Code-behind for a user control whose layer manager viewmodel lives in its XAML resources; Init
 * hands that viewmodel the drawing document.
 */
using obmeno.Geo.Source.Dialoge.LayerManager;
using System.Windows;
using System.Windows.Controls;
using VectorDraw.Professional.vdObjects;

namespace obmeno.Geo.Source.Dialoge.LayerManager
{
    /// <summary>
    /// Interaktionslogik für LayerManager.xaml
    /// </summary>
    public partial class UC_LayerManager : UserControl
    {
        public UC_LayerManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The resource is looked up on every access, and the cast throws if it has another type.
        /// </summary>
        LayerManager_Model viewmodel_LayerManager => (LayerManager_Model)this.Resources["viewmodel_LayerManager"];


        public void Init(vdDocument _vdDokument)
        {
            viewmodel_LayerManager.Init(_vdDokument);
        }

        

    }
}
