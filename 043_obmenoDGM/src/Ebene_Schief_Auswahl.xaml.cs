/*
 * Sidebar page for a skewed plane that offers selecting or measuring either a point or a line,
 * fixed when the page is built. A click first sets the parent's action for points or lines, then
 * navigates to a follow-up page chosen from the parent's current menu (free, point or line
 * variant). This lets one page serve all three skewed-plane methods.
 */
using System.Windows;
using System.Windows.Controls;

using aldenor;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.VDRAW;

using VectorDraw.Professional.vdFigures;

namespace obmeno.DGM
{
    /// <summary>
    /// Interaktionslogik für Ebene_Schief_Auswahl.xaml
    /// </summary>
    public partial class Ebene_Schief_Auswahl : UserControl
    {
        internal SideBarNeu m_clParentPage = null;

        /// <summary>
        /// True for point input, false for line input. It decides the captions and which DoAction
        /// value a click sends.
        /// </summary>
        bool m_bIsPunkt = false;

        public Ebene_Schief_Auswahl(SideBarNeu clParentPage, bool bIsPunkt)
        {
            InitializeComponent();
            m_clParentPage = clParentPage;
            m_bIsPunkt = bIsPunkt;
            // Captions are chosen once from the flag, and each variant uses its own translation
            // keys.
            if (m_bIsPunkt) Translate_Punkt();
            else Translate_Linie();
        }

        #region Translate
        private void Translate_Punkt()
        {
            btn_Auswählen.Content = m_clParentPage.Translate("ID_PunktAuswählen", "Punkt auswählen");
            btn_Messen.Content = m_clParentPage.Translate("ID_PunktMessen", "Punkt messen");
        }
        private void Translate_Linie()
        {
            btn_Auswählen.Content = m_clParentPage.Translate("ID_LinieAuswählen", "Linie auswählen");
            btn_Messen.Content = m_clParentPage.Translate("ID_LinieMessen", "Linie messen");
        }
        #endregion Translate

        private void btn_Messen_Click(object sender, RoutedEventArgs e)
        {
            if (m_bIsPunkt) m_clParentPage.DoAction(eDoAktion.PointMessure);
            else m_clParentPage.DoAction(eDoAktion.LineMessure);
            // Any other menu value matches no case, so only the action is set and no navigation
            // happens.
            switch (m_clParentPage.m_eMenu)
            {
                case SideBarNeu.eMenu.Neu_Ebene_Schief_Frei:
                    m_clParentPage.Navigate_EbeneSchief_Frei_Messen();
                    break;
                case SideBarNeu.eMenu.Neu_Ebene_Schief_Punkt:
                    m_clParentPage.Navigate_EbeneSchief_Punkt_Messen();
                    break;
                case SideBarNeu.eMenu.Neu_Ebene_Schief_Linie:
                    m_clParentPage.Navigate_EbeneSchief_Linie_Messen();
                    break;
            }
        }

        private void btn_Auswählen_Click(object sender, RoutedEventArgs e)
        {
            if (m_bIsPunkt) m_clParentPage.DoAction(eDoAktion.PointSelect);
            else m_clParentPage.DoAction(eDoAktion.LineSelect);
            // Uses the same menu-to-page mapping as btn_Messen_Click, but leads to the selection
            // pages.
            switch (m_clParentPage.m_eMenu)
            {
                case SideBarNeu.eMenu.Neu_Ebene_Schief_Frei:
                    m_clParentPage.Navigate_EbeneSchief_Frei_Auswählen();
                    break;
                case SideBarNeu.eMenu.Neu_Ebene_Schief_Punkt:
                    m_clParentPage.Navigate_EbeneSchief_Punkt_Auswählen();
                    break;
                case SideBarNeu.eMenu.Neu_Ebene_Schief_Linie:
                    m_clParentPage.Navigate_EbeneSchief_Linie_Auswählen();
                    break;

            }
        }
    }
}
