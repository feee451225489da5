using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

using obmeno.LizenzServer.View;
using ZenlaTo;

namespace BrilaZa.Configuration
{
    /// <summary>
    /// UserControl der Konfigurationsseite für die Versionsinformation
    /// </summary>
    public partial class BrilaZa_Config_Version : UserControl
    {
        private Version m_version = null;

        /// <summary>
        /// Konstruktor des Konfigurations-UserControl
        /// </summary>
        public BrilaZa_Config_Version()
        {
            this.InitializeComponent();

            // The version of the entry assembly (the started executable), not of this library.
            m_version = Assembly.GetEntryAssembly().GetName().Version;

            Translate();
        }

        /// <summary>
        /// Eventhandling - Mausklick auf der Seite den Button der Lizenzen
        /// </summary>
        /// <param name="sender">Objekt, das das Ereignis aufgelöst hat.</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void btn_Lizenz_Click(object sender, RoutedEventArgs e)
        {
            // The licence view gets the configured language. ShowDialog blocks until it closes.
            LizenzOverview_View frm = new LizenzOverview_View(CL_OBMENO_Pilot_Global.m_clUserConfig.eLanguage);
            frm.ShowDialog();
        }

        /// <summary>
        /// Eventhandling - Änderung der Sichtbarkeit im Grid-Panel
        /// </summary>
        /// <param name="sender">Objekt, das das Ereignis aufgelöst hat.</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Refreshes each time the page becomes visible. NewValue is a bool for IsVisible.
            if((bool) e.NewValue)
            {
                m_version = Assembly.GetEntryAssembly().GetName().Version;
                // Replaces the translated prefix from Translate with the literal "Version: ".
                lbl_Version.Text = "Version: " + m_version.ToString();
            }
        }

        /// <summary>
        /// Eventhandling - Mausklick auf der Seite den Button der ChangeLog-Page
        /// </summary>
        /// <param name="sender">Objekt, das das Ereignis aufgelöst hat.</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void btn_ChangeLog_Click(object sender, RoutedEventArgs e)
        {
            // The change log gets the configured country code.
            FRM_ChangeLog frm = new FRM_ChangeLog(CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode);
            frm.ShowDialog();
        }


        #region Methoden

        /// <summary>
        /// Sprachumstellung
        /// </summary>
        private void Translate()
        {
            // Appends the version to the translated label. The XAML text serves as the fallback.
            lbl_Version.Text = App.Translate("BUT_Version", lbl_Version.Text) + m_version.ToString();

            btn_Lizenz.Content = App.Translate("Glossar_LizenzInfo", btn_Lizenz.Content.ToString());
            btn_ChangeLog.Content = App.Translate("Glossar_ChangeLog", btn_ChangeLog.Content.ToString());
        }

        #endregion Methoden
    }
}
