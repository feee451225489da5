using System;
using System.Collections.Generic;
using System.Linq;

namespace obmeno.Global.Classes
{
    public static class Berechnungen
    {
        /// <summary>
        /// Returns the sample standard deviation with divisor n-1, rounded to Kommastellen places.
        /// Fewer than two values give 0. For example, {1, 3} gives mean 2 and sqrt(2/1) ≈ 1.414.
        /// </summary>
        public static double Standardabweichung(List<double> Liste, int Kommastellen)
        {
            if (Liste.Count < 2) return 0;

            double Quadratsumme = 0;
            double Mittelwert = Liste.Average();

            foreach (double d in Liste)   // um alle Elemente
            {
                Quadratsumme += Math.Pow((d - Mittelwert), 2);   // alle Abstände von Mittelwert quadrieren 
            }

            double result = Math.Sqrt(Quadratsumme / (Liste.Count - 1)); // Varianz berechnen und die Wurzel ziehen 
            return Math.Round(result, Kommastellen);   // auf gewünschteAnzahl Nachkommastellen runden
        }
    }
}
