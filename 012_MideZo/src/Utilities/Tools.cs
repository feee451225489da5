namespace MideZo.Utilities {
    /// <summary>
    /// Conversions between WPF and System.Drawing colors.
    /// </summary>
    public static class Tools {
        #region Set Colors

        /// <summary> Converts a Windows.Media.SolidColorBrush to a System.Drawing.Color without alpha blending.</summary>
        public static System.Drawing.Color ConvertToSystemDrawingColor(this System.Windows.Media.SolidColorBrush colorBrush) {
            // Despite the summary, the brush's alpha channel is copied unchanged.
            return System.Drawing.Color.FromArgb(colorBrush.Color.A, colorBrush.Color.R, colorBrush.Color.G, colorBrush.Color.B);
        }

        /// <summary> Returns the System.Drawing.Color with the given alpha channel value.</summary>
        /// <param name="color">A System.Drawing Color.</param>
        /// <param name="alphaBlending">[0-255] alpha channel value.</param>
        public static System.Drawing.Color AddTransparency(this System.Drawing.Color color, byte alphaBlending) {
            // Only the alpha channel is replaced; RGB stays as given.
            return System.Drawing.Color.FromArgb(alphaBlending, color.R, color.G, color.B);
        }


        /// <summary> Converts a System.Drawing.Color to Windows.Media.SolidColorBrush without alpha blending.</summary>
        public static System.Windows.Media.SolidColorBrush ConvertToSolidColorBrush(this System.Drawing.Color color) {
            // Despite the summary, the color's alpha channel is carried over to the brush
            // unchanged.
            return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));
        }

        /// <summary> Converts a System.Drawing.Color to Windows.Media.SolidColorBrush with alpha blending.</summary>
        /// <param name="color">A System.Drawing Color.</param>
        /// <param name="alphaBlending">[0-255] alpha channel value.</param>
        public static System.Windows.Media.SolidColorBrush ConvertToSolidColorBrush(System.Drawing.Color color, byte alphaBlending) {
            // The given alpha replaces the color's own alpha; RGB is kept.
            return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(alphaBlending, color.R, color.G, color.B));
        }
        #endregion
    }
}
