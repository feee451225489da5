using System.Windows;
using System.Windows.Controls;

namespace BrilaZa.Source.Assistenten
{
    /// <summary>
    /// Interaktionslogik für Ring.xaml
    /// </summary>
    public partial class Ring : UserControl
    {
        /// <summary>
        /// DataContext must be a BrilaZa_Assistenten_RingVM, or this cast throws on Loaded and
        /// Unloaded.
        /// </summary>
        private BrilaZa_Assistenten_RingVM Viewmodel => (BrilaZa_Assistenten_RingVM)DataContext;

        public Ring()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The returned Task is not awaited, so the view model's delay and the ring pick run
            // after this handler has returned.
            Viewmodel.Loaded();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Viewmodel.Unloaded();
        }
    }
}
