/*
 * Compact view of the upper and lower Homogenbereich fields. It shows either just their names in
 * two labels or the two controls themselves, with a button that returns to the full sidebar.
 */
using System.Windows;
using System.Windows.Controls;
using OBMENO_LanguageManager;

namespace EvdaVex
{

    public partial class HbaMinimized : UserControl
    {
        public ObmenoLanguageManager LanguageManager { get; set; }

        public HbaMinimized(string benennungHbOben, string benennungHbUnten)
        {
            InitializeComponent();
            LanguageManager = ObmenoLanguageManager.Initialize(this);

            LblHbOben.Content = benennungHbOben;
            LblHbUnten.Content = benennungHbUnten;
        }

        public HbaMinimized(Homogenbereich_ansicht hbOben, Homogenbereich_ansicht hbUnten)
        {
            InitializeComponent();
            LanguageManager = ObmenoLanguageManager.Initialize(this);

            LblHbOben.Visibility = Visibility.Collapsed;
            LblHbUnten.Visibility = Visibility.Collapsed;
            // The passed controls must not still sit in another panel, since a WPF element can
            // have only one parent.
            GdHbOben.Children.Clear();
            GdHbUnten.Children.Clear();
            GdHbOben.Children.Add(hbOben);
            GdHbUnten.Children.Add(hbUnten);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Puts the stored sidebar back into the main container before raising the maximize
            // event.
            Maincontroller.mainControl.gdMainContainer.Children.Clear();
            Maincontroller.mainControl.gdMainContainer.Children.Add(Maincontroller.currentSidebar);
            Maincontroller.HomogenbereichsassistentMaximize(new System.EventArgs());
        }
    }
}
