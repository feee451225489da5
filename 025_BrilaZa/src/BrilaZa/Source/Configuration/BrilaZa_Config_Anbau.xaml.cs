using System.Windows;
using System.Windows.Controls;

namespace BrilaZa.Source.Configuration
{
    /// <summary>
    /// Interaktionslogik für BrilaZa_Config_Anbau.xaml
    /// </summary>
    public partial class BrilaZa_Config_Anbau : UserControl
    {
        /// <summary>
        /// The view model is the XAML resource "viewmodel", not the DataContext.
        /// </summary>
        public BrilaZa_Config_AnbauModel viewmodel
        {
            get { return (BrilaZa_Config_AnbauModel)FindResource("viewmodel"); }
        }

        public BrilaZa_Config_Anbau()
        {
            InitializeComponent();
            // Subscribes to static events; the handlers keep this view model alive as long as
            // BrilaZa_Start exists.
            BrilaZa_Start.Anbau_anlegen += viewmodel.Anbau_Neu;
            BrilaZa_Start.Anbau_ändern += viewmodel.Anbau_Changed;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            viewmodel.ControlLoaded();
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            viewmodel.Update();
        }
    }
}
