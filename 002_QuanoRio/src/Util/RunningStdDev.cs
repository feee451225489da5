/*
 * Keeps one running mean and variance in static fields, shared by all callers. Push adds one value
 * at a time and Pop reverses a push; Mean, Variance and StandardDeviation read the current state.
 */
using System;

namespace Util
  {
  public static class RunningStdDev
    {
    #region Attribute
    private static double m_n = 0;
    private static double m_oldM = 0, m_oldS = 0, m_newM = 0, m_newS = 0;
    #endregion

    public static void Clear()
      {
      // Only the count is reset; the next Push sees a count of 1 and overwrites the mean and the
      // sum.
      m_n = 0;
      }

    public static void Push(double x)
      {
      m_n++;

      // See Knuth TAOCP vol 2, 3rd edition, page 232
      if (m_n == 1)
        {
        m_oldM = m_newM = x;
        m_oldS = 0;
        }
      else
        {
        m_newM = m_oldM + (x - m_oldM)/m_n;
        m_newS = m_oldS + (x - m_oldM) * (x - m_newM);

        // set up for next iteration
        m_oldM = m_newM; 
        m_oldS = m_newS;
        }
      }

    public static void Pop(double x)
      {
      m_oldM = (m_n * m_newM - x) / (m_n - 1d);
      m_oldS = m_newS - (x - m_oldM) * (x - m_newM);

      m_newM = m_oldM;
      m_newS = m_oldS;

      m_n--;
      }

    public static double Mean()
      {
      return (m_n > 0) ? m_newM : 0.0;
      }

    public static double Variance()
      {
      // Sample variance: after pushing 2 and 4 the sum is 2, giving 2/(2-1) = 2.
      return ((m_n > 1) ? m_newS/(m_n - 1) : 0.0);
      }

    public static double StandardDeviation()
      {
      return Math.Sqrt(Variance());
      }
    }
  }
