/*
 * Layout constants that match the keypad's 90-pixel buttons and 6-pixel gaps.
 */
using System.Windows.Forms;

namespace EvraRio
{
    public class Konstante
    {
        public const int Breite = 90;
        public const int Leerraum = 6;
        public const bool Gross_SZ = false;
    }
}
