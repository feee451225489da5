/*
 * Shown while the assistant is minimized; clicking it puts the saved Sidebar back and raises the
 * maximize event.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace EvdaVex
{
    /// <summary>
    /// Interaction logic for IconMinimized.xaml
    /// </summary>
    public partial class IconMinimized : UserControl
    {
        public IconMinimized()
        {
            this.InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Restores Maincontroller.currentSidebar, so that field must hold the sidebar saved
            // before minimizing.
            Maincontroller.mainControl.gdMainContainer.Children.Clear();
            Maincontroller.mainControl.gdMainContainer.Children.Add(Maincontroller.currentSidebar);
            Maincontroller.HomogenbereichsassistentMaximize(new EventArgs());           
        }
    }
}
