/*
 * Vertical twin of Horizontal: it uses the same LogScale limits and the same Update steps. It
 * sizes two blocks and the gap g from a signed distance, then positions a blue marker and toggles
 * green and red indicators within ±0.02. Margins and heights are truncated to whole pixels.
 */
using System;
using System.Windows;

namespace obmeno.LogScale
{

    public partial class Vertical : System.Windows.Controls.UserControl
    {
		LogScale m_LogScale = null;

		public Vertical (int LaengeLichtbalken)
		{
			InitializeComponent ();
			m_LogScale = new LogScale (0, LaengeLichtbalken, 0.5, 0.2, 0.01);
		}

		public void Update (double dDistance)
		{
			if (Double.IsNaN (dDistance))
			{
				// NaN is treated as a distant positive reading, which saturates the scale.
				dDistance = 1000;
			}
			int CenterPosOK = 0;
			double dDist = dDistance;

			border_vertikal_1.Margin = new Thickness (0, (int)m_LogScale.getTopRightLocation (), 0, 0);
			border_vertikal_1.Height = (int)m_LogScale.getTopRightHeight (dDist);

			// The gap g(dDist) separates the blocks; it relies on the first block's ActualHeight
			// from the previous layout pass.
			border_vertikal_2.Margin = new Thickness (0, border_vertikal_1.Margin.Top + (int)border_vertikal_1.ActualHeight + (int)m_LogScale.g(dDist), 0, 0);
			border_vertikal_2.Height = (int)m_LogScale.getBottomLeftHeight (dDist);

			if (Math.Abs (dDistance) <= 0.5)
			{
				// Within ±0.5 the marker is centred in the gap, half of g past the first block's
				// end.
				CenterPosOK = (int)border_vertikal_1.Margin.Top + (int)border_vertikal_1.ActualHeight + (int)(m_LogScale.g (dDistance) / 2);
				border_vertikal_Blue.Margin = new Thickness (0, CenterPosOK - (int)(border_vertikal_Blue.ActualHeight / 2), 0, 0);
			}
			else
			{
                if (dDistance > 0)    //Verhältnis der beiden mittigen Blöcke muss von g abhängig sein, deshalb einfaches Abfangen (weit/nah) geht nicht mehr
                { 
					CenterPosOK = (int)border_vertikal_1.Margin.Top + (int)border_vertikal_1.ActualHeight + (int)(m_LogScale.g(0.5) * 0.5 * (0.5 / dDistance));
					border_vertikal_Blue.Margin = new Thickness(0, CenterPosOK + (int)(border_vertikal_Blue.ActualHeight / 2), 0, 0);
				}
				else
				{
					// The negative-side offset is clamped to 6 pixels inside the grid height so
					// the marker stays visible.
					CenterPosOK = (int)border_vertikal_1.Margin.Top + (int)border_vertikal_1.ActualHeight + (int)m_LogScale.g(0.5) + (int)(m_LogScale.g(0.5) * 0.5 * (0.5 / dDistance));
					if (CenterPosOK > ((Grid_Lichtbalken_Vertikal_Height.ActualHeight) - 6))
						CenterPosOK = (int)(Grid_Lichtbalken_Vertikal_Height.ActualHeight - 6);
					border_vertikal_Blue.Margin = new Thickness(0, CenterPosOK - (int)(border_vertikal_Blue.ActualHeight / 2), 0, 0);
				}
			}

			// The indicators appear only within ±0.02, slightly above limMicro.
			if (Math.Abs (dDistance) <= 0.02)
			{
				border_vertikal_Green.Visibility = Visibility.Visible;
				border_vertikal_Red.Visibility = Visibility.Visible;
			}
			else
			{
				border_vertikal_Green.Visibility = Visibility.Hidden;
				border_vertikal_Red.Visibility = Visibility.Hidden;
			}
            // Runs layout so ActualHeight reflects the heights set above.
            UpdateLayout ();
        }
    }
}
