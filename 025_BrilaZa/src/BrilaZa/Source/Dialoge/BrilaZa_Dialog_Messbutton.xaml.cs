/*
 * Shows a caller-supplied UI element in this window's grid, and moves the window between the
 * corners of its current screen or grows it in steps. The constructor places the window top left.
 * NextPosition advances the corner cycle, and NextSize reapplies the current corner after resizing
 * so the window keeps its corner. Closing empties the grid, which detaches the element.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BrilaZa.Source.Dialoge
{
    /// <summary>
    /// Interaction logic for OBMENO-Geo-Dialog-Messbutton.xaml
    /// </summary>
    public partial class BrilaZa_Dialog_Messbutton : Window
    {
        /// <summary>
        /// PlaceWindow ignores Custom, so the first NextPosition call moves the window to TopLeft.
        /// </summary>
        private WindowLocation Wl { get; set; } = WindowLocation.Custom;

        private enum WindowLocation
        {
            Custom,
            TopLeft,
            TopRight,
            BottomRight,
            BottomLeft
        }

        public BrilaZa_Dialog_Messbutton(UIElement content)
        {
            InitializeComponent();
            NextPosition();
            grid.Children.Add(content);
        }

        public void NextPosition()
        {
            // Wrapping back to Custom makes the increment yield TopLeft again: TopLeft, TopRight,
            // BottomRight, BottomLeft, TopLeft.
            if (Wl == WindowLocation.BottomLeft)
                Wl = WindowLocation.Custom;

            PlaceWindow(++Wl);
        }
        private void PlaceWindow(WindowLocation location)
        {
            int space = 10;
            var screen = System.Windows.Forms.Screen.FromPoint(new System.Drawing.Point((int)Left, (int)Top));
            var dpi = VisualTreeHelper.GetDpi(this);
            // Screen bounds are in device pixels, and dividing by the DPI scale gives the units of
            // Left and Top; for example, 2880 px at a scale of 1.5 becomes 1920.
            var screenWidth = screen.Bounds.Width / dpi.DpiScaleX;
            var screenHeight = screen.Bounds.Height / dpi.DpiScaleY;

            switch (location)
            {
                case WindowLocation.TopLeft:
                    Left = space;
                    Top = space;
                    break;
                case WindowLocation.TopRight:
                    Left = screenWidth - space - this.ActualWidth;
                    Top = space + 100;
                    break;
                case WindowLocation.BottomRight:
                    Left = screenWidth - space - this.ActualWidth;
                    Top = screenHeight - space - this.ActualHeight;
                    break;
                case WindowLocation.BottomLeft:
                    Left = space;
                    Top = screenHeight - space - this.ActualHeight;
                    break;
            }
        }
        public void NextSize()
        {
            // Starting from 200 the size goes 275, 350, 425, 500, then back to 200. UpdateLayout
            // refreshes ActualWidth and ActualHeight before the corner is recomputed.
            if (this.Height >= 500 || this.Width >= 500)
            { this.Width = 200; this.Height = 200; UpdateLayout(); PlaceWindow(Wl); }
            else
            { this.Width += 75; this.Height += 75; UpdateLayout(); PlaceWindow(Wl); }
        }

        private void NextPosition(object sender, RoutedEventArgs e)
        {
            NextPosition();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            grid.Children.Clear();
        }


    }
}
