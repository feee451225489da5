/*
 * Central colour set for buttons and value labels. Callers read brushes through these static
 * properties instead of creating their own. Button_Set_Selected turns a selected flag into the
 * matching button brush.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
namespace obmeno.WPF
{
    public static class OBMENO2024
    {

        #region Button

        //////////////////////////////////////////////////////////////////////////////
        // Allgemeine Button-Pinsel; 
        public static Brush Button_Brush_Normal { get { return Brushes.White; } }
        /// <summary>
        /// Builds a new, unfrozen brush on every access. Two reads are therefore different objects
        /// and never compare equal by reference, unlike the shared Brushes values.
        /// </summary>
        public static Brush Button_Brush_Selected { get { return new SolidColorBrush(Color.FromRgb(255, 223, 69)); } }

        /// <summary>
        /// True gives the yellow selected brush and false gives the white normal brush.
        /// </summary>
        public static Brush Button_Set_Selected(bool _Status)
        {

            return _Status ? Button_Brush_Selected : Button_Brush_Normal;
        }


        #endregion

        #region Arbeiten

        //////////////////////////////////////////////////////////////////////////////
        // Arbeiten - ValueLabel // Brushes
        public static Brush Arbeiten_ValueLabel_Brush_IsNaN { get { return Brushes.Black; } }
        /// <summary>
        /// Four label colours: black for IsNaN, green for Ok, blue for Plus and red for Minus.
        /// </summary>
        public static Brush Arbeiten_ValueLabel_Brush_Ok { get { return Brushes.Green; } }
        public static Brush Arbeiten_ValueLabel_Brush_Plus { get { return Brushes.Blue; } }
        public static Brush Arbeiten_ValueLabel_Brush_Minus { get { return Brushes.Red; } }

        #endregion
    }
}
