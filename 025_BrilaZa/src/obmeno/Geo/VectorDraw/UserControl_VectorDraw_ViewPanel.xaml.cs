/*
 * Code-behind for the WPF view-selector strip. It takes its model as DataContext and reports the
 * laid-out size of its StackPanel, so the hosting WinForms panel can be sized to fit.
 */
using System.Windows;
using System.Windows.Controls;

namespace obmeno.Geo.VectorDraw
{
    public partial class UserControl_VectorDraw_ViewPanel : UserControl
    {
        #region Constructor

        /// <summary>
        /// Konstruktor
        /// </summary>
        public UserControl_VectorDraw_ViewPanel()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Members

        public void Initialize(UserControl_VectorDraw_ViewPanel_Model _Model)
        {
             // Setting DataContext lets the XAML bindings resolve against the model's properties
             // and command.
             this.DataContext = _Model;
        }
        
        #endregion Public Members
        #region Private Members

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        #endregion
        #region Control
        public int MyHeight
        {
            get
            {
                // Forces a layout pass so ActualHeight is current even before the control has been
                // shown.
                this.UpdateLayout();
                return (int)Stackpanel_Views.ActualHeight;
            }
        } // MyHeight
        public int MyWidth
        {
            get
            {
                this.UpdateLayout();
                return (int)Stackpanel_Views.ActualWidth;
            }
        } // MyWidth

        #endregion Control
    } // class UserControl_VectorDraw_ViewPanel
} // namespace obmeno.Geo.VectorDraw
