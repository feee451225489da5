namespace BrilaZa {
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;


    /// <summary>
    /// BrilaZa_Arbeiten
    /// </summary>
    public partial class BrilaZa_Arbeiten : System.Windows.Controls.Page, System.Windows.Markup.IComponentConnector {
    }
}
