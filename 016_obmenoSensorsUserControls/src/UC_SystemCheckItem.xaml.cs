/*
 * A list item container whose constructor only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace obmeno.Sensors.UserControls
{
    public partial class UC_SystemCheckItem : ListBoxItem
    {
        public UC_SystemCheckItem()
        {
            InitializeComponent();
        }
    }
}
