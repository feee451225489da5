/*
 * Shows a pick list of symbol and code names and returns the chosen one in m_csSelectedCode.
 * Code_load fills m_clList from the global point-symbol tables or line-symbol tables, as
 * m_bDoPointSymbols decides, and adds the DGM codes whenever a code table exists. MyListAdd drops
 * duplicate names, and the list is then bound to LV_Code and sorted by its first column. A panel
 * for new codes takes a typed name, adds it to the global code table, saves that table to the user
 * code file and reloads the list. The OK button both confirms that panel and closes the dialog
 * with true.
 */
using System.Collections.Generic;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.ComponentModel;


using System.Windows.Ink;
using obmeno.PaL;


namespace BrilaZa
{
    public partial class BrilaZa_Dialog_Code : Window
    {
        #region ######################## Variablen ########################
        // Übergabe aus Arbeiten
        public BrilaZa_Arbeiten m_clParentPage = null;
        // Punktauswahl-Dlg
        private bool m_bDoPointSymbols = true;
        // alle Liniencodes anzeigen
        private bool m_bAllCode = false;

        /// <summary>
        /// Empty while no row is selected; public so it can be read once the dialog has closed.
        /// </summary>
        public string m_csSelectedCode = string.Empty;

        /// <summary>
        /// Backing list bound to LV_Code; MyListAdd keeps each code name in it at most once.
        /// </summary>
        private List<LVI_Code> m_clList = new List<LVI_Code>();

        #endregion
        #region ######################## Konstruktor ########################        
        public BrilaZa_Dialog_Code(BrilaZa_Arbeiten clParentPage, bool bDoPointSymbols)
        {
            InitializeComponent();
            Translate();

            m_bAllCode = false;

            m_clParentPage = clParentPage;
            // m_bDoPointSymbols must be set before Code_load runs, because it decides which symbol
            // tables are read.
            m_bDoPointSymbols = bDoPointSymbols;

            Code_load();
            Benutzer();

            // Fixed placement at 20,20 device-independent units from the top-left of the screen.
            Left = 20;
            Top = 20;
        }
        #endregion
        #region ######################## Punktcodeliste laden ########################
        public void Code_load()
        {
            // Cleared first so that a reload after adding a code rebuilds the list instead of
            // appending to it.
            m_clList.Clear();

            #region ######################## PointSymbole ########################
            // With point symbols chosen and m_bAllCode false, this block runs and the line block
            // below is skipped; when point symbols are not chosen, the reverse holds.
            if (m_bDoPointSymbols || m_bAllCode)
            {
                foreach (var kvp in CL_OBMENO_Pilot_Global.m_clPointSymbols.Items)
                {
                    if (kvp.Value.Code != "Reference" && kvp.Value.Code != "StakeOut") // Referenz-Symbole nicht anzeigen
                    {
                        MyListAdd(kvp.Value.Code);
                    }
                }
                // User point symbols follow the built-in ones; a name already present is skipped
                // by MyListAdd.
                if (CL_OBMENO_Pilot_Global.m_clPointSymbols.UserSymbolTableExists)
                {
                    foreach (var kvp in CL_OBMENO_Pilot_Global.m_clPointSymbols.UserSymbolTable.Items)
                    {
                        MyListAdd(kvp.Value.Code);
                    }
                }
            }
            #endregion
            #region ######################## LineSymbole ########################
            // User line symbols are read before the built-in ones; the order does not show,
            // because the list is sorted after loading.
            if (!m_bDoPointSymbols || m_bAllCode) 
            {
                if (CL_OBMENO_Pilot_Global.m_clLineSymbols.UserSymbolTableExists)
                {
                    foreach (var kvp in CL_OBMENO_Pilot_Global.m_clLineSymbols.UserSymbolTable.Entries)
                    {
                        MyListAdd(kvp.Value.Code);
                    }
                }
                foreach (var kvp in CL_OBMENO_Pilot_Global.m_clLineSymbols.Entries)
                {
                    MyListAdd(kvp.Value.Code);
                }
            }
            #endregion
            #region ######################## DGM Code ########################
            // DGM codes are added in both modes whenever the global code table is set.
            if (CL_OBMENO_Pilot_Global.m_clCodes != null)
            {                
                foreach (var kvp in CL_OBMENO_Pilot_Global.m_clCodes.DGMEntries)
                {
                    MyListAdd(kvp.Value.Code);
                }                
            }
            #endregion
            #region ######################## MList kpl. anzeigen ########################
            // ItemsSource is first set to null because the same List instance is assigned again;
            // List<T> raises no change notifications, and without the reset the ListView would
            // keep showing the old contents.
            LV_Code.ItemsSource = null;
            LV_Code.ItemsSource = m_clList;
            LV_Code.SortByColumn(0, System.ComponentModel.ListSortDirection.Ascending);
            #endregion
        }        
        #endregion
        #region ######################## Code in Liste einfügen ########################
        /// <summary>
        /// A linear scan in which the flag starts true and turns false on any match, so the code is
        /// appended only if no entry has that name. Example: adding "A" to [A, B] leaves the list
        /// unchanged, while adding "C" appends it. A full load therefore grows quadratically with
        /// the number of names.
        /// </summary>
        private void MyListAdd(string csCode)
        {
            bool bCodeExist = true;

            foreach (LVI_Code myCode in m_clList)
            {
                if (csCode == myCode.CodeName)
                    bCodeExist = false;
            }
            if (bCodeExist)
                m_clList.Add(new LVI_Code(csCode));
        }
        #endregion
        #region ######################## Benutzerrechten prüfen ########################
        public void Benutzer()
        {
            switch (BrilaZa_Main.Benutzer)
            {
                case 0: // Admin - alle Möglichkeiten
                    break;
                case 1: // Advanced - setzt Berechtigung für Codelisten anlegen
                    break;
                case 2: // User - 
                    break;
            }
        }
        #endregion
        #region ######################## Code auswählen ########################
        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            // A hidden btn_NewCode marks the new-code panel as open; OK then confirms or collapses
            // the panel instead of closing the dialog.
            if (btn_NewCode.Visibility == Visibility.Hidden)
            {
                // A non-empty name collapses the panel, goes into the global code table, is saved
                // to the user code file and is followed by a reload so that the list reflects the
                // updated table.
                if (!string.IsNullOrEmpty(txt_Name.Content.ToString()))
                {
                    Grid_NewCode.Height = new GridLength(0);
                    btn_NewCode.Visibility = Visibility.Visible;

                    // in Codeliste eintragen
                    obmeno.PaL.CL_obmenoCode newCode = new CL_obmenoCode(txt_Name.Content.ToString());
                    CL_OBMENO_Pilot_Global.m_clCodes.Add(newCode);
                    CL_OBMENO_Pilot_Global.m_clCodes.SaveCodeTableToFile(CL_OBMENO_Pilot_Global.m_csUserCodeFile);

                    // Code neu laden
                    Code_load();
                }
                else
                {
                    // An empty name only collapses the panel; nothing is added or saved.
                    Grid_NewCode.Height = new GridLength(0);
                    btn_NewCode.Visibility = Visibility.Visible;
                }
            }
            else
            {
                // Closes with true without checking m_csSelectedCode, so the caller may receive an
                // empty code.
                DialogResult = true;
                Close();
            }
        }
        #endregion
        #region ######################## neuen Code auswählen ########################
        private void btn_NewCode_Click(object sender, RoutedEventArgs e)
        {
            // Opening the panel gives it a height of 100 and hides the New button; the hidden
            // button is the open state that btn_OK_Click checks.
            Grid_NewCode.Height = new GridLength(100);
            btn_NewCode.Visibility = Visibility.Hidden;

            // Cleared so that each opening of the panel starts with an empty name.
            txt_Name.Content = string.Empty;
        }

