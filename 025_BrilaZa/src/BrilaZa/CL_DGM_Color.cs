/*
 * Holds an ARGB colour as four integers, opaque mid-grey by default, and turns them into a
 * System.Drawing colour on each read of GetColor.
 */
using System.Drawing;

namespace BrilaZa
{
    public class CL_DGM_Color
    {
        public int A { get; set; }
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }

        public CL_DGM_Color()
        {
            A = 255;
            R = 125;
            G = 125;
            B = 125;
        }

        public CL_DGM_Color(int a, int r, int g, int b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public Color GetColor
        {
            // Color.FromArgb throws when any part lies outside 0 to 255.
            get { return Color.FromArgb(A, R, G, B); }
        }
    }
}
