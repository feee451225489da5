/*
 * Code-behind that does nothing but initialise the XAML-defined control.
 */
using System.Windows;
using System.Windows.Controls;

namespace Setup.UI.View
{
    public partial class LicenseControl : UserControl
    {
        public LicenseControl()
        {
            InitializeComponent();
        }
    }
}
