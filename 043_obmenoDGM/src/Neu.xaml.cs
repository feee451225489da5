/*
 * Start page shown inside SideBarNeu. Its two buttons hand control back to the owning sidebar: one
 * opens the Ebene page, the other raises the DGM action. Its captions are translated when it is
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;
using obmeno.PaL;

namespace obmeno.DGM
{
    /// <summary>
    /// Interaktionslogik für Neu.xaml
    /// </summary>
    public partial class Neu : UserControl
    {
        internal SideBarNeu m_clParentPage = null;

        public Neu(SideBarNeu clParentPage)
        {
            InitializeComponent();
            Translate();

            // The parent is stored after Translate, so Translate must not depend on
            // m_clParentPage. Both click handlers require it to be set, which the constructor
            // does.
            m_clParentPage = clParentPage;
        }
        #region Ereignishandler
        private void btn_Ebene_Click(object sender, RoutedEventArgs e)
        {
            // Navigation goes through the sidebar so that it can update m_eMenu, the back button
            // and the instruction banner.
            m_clParentPage.Navigate_Ebene();
        }
        private void btn_DGM_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.DoAction(eDoAktion.DGM);
        }
        #endregion

        #region "OBMENO Language-Methoden"

        /// <summary>
        /// Übersetzen der diversen Wörter
        /// </summary>
        private void Translate()
        {
            btn_DGM.Content = MELVONO_Window.Translate("ID_NewDTM", "Fehler");
            btn_Ebene.Content = MELVONO_Window.Translate("ID_NewPlane", "Fehler");
        
        }

        #endregion

    }



}
