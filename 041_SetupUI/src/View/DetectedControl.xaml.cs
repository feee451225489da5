/*
 * Code-behind that only loads the control's XAML layout.
 */
using System.Windows.Controls;

namespace Setup.UI.View
{
    public partial class DetectedControl : UserControl
    {
        public DetectedControl()
        {
            InitializeComponent();
        }
    }
}
