/*
 * Code-behind for a layer selection control that passes the drawing document and its hosting page
 * to a viewmodel stored in its XAML resources.
 */
using obmeno.Geo.Source.Dialoge.LayerManager;
using System.Windows;
using System.Windows.Controls;
using VectorDraw.Professional.vdObjects;

namespace obmeno.Geo.Source.Dialoge.LayerManager
{
    /// <summary>
    /// Interaktionslogik für LayerSelection.xaml
    /// </summary>
    public partial class UC_LayerSelection : UserControl
    {
        public UC_LayerSelection()
        {
            InitializeComponent();
        }


        LayerManager_Model viewmodel_LayerSelection => (LayerManager_Model)this.Resources["viewmodel_LayerSelection"];


        /// <summary>
        /// The document is passed to Init before ParentPage is set, so the viewmodel's Init runs
        /// while no parent page is assigned.
        /// </summary>
        public void Init(global::VectorDraw.Professional.vdObjects.vdDocument _vdDokument, BrilaZa.BrilaZa_Arbeiten _ParentPage)
        {
            viewmodel_LayerSelection.Init(_vdDokument);
            viewmodel_LayerSelection.ParentPage = _ParentPage;
        }



    }
}
