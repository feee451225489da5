using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace obmeno
{
    /// <summary>
    /// Hintergrund der Dosenlibelle
    /// </summary>
    public enum eBackground
    {
        Hell,
        Dunkel,
        Ixdalin
    }

    /// <summary>
    /// Elektronische Dosenlibelle: Kreis mit Fadenkreuz und Ring, in dem die Blase liegt, solange
    /// die Neigung innerhalb von Toleranz ist; der äußere Kreis entspricht MaxNeigung. Die Blase
    /// folgt den Neigungen X und Y (Grad) des Empfängers und bleibt am Rand, wenn sie größer sind.
    /// </summary>
    public class WPF_Dosenlibelle : Canvas
    {
        private const double MaxNeigung = 1.0;
        private const double Toleranz = 0.2;

        private readonly Ellipse m_Blase;
        private readonly double m_dMitte;
        private readonly double m_dRadius;

        public WPF_Dosenlibelle(double Hoehe, double Breite) : this(Hoehe, Breite, eBackground.Hell)
        {
        }

        public WPF_Dosenlibelle(double Hoehe, double Breite, eBackground Hintergrund)
        {
            double Groesse = Math.Min(Hoehe, Breite);
            Width = Groesse;
            Height = Groesse;
            m_dMitte = Groesse / 2;
            m_dRadius = Groesse / 2;

            Brush Linie = Hintergrund == eBackground.Dunkel ? Brushes.White : Brushes.Black;
            Ellipse Dose = Kreis(m_dRadius, Linie);
            Dose.Fill = Hintergrund == eBackground.Dunkel ? Brushes.DimGray : Brushes.WhiteSmoke;
            Kreis(m_dRadius * Toleranz / MaxNeigung, Linie);
            Children.Add(new Line { X1 = 0, Y1 = m_dMitte, X2 = Groesse, Y2 = m_dMitte, Stroke = Linie, StrokeThickness = 1 });
            Children.Add(new Line { X1 = m_dMitte, Y1 = 0, X2 = m_dMitte, Y2 = Groesse, Stroke = Linie, StrokeThickness = 1 });

            m_Blase = Kreis(m_dRadius / 5, Brushes.DarkGreen);
            m_Blase.Fill = Brushes.LimeGreen;
            SetBubble(0, 0);
        }

        /// <summary>
        /// Kantenlänge der quadratischen Libelle
        /// </summary>
        public double GetSize()
        {
            return Width;
        }

        /// <summary>
        /// Setzt die Blase auf die Neigungen X (nach rechts) und Y (nach oben) in Grad
        /// </summary>
        public void SetBubble(double X, double Y)
        {
            double Abstand = Math.Sqrt(X * X + Y * Y);
            double Faktor = (m_dRadius - m_Blase.Width / 2) / MaxNeigung;
            if (Abstand > MaxNeigung)
                Faktor *= MaxNeigung / Abstand;

            SetLeft(m_Blase, m_dMitte + X * Faktor - m_Blase.Width / 2);
            SetTop(m_Blase, m_dMitte - Y * Faktor - m_Blase.Height / 2);
        }

        private Ellipse Kreis(double Radius, Brush Farbe)
        {
            Ellipse Ring = new Ellipse { Width = 2 * Radius, Height = 2 * Radius, Stroke = Farbe, StrokeThickness = 1 };
            SetLeft(Ring, m_dMitte - Radius);
            SetTop(Ring, m_dMitte - Radius);
            Children.Add(Ring);
            return Ring;
        }
    }
}
