/*
 * Code-behind with no logic beyond building its XAML content.
 */
using System.Windows.Controls;

namespace Setup.UI.View
{
    public partial class LanguageSelection : UserControl
    {
        public LanguageSelection()
        {
            InitializeComponent();
        }
    }
}
