using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.Korrekturdatendienst
{
    /// <summary>
    /// Drives modal dialogs: shows them on an STA thread and runs each step once a form of the
    /// step's type is the topmost visible one. A step that opens another modal dialog must press
    /// its button through Spaeter (BeginInvoke), so the timer keeps running.
    /// </summary>
    internal static class Bedienen
    {
        internal static KeyValuePair<Type, Action<Form>> Schritt<T>(Action<T> Aktion) where T : Form
        {
            return new KeyValuePair<Type, Action<Form>>(typeof(T), f => Aktion((T)f));
        }

        internal static void Ablauf(Action Zeigen, params KeyValuePair<Type, Action<Form>>[] Schritte)
        {
            Exception Fehler = null;
            int Nr = 0;
            Thread Faden = new Thread(() =>
            {
                System.Windows.Forms.Timer Timer = new System.Windows.Forms.Timer { Interval = 250 };
                bool Laeuft = false;
                Timer.Tick += (s, e) =>
                {
                    if (Laeuft || Nr >= Schritte.Length) return;
                    Form Oben = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (Oben == null || !Schritte[Nr].Key.IsInstanceOfType(Oben)) return;
                    Laeuft = true;
                    try { Schritte[Nr++].Value(Oben); }
                    catch (Exception ex)
                    {
                        Fehler = ex;
                        Nr = Schritte.Length;
                        foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.Close();
                    }
                    finally { Laeuft = false; }
                };
                Timer.Start();
                try { Zeigen(); }
                catch (Exception ex) { Fehler = Fehler ?? ex; }
                Timer.Dispose();
            });
            Faden.IsBackground = true;
            Faden.SetApartmentState(ApartmentState.STA);
            Faden.Start();
            Assert.True(Faden.Join(60000), "the dialog did not close, step " + Nr);
            if (Fehler != null) throw new Exception("while driving the dialog", Fehler);
            Assert.Equal(Schritte.Length, Nr);
        }

        internal static void Spaeter(Control Fenster, Action Aktion)
        {
            Fenster.BeginInvoke(Aktion);
        }
    }
}
