/*
 * A ListBox that sorts its default collection view by n_Adress in ascending order when it is
 * built, and passes its Init and UpdateOrAddSensor calls to the SystemCheckModel in its
 * DataContext.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace obmeno.Sensors.UserControls
{
    public partial class UC_SystemCheck : ListBox
    {
        /// <summary>
        /// This is null when DataContext is not a SystemCheckModel, so both methods below need that
        /// DataContext to be set first.
        /// </summary>
        private SystemCheckModel Viewmodel => DataContext as SystemCheckModel;

        public UC_SystemCheck()
        {
            InitializeComponent();

            // ItemsSource is read right after InitializeComponent, so the sort is applied only if
            // the markup has already set it.
            var view = System.Windows.Data.CollectionViewSource.GetDefaultView(ItemsSource);
            if (view != null)
            {
                view.SortDescriptions.Clear();
                view.SortDescriptions.Add(new SortDescription("n_Adress", ListSortDirection.Ascending));
            }
        }

        /// <summary>
        /// The sender argument is not used.
        /// </summary>
        public void UpdateOrAddSensor(object sender, CL_Sensor _Sensor)
        {
            Viewmodel.UpdateOrAddSensor(_Sensor);
        }

        public void Init(Dictionary<eSensorLocation, CL_Sensor> _obj_List, bool _b_AddNewSensor)
        {
            Viewmodel.Init(_obj_List, _b_AddNewSensor);
        }
    }
}