        private void txt_Name_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
            txt.Text = txt_Name.Content.ToString();
            using (EvraRio.TastaturAlpha ttv_Alpha = new EvraRio.TastaturAlpha(txt, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
            {
                ttv_Alpha.ShowDialog();

                if (ttv_Alpha.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(txt.Text))
                    {
                        txt_Name.Content = txt.Text;
                    }
                }
            }
        }

        #endregion
        #region ######################## Controlevents ########################
        private void LV_Code_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {            
            // SelectedItem is null when the selection is cleared, for example when Code_load
            // rebinds the list, and this resets m_csSelectedCode to empty.
            LVI_Code selected = (LVI_Code)((ListView)sender).SelectedItem;
            if (selected != null)
                m_csSelectedCode = selected.CodeName;
            else
                m_csSelectedCode = string.Empty;
        }


        /// <summary>
        /// Closes with false, in the same way as the template image.
        /// </summary>
        private void btn_Auto_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DialogResult = false;
            Close();
        }
        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
        #endregion
        #region ######################## mehrsprachig ########################
        private void Translate()
        {
            //// Übersetzungen der Oberfläche

            //// Titelzeile
            lbl_Kopf.Content = App.Translate("BrilaZa_LabelCodeauswahl", lbl_Kopf.Content.ToString());

            ////Buttons
            btn_NewCode.Content = App.Translate("Glossar_Neu", btn_NewCode.Content.ToString());

            btn_OK.Content = App.Translate("Glossar_OK", btn_OK.Content.ToString());

            // Labeltext
            lbl_name.Content = App.Translate("Glossar_Code", lbl_name.Content.ToString());
        }
        #endregion

        #region ######################## Listeneintrag ########################
        /// <summary>
        /// Row item for LV_Code; CodeName is both the shown value and the value MyListAdd compares
        /// for duplicates.
        /// </summary>
        public class LVI_Code
        {
            public string CodeName { get; set; }

            public LVI_Code(string _CodeName)
            {
                CodeName = _CodeName;
            }
        }
        #endregion
    }
}
