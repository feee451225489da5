/*
 * The view model comes from the "viewmodel" resource, looked up on every access. Hiding the
 * control calls its Closing and showing it calls Opening.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaZa.Source.Configuration
{
    /// <summary>
    /// Interaction logic for BrilaZa_Config_BaggerAbmessungen.xaml
    /// </summary>
    public partial class BrilaZa_Config_BaggerAbmessungen : UserControl
    {
        /// <summary>
        /// FindResource throws when no resource has this key, so the cast relies on the XAML
        /// declaring it.
        /// </summary>
        public BrilaZa_Config_BaggerabmessungenModel viewmodel { get { return (BrilaZa_Config_BaggerabmessungenModel)this.FindResource("viewmodel"); } }

        public BrilaZa_Config_BaggerAbmessungen()
        {
            InitializeComponent();
        }

        private void brilaza_config_baggerabmessungen_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!this.IsVisible) viewmodel.Closing();
            else viewmodel.Opening();
        }

        private void brilaza_config_bagger_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
