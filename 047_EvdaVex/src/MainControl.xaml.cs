/*
 * Root view of the assistant; its gdMainContainer holds one view at a time, which Sidebar replaces
 * here.
 */
using System.Windows;
using System.Windows.Controls;

namespace EvdaVex
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : UserControl
    {
        public MainControl()
        {
            this.InitializeComponent();
        }

        public void AddSidebar(Sidebar sidebar)
        {
            this.gdMainContainer.Children.Clear();
            this.gdMainContainer.Children.Add(sidebar);
        }
    }
}
