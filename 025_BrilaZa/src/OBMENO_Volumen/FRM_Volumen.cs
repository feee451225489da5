using System;
using System.Windows.Forms;

namespace OBMENO_Volumen
{
    /// <summary>
    /// The earlier Windows Forms volume assistant window; the menu detaches these ring events
    /// when it closes. The volume job itself runs in BrilaZa.Source.Assistenten.Volumen.
    /// </summary>
    public class FRM_Volumen : Form
    {
        public event EventHandler Umring_Start_Click;
        public event EventHandler Umring_Stop_Click;
        public event EventHandler Umring_Loeschen_Click;
    }
}
