/*
 * Code-behind that only loads the XAML of the Baugrube form step.
 */
using System.Windows.Controls;

namespace BrilaZa.Source.Assistenten
{
    public partial class BaugrubenForm : UserControl
    {
        public BaugrubenForm()
        {
            InitializeComponent();
        }
    }
}
