/*
 * Shows a WPF dialog listing the files of up to two directories in two list boxes and returns the
 * choice through its properties. The constructor stores the settings and merges a style resource;
 * Window_Loaded fills both lists and preselects entries; the selection handlers keep at most one
 * list selected and enable OK. OK, Cancel and New set SelectedFile, SelectedCategory and
 * NewSelected and close the dialog through DialogResult, which the caller reads after ShowDialog
 * returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace obmeno.Util
{
    /// <summary>
    /// Auswahlliste aus mehreren Verzeichnissen (das Zweite kann `null` sein).
    /// (Experimentell)
    /// </summary>

    public partial class FilePickerFromEntryListboxWPF : Window
    {
        #region Properties
        /// <summary>
        /// Eintrag in der Liste  
        /// </summary>
        public string SelectedFile { get; set; }
        /// <summary>
        /// Der Button New wurde gedrückt  
        /// </summary>
        public bool NewSelected { get; set; }
        /// <summary>
        /// Anzahl Einträge im ersten Verzeichnis 
        /// </summary>
        public int NrElementsDir1 { get; set; }
        /// <summary>
        /// Anzahl Einträge im zweiten Verzeichnis 
        /// </summary>
        public int NrElementsDir2 { get; set; }
        /// <summary>
        /// Gibt an welches Element in der Liste vorselektiert sein soll 
        /// </summary>
        public string ElemSelected1 { get; set; }
        /// <summary>
        /// Gibt an welches Element in der Liste vorselektiert sein soll 
        /// </summary>
        public string ElemSelected2 { get; set; }
        /// <summary>
        /// Die Kategorie des ausgewählten Eintrags 
        /// </summary>
        public string SelectedCategory { get; set; }

        /// <summary>
        /// Directory for the first and second list, by index; a missing or null entry just leaves
        /// its list empty.
        /// </summary>
        private List<string> m_selectedDirs = null;
        private bool m_Lock = true;
        /// <summary>
        /// The list titles double as the category names reported in SelectedCategory.
        /// </summary>
        private string category1 = string.Empty;
        private string category2 = string.Empty;
        /// <summary>
        /// Whether list entries and SelectedFile keep the file extension.
        /// </summary>
        private bool withExtension = false;
        #endregion

        #region Konstruktor FilePickerFromEntryListboxWPF

        /// <summary>
        /// NewSelected starts as showNewButton. OK, Cancel and New each set it, so after those it
        /// tells whether New was pressed; closing through the picture leaves the initial value.
        /// </summary>
        public FilePickerFromEntryListboxWPF(string kopf, string title1, string title2, string dir1, string dir2, bool showNewButton, string elemSelected1, string elemSelected2, bool withFileExtensions)
        {
            this.InitializeComponent();
            
            lbl_Kopf.Content = kopf;
            Title1.Content = title1;
            Title2.Content = title2;
            category1 = title1;
            category2 = title2;
            m_selectedDirs = new List<string> { dir1, dir2 };
            SelectedFile = String.Empty;
            NewSelected = showNewButton;
            ElemSelected1 = elemSelected1;
            ElemSelected2 = elemSelected2;
            SelectedCategory = String.Empty;
            withExtension = withFileExtensions;
            btn_New.Visibility = showNewButton == true ? Visibility.Visible : Visibility.Hidden;

            ResourceDictionary clFilePickerResource = new ResourceDictionary { Source = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute) };
            this.Resources.MergedDictionaries.Add(clFilePickerResource);
        }
        #endregion

        #region Events
        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Both lists are rebuilt from scratch on each load; the counters give how many files each
        /// directory supplied.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LiB_1.Items.Clear();
            LiB_2.Items.Clear();
            NrElementsDir1 = 0;
            NrElementsDir2 = 0;

            for (int i = 0; i < m_selectedDirs.Count; ++i)
            {
                if (Directory.Exists(m_selectedDirs[i]))
                {
                    var files = Directory.GetFiles(m_selectedDirs[i]);

                    foreach (var file in files)
                    {
                        ListBoxItem LiB_Eintrag = new ListBoxItem();

                        TextBlock tb = new TextBlock();
                        tb.FontSize = 20;

                        // The Tag holds the name later returned as SelectedFile, so it matches the
                        // displayed text.
                        if (withExtension)
                        {
                            LiB_Eintrag.Tag = Path.GetFileName(file);
                            tb.Text = System.IO.Path.GetFileName(file);
                        }
                        else
                        {
                            LiB_Eintrag.Tag = Path.GetFileNameWithoutExtension(file);
                            tb.Text = System.IO.Path.GetFileNameWithoutExtension(file);
                        }                        

                        tb.TextAlignment = TextAlignment.Left;
                        LiB_Eintrag.Content = tb;

                        switch (i)
                        {
                            case 0:
                                // Preselection is by case-sensitive substring: with ElemSelected1
                                // "Feld", both "Feld2" and "AltFeld" match. An empty value selects
                                // nothing.
                                if (ElemSelected1 != string.Empty)
                                {
                                    if (tb.Text.Contains(ElemSelected1))
                                        LiB_Eintrag.IsSelected = true;
                                }
                                LiB_1.Items.Add(LiB_Eintrag);
                                NrElementsDir1++;
                                break;
                            case 1:
                                if (ElemSelected2 != string.Empty)
                                {
                                    if (tb.Text.Contains(ElemSelected2))
                                        LiB_Eintrag.IsSelected = true;
                                }
                                LiB_2.Items.Add(LiB_Eintrag);
                                NrElementsDir2++;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first list wins when both have a selection; with no selection the click is ignored
        /// and the dialog stays open.
        /// </summary>
        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            ListBoxItem LiB_Eintrag = (ListBoxItem)LiB_1.SelectedItem;

            if (LiB_Eintrag != null)
            {
                SelectedCategory = category1;
            }
            else
            {
                LiB_Eintrag = (ListBoxItem)LiB_2.SelectedItem;

                if (LiB_Eintrag != null)
                {
                    SelectedCategory = category2;
                }
                else
                    return;
            }
            
            // Clearing NewSelected lets the caller tell OK from New, since both end with
            // DialogResult true.
            NewSelected = false;
            SelectedFile = LiB_Eintrag.Tag.ToString();
            this.DialogResult = true;
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            NewSelected = false;
            this.DialogResult = false;
        }

        /// <summary>
        /// Remembers which list changed first, so that clearing the other list, which raises that
        /// list's SelectionChanged at once, does not clear the first one in turn. Selecting in
        /// LiB_1 sets the field to LiB_1 and clears LiB_2; the LiB_2 handler then sees LiB_1 and
        /// does nothing, and the field is reset to null.
        /// </summary>
        ListBox m_clClick_ListBox = null;
        private void LiB_1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_clClick_ListBox == null)
            {
                m_clClick_ListBox = (ListBox)sender;
            }
            
            if (m_clClick_ListBox == LiB_1)
            {
                LiB_2.SelectedIndex = -1;
                btn_OK.IsEnabled = true;
                m_clClick_ListBox = null;
            }
        }

        
        private void LiB_2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
            if (m_clClick_ListBox == null)
            {
                m_clClick_ListBox = (ListBox)sender;
            }

            if (m_clClick_ListBox == LiB_2)
            {            
                LiB_1.SelectedIndex = -1;
                btn_OK.IsEnabled = true;
                m_clClick_ListBox = null;
            }
        }
        #endregion

        /// <summary>
        /// New returns an empty SelectedFile with DialogResult true, so the caller must check
        /// NewSelected before using the file name.
        /// </summary>
        private void btn_New_Click(object sender, RoutedEventArgs e)
        {
            SelectedFile = string.Empty;
            NewSelected = true;
            this.DialogResult = true;       
        }
    }
}
