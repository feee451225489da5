/*
 * A draggable window that shows the raw bytes arriving on a Connection as ASCII text. It switches
 * between a compact user view and an expert view with a scrolling log. The log only receives data
 * while its scroll viewer is visible: the visibility handlers subscribe to and unsubscribe from
 * OnReceiving. The Freeze button pauses updates and drops the data that arrives meanwhile.
 * Switching views always clears the freeze.
 */
using obmeno.ConnectionVS;
using obmeno.WPF.OBMENO_Button;
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;

namespace obmeno.Receiver.UserControls
{
    /// <summary>
    /// Interaction logic for DataMonitor.xaml
    /// </summary>
    public partial class DataMonitor : Window
    {
	    private Connection m_clConnection = null;
	    /// <summary>
	    /// ASCIIEncoding decodes each byte; bytes above 127 become '?'.
	    /// </summary>
	    private ASCIIEncoding m_clEncoding = new ASCIIEncoding();

	    public DataMonitor(Connection clConnection)
        {
            InitializeComponent();

		    m_clConnection = clConnection;
	    }

        public DataMonitor(Connection clConnection, Boolean OnlyData)
        {
            InitializeComponent();

            m_clConnection = clConnection;

            // When OnlyData is set, the window opens straight in the log view without the
            // view-switch buttons. Showing Scroll_Viewer lets Scroll_Viewer_IsVisibleChanged
            // subscribe once the window appears.
            if (OnlyData)
            {
                Scroll_Viewer.Visibility = Visibility.Visible;
                btn_Expert.Visibility = Visibility.Collapsed;
                btn_User.Visibility = Visibility.Collapsed;
                btn_Freeze.Visibility = Visibility.Visible;
                Row_Border.Height = new GridLength(50);
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

            if ((Boolean)e.NewValue)
            {
                
            }
            else
            {
                // On hiding, this detaches the receive handler, using the text box's visibility as
                // the test; removing with a new delegate works because delegates compare by target
                // and method.
                if (txt_DataIn.Visibility == Visibility.Visible)
                {
                    m_clConnection.OnReceiving -= new EventHandler<DataStreamEventArgs>(Event_m_clConnection_OnReceiving);
                }
            }
        }

        private void btn_Expert_Click(object sender, RoutedEventArgs e)
        {
            Scroll_Viewer.Visibility  = System .Windows .Visibility.Visible;
            btn_Expert.Visibility = Visibility.Collapsed;
            btn_User.Visibility = Visibility.Visible;
            // Freeze is shown only in expert view, so it copies btn_User's visibility, and it
            // starts out not selected.
            btn_Freeze.Visibility = btn_User.Visibility;
            obmenoButtonExtension.SetIsSelected(btn_Freeze, false);
        }

        private void btn_User_Click(object sender, RoutedEventArgs e)
        {
            Scroll_Viewer.Visibility = Visibility.Collapsed;
            btn_Expert.Visibility = Visibility.Visible;
            btn_User.Visibility = Visibility.Collapsed;
            btn_Freeze.Visibility = btn_User.Visibility;
            obmenoButtonExtension.SetIsSelected(btn_Freeze, false);
        }

        private void Event_m_clConnection_OnReceiving(object sender, DataStreamEventArgs e)
        {
            // Invoke marshals the update onto the window's dispatcher thread, the only thread
            // allowed to touch the text box, and blocks the sender until it finishes.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new MethodInvoker(() =>
            {
                if (!obmenoButtonExtension.GetIsSelected(btn_Freeze))
                {
                    // NUL characters are stripped so that padding bytes in a response do not end
                    // up in the text.
                    String aString = m_clEncoding.GetString(e.Response);
                    aString = aString.Replace("\0", "");

                    txt_DataIn.Text = txt_DataIn.Text + aString;
                    int iCutLenth = 10000;
                    // This keeps only the newest 10000 characters, e.g. a length of 10250 gives
                    // iStart 250 and drops the oldest 250.
                    if (txt_DataIn.Text.Length > iCutLenth)
                    {
                        int iStart = txt_DataIn.Text.Length - iCutLenth;
                        txt_DataIn.Text = txt_DataIn.Text.Substring(iStart);
                    }
                    
                    Scroll_Viewer.ScrollToEnd();
                }
            }));
        }

        private void Scroll_Viewer_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Every show or hide starts the log empty, then attaches or detaches the receive
            // handler to match.
            txt_DataIn.Text = String.Empty;
            if ((Boolean)e.NewValue)
            {
                m_clConnection.OnReceiving += new EventHandler<DataStreamEventArgs>(Event_m_clConnection_OnReceiving);
            }
            else
            {
                m_clConnection.OnReceiving -= new EventHandler<DataStreamEventArgs>(Event_m_clConnection_OnReceiving);
            }
        }

        private void btn_Freeze_Click(object sender, RoutedEventArgs e)
        {
            if (obmenoButtonExtension.GetIsSelected(btn_Freeze))
            {
                obmenoButtonExtension.SetIsSelected(btn_Freeze, false);
            }
            else
            {
                // Freezing writes a STOP marker so the pause is visible in the log; unfreezing
                // adds nothing.
                txt_DataIn.Text = txt_DataIn.Text + "\r\n\r\nSTOP\r\n\r\n";
                obmenoButtonExtension.SetIsSelected(btn_Freeze, true);
            }
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the header label serve as the window's title bar.
            this.DragMove();
        }

        private void btn_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
