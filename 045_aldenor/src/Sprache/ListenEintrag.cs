namespace OBMENO_Sprache
{
    /// <summary>
    /// Eintrag der Übersetzungsliste von FRM_Sprache.UebersetzteAlles: was an einem Control
    /// übersetzt wird, der Text und/oder der ToolTip.
    /// </summary>
    public class ListenEintrag
    {
        public ListenEintrag(bool Text, bool ToolTip)
        {
            this.Text = Text;
            this.ToolTip = ToolTip;
        }

        public bool Text { get; set; }
        public bool ToolTip { get; set; }
    }
}
