using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using aldenor.Language;
using obmeno.Receiver.GNSS;

namespace obmeno.Receiver.UserControls
{
    /// <summary>
    /// Himmelsansicht der Satelliten: Horizont und Ringe für 30° und 60° Elevation, Himmelsrichtungen,
    /// jeder Satellit als Punkt in der Farbe seines Systems mit seiner PRN (je stärker das Signal,
    /// desto kräftiger der Punkt), auf Wunsch mit Legende der Systeme.
    /// Die Liste wird vom Empfangsthread gefüllt, gezeichnet wird mit GetSkyplot im UI-Thread.
    /// </summary>
    public class Skyplot : Canvas
    {
        private struct Satellit
        {
            public int PRN;
            public eSatelliteTyp Typ;
            public double Elevation;
            public double Azimut;
            public int Db;
        }

        private readonly List<Satellit> m_Satelliten = new List<Satellit>();
        private readonly eAldenorLanguage m_eSprache;
        private double m_dGroesse;

        private static readonly Dictionary<eSatelliteTyp, Brush> Farben = new Dictionary<eSatelliteTyp, Brush>
        {
            { eSatelliteTyp.GPS, Brushes.DodgerBlue },
            { eSatelliteTyp.GLONASS, Brushes.Red },
            { eSatelliteTyp.Galileo, Brushes.Green },
            { eSatelliteTyp.BeiDou, Brushes.Orange },
            { eSatelliteTyp.QZSS, Brushes.Purple },
        };

        /// <summary>
        /// Zeichnet die Legende der Satellitensysteme mit
        /// </summary>
        public bool WithLegend { get; set; }

        public Skyplot(double Groesse, eAldenorLanguage Sprache)
        {
            m_dGroesse = Groesse;
            m_eSprache = Sprache;
        }

        public void ClearSatellite_List()
        {
            lock (m_Satelliten)
                m_Satelliten.Clear();
        }

        public void SetToSatellite_List(int PRN, eSatelliteTyp Typ, double Elevation, double Azimut, int Db)
        {
            lock (m_Satelliten)
                m_Satelliten.Add(new Satellit { PRN = PRN, Typ = Typ, Elevation = Elevation, Azimut = Azimut, Db = Db });
        }

        /// <summary>
        /// Zeichnet die Ansicht neu, quadratisch mit der kürzeren Seite von Hoehe und Breite
        /// </summary>
        public void GetSkyplot(double Hoehe, double Breite)
        {
            m_dGroesse = Math.Min(Hoehe, Breite);
            Width = m_dGroesse;
            Height = m_dGroesse;
            Children.Clear();

            double Mitte = m_dGroesse / 2;
            double Radius = m_dGroesse / 2 - 15;
            if (Radius <= 0)
                return;

            // Horizont, 30° und 60° Elevation
            foreach (double Elevation in new[] { 0.0, 30.0, 60.0 })
            {
                double r = Radius * (90 - Elevation) / 90;
                Ellipse Ring = new Ellipse { Width = 2 * r, Height = 2 * r, Stroke = Brushes.Gray, StrokeThickness = 1 };
                SetLeft(Ring, Mitte - r);
                SetTop(Ring, Mitte - r);
                Children.Add(Ring);
            }
            Children.Add(new Line { X1 = Mitte - Radius, Y1 = Mitte, X2 = Mitte + Radius, Y2 = Mitte, Stroke = Brushes.Gray, StrokeThickness = 1 });
            Children.Add(new Line { X1 = Mitte, Y1 = Mitte - Radius, X2 = Mitte, Y2 = Mitte + Radius, Stroke = Brushes.Gray, StrokeThickness = 1 });

            string[] Richtungen = m_eSprache == eAldenorLanguage.DE ? new[] { "N", "O", "S", "W" } : new[] { "N", "E", "S", "W" };
            for (int i = 0; i < 4; i++)
                Text(Richtungen[i], Punkt(Mitte, Radius + 8, 0, i * 90), Brushes.Black, true);

            lock (m_Satelliten)
            {
                foreach (Satellit Sat in m_Satelliten)
                {
                    Brush Farbe = Farben.ContainsKey(Sat.Typ) ? Farben[Sat.Typ] : Brushes.Gray;
                    Point p = Punkt(Mitte, Radius, Sat.Elevation, Sat.Azimut);
                    Ellipse Punkt_Sat = new Ellipse { Width = 12, Height = 12, Fill = Farbe, Opacity = Math.Max(0.3, Math.Min(1.0, Sat.Db / 50.0)) };
                    SetLeft(Punkt_Sat, p.X - 6);
                    SetTop(Punkt_Sat, p.Y - 6);
                    Children.Add(Punkt_Sat);
                    Text(Sat.PRN.ToString(), new Point(p.X + 10, p.Y), Farbe, false);
                }
            }

            if (WithLegend)
            {
                double y = 0;
                foreach (KeyValuePair<eSatelliteTyp, Brush> System in Farben)
                {
                    Ellipse Zeichen = new Ellipse { Width = 8, Height = 8, Fill = System.Value };
                    SetLeft(Zeichen, 0);
                    SetTop(Zeichen, y + 4);
                    Children.Add(Zeichen);
                    Text(System.Key.ToString(), new Point(12, y + 8), Brushes.Black, false);
                    y += 16;
                }
            }
        }

        /// <summary>
        /// Bildpunkt zu Elevation und Azimut (Norden oben, im Uhrzeigersinn)
        /// </summary>
        private static Point Punkt(double Mitte, double Radius, double Elevation, double Azimut)
        {
            double r = Radius * (90 - Elevation) / 90;
            double a = Azimut * Math.PI / 180;
            return new Point(Mitte + r * Math.Sin(a), Mitte - r * Math.Cos(a));
        }

        /// <summary>
        /// Text links (oder mittig) an p, senkrecht mittig
        /// </summary>
        private void Text(string Inhalt, Point p, Brush Farbe, bool Mittig)
        {
            TextBlock Block = new TextBlock { Text = Inhalt, Foreground = Farbe, FontSize = 10 };
            Block.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            SetLeft(Block, Mittig ? p.X - Block.DesiredSize.Width / 2 : p.X);
            SetTop(Block, p.Y - Block.DesiredSize.Height / 2);
            Children.Add(Block);
        }
    }
}
