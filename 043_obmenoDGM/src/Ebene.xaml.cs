/*
 * Sidebar page that offers a choice between a horizontal and a skewed plane. Each button only asks
 * the parent SideBarNeu to navigate to the matching page, and the button captions come from its
 * Translate lookup with German fallback text.
 */
using System.Windows;
using System.Windows.Controls;

namespace obmeno.DGM
{
    /// <summary>
    /// Interaktionslogik für Ebene.xaml
    /// </summary>
    public partial class Ebene : UserControl
    {
        internal SideBarNeu m_clParentPage = null;

        public Ebene(SideBarNeu clParentPage)
        {
            InitializeComponent();
            m_clParentPage = clParentPage;
            // Translate reads m_clParentPage, so it has to run after the field is assigned.
            Translate();
        }

        private void btn_Ebene_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Navigate_EbeneHorizontal();
        }

        private void btn_Erweiter_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Navigate_EbeneSchief();
        }

        #region Translate
        private void Translate()
        {
            btn_Ebene.Content = m_clParentPage.Translate("ID_Horizontal", "horizontale Ebene");
            btn_Erweiter.Content = m_clParentPage.Translate("ID_Skew", "schiefe Ebene");
        }
        #endregion Translate
    }
}
