/*
 * Code-behind that only builds the control from its XAML.
 */
using System.Windows.Controls;

namespace Setup.UI.View
{
    public partial class CompleteControl : UserControl
    {
        public CompleteControl()
        {
            InitializeComponent();
        }
    }
}
