using System.Windows.Controls;

namespace obmeno.Geo.Machine.Excavator.Simulator
{
    /// <summary>
    /// Interaltionslogik für Button_Simulator.xaml
    /// </summary>
    public partial class Button_Simulator : UserControl
    {
        #region "Constructor"
        public Button_Simulator()
        {
            InitializeComponent();
        }/* End Constructor() */
        #endregion "Constructor"


        #region "Properties"
        public int MyHeight
        {
            get
            {
                // UpdateLayout forces a synchronous layout pass so ActualHeight reflects current
                // content; before the first layout it would read zero. The value is truncated to
                // int.
                UpdateLayout();
                return (int)Stackpanel_Simulator.ActualHeight;
            }
        }/* End Property MyHeight() */

        public int MyWidth
        {
            get
            {
                UpdateLayout();
                return (int)Stackpanel_Simulator.ActualWidth;
            }
        }/* End Property MyWidth() */
        #endregion "Properties"

        #region "Methods"
        /// <summary>
        /// The model becomes the DataContext; the XAML bindings resolve against it.
        /// </summary>
        public void Initialize(obmeno.Geo.VectorDraw.Button_Simulator_Model _Model)
        {
            DataContext = _Model;
        }/* End Method void Initialize() */
        #endregion "Methods"

    }/* End Class Button_Simulator() */
}/* End Namespace obmeno.Geo.Machine.Excavator.Simulator */
