using System.Windows.Forms;

namespace OBMENO_Baugrube
{
    /// <summary>
    /// The earlier Windows Forms pit assistant window, kept by the menu as a field. The pit job
    /// itself runs in BrilaZa.Source.Assistenten.Baugrube.
    /// </summary>
    public class FRM_Baugrube : Form
    {
    }
}
