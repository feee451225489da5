/*
 * Main installer window: code-behind attaches a view model, exposes the native handle to it, and
 * tints the title bar.
 */
using Setup.UI.ViewModel;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Color = System.Windows.Media.Color;

namespace Setup.UI
{
    public partial class MainWindow
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DataContext is set before InitializeComponent so bindings find it when the XAML loads;
        /// the handle is created up front for the view model.
        /// </summary>
        public MainWindow(MainWindowVM mainWindowVm)
        {
            DataContext = mainWindowVm;
            InitializeComponent();

            mainWindowVm.WindowHandle = new WindowInteropHelper(this).EnsureHandle();
        }

        [DllImport("dwmapi.dll")]
        public static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        /// <summary>
        /// Reads the window handle without creating it, so it must exist already; 35 is DWM's
        /// caption-colour attribute, taking a 0x00BBGGRR value from ToWin32, which drops alpha. The
        /// result is ignored.
        /// </summary>
        private void SrcInitialized(object sender, EventArgs e)
        {
            Color color = (Color)this.FindResource("WindowColor");
            int col = ColorTranslator.ToWin32(System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B));
            _ = DwmSetWindowAttribute(new WindowInteropHelper(this).Handle, 35, ref col, Marshal.SizeOf(col));
        }
    }
}
