/*
 * Draws a borderless form with its own title panel. Pressing, moving and releasing the mouse on
 * the panel drags the whole form, with the drag flag and grab point shared between the three
 * handlers. Picture boxes minimise the form and close it. A third one switches between maximised
 * and normal, using its Tag as the remembered state and swapping its icon to match.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaNex
{
    public partial class Title_Bar : Form
    {
        /// <summary>
        /// True only between mouse-down and mouse-up on the title panel.
        /// </summary>
        private Boolean drag = false;
        private Point startPoint = new Point(0, 0);

        public Title_Bar()
        {
            InitializeComponent();
        }

        #region Fenster bewegen

        private void Title_MouseUp(object sender, MouseEventArgs e)
        {
            drag = false;
        }

        private void Title_MouseDown(object sender, MouseEventArgs e)
        {
            this.startPoint = e.Location;
            drag = true;
        }

        private void Title_MouseMove(object sender, MouseEventArgs e)
        {
            if (drag)
            {
                Point p1 = new Point(e.X, e.Y);
                // The panel sits at client (0,0) on a borderless form, so panel coordinates
                // convert as client coordinates. Grabbing at (50,10) with the cursor at screen
                // (650,310) moves the form to (600,300).
                Point p2 = this.PointToScreen(p1);
                Point p3 = new Point(p2.X - this.startPoint.X, p2.Y - this.startPoint.Y);
                this.Location = p3;
            }
        }
        #endregion

        private void PIC_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PIC_State_Click(object sender, EventArgs e)
        {
            // Tag holds whether the form is maximised. A null Tag before the first click counts as
            // not maximised.
            if (PIC_State.Tag == null)
            {
                PIC_State.Tag = false;
            }

            if ((bool)PIC_State.Tag)
            {
                WindowState = FormWindowState.Normal;
                PIC_State.Tag = false;
            }
            else
            {
                WindowState = FormWindowState.Maximized;
                PIC_State.Tag = true;
            }
            // The icon follows the new state: MinWindow while maximised, MaxWindow otherwise.
            PIC_State.BackgroundImage = (bool)PIC_State.Tag ? Properties.Resources.MinWindow : Properties.Resources.MaxWindow;
        }

        private void PIC_Min_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }
    }
}
