/*
 * Dialog window bound to a MessageBoxesVM; its title bar gets the WindowColor resource through a
 * DWM call.
 */
using Setup.UI.ViewModel.MessageBoxes;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using Color = System.Windows.Media.Color;

namespace Setup.UI.View.MessageBoxes
{
    public partial class YesNoCancel
    {
        public YesNoCancel(MessageBoxesVM messageBoxesVm)
        {
            // The view model is assigned before the XAML loads so its bindings resolve
            // immediately.
            DataContext = messageBoxesVm;
            InitializeComponent();
        }

        [DllImport("dwmapi.dll")]
        public static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        /// <summary>
        /// Passes WindowColor as a Win32 0x00BBGGRR value, alpha dropped, to DWM attribute 35, the
        /// caption colour; it needs the handle to exist and ignores the returned status.
        /// </summary>
        private void SrcInitialized(object sender, EventArgs e)
        {
            Color color = (Color)FindResource("WindowColor");
            int col = ColorTranslator.ToWin32(System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B));
            _ = DwmSetWindowAttribute(new WindowInteropHelper(this).Handle, 35, ref col, Marshal.SizeOf(col));
        }
    }
}
