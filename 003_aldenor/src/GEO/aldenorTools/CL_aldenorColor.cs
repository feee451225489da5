/*
 * Holds one colour as a System.Drawing.Color and exposes it three ways: as separate byte channels,
 * as one packed ARGB integer, and as the Color itself. Argb is the only public property not marked
 * XmlIgnore, so XmlSerializer writes and reads the colour as that single integer. Every accessor
 * reads or rebuilds the same private field.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace aldenor.GEO.aldenorTools
{
    [Serializable]
    public class CL_aldenorColor
    {
        /// <summary>
        /// Color is immutable, so every channel setter replaces this field with a new value built
        /// from the unchanged channels plus the new one.
        /// </summary>
        private Color m_clColor;
        public CL_aldenorColor()
        {
            this.m_clColor = Color.Black;
        }

        public CL_aldenorColor(int nFromArgb)
        {
            this.m_clColor = Color.FromArgb(nFromArgb);
        }

        public CL_aldenorColor(Color clFromColor)
        {
            // Going through ToArgb keeps only the four channel values, so a named colour such as
            // Color.Red is stored as a plain ARGB colour.
            this.m_clColor = Color.FromArgb(clFromColor.ToArgb());
        }

        [ XmlIgnore]
        public byte Alpha
        {
            get
            {
                return this.m_clColor.A;
            }
            set
            {
                this.m_clColor = Color.FromArgb((int)value, (int)this.m_clColor.R, (int)this.m_clColor.G, (int)this.m_clColor.B);
            }
        }

        [ XmlIgnore]
        public byte Red
        {
            get
            {
                return this.m_clColor.R;
            }
            set
            {
                this.m_clColor = Color.FromArgb((int)this.m_clColor.A, (int)value, (int)this.m_clColor.G, (int)this.m_clColor.B);
            }
        }

        [ XmlIgnore]
        public byte Green
        {
            get
            {
                return this.m_clColor.G;
            }
            set
            {
                this.m_clColor = Color.FromArgb((int)this.m_clColor.A, (int)this.m_clColor.R, (int)value, (int)this.m_clColor.B);
            }
        }

        [ XmlIgnore]
        public byte Blue
        {
            get
            {
                return this.m_clColor.B;
            }
            set
            {
                this.m_clColor = Color.FromArgb((int)this.m_clColor.A, (int)this.m_clColor.R, (int)this.m_clColor.G, (int)value);
            }
        }

        /// <summary>
        /// The value is packed as 0xAARRGGBB in a signed int, so opaque red (A=255, R=255, G=0,
        /// B=0) gives -65536.
        /// </summary>
        public int Argb
        {
            get
            {
                return this.m_clColor.ToArgb();
            }
            set
            {
                this.m_clColor = Color.FromArgb(value);
            }
        }



        [ XmlIgnore]
        public Color SysColor
        {
            get
            {
                return this.m_clColor;
            }
            set
            {
                this.m_clColor = Color.FromArgb(value.ToArgb());
            }
        }
    }
}
