using System;
using System.Linq;
using Xunit;
using RunningStdDev = global::Util.RunningStdDev;

namespace Tests.QuanoRio
{
    /// <summary>
    /// The height reference (DialogPanelLocTabuMeasurement, WPF) averages the rover heights with
    /// RunningStdDev; while the measurement is paused, a reading that takes the standard deviation
    /// above 0.020 m is pushed and popped again, one that keeps it within resumes the measurement.
    /// </summary>
    public class HoehenbezugTests
    {
        private const double Grenze = 0.020;

        private static double Stabw(double[] Werte)
        {
            double Mittel = Werte.Average();
            return Math.Sqrt(Werte.Sum(w => (w - Mittel) * (w - Mittel)) / (Werte.Length - 1));
        }

        [Fact]
        public void Hoehenreihe_InnerhalbDerGrenze_StreuenderWertWirdWiederHerausgenommen()
        {
            double[] Hoehen = { 101.230, 101.245, 101.238, 101.226, 101.241 };
            RunningStdDev.Clear();
            foreach (double Hoehe in Hoehen)
                RunningStdDev.Push(Hoehe);
            Assert.Equal(Hoehen.Average(), RunningStdDev.Mean(), 9);
            Assert.Equal(Stabw(Hoehen), RunningStdDev.StandardDeviation(), 9);
            Assert.True(RunningStdDev.StandardDeviation() <= Grenze);

            RunningStdDev.Push(101.400);
            Assert.True(RunningStdDev.StandardDeviation() > Grenze);
            RunningStdDev.Pop(101.400);
            Assert.Equal(Hoehen.Average(), RunningStdDev.Mean(), 9);
            Assert.Equal(Stabw(Hoehen), RunningStdDev.StandardDeviation(), 9);

            double[] Weiter = Hoehen.Concat(new[] { 101.236 }).ToArray();
            RunningStdDev.Push(101.236);
            Assert.Equal(Weiter.Average(), RunningStdDev.Mean(), 9);
            Assert.Equal(Stabw(Weiter), RunningStdDev.StandardDeviation(), 9);
            Assert.True(RunningStdDev.StandardDeviation() <= Grenze);

            // A new measurement starts a new series; one reading has no spread.
            RunningStdDev.Clear();
            RunningStdDev.Push(99.5);
            Assert.Equal(99.5, RunningStdDev.Mean());
            Assert.Equal(0.0, RunningStdDev.StandardDeviation());
        }
    }
}
