/*
 * Sidebar page for choosing how a skewed plane is defined: one point with two slopes, a line with
 * slopes, or three free points. Each button only asks the parent SideBarNeu to navigate to the
 * matching page, and the captions come from its translation lookup with German fallback text.
 */
using System.Windows;
using System.Windows.Controls;

namespace obmeno.DGM
{
    /// <summary>
    /// Interaktionslogik für Ebene_Schief.xaml
    /// </summary>
    public partial class Ebene_Schief : UserControl
    {
        internal SideBarNeu m_clParentPage = null;

        public Ebene_Schief(SideBarNeu clParentPage)
        {
            InitializeComponent();
            m_clParentPage = clParentPage;
            // Translate goes through the parent, so it follows the assignment.
            Translate();
        }

        private void btn_Punkt_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Navigate_EbeneSchief_Punkt();
        }

        private void btn_Linie_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Navigate_EbeneSchief_Linie();
        }

        private void btn_Frei_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Navigate_EbeneSchief_Frei();
        }


        #region Translate
        private void Translate()
        {
            btn_Punkt.Content = m_clParentPage.Translate("ID_MessungPunkt", "Punkt + 2 Neigungen");
            btn_Linie.Content = m_clParentPage.Translate("ID_MessungLinie", "Linie + Neigungen");
            btn_Frei.Content = m_clParentPage.Translate("ID_MessungFrei", "3 Punkte");
        }

        #endregion Translate


    }
}
