/*
 * A WPF user control that fills two list boxes with the ".dg1" files found in the "Ebene" and
 * "EigeneDGM" subfolders of a given path and reports the user's choice back to the parent
 * MELVONO_Window. The choice goes back by setting the parent's SelectedPath and closing it with an
 * OK, New, Extend or Cancel result, or by navigating it to the viewer. Each list item is tagged
 * true when its file name equals the Description of an entry in the parent's m_clDGM. The extend
 * button follows that tag, and selecting such an item sets the parent's Selected_DGM_Index. The
 * two selection handlers share m_clClick_ListBox so that picking an entry in one box clears the
 * other.
 */
using obmeno.PaL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace obmeno.DGM
{
    /// <summary>
    /// Interaktionslogik für Auswahl.xaml
    /// </summary>
    public partial class Auswahl : UserControl
    {
        /// <summary>
        /// Path of the chosen file; it is not assigned by this control's code, which passes the
        /// path to the parent's SelectedPath instead.
        /// </summary>
        public string SelectedFile { get; set; }
        public bool NewSelected { get; set; }
        public int NrElementsDir1 { get; set; }
        public int NrElementsDir2 { get; set; }
        public string SelectedCategory { get; set; }

        /// <summary>
        /// Index 0 is the "Ebene" folder and fills LiB_1; index 1 is the "EigeneDGM" folder and
        /// fills LiB_2.
        /// </summary>
        List<string> m_selectedDirs = null;
        bool m_Lock = true;
        internal MELVONO_Window m_clParentPage = null;
        /// <summary>
        /// When set before the control loads, a file whose name contains this text is preselected
        /// in LiB_1, e.g. "Hang" marks "Hang_Ost".
        /// </summary>
        public string ElemSelected1 = string.Empty;
        public string ElemSelected2 = string.Empty;
        string category1 = string.Empty;
        string category2 = string.Empty;
        string m_csEbene = "Ebene";
        string m_csDGM = "EigeneDGM";

        public Auswahl(MELVONO_Window clParentPage, string Gewerk_Path, bool IsInDraw)
        {
            InitializeComponent();
            Translate();
            m_clParentPage = clParentPage;
            // The order of this list decides which list box each folder fills in Window_Loaded.
            m_selectedDirs = new List<string> {Path.Combine(Gewerk_Path, m_csEbene), Path.Combine(Gewerk_Path, m_csDGM)};
            // Hidden, not Collapsed, so the button keeps its place in the layout.
            btn_OK.Visibility = IsInDraw ? Visibility.Visible : Visibility.Hidden;
        }
        [Obsolete("Only for OBMENO-GEO Version 1", false)]
        public Auswahl(bool BRILAZA_Version1, MELVONO_Window clParentPage, string Gewerk_Path, bool IsInDraw)
            : this(clParentPage, Gewerk_Path, IsInDraw)
        {
            if (BRILAZA_Version1)
            {
                // The two action columns widen to 200 and the viewer column shrinks to zero width.
                Column_New.Width = new GridLength(200);
                Column_Extend.Width = new GridLength(200);
                Column_Viewer.Width = new GridLength(0);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The lists and counters are rebuilt on every Loaded event, so reloading does not
            // duplicate entries.
            LiB_1.Items.Clear();
            LiB_2.Items.Clear();
            NrElementsDir1 = 0;
            NrElementsDir2 = 0;
            for (int i = 0; i < m_selectedDirs.Count; i++)
            {
                // A missing folder is skipped and leaves its list empty and its counter at 0.
                if (Directory.Exists(m_selectedDirs[i]))
                {
                    foreach (string DGMplane in Directory.GetFiles(m_selectedDirs[i]))
                    {
                        // The comparison is case-sensitive, so "plan.DG1" is not listed.
                        if (Path.GetExtension(DGMplane) == ".dg1")
                        {
                            ListBoxItem item = new ListBoxItem();
                            TextBlock tb = new TextBlock();
                            tb.FontSize = 20;
                            // The item Tag records whether this file is already loaded in the
                            // parent; the TextBlock Tag keeps the full path for GetSelectedPath.
                            item.Tag = false;
                            if (IsDGMLoaded(DGMplane)) item.Tag = true;
                            tb.Tag = DGMplane;
                            tb.Text = Path.GetFileNameWithoutExtension(DGMplane);
                            tb.TextAlignment = TextAlignment.Center;
                            item.Content = tb;
                            switch (i)
                            {
                                case 0:
                                    if (ElemSelected1 != string.Empty && ((tb.Text.Contains(ElemSelected1)))) item.IsSelected = true;
                                    LiB_1.Items.Add(item);
                                    NrElementsDir1++;
                                    break;
                                case 1:
                                    if (ElemSelected2 != string.Empty && ((tb.Text.Contains(ElemSelected2)))) item.IsSelected = true;
                                    LiB_2.Items.Add(item);
                                    NrElementsDir2++;
                                    break;
                            }
                        }
                    }
                }
            }
            // Without a preselected entry the actions stay disabled until a selection handler
            // turns them on.
            if (LiB_1.SelectedItem == null && LiB_2.SelectedItem == null) buttons_Enabled(false);
        }

        /// <summary>
        /// Remembers which list box started a selection change. Clearing the other box raises that
        /// box's handler synchronously, and the handler then sees a different box here and does not
        /// clear back.
        /// </summary>
        ListBox m_clClick_ListBox = null;
        private void LiB_1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_clClick_ListBox == null) m_clClick_ListBox = (ListBox)sender;
            if (m_clClick_ListBox == LiB_1)
            {
                LiB_2.SelectedIndex = -1;
                // This runs before the Tag check below, so an item that is not loaded still ends
                // with the extend button disabled.
                buttons_Enabled(true);
                m_clClick_ListBox = null;
            }

            // Skipped when this box's selection was just cleared, so the button state set by the
            // other box's handler stays.
            if (((ListBox)sender).SelectedItem != null) btn_Erweitern.IsEnabled = (bool)((ListBoxItem)((ListBox)sender).SelectedItem).Tag;
            if (btn_Erweitern.IsEnabled)
            {
                foreach (KeyValuePair<int, CL_melvoNo> D in m_clParentPage.m_clDGM)
                {
                    // The loop does not stop at a match, so with keys 3 and 7 both matching, the
                    // index ends at 7.
                    if (D.Value.Attributes.Description == Path.GetFileNameWithoutExtension(GetSelectedPath())) m_clParentPage.Selected_DGM_Index = D.Key;
                }
            }
        }

        private void LiB_2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_clClick_ListBox == null) m_clClick_ListBox = (ListBox)sender;
            if (m_clClick_ListBox == LiB_2)
            {
                LiB_1.SelectedIndex = -1;
                buttons_Enabled(true);
                m_clClick_ListBox = null;
            }
            if (((ListBox)sender).SelectedItem != null) btn_Erweitern.IsEnabled = (bool)((ListBoxItem)((ListBox)sender).SelectedItem).Tag;
            if (btn_Erweitern.IsEnabled)
            {
                foreach (KeyValuePair<int, CL_melvoNo> D in m_clParentPage.m_clDGM)
                {
                    if (D.Value.Attributes.Description == Path.GetFileNameWithoutExtension(GetSelectedPath())) m_clParentPage.Selected_DGM_Index = D.Key;
                }
            }
        }
        private void buttons_Enabled(bool IsEnabled)
        {
            btn_Erweitern.IsEnabled = IsEnabled;
            btn_viewer.IsEnabled = IsEnabled;
            btn_OK.IsEnabled = IsEnabled;
        }
        
        /// <summary>
        /// LiB_1 is checked first. As a side effect, SelectedCategory is set from the box that
        /// holds the selection. Returns an empty string when neither box has a selection.
        /// </summary>
        string GetSelectedPath()
        {
            ListBoxItem selectedItem;
            if ((selectedItem = LiB_1.SelectedItem as ListBoxItem) != null)
            {
                SelectedCategory = category1;
            }
            else if ((selectedItem = LiB_2.SelectedItem as ListBoxItem) != null)
            {
                SelectedCategory = category2;
            }
            else return string.Empty;

            TextBlock tb = (TextBlock)selectedItem.Content;
            return tb.Tag.ToString();
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            // SelectedPath is set before Close so the parent already holds the path when it
            // handles the OK result.
            m_clParentPage.SelectedPath = GetSelectedPath();
            m_clParentPage.Close(MELVONO_Window.eDialogResult.OK);
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Close(MELVONO_Window.eDialogResult.Cancel);
        }

        private void btn_New_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Close(MELVONO_Window.eDialogResult.New);
        }

        private void btn_Erweitern_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.SelectedPath = GetSelectedPath();
            m_clParentPage.Close(MELVONO_Window.eDialogResult.Extend);
        }

        private void btn_Viewer_Click(object sender, RoutedEventArgs e)
        {
            m_clParentPage.Navigate_Viewer(GetSelectedPath());
        }
        
        private void Translate()
        {
            Title1.Content = MELVONO_Window.Translate( "ID_Plane", "Fehler");
            Title2.Content = MELVONO_Window.Translate( "ID_DTM", "Fehler");
            btn_New.Content = MELVONO_Window.Translate( "ID_New", "Fehler");
            btn_Erweitern.Content = MELVONO_Window.Translate( "ID_Extend", "Fehler");
            btn_OK.Content = MELVONO_Window.Translate( "ID_OK", "Fehler");
        }

        private bool IsDGMLoaded(string csName)
        {
            foreach(KeyValuePair<int, CL_melvoNo> D in m_clParentPage.m_clDGM)
            {
                // Exact, case-sensitive match of the file name without its extension, e.g.
                // "C:\x\Nord.dg1" matches Description "Nord".
                if (D.Value.Attributes.Description == Path.GetFileNameWithoutExtension(csName)) return true;
            }
            return false;
        }
    }
}
