/*
 * Maps a signed distance onto pixel sizes along a bar of given length and start. f is the centre
 * offset and g is the gap width. Both are linear below limMicro and logarithmic above limMini, and
 * g is also linear between those two limits. The get methods combine f and g so that, for |x| <
 * limSensitive, top height + g + bottom height equals the bar length. At x = 0 that is L/2 - 11.5,
 * then 23, then L/2 - 11.5. At or beyond ±limSensitive the blocks jump to 0.01 and 0.8 of the bar.
 */
using System;

namespace obmeno.LogScale
{
    public class LogScale
    {
        int m_laengeLichtbalken;
        int m_posLichtbalken;

		int pos11 = 0;
		int pos12 = 0;
		int pos21 = 0;
		int pos22 = 0;
		int len1 = 0;
		int len2 = 0;
		double limSensitive = 0;
		double limMini = 0;
		double limMicro = 0;

		public LogScale (int PosLichtbalken, int LaengeLichtbalken, double LimSensitive, double LimMini, double LimMicro)
        {
            m_laengeLichtbalken = LaengeLichtbalken;
            m_posLichtbalken = PosLichtbalken;
			limSensitive = LimSensitive;
			limMini = LimMini;
			limMicro = LimMicro;
		}

		public double f (double x)
		{
			double anwert = 0;

            // Below limMicro, f scales linearly from 0 up to f(limMicro), so the log formula is
            // not used there.
            if (Math.Abs (x) < limMicro)
                anwert = Math.Abs (x) * f(limMicro) / limMicro;
            else
				// Formel 3 -> Zusammenhang für positionen Berechnung
				// darf nur ausgewertet werden, wenn Logarithmus-Argument >= 0
				anwert = limSensitive * Math.Sqrt (24 * Math.Log (limMini * Math.Abs (x) + 1)) * (m_laengeLichtbalken / 2.0); 
			
			return anwert;
		}

		public double g (double x)
		{
			double anwert = 0;

            // The recursion ends: g(limMicro) takes the next branch to g(limSensitive), and
            // g(limMini) takes the log branch, neither of which recurses further.
            if (Math.Abs (x) < limMicro)
            {
                if (x == 0)
                    anwert = 23;
                else
                    anwert = 23 + Math.Abs(x) * (g(limMicro) - 25) / limMicro;
            }
            else if (x == limMicro)
                anwert = g(limSensitive) / 5;

            else if(Math.Abs(x) >= limMini)
            {
                // Above limSensitive the gap stays at its limSensitive value; with limits 0.5 and
                // 0.2 and length 200, that is 25 + 0.756*50, about 62.8.
                if (Math.Abs(x) >= limSensitive)
                    anwert = 25 + limSensitive * Math.Sqrt(24 * Math.Log(limMini * Math.Abs(limSensitive) + 1)) * (m_laengeLichtbalken / 4.0);
                else
                    anwert = 25 + limSensitive * Math.Sqrt(24 * Math.Log(limMini * Math.Abs(x) + 1)) * (m_laengeLichtbalken / 4.0);
            }

            else
            {
                // Between limMicro and limMini, g interpolates linearly between its values at
                // those two limits.
                anwert = g(limMicro) + (g(limMini) - g(limMicro)) * (Math.Abs(x) - limMicro)/(limMini - limMicro);
            }

			return anwert;
		}

		public double getSlideWindowLength (double val)
		{
			return g (val);
		}

		public double getSlideMid (double val)
		{
			return f (val);
		}
		
		public double getBottomLeftHeight (double x)
		{

			// Positive distances shrink the top block and grow the bottom one by f, and negative
			// distances do the reverse.
			if (x >= limSensitive)
			{
				return (m_laengeLichtbalken * 0.8);
			}
			else if (x <= -limSensitive)
			{
				return 0.01;
			}
			else if (x < 0)
			{
				return m_laengeLichtbalken / 2.0 - f(-x) - g(-x) / 2;
			}
                return m_laengeLichtbalken / 2.0 + f(x) - g(x) / 2;
		}

		public double getBottomLeftLocation (double x)
		{
			if (x >= limSensitive)
			{
				return m_posLichtbalken + m_laengeLichtbalken * limMini;
			}
			else if (x <= -limSensitive)
			{
				return m_posLichtbalken + m_laengeLichtbalken - limMini;
			}
			else if (x < 0)
			{
				return m_posLichtbalken + m_laengeLichtbalken / 2.0 + f(-x) + g(-x) / 2;
			}
                return m_posLichtbalken + m_laengeLichtbalken / 2.0 - f(x) + g(x) / 2;
		}
		
		public double getTopRightHeight (double x)
		{
			if (x >= limSensitive)
			{
				return 0.01;
			}
			else if (x <= -limSensitive)
			{
				return (m_laengeLichtbalken * 0.8);
			}
			else if (x < 0)
			{
				return m_laengeLichtbalken / 2.0 + f(-x) - g(-x) * 0.5;
			}
                return m_laengeLichtbalken / 2.0 - f(x) - g(x) * 0.5;
		}
		
		public double getTopRightLocation ()
		{
            return m_posLichtbalken;
		}
    }
}
