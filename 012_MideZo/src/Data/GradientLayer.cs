using System.Windows.Media;
using MideZo.Utilities;
using Color = System.Drawing.Color;

namespace MideZo.Data
{
    public class GradientLayer
    {
        /// <summary>
        /// Stays Color.Empty when the brush constructor is used.
        /// </summary>
        private readonly Color _color;

        public GradientLayer(double from, double to, SolidColorBrush colorBrush)
        {
            From = from;
            To = to;
            ColorBrush = colorBrush;
        }

        public GradientLayer(double from, double to, Color color)
        {
            From = from;
            To = to;
            _color = color;
            ColorBrush = color.ConvertToSolidColorBrush();
        }

        public double From { get; set; }

        public double To { get; set; }

        /// <summary>
        /// Kept as object so that the class (and the drawing code that reads From, To and Color)
        /// loads without the WPF assembly, e.g. under Mono.
        /// </summary>
        private object _colorBrush;

        public SolidColorBrush ColorBrush { get { return (SolidColorBrush)_colorBrush; } set { _colorBrush = value; } }

        /// <summary>
        /// Returns the colour passed in, if there was one. Otherwise it converts the current brush,
        /// so a brush set later is only reflected for instances built from a brush.
        /// </summary>
        public Color Color
        {
            get
            {
                if (!_color.IsEmpty)
                {
                    return _color;
                }

                // Throws if ColorBrush is null.
                return ColorBrush.ConvertToSystemDrawingColor();
            }
        }
    }
}
