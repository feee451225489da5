/*
 * Code-behind for the volume settings panel; it only builds the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaZa.Source.Assistenten
{
    /// <summary>
    /// Interaktionslogik für VolumenSettings.xaml
    /// </summary>
    public partial class VolumenSettings : UserControl
    {
        public VolumenSettings()
        {
            InitializeComponent();
        }
    }
}
