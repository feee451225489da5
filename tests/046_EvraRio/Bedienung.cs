using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TelsaNex;
using Xunit;

namespace Tests.EvraRio
{
    /// <summary>
    /// Drives a modal form like a user: zeigen shows it (ShowDialog or Application.Run) on an STA
    /// thread of its own; once its message loop runs, bedienen gets the open form of type T. The
    /// form is closed afterwards in any case, so a failing test does not hang.
    /// </summary>
    internal static class Bedienung
    {
        internal static void Ausfuehren<T>(Action zeigen, Action<T> bedienen) where T : Form
        {
            Exception Fehler = null;
            Thread Ablauf = new Thread(() =>
            {
                try
                {
                    System.Windows.Forms.Timer Timer = new System.Windows.Forms.Timer { Interval = 300 };
                    Timer.Tick += (s, e) =>
                    {
                        Timer.Stop();
                        T Fenster = Application.OpenForms.OfType<T>().LastOrDefault();
                        try
                        {
                            Assert.NotNull(Fenster);
                            bedienen(Fenster);
                        }
                        catch (Exception ex) { Fehler = ex; }
                        finally
                        {
                            if (Fenster != null && !Fenster.IsDisposed && Fenster.Visible) Fenster.Close();
                        }
                    };
                    Timer.Start();
                    zeigen();
                    Timer.Dispose();
                }
                catch (Exception ex) { Fehler = Fehler ?? ex; }
            });
            Ablauf.IsBackground = true;
            Ablauf.SetApartmentState(ApartmentState.STA);
            Ablauf.Start();
            Assert.True(Ablauf.Join(30000), "the form did not close");
            if (Fehler != null) throw new Exception("while driving the form", Fehler);
        }

        /// <summary>
        /// Presses the visible keys with these labels, in order.
        /// </summary>
        internal static void Tippe(Control Fenster, params string[] Tasten)
        {
            foreach (string Text in Tasten)
            {
                CustomButton Taste = Suche(Fenster, k => k.Text == Text && k.Visible);
                Assert.True(Taste != null, "no key " + Text);
                Taste.PerformClick();
            }
        }

        internal static T Feld<T>(Control Fenster, string Name) where T : Control
        {
            return (T)Fenster.Controls.Find(Name, true).Single();
        }

        internal static void Klick(Control Fenster, string Name)
        {
            Feld<Button>(Fenster, Name).PerformClick();
        }

        internal static CustomButton Suche(Control Wurzel, Func<CustomButton, bool> passt)
        {
            foreach (Control Kind in Wurzel.Controls)
            {
                if (Kind is CustomButton && passt((CustomButton)Kind)) return (CustomButton)Kind;
                CustomButton Gefunden = Suche(Kind, passt);
                if (Gefunden != null) return Gefunden;
            }
            return null;
        }
    }
}
