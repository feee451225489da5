/*
 * Sidebar page for a horizontal plane that offers three ways to get its height: typing it,
 * selecting an existing point, or measuring one. Each button first navigates the parent SideBarNeu
 * to the matching page and then tells it, via DoAction, which action the drawing should perform
 * next.
 */
using System.Windows;
using System.Windows.Controls;

namespace obmeno.DGM
{
    /// <summary>
    /// Interaktionslogik für Ebene_Horizontal.xaml
    /// </summary>
    public partial class Ebene_Horizontal : UserControl
    {
        internal SideBarNeu m_clParentPage = null;

        public Ebene_Horizontal(SideBarNeu clParentPage, bool IsBagger)
        {
            InitializeComponent();
            m_clParentPage = clParentPage;
            // The captions are looked up through m_clParentPage, so Translate runs only after the
            // field is set.
            Translate();
        }

        private void btn_Eingeben_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Navigate_EbeneHorizontal_Eingeben();
            m_clParentPage.DoAction(eDoAktion.SetAktPoint);
        }

        private void btn_Auswahlen_Click(object sender, RoutedEventArgs e)
        {
            // Selecting and measuring send PointSelect and PointMessure; only the typed-height
            // path sends SetAktPoint.
            m_clParentPage.Navigate_EbeneHorizontal_Auswählen();
            m_clParentPage.DoAction(eDoAktion.PointSelect);
        }

        private void btn_Messen_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Navigate_EbeneHorizontal_Messen();
            m_clParentPage.DoAction(eDoAktion.PointMessure);
        }

        #region Translate
        private void Translate()
        {
            btn_Eingeben.Content = m_clParentPage.Translate("ID_Höhe", "Höhe eingeben");
            btn_Auswahlen.Content = m_clParentPage.Translate("ID_PunktAuswählen", "Punkt auswählen");
            btn_Messen.Content = m_clParentPage.Translate("ID_PunktMessen", "Punkt messen");
        }

        #endregion Translate


    }
}
