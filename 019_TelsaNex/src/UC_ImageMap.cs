using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaNex
{
    /// <summary>
    /// Picture with clickable rectangles (the clock face of UC_Calendar). A click inside a
    /// rectangle raises RegionClick with its index in the order of AddRectangle and its key;
    /// neuerEintrag draws the hands of the given time over the picture.
    /// </summary>
    public class UC_ImageMap : UserControl
    {
        public delegate void RegionClickDelegate(int index, string key);

        public event RegionClickDelegate RegionClick;

        private List<KeyValuePair<string, Rectangle>> m_Bereiche = new List<KeyValuePair<string, Rectangle>>();
        private Image m_Image;
        private DateTime? m_Zeit;

        public UC_ImageMap()
        {
            this.DoubleBuffered = true;
        }

        public Image Image
        {
            get { return m_Image; }
            set { m_Image = value; this.Invalidate(); }
        }

        public void AddRectangle(string key, Rectangle Bereich)
        {
            m_Bereiche.Add(new KeyValuePair<string, Rectangle>(key, Bereich));
        }

        public void neuerEintrag(DateTime Zeit)
        {
            m_Zeit = Zeit;
            this.Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; i < m_Bereiche.Count; i++)
            {
                if (m_Bereiche[i].Value.Contains(e.Location))
                {
                    this.RegionClick?.Invoke(i, m_Bereiche[i].Key);
                    return;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Image != null)
            {
                e.Graphics.DrawImage(m_Image, this.ClientRectangle);
            }
            if (m_Zeit.HasValue)
            {
                // Angles run clockwise from twelve o'clock: 30° per hour, 6° per minute.
                float Radius = Math.Min(this.ClientSize.Width, this.ClientSize.Height) / 2f;
                PointF Mitte = new PointF(this.ClientSize.Width / 2f, this.ClientSize.Height / 2f);
                double Stunde = (m_Zeit.Value.Hour % 12 + m_Zeit.Value.Minute / 60.0) * 30 * Math.PI / 180;
                double Minute = m_Zeit.Value.Minute * 6 * Math.PI / 180;
                using (Pen Zeiger = new Pen(Color.Black, 6))
                {
                    e.Graphics.DrawLine(Zeiger, Mitte, new PointF(Mitte.X + (float)(Radius * 0.5 * Math.Sin(Stunde)), Mitte.Y - (float)(Radius * 0.5 * Math.Cos(Stunde))));
                    Zeiger.Width = 3;
                    e.Graphics.DrawLine(Zeiger, Mitte, new PointF(Mitte.X + (float)(Radius * 0.8 * Math.Sin(Minute)), Mitte.Y - (float)(Radius * 0.8 * Math.Cos(Minute))));
                }
            }
        }
    }
}
