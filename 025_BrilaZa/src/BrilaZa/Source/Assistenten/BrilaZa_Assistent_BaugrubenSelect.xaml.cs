/*
 * Code-behind that only loads the XAML of the Baugrube selection step.
 */
using System.Windows.Controls;

namespace BrilaZa.Source.Assistenten
{
    public partial class BaugrubenSelect : UserControl
    {
        public BaugrubenSelect()
        {
            InitializeComponent();
        }
    }
}
