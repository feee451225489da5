using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace MelneRen
{
    public class ClickController
    {
        private static DispatcherTimer m_t = null;

        public ClickController()
        {
            m_t = new DispatcherTimer();
            m_t.Interval = new TimeSpan(0, 0, 0, 0, 1000);  //ms
            m_t.IsEnabled = true;
            m_t.Tick += new EventHandler(m_t_Tick);
        }

        /// <summary>
        /// Returns true if this sender was already seen since the last tick. Throws if no
        /// ClickController was ever built, since the timer is null.
        /// </summary>
        public static bool alreadyClicked(string sender)
        {
            // Each call restarts the timer, so the list only clears one second after the last
            // click.
            m_t.Start();
            if (buttonList.Contains(sender))
                return true;
            buttonList.Add(sender);
            return false;
        }

        static List<string> buttonList = new List<string>();

        /// <summary>
        /// One second after the last click, forgets every seen sender.
        /// </summary>
        private void m_t_Tick(object sender, EventArgs e)
        {
            m_t.Stop();
            buttonList.Clear();
        }
    }
}
