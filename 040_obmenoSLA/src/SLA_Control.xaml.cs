/*
 * A WPF user control that hands an application object and a VectorDraw document to its SLA view
 * model, then exposes that view model's measurement method and m_clVerdichter settings to the
 * host. Language must be set before the XAML is built, and references are assigned after it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using aldenor.Language;
using aldenor.DGM;
using VectorDraw.Professional.vdObjects;
using obmeno.Util;

namespace obmeno.SLA
{
    /// <summary>
    /// Interaktionslogik für CL_OBMENO_SLA.xaml
    /// </summary>
    public partial class SLA_Control : UserControl
    {
        /// <summary>
        /// Casts DataContext on every access, so it yields null while DataContext is unset and
        /// throws if it holds another type.
        /// </summary>
        public CL_OBMENO_SLA_VM Viewmodel { get { return (CL_OBMENO_SLA_VM)DataContext; } }

        // Sprache
        public SLA_Control(CL_melbeVik_App clDgmApp, vdDocument vdDokument, eAldenorLanguage eSprache)
        {
            // Static call, so it works before any view model instance exists.
            CL_OBMENO_SLA_VM.SetLanguage(eSprache);

            InitializeComponent();

            // ViewModel referenzieren
            Viewmodel.m_clDgmApp = clDgmApp;
            Viewmodel.m_vdDokument = vdDokument;
            Viewmodel.Translate();

            Viewmodel.AnzeigeSelected = true;
            // SelectControl is a XAML-named element and exists only after InitializeComponent.
            Viewmodel.m_clAuswahl = this.SelectControl;

        }

        #region WPF - Template
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Uri resourceLocater = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", System.UriKind.RelativeOrAbsolute);

            // Merges the template dictionary into this control's resources before the licence
            // check runs.
            Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = resourceLocater });

            // The protocol is offered only as far as the licence allows.
            Viewmodel.CheckLizenz();
        }
        #endregion

        /// <summary>
        /// Am UserControl muss die Messung abgefragt
        /// werden und die Texte bei eigenen Messungen ausgetauscht werden (Schulung)
        /// </summary>
        public eMessungMethode MessungMethode
        { get { return Viewmodel.m_eMessMethode; } }

        // Info Daten
        public string InfoVerdichter
        { get { return Viewmodel.m_clVerdichter.eTyp.ToString(); } }
        /// <summary>
        /// Read live from Aktuelle_Einstellungen on each get, with no caching.
        /// </summary>
        public double InfoPlattenbreite
        { get { return Viewmodel.m_clVerdichter.Aktuelle_Einstellungen.Breite; } }
        public double InfoPlattenlaenge
        { get { return Viewmodel.m_clVerdichter.Aktuelle_Einstellungen.Länge; } }
        public double InfoSchüttlage
        { get { return Viewmodel.m_clVerdichter.Aktuelle_Einstellungen.Schüttlage; } }

        public bool DisableMessungen
        {
            // Write-only; each assignment reapplies the settings at once through
            // Set_Einstellungen.
            set { Viewmodel.m_bDisableMessung = value; Viewmodel.Set_Einstellungen(); }
        }


    }
}
