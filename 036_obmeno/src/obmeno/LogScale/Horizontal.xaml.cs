/*
 * Turns a signed distance into a light-bar display: a LogScale sized to the bar length gives pixel
 * sizes for two outer blocks and the gap between them. Update places a blue marker in or beyond
 * that gap and shows green and red indicators near zero. Each call recomputes every position from
 * the scale and then forces a layout pass.
 */
using System;
using System.Windows;

namespace obmeno.LogScale
{

    public partial class Horizontal : System.Windows.Controls.UserControl
    {
		LogScale m_LogScale = null;


		public Horizontal(int LaengeLichtbalken)
        {
			InitializeComponent ();
			// The bar starts at 0; limits 0.5, 0.2 and 0.01 set where the scale saturates, where
			// it turns logarithmic and where it turns linear near zero.
			m_LogScale = new LogScale (0, LaengeLichtbalken, 0.5, 0.2, 0.01);
		}

		public void Update(double dDistance)
        {
			if (Double.IsNaN (dDistance))
			{
				// A missing reading counts as far on the positive side, so the scale saturates:
				// top block 0.01 high, bottom block 0.8 of the bar.
				dDistance = 1000;
			}
            int CenterPosOK = 0;
			double dDist = dDistance;

			border_horizontal_1.Margin = new Thickness (0, (int)m_LogScale.getTopRightLocation (), 0, 0);
			border_horizontal_1.Height = (int)m_LogScale.getTopRightHeight (dDist);

            // The second block starts after the first block plus the gap g; ActualHeight still
            // holds the size from the last layout pass, not the Height just set.
            border_horizontal_2.Margin = new Thickness(0, border_horizontal_1.Margin.Top + (int)border_horizontal_1.ActualHeight + (int)m_LogScale.g(dDist), 0, 0);
			border_horizontal_2.Height = (int)m_LogScale.getBottomLeftHeight (dDist);

			if (Math.Abs (dDistance) <= 0.5)
			{
                CenterPosOK = (int)border_horizontal_1.Margin.Top + (int)border_horizontal_1.ActualHeight + (int)(m_LogScale.g(dDistance) / 2);
                border_horizontal_Blue.Margin = new Thickness(0, CenterPosOK - (int)(border_horizontal_Blue.ActualHeight / 2), 0, 0);
			}
            else
			{
                if (dDistance > 0)    //Verhältnis der beiden mittigen Blöcke muss von g abhängig sein, deshalb einfaches Abfangen (weit/nah) geht nicht mehr
                {
                    // Beyond +0.5 the marker moves less the farther the distance: at 1.0 it sits
                    // g(0.5)*0.25 past the first block, at 2.0 g(0.5)*0.125.
                    CenterPosOK = (int)border_horizontal_1.Margin.Top + (int)border_horizontal_1.ActualHeight + (int)(m_LogScale.g(0.5) * 0.5 * (0.5 / dDistance));
                    border_horizontal_Blue.Margin = new Thickness(0, CenterPosOK + (int)(border_horizontal_Blue.ActualHeight / 2), 0, 0);
                }
                else
                {
                    // Below -0.5 the offset 0.5/dDistance is negative, so the marker starts a full
                    // g(0.5) in and moves back as the distance grows; it is clamped to 6 pixels
                    // inside the grid.
                    CenterPosOK = (int)border_horizontal_1.Margin.Top + (int)border_horizontal_1.ActualHeight + (int)m_LogScale.g(0.5) + (int)(m_LogScale.g(0.5) * 0.5 * (0.5 / dDistance));
                    if (CenterPosOK > ((Grid_Lichtbalken_horizontal_Width.ActualWidth) - 6))   
                        CenterPosOK = (int)(Grid_Lichtbalken_horizontal_Width.ActualWidth - 6);
                    border_horizontal_Blue.Margin = new Thickness(0, CenterPosOK - (int)(border_horizontal_Blue.ActualHeight / 2), 0, 0);
                }

			}

			if (Math.Abs (dDistance) <= 0.02)
			{
				border_horizontal_Green.Visibility = Visibility.Visible;
				border_horizontal_Red.Visibility = Visibility.Visible;
			}
			else
			{
				border_horizontal_Green.Visibility = Visibility.Hidden;
				border_horizontal_Red.Visibility = Visibility.Hidden;
            }
            // Forces layout so ActualHeight values match the sizes just set.
            UpdateLayout ();
        }
    }
}
