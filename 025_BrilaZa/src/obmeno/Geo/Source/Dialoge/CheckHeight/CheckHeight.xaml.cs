/*
 * Hosts the height check panel. The constructor loads the XAML, initializes the viewmodel held in
 * its resources and hands it the work page; ReferenceHeight then reads a height according to the
 * selected tab.
 */
using aldenor.VDRAW;
using obmeno.PaL;
using OBMENOMessageBoxen;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using VectorDraw.Geometry;
using System.Windows.Automation.Peers;

namespace obmeno.Geo.Source.Dialoge.CheckHeight
{
    /// <summary>
    /// Interaction logic for CheckHeight.xaml
    /// </summary>
    public partial class UC_CheckHeight : UserControl
    {
        public UC_CheckHeight(global::VectorDraw.Professional.vdObjects.vdDocument _vdDokument , BrilaZa.BrilaZa_Arbeiten _ParentPage)
        {
            // Must run before the viewmodel lookup below, because the resource dictionary is
            // filled from the XAML.
            InitializeComponent();

            Viewmodel_CheckHeight.Init(_vdDokument);
            this.Viewmodel_CheckHeight.ParentPage = _ParentPage;
        }


        CheckHeight_Model Viewmodel_CheckHeight { get { return (CheckHeight_Model)Resources["Viewmodel_CheckHeight"]; } }



        /// <summary>
        /// Chooses by the Tag of the selected tab: "Manual" gives the typed height, "Selected" and
        /// "List" give 0, and any other tag gives NaN. With no tab selected, reading the Tag
        /// throws.
        /// </summary>
        public double ReferenceHeight
        {
            get
            {
                switch(Viewmodel_CheckHeight.TabControl_SelectedItem.Tag)
                {
                    case "Manual":
                        {
                            return Viewmodel_CheckHeight.Height_Manual;
                        }


                    case "Selected":
                        {
                            return 0;
                        }

                    case "List":
                        {
                            return 0;
                        }

                }
                return double.NaN;
            }
        }
    }
}
