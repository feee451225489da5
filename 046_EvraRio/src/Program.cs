/*
 * Enables visual styles, then runs a new neueTastatur form as the main window; Main returns when
 * that form closes.
 */
using System;
using System.Windows.Forms;

namespace EvraRio {
    static class Program {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            // Must come before any window is created, or Windows Forms throws; false selects GDI
            // text rendering.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new neueTastatur());
        }
    }
}
