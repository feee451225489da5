using System.Windows;

namespace EvdaVex
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Konstruktor der Klasse MainWindow.
        /// </summary>
        public MainWindow()
        {
            // The XAML holds only an empty Grid.
            InitializeComponent();
        }
    }
}
