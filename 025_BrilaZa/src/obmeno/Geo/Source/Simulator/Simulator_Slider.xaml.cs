/*
 * Code-behind for the slider user control; it only loads the XAML layout.
 */
namespace obmeno.Geo.Source.Simulator
{
    public partial class UC_Simulator_Slider
    {
        public UC_Simulator_Slider()
        {
            InitializeComponent();
        }
    }
}
