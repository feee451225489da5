using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace obmeno.SLA
{
    /// <summary>
    /// List choice of a compactor or of a plate of the chosen compactor, shown inside the
    /// assistant; the end of the choice is reported through Viewmodel.ReturnEvent.
    /// </summary>
    public partial class SelectionControl : UserControl
    {
        private CL_OBMENO_Verdichter m_AuswahlVerdichter = null;
        private CL_OBMENO_VerdichterPlatte m_AuswahlVerdichterPlatte = null;

        public SelectionControlVM Viewmodel { get { return (SelectionControlVM)grid_Auswahl.DataContext; } }

        public SelectionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Compactors to choose from; each item's Tag holds its compactor.
        /// </summary>
        internal void AuswahlfensterLoad(string Auswahltext, List<CL_OBMENO_Verdichter> List, SelectionControlVM.AuswahlArt FensterArt)
        {
            Start(Auswahltext, FensterArt);
            foreach (CL_OBMENO_Verdichter v in List)
            {
                ListBoxItem item = new ListBoxItem();
                item.Content = v.eTyp;
                item.Tag = v;
                LiB_1.Items.Add(item);
            }
        }

        /// <summary>
        /// Plates of the given compactor; the compactor is kept so that Auswahl_Verdichter still
        /// returns it after a plate is picked.
        /// </summary>
        internal void AuswahlfensterLoad(string Auswahltext, CL_OBMENO_Verdichter Verdichter, SelectionControlVM.AuswahlArt FensterArt)
        {
            Start(Auswahltext, FensterArt);
            m_AuswahlVerdichter = Verdichter;
            foreach (CL_OBMENO_VerdichterPlatte platte in Verdichter.WA_Platten)
            {
                ListBoxItem item = new ListBoxItem();
                item.Content = platte.Typ;
                item.Tag = platte;
                LiB_1.Items.Add(item);
            }
        }

        private void Start(string Auswahltext, SelectionControlVM.AuswahlArt FensterArt)
        {
            Viewmodel.Titel = Auswahltext;
            Viewmodel.Art = FensterArt;
            Viewmodel.Result = false;
            LiB_1.Items.Clear();
            btn_OK.IsEnabled = false;
        }

        private void LiB_1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (LiB_1.SelectedItem == null) return;
            btn_OK.IsEnabled = true;
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            switch (Viewmodel.Art)
            {
                case SelectionControlVM.AuswahlArt.Verdichter:
                    m_AuswahlVerdichter = (CL_OBMENO_Verdichter)((ListBoxItem)LiB_1.SelectedItem).Tag;
                    break;
                case SelectionControlVM.AuswahlArt.Platte:
                    m_AuswahlVerdichterPlatte = (CL_OBMENO_VerdichterPlatte)((ListBoxItem)LiB_1.SelectedItem).Tag;
                    break;
            }
            Viewmodel.Return(true);
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Viewmodel.Return(false);
        }

        public CL_OBMENO_Verdichter Auswahl_Verdichter
        {
            get { return m_AuswahlVerdichter; }
        }
        public CL_OBMENO_VerdichterPlatte Auswahl_VerdichterPlatte
        {
            get { return m_AuswahlVerdichterPlatte; }
        }
    }
}
