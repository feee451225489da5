/*
 * Hosts the volume assistant page: the constructor initialises the viewmodel taken from the XAML
 * resources with the drawing document and parent page and subscribes to its events. Loaded hands
 * the assistant's volume settings to the settings panel's viewmodel and connects its completion to
 * the volume viewmodel before loading that viewmodel. Message box requests from the viewmodel are
 * shown here with their result written back into the event arguments, and the DGMs setter replaces
 * the viewmodel's DGM list when it contains a path not yet known.
 */
using OBMENO_Baugrube.Source;
using System;
using static BrilaZa.Source.Assistenten.BrilaZa_Assistenten_Utility;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;

namespace BrilaZa.Source.Assistenten
{
    /// <summary>
    /// Interaktionslogik für Volumen.xaml
    /// </summary>
    public partial class Volumen : UserControl
    {
        /// <summary>
        /// Looked up by the resource key volumenvm on each access.
        /// </summary>
        private BrilaZa_Assistenten_VolumenVM Viewmodel => (BrilaZa_Assistenten_VolumenVM)FindResource("volumenvm");

        public Volumen(vdDocument document, BrilaZa_Arbeiten clParentPage)
        {
            InitializeComponent();

            Viewmodel.Init(document, clParentPage);
            Viewmodel.MessageboxEvent += Viewmodel_MessageboxEvent;
            Viewmodel.CompletedEvent += Viewmodel_CompletedEvent;
        }

        /// <summary>
        /// OK has saved the protocol: the assistant ends as on cancel, back to the main menu and
        /// out of the boundary mouse mode.
        /// </summary>
        private void Viewmodel_CompletedEvent(object sender, CompletedEventArgs e)
        {
            if (e.Completed)
            {
                Viewmodel.m_clParentPage.Menue(this, EventArgs.Empty);
                Viewmodel.m_clParentPage.m_eMouseMode = eMouseMode.None;
            }
        }

        private void Viewmodel_MessageboxEvent(object sender, MessageboxEventArgs e)
        {
            string text = e.Text;
            string title = e.Title;
            MessageBoxButton button = e.Button;
            MessageBoxImage icon = e.Icon;

            // The result is stored in the event arguments for whoever raised the event; Yes is the
            // default button.
            e.Result = MessageBox.Show(text, title, button, icon, MessageBoxResult.Yes);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Viewmodel.Unloaded();
        }

        /// <summary>
        /// Removing the handler before adding it keeps one subscription when Loaded fires more than
        /// once.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ((BrilaZa_Assistenten_VolumenSettingsVM)VolSettings.DataContext).Init(Viewmodel._volumenAssistent.VolumenSettings);
            ((BrilaZa_Assistenten_VolumenSettingsVM)VolSettings.DataContext).CompletedEvent -= Viewmodel.SettingsVM_CompletedEvent;
            ((BrilaZa_Assistenten_VolumenSettingsVM)VolSettings.DataContext).CompletedEvent += Viewmodel.SettingsVM_CompletedEvent;
            Viewmodel.Loaded();
        }

        /// <summary>
        /// The list is replaced only if some incoming path is missing: with A and B known, A and C
        /// replaces it with new DGMs for A and C, while A alone keeps A and B.
        /// </summary>
        public List<string> DGMs
        {
            set
            {
                ObservableCollection<DGM> dgmsToTest = new ObservableCollection<DGM>();
                foreach (string file in value)
                {
                    dgmsToTest.Add(new DGM(file));
                }

                var flagNextDGM = false;
                foreach (var CheckItem in dgmsToTest)
                {
                    // SingleOrDefault throws if the known list holds the same path twice.
                    DGM ci = Viewmodel.AllDGMsWithPath.SingleOrDefault(x => x.FilePath == CheckItem.FilePath);
                    if (ci == null)
                    {
                        flagNextDGM = true;
                        break;
                    }
                }
                if (flagNextDGM) Viewmodel.AllDGMsWithPath = dgmsToTest;
            }
        }

        internal void Start_Umring()
        {

        }

        internal void Stop_Umring()
        {

        }
    }
}
