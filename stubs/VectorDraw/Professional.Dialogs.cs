// Stand-in for the CAD library's dialogs (VectorDraw.Professional.Dialogs): the library is a whole CAD
// system that no registry serves. Its dialogs show nothing here and answer "cancelled".
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.Dialogs
{
    /// <summary>The colour picker: shows nothing, answers Cancel and leaves the colour as it was.</summary>
    public class frmColor
    {
        public frmColor(vdColor color) { }
        public DialogResult DialogResult { get; private set; } = DialogResult.None;
        public DialogResult ShowDialog(IWin32Window owner) { DialogResult = DialogResult.Cancel; return DialogResult; }
    }
}
