/*
 * A touch-sized date and time picker that keeps the value being edited in m_Heute and shows it
 * either as a month grid of day buttons (PNL_Calendar) or as a clock face (PNL_Clock). Both panels
 * sit at the same spot, so the clock is shown by bringing its panel to the front and hidden by
 * sending it back. Init rebuilds the day buttons whenever the date changes, and ZeitUpdate
 * refreshes the time label and clock image after time changes. OK and Cancel only raise the public
 * delegates, which callers use to read Heute.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace TelsaNex
{
    public partial class UC_Calendar : UserControl
    {
        DateTime m_Heute = DateTime.Now;
        DateTime m_Jetzt = DateTime.Now;

        /// <summary>
        /// True means the next click on a clock region sets the hour, false means it sets the
        /// minute; every region click flips it.
        /// </summary>
        bool m_Stunde = true;
        /// <summary>
        /// True while BTN_DayNight shows image 4; each press flips it and shifts m_Heute by 12
        /// hours.
        /// </summary>
        bool Tag = true;

        public DateTime Heute
        {
            get { return m_Heute; }
            set { m_Heute = value; }
        }

        OBMENO_Sprache.FRM_Sprache Uebersetzung = new OBMENO_Sprache.FRM_Sprache();

        public UC_Calendar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Translates the weekday labels and the OK button before taking the start value, then
        /// fills the time label.
        /// </summary>
        public UC_Calendar(DateTime Datum, OBMENO_Sprache.FRM_Sprache Sprache)
        {
            InitializeComponent();
            Uebersetzung = Sprache;
            Uebersetzung.ResourceStream = new MemoryStream(TelsaNex.Properties.Resources.aldenorOBMENO_Resources_Controls);
            Uebersetzung.DLLName = "Controls";
            Uebersetzung.UebersetzeObjekt(LBL_Mo);
            Uebersetzung.UebersetzeObjekt(LBL_Di);
            Uebersetzung.UebersetzeObjekt(LBL_Mi);
            Uebersetzung.UebersetzeObjekt(LBL_Do);
            Uebersetzung.UebersetzeObjekt(LBL_Fr);
            Uebersetzung.UebersetzeObjekt(LBL_Sa);
            Uebersetzung.UebersetzeObjekt(LBL_So);
            Uebersetzung.UebersetzeObjekt(BTN_OK);

            m_Heute = Datum;
            m_Jetzt = m_Heute;
            if (BTN_DayNight.Active)
            {
                m_Heute = m_Heute.AddHours(-12);
            }
            LBL_Zeit.Text = m_Heute.ToShortTimeString();
        }

        /// <summary>
        /// After building the day grid, places twelve 60x60 hit regions keyed "1" to "12" on a
        /// circle around the clock image's centre.
        /// </summary>
        private void UC_Calendar_Load(object sender, EventArgs e)
        {
            Init();
            for (int i = 1; i < 13; i++)
            {
                // Worked for a width of 330, so radius 165: i = 3 gives 0°, then 2π, so (330, 165)
                // at the right edge; i = 12 gives -270 + 360 = 90°, then 3π/2, so (165, 0) at the
                // top. The mirroring 2π minus angle is needed because screen y grows downward.
                double dWinkel = (90 - (i * 30));
                if (dWinkel < 0)
                {
                    dWinkel = dWinkel + 360;
                }
                dWinkel = dWinkel * (Math.PI / 180);
                dWinkel = (2 * Math.PI - dWinkel);

                int x = (int)(uC_ImageMap1.Width / 2 + ((uC_ImageMap1.Width / 2) * Math.Cos(dWinkel)));
                int y = (int)(uC_ImageMap1.Width / 2 + ((uC_ImageMap1.Width / 2) * Math.Sin(dWinkel)));

                uC_ImageMap1.AddRectangle(i.ToString(), new System.Drawing.Rectangle(new System.Drawing.Point(x - 30, y - 30), new System.Drawing.Size(60, 60)));
            }
            uC_ImageMap1.neuerEintrag(m_Heute);
        }

        /// <summary>
        /// The column comes from DayOfWeek shifted so that Monday is 0; Sunday's value 0 becomes -1
        /// and is mapped to 6. The current day gets the same yellow as the buttons'
        /// ActiveBackColor.
        /// </summary>
        private void Init()
        {
            PNL_Tage.Controls.Clear();
            LBL_Monat.Text = m_Heute.ToString("dd MMMM yyyy");
            for (int i = 1; i <= DateTime.DaysInMonth(m_Heute.Year, m_Heute.Month); i++)
            {
                DateTime dtTag = new DateTime(m_Heute.Year, m_Heute.Month, i);
                int iZeile = (int)dtTag.DayOfWeek - 1;
                if (iZeile == -1) { iZeile = 6; }
                CustomButton BTN1 = new CustomButton();
                BTN1.Text = i.ToString();
                // The row counts Monday-based weeks from the first of the month. The step of
                // 63 is a 60 px button plus a 3 px gap, matching the weekday labels.
                BTN1.Location = new System.Drawing.Point(3 + (iZeile * 63), (((i - 1 + ((int)new DateTime(m_Heute.Year, m_Heute.Month, 1).DayOfWeek + 6) % 7) / 7) * 63));
                BTN1.Click += new System.EventHandler(BTN_Tage_Click);
                BTN1.Size = new System.Drawing.Size(60, 60);
                BTN1.CornerRadius = 30;
                BTN1.RoundCorners = Corners.All;
                if (i == m_Heute.Day)
                {
                    BTN1.BackColor = System.Drawing.Color.FromArgb(255, 204, 0);
                }
                this.PNL_Tage.Controls.Add(BTN1);
            }
        }

        #region Events
        /// <summary>
        /// The day is parsed back from the button text, so the text must stay the plain day number.
        /// </summary>
        private void BTN_Tage_Click(object sender, EventArgs e)
        {
            // The time of day is carried over from the current value.
            m_Heute = new DateTime(m_Heute.Year, m_Heute.Month, Convert.ToInt16(((CustomButton)sender).Text.ToString()), m_Heute.Hour, m_Heute.Minute, m_Heute.Second);
            LBL_Monat.Text = m_Heute.ToString("dd MMMM yyyy");
            Init();
        }

        private void BTN_JahrMinus_Click(object sender, EventArgs e)
        {
            m_Heute = m_Heute.AddYears(-1);
            Init();
        }

        private void BTN_JahrPlus_Click(object sender, EventArgs e)
        {
            m_Heute = m_Heute.AddYears(1);
            Init();
        }

        /// <summary>
        /// AddMonths clamps the day, e.g. 31 March minus one month gives the last day of February,
        /// which Init then highlights.
        /// </summary>
        private void BTN_MonatMinus_Click(object sender, EventArgs e)
        {
            m_Heute = m_Heute.AddMonths(-1);
            Init();
        }

        private void BTNMonatPlus_Click(object sender, EventArgs e)
        {
            m_Heute = m_Heute.AddMonths(1);
            Init();
        }

        /// <summary>
        /// Key "12" sets hour 12; in minute mode the key is scaled by 5 and wrapped, so "3" gives
        /// 15 and "12" gives 0.
        /// </summary>
        private void uC_ImageMap1_RegionClick(int index, string key)
        {
            if (m_Stunde)
            {
                m_Heute = new DateTime(m_Heute.Year, m_Heute.Month, m_Heute.Day, Convert.ToInt16(key), m_Heute.Minute, m_Heute.Second);
                m_Stunde = !m_Stunde;
            }
            else
            {
                m_Heute = new DateTime(m_Heute.Year, m_Heute.Month, m_Heute.Day, m_Heute.Hour, (5 * Convert.ToInt16(key)) % 60, m_Heute.Second);
                m_Stunde = !m_Stunde;
            }
            ZeitUpdate();
        }

        /// <summary>
        /// The date is replaced only when the dialog returns OK.
        /// </summary>
        private void LBL_Monat_Click(object sender, EventArgs e)
        {
            EvraRio.neueTastatur OSK = new EvraRio.neueTastatur();
            OSK.DatumEingabe = true;
            OSK.Datum = m_Heute;
            if (OSK.ShowDialog() == DialogResult.OK)
            {
                m_Heute = OSK.Datum;
                Init();
            }
        }

        private void BTN_Uhr_Click(object sender, EventArgs e)
        {
            PNL_Clock.BringToFront();
        }

        /// <summary>
        /// Only hides the clock; time changes already made stay in m_Heute.
        /// </summary>
        private void BTN_UhrCancel_Click(object sender, EventArgs e)
        {
            PNL_Clock.SendToBack();
        }

        /// <summary>
        /// Shifting by 12 hours can move the date, e.g. 06:00 minus 12 hours is 18:00 of the
        /// previous day, and the day grid is not rebuilt here.
        /// </summary>
        private void BTN_DayNight_Click(object sender, EventArgs e)
        {
            Tag = !Tag;
            BTN_DayNight.ImageIndex = Tag ? 4 : 5;
            if (BTN_DayNight.ImageIndex == 5)
            {
                m_Heute = m_Heute.AddHours(12);
            }
            else
            {
                m_Heute = m_Heute.AddHours(-12);
            }
            
            ZeitUpdate();
        }

        private void LBL_Zeit_Click(object sender, EventArgs e)
        {
            EvraRio.neueTastatur OSK = new EvraRio.neueTastatur();
            OSK.UhrzeitEingabe = true;
            OSK.Datum = m_Heute;
            if (OSK.ShowDialog() == DialogResult.OK)
            {
                m_Heute = OSK.Datum;
                ZeitUpdate();
            }
        }

        /// <summary>
        /// These steps roll over into the date too: 00:00 minus one minute is 23:59 of the day
        /// before.
        /// </summary>
        private void BTN_StundeRunter_Click(object sender, EventArgs e)
        {
            m_Heute = m_Heute.AddHours(-1);
            ZeitUpdate();
        }

        private void BTN_MinuteRunter_Click(object sender, EventArgs e)
        {
            m_Heute = m_Heute.AddMinutes(-1);
            ZeitUpdate();
        }

        private void BTN_MinuteRauf_Click(object sender, EventArgs e)
        {
            m_Heute = m_Heute.AddMinutes(1);
            ZeitUpdate();
        }

        private void BTN_StundeRauf_Click(object sender, EventArgs e)
        {
            m_Heute = m_Heute.AddHours(1);
            ZeitUpdate();
        }
        #endregion

        private void ZeitUpdate()
        {
            LBL_Zeit.Text = m_Heute.ToShortTimeString();
            uC_ImageMap1.neuerEintrag(m_Heute);
        }

        /// <summary>
        /// Cancel hides the control itself, while OK leaves hiding to the subscriber; both pass
        /// null as sender.
        /// </summary>
        private void BTN_Cancel_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            this.Cancel_Click?.Invoke(null, EventArgs.Empty);
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            this.OK_Click?.Invoke(null, EventArgs.Empty);
        }

        public EventHandler Cancel_Click;
        public EventHandler OK_Click;
    }
}
