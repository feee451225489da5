using System.Globalization;
using obmeno.PaL;
using VectorDraw.Professional.vdFigures;

namespace obmeno.Massband.VectorDraw
{
    /// <summary>
    /// Tape measure display of the work page: the length of the rubber band from the last measured
    /// point to the current position, and the total of the measured line plus that rubber band.
    /// </summary>
    public partial class UC_Massband : System.Windows.Controls.UserControl
    {
        public UC_Massband()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Without a rubber band both values show 0. bPunktAufgenommen is true when the call comes
        /// right after a point was added to the line.
        /// </summary>
        public void Update(vdLine clRubberband, CL_obmenoLine clLine, bool bPunktAufgenommen)
        {
            double dStrecke = 0;
            if (clRubberband != null && !bPunktAufgenommen)
                dStrecke = clRubberband.StartPoint.Distance3D(clRubberband.EndPoint);

            double dSumme = dStrecke;
            if (clLine != null && clLine.Polyline != null)
                dSumme += clLine.Polyline.Length3D();

            txt_Strecke.Text = string.Format(CultureInfo.InvariantCulture, "{0:F3} m", dStrecke);
            txt_Summe.Text = string.Format(CultureInfo.InvariantCulture, "Σ {0:F3} m", dSumme);
        }
    }
}
