/*
 * Shows one assembly's name and version in a row and tints the row yellow when the parameter data
 * lacks a matching entry for the given program or lists a different version. It also shows a log
 * button when a change log exists and forwards that button's click to subscribers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

namespace ZenlaTo
{
    public partial class DLL : UserControl
    {
        /// <summary>
        /// Raised with this control as sender, so handlers can read the assembly from Tag.
        /// </summary>
        public EventHandler DLL_LOG_Click;

        public DLL(Parameter Para, Assembly Name, string Programm)
        {
            InitializeComponent();

            if (Name != null)
            {
                Formatieren(Name);
                if (String.IsNullOrEmpty(Programm) && (Programm == null || !Para.Par.ContainsKey(Programm)))
                    this.BackColor = Color.Yellow;
                else
                {
                    // The first key starting with the program name is used, so "Prog" matches both
                    // "Prog1" and "Prog2", and the order of Keys decides which one wins.
                    var keys = Para.Par.Keys.Where(key => key.StartsWith(Programm)).ToList();
                    if (keys == null || keys.Count == 0)
                        this.BackColor = Color.Yellow;
                    else
                    {
                        var DLLListe = Para.Par[keys[0]].DLLListe;
                        if (!DLLListe.ContainsKey(Name.GetName().Name))
                            this.BackColor = Color.Yellow;
                        else
                        {
                            string Version = DLLListe[Name.GetName().Name];
                            string testVersion = Name.GetName().Version.ToString();
                            // Versions are compared as full strings, so "7.7011.0" against
                            // "7.7011.0.20" counts as a mismatch.
                            if (!Version.Equals(Name.GetName().Version.ToString()))
                                this.BackColor = Color.Yellow;
                        }
                    }
                }
            }
        }

        private void Formatieren(Assembly Asm)
        {
            if (!String.IsNullOrEmpty(Asm.GetName().Name))
            {
                LBL_Name.Text = Asm.GetName().Name;
                LBL_Version.Text = Asm.GetName().Version.ToString();
                // Tag is set only here, so it stays null when no change log exists.
                if (Util.ChangeLog(Asm) != null)
                {
                    BTN_DLL_LOG.Visible = true;
                    this.Tag = Asm;
                }
            }
        }

        private void BTN_DLL_LOG_Click(object sender, EventArgs e)
        {
            DLL_LOG_Click?.Invoke(this, EventArgs.Empty);
        }
    }
}
