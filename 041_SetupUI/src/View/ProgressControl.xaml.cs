/*
 * Code-behind that only constructs the control from its XAML.
 */
using System.Windows.Controls;

namespace Setup.UI.View
{
    public partial class ProgressControl : UserControl
    {
        public ProgressControl()
        {
            InitializeComponent();
        }
    }
}
