/*
 * Builds a selection screen that shows the recently used and all available Homogenbereich views as
 * two-column rows in two ListViews, lets the user pick one by clicking, and writes the pick into
 * the upper or lower slot of the sidebar. The constructor takes the view currently shown in
 * Global.SelectedGrid, builds both lists from Global.HbaZuletztVerwendet and Global.hba,
 * highlights the matching entry and subscribes to a static Maincontroller click event. The same
 * view objects move between the sidebar grids, the selected grid and the row grids, so each path
 * clears the old parent's Children before adding them elsewhere. The OK and back buttons both
 * unsubscribe the handler, put the sidebar back into the main container and raise the close event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using VectorDraw.Geometry;

using OBMENO_LanguageManager;

namespace EvdaVex
{
    /// <summary>
    /// Interaktionslogik für HbaSelectionImages.xaml
    /// </summary>

    public partial class HbaSelectionImages : UserControl
    {
        /// <summary>
        /// OBMENO-Spracheinstellungen
        /// </summary>
        public ObmenoLanguageManager LanguageManager { get; set; }

        Sidebar currentSidebar;
        /// <summary>
        /// Sidebar passed to the constructor; its gdhbaOben and gdhbaUnten grids are emptied while
        /// this screen is open and refilled by the OK and back handlers.
        /// </summary>
        private Sidebar CurrentSidebar
        {
            get { return currentSidebar; }
            set { currentSidebar = value; }
        }

        Homogenbereich_ansicht currentHomogenbereichAnsicht;
        /// <summary>
        /// The entry treated as selected: it starts as a default view, is taken from
        /// Global.SelectedGrid if that grid holds a child, is replaced by ListHba_HbaClicked and is
        /// stored into HbaOben or HbaUnten by BtnOk_Click.
        /// </summary>
        private Homogenbereich_ansicht CurrentHomogenbereichAnsicht
        {
            get { return currentHomogenbereichAnsicht; }
            set { currentHomogenbereichAnsicht = value; }
        }

        #region Konstruktor
        /// <summary>
        /// Konstruktor versorgt alle Controls mit Bildern von Homogenbereichen.
        /// </summary>
        public HbaSelectionImages(Sidebar sidebar)
        {
            // Must run first so that the named controls used by Style and the list builders exist.
            InitializeComponent();

            LanguageManager = ObmenoLanguageManager.Initialize(this);

            Style();

            CurrentSidebar = sidebar;

            // A fresh default view is used when the selected grid is empty; the cast below assumes
            // that the first child there is a Homogenbereich_ansicht.
            CurrentHomogenbereichAnsicht = new Homogenbereich_ansicht();
            CurrentHomogenbereichAnsicht.ToDefault();

            if (Global.SelectedGrid.Children.Count > 0)
            {
                CurrentHomogenbereichAnsicht = (Homogenbereich_ansicht)Global.SelectedGrid.Children[0];
                CurrentHomogenbereichAnsicht.SetHomogenbereichForAuswahlImages();
            }

            // A WPF element can have only one parent, so the views are detached from the selected
            // grid and the sidebar grids before the list builders place them into row grids.
            Global.SelectedGrid.Children.Clear();
            CurrentSidebar.gdhbaOben.Children.Clear();
            CurrentSidebar.gdhbaUnten.Children.Clear();

            // The lists are built before InitGridCurrentHomogenbereich, because that method walks
            // their items to highlight the current entry.
            InitListHbaZuletztVerwendet();
            InitListHbaAlle();
            InitGridCurrentHomogenbereich();
            // The event is static on Maincontroller, so this subscription keeps the control
            // referenced and its handler active until BtnOk_Click or BtnBack_Click removes it.
            Maincontroller.HbaSelectionImagesHomogenbereichClickedEvent += ListHba_HbaClicked;

            Maincontroller.OpenHbaSelectionImages(new EventArgs());
        }
        #endregion

        /// <summary>
        /// Styling
        /// </summary>
        #region public void Style()
        public void Style()
        {   // Quelle: Adjusting the Selection Color of an Inactive ListViewItem  
            // similer to http://blogs.msdn.com/b/llobo/archive/2006/08/01/maintaining-selection-on-a-wpf-treeview-when-it-loses-focus.aspx
            // Anpassung der Auswahlfarbe eines nicht aktiven ListViewItem.
            // Die Nachfolgenden Zeilen definieren den Style

            try
            {   // Template ausgelagert
                // Einbinden der gewünschten ResourceDictionary        
                var uri = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
                // If loading the merged dictionary fails, the exception is shown in a message box
                // and styling continues without it.
                this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = uri });
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("geht nicht\n{0}", ex));
            }


            // Assigning an explicit, empty Style keeps any implicit ListView style from the
            // resources from applying to both lists.
            var listStyle = new Style();            // ListView
            listStyle.TargetType = typeof(ListView);
            ListHbaZuletztVerwendet.Style = listStyle;
            ListHbaAlle.Style = listStyle;

            // Item containers get a transparent background, cannot take focus and use a template
            // that is only a ContentPresenter, so no built-in selection or hover chrome is drawn;
            // the selected entry is shown instead through the orange background that is set in
            // code.
            var listItemStyle = new Style();        // ListViewItem
            listItemStyle.TargetType = typeof(ListViewItem);
            
            Setter setter = new Setter(Control.BackgroundProperty, Brushes.Transparent);
            listItemStyle.Setters.Add(setter);

            setter = new Setter(UIElement.FocusableProperty, false);
            listItemStyle.Setters.Add(setter);

            var template = new ControlTemplate();
            template.TargetType = typeof(ListViewItem);
            template.VisualTree = new FrameworkElementFactory(typeof(ContentPresenter));

            setter = new Setter(Control.TemplateProperty, template);
            listItemStyle.Setters.Add(setter);

            ListHbaZuletztVerwendet.ItemContainerStyle = listItemStyle;
            ListHbaAlle.ItemContainerStyle = listItemStyle; 
          
        }
        #endregion

        #region public void Button BtnBack_Click(object sender, RoutedEventArgs e)
        /// <summary>
        /// Leaves the screen without taking over a new pick: the row grids and lists are emptied,
        /// the previously shown control returns to the selected grid, and the sidebar gets its
        /// existing upper and lower views back in default display.
        /// </summary>
        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {   // back
            // alle Grids und Childrens leeren
            for (int i = 0; i < ListHbaZuletztVerwendet.Items.Count; i++)
            {
                // Views are detached from their row grids first so they can be added to the
                // selected grid and the sidebar below.
                Grid tempGrid = (Grid)ListHbaZuletztVerwendet.Items[i];
                tempGrid.Children.Clear();
            }

            for (int i = 0; i < ListHbaAlle.Items.Count; i++)
            {
                Grid tempGrid = (Grid)ListHbaAlle.Items[i];
                tempGrid.Children.Clear();
            }

            // Items von ListBoxes leeren
            ListHbaZuletztVerwendet.Items.Clear();
            ListHbaAlle.Items.Clear();

            Global.SelectedGrid.Children.Clear();
            Global.SelectedControl.SetHomogenbereichForDefault();
            Global.SelectedGrid.Children.Add(Global.SelectedControl);

            CurrentSidebar.gdhbaOben.Children.Clear();
            CurrentSidebar.gdhbaUnten.Children.Clear();

            Global.HbaOben.SetHomogenbereichForDefault();
            Global.HbaUnten.SetHomogenbereichForDefault();

            CurrentSidebar.gdhbaOben.Children.Add(Global.HbaOben);
            CurrentSidebar.gdhbaUnten.Children.Add(Global.HbaUnten);

            // The sidebar replaces this screen in the main container.
            Maincontroller.mainControl.gdMainContainer.Children.Clear();
            Maincontroller.mainControl.gdMainContainer.Children.Add(CurrentSidebar);

            // Unsubscribing before the close event is raised stops later clicks on the static
            // event from reaching a control that is no longer shown.
            Maincontroller.HbaSelectionImagesHomogenbereichClickedEvent -= ListHba_HbaClicked;

            Maincontroller.CloseHbaSelectionImages(new EventArgs());
        }

        #endregion
        /// <summary>
        /// Colours the entry that equals CurrentHomogenbereichAnsicht in both Benennung and Path
        /// orange, scrolls its row into view and paints every other entry WhiteSmoke. The trigger
        /// flag limits the highlight to the first match; the recently used list is searched first,
        /// so a match there wins and the same entry in the full list stays WhiteSmoke.
        /// </summary>
        private void InitGridCurrentHomogenbereich()
        {
            bool trigger = false;
            foreach (Grid tempGrid in ListHbaZuletztVerwendet.Items)
            {
                foreach (Homogenbereich_ansicht tempHomogenbereichAnsicht in tempGrid.Children)
                {
                    if (!trigger && tempHomogenbereichAnsicht.Benennung == CurrentHomogenbereichAnsicht.Benennung && tempHomogenbereichAnsicht.Path == CurrentHomogenbereichAnsicht.Path)
                    {
                        tempHomogenbereichAnsicht.gdHomogenbereich_ansicht.Background = Brushes.Orange;
                        ListHbaZuletztVerwendet.ScrollIntoView(tempGrid);
                        trigger = true;
                    }
                    else
                    {
                        tempHomogenbereichAnsicht.gdHomogenbereich_ansicht.Background = Brushes.WhiteSmoke;
                    }
                }
            }
            foreach (Grid tempGrid in ListHbaAlle.Items)
            {
                foreach (Homogenbereich_ansicht tempHomogenbereichAnsicht in tempGrid.Children)
                {
                    if (!trigger && tempHomogenbereichAnsicht.Benennung == CurrentHomogenbereichAnsicht.Benennung && tempHomogenbereichAnsicht.Path == CurrentHomogenbereichAnsicht.Path)
                    {
                        tempHomogenbereichAnsicht.gdHomogenbereich_ansicht.Background = Brushes.Orange;
                        ListHbaAlle.ScrollIntoView(tempGrid);
                        trigger = true;
                    }
                    else
                    {
                        tempHomogenbereichAnsicht.gdHomogenbereich_ansicht.Background = Brushes.WhiteSmoke;
                    }
                }
            }
        }

        /// <summary>
        /// Shows either the list or the empty label, then rebuilds the rows from
        /// Global.HbaZuletztVerwendet with two entries per row. For example, 5 entries give rows
        /// with indices (0,1), (2,3) and (4), so there are 3 Grids, and the last one has only its
        /// left column filled.
        /// </summary>
        private void InitListHbaZuletztVerwendet()
        {
            if (Global.HbaZuletztVerwendet.Count > 0)
            {
                LblNoHbaZuletztVerwendet.Visibility = Visibility.Collapsed;
                ListHbaZuletztVerwendet.Visibility = Visibility.Visible;
            }
            else
            {
                ListHbaZuletztVerwendet.Visibility = Visibility.Collapsed;
                LblNoHbaZuletztVerwendet.Visibility = Visibility.Visible;
            }

            // Old row grids release their children before the items are cleared, so the same view
            // objects can be added to the new rows.
            for (int i = 0; i < ListHbaZuletztVerwendet.Items.Count; i++)
            {
                Grid tempGridAlle = (Grid)ListHbaZuletztVerwendet.Items[i];
                tempGridAlle.Children.Clear();
            }

            ListHbaZuletztVerwendet.Items.Clear();
            for (int i = 0; i < Global.HbaZuletztVerwendet.Count; i += 2)
            {
                Grid tempGrid = new Grid();
                tempGrid.Name = "tempGridZuletztVerwendet_" + i.ToString();

                // Two fixed columns of 300 units each give every row a width of 600 units.
                ColumnDefinition colDef1 = new ColumnDefinition();
                colDef1.Width = new GridLength(300);
                tempGrid.ColumnDefinitions.Add(colDef1);


                ColumnDefinition colDef2 = new ColumnDefinition();
                colDef2.Width = new GridLength(300);
                tempGrid.ColumnDefinitions.Add(colDef2);

                tempGrid.RowDefinitions.Add(new RowDefinition());

                Homogenbereich_ansicht tempHbaAnsicht = Global.HbaZuletztVerwendet[i];
                // Margins 2,1,1,1 and 1,1,2,1 leave 2 units on the outer sides of the pair and 1
                // unit on each inner side, which adds up to a 2-unit gap between the two cards.
                tempHbaAnsicht.Margin = new Thickness(2, 1, 1, 1);
                tempHbaAnsicht.SetHomogenbereichForAuswahlImages();

                // Grid places a child whose row index exceeds its row count in the last row, so
                // with one RowDefinition both entries end up in row 0.
                Grid.SetRow(tempHbaAnsicht, i);
                Grid.SetColumn(tempHbaAnsicht, 0);
                tempGrid.Children.Add(tempHbaAnsicht);

                // Handles an odd count: the last entry gets a row with only column 0.
                if (i + 1 < Global.HbaZuletztVerwendet.Count)
                {
                    Homogenbereich_ansicht tempHbaAnsicht2 = Global.HbaZuletztVerwendet[i + 1];
                    tempHbaAnsicht2.Margin = new Thickness(1, 1, 2, 1);
                    tempHbaAnsicht2.SetHomogenbereichForAuswahlImages();

                    Grid.SetRow(tempHbaAnsicht2, i);
                    Grid.SetColumn(tempHbaAnsicht2, 1);
                    tempGrid.Children.Add(tempHbaAnsicht2);
                }

                //ganzes Grid kommt jetzt als Zeile in ListView
                ListHbaZuletztVerwendet.Items.Add(tempGrid);
            }
        }

        /// <summary>
        /// Uses the same layout as InitListHbaZuletztVerwendet, but builds from Global.hba; the
        /// search handler also calls it to restore the full list when the search text becomes
        /// empty.
        /// </summary>
        private void InitListHbaAlle()
        {
            if (Global.hba.Count > 0)
            {
                LblNoHbaAlle.Visibility = Visibility.Collapsed;
                ListHbaAlle.Visibility = Visibility.Visible;
            }
            else
            {
                ListHbaAlle.Visibility = Visibility.Collapsed;
                LblNoHbaAlle.Visibility = Visibility.Visible;
            }
            for (int i = 0; i < ListHbaAlle.Items.Count; i++)
            {
                Grid tempGridAlle = (Grid)ListHbaAlle.Items[i];
                tempGridAlle.Children.Clear();
            }

            ListHbaAlle.Items.Clear();
            for (int i = 0; i < Global.hba.Count; i += 2)
            {
                Grid tempGrid = new Grid();
                tempGrid.Name = "tempGridAlle_" + i.ToString();

                ColumnDefinition colDef1 = new ColumnDefinition();
                colDef1.Width = new GridLength(300);
                tempGrid.ColumnDefinitions.Add(colDef1);

                ColumnDefinition colDef2 = new ColumnDefinition();
                colDef2.Width = new GridLength(300);
                tempGrid.ColumnDefinitions.Add(colDef2);

                tempGrid.RowDefinitions.Add(new RowDefinition());

                Homogenbereich_ansicht tempHbaAnsicht = Global.hba[i];
                tempHbaAnsicht.Margin = new Thickness(2, 1, 1, 1);
                tempHbaAnsicht.SetHomogenbereichForAuswahlImages();

                Grid.SetRow(tempHbaAnsicht, i);
                Grid.SetColumn(tempHbaAnsicht, 0);
                tempGrid.Children.Add(tempHbaAnsicht);

                if (i + 1 < Global.hba.Count)
                {
                    Homogenbereich_ansicht tempHbaAnsicht2 = Global.hba[i + 1];
                    tempHbaAnsicht2.Margin = new Thickness(1, 1, 2, 1);
                    tempHbaAnsicht2.SetHomogenbereichForAuswahlImages();

                    Grid.SetRow(tempHbaAnsicht2, i);
                    Grid.SetColumn(tempHbaAnsicht2, 1);
                    tempGrid.Children.Add(tempHbaAnsicht2);
                }

                //ganzes Grid kommt jetzt als Zeile in ListView
                ListHbaAlle.Items.Add(tempGrid);
            }
        }

        /// <summary>
        /// Commits the pick: the views are detached from the row grids,
        /// CurrentHomogenbereichAnsicht is switched to default display and stored in the slot of
        /// the grid being edited, and the sidebar is refilled from Global.HbaOben and
        /// Global.HbaUnten.
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            Global.SelectedGrid.Children.Clear();
            foreach (Grid tempGrid in ListHbaZuletztVerwendet.Items)
            {
                tempGrid.Children.Clear();
            }
            foreach (Grid tempGrid in ListHbaAlle.Items)
            {
                tempGrid.Children.Clear();
            }

            CurrentHomogenbereichAnsicht.SetHomogenbereichForDefault();

            // When the upper slot is being edited and the lower slot already has the same non-null
            // Path, the lower slot is reset to a new default view. For example, Unten with Path
            // "a" and a pick with Path "a" make Oben the pick and Unten a default; a pick with a
            // null Path is stored without touching Unten.
            if (Global.SelectedGrid.Name == "gdhbaOben")
            {
                if (Global.HbaUnten.Path != CurrentHomogenbereichAnsicht.Path || CurrentHomogenbereichAnsicht.Path == null)
                    Global.HbaOben = CurrentHomogenbereichAnsicht;
                else
                {
                    Global.HbaOben = CurrentHomogenbereichAnsicht;
                    Homogenbereich_ansicht tempHbaDefault = new Homogenbereich_ansicht();
                    tempHbaDefault.ToDefault();
                    tempHbaDefault.SetHomogenbereichForDefault();
                    Global.HbaUnten = tempHbaDefault;
                }
            }
            else
            {
                // Any grid whose Name is not gdhbaOben is treated as the lower slot, and the same
                // duplicate rule applies in mirror form.
                if (Global.HbaOben.Path != CurrentHomogenbereichAnsicht.Path || CurrentHomogenbereichAnsicht.Path == null)
                    Global.HbaUnten = CurrentHomogenbereichAnsicht;
                else
                {
                    Global.HbaUnten = CurrentHomogenbereichAnsicht;
                    Homogenbereich_ansicht tempHbaDefault = new Homogenbereich_ansicht();
                    tempHbaDefault.ToDefault();
                    tempHbaDefault.SetHomogenbereichForDefault();
                    Global.HbaOben = tempHbaDefault;
                }
            }

            // The pick goes into the selected grid, which was emptied at the start of this method.
            Global.SelectedGrid.Children.Add(CurrentHomogenbereichAnsicht);

            CurrentSidebar.gdhbaUnten.Children.Clear();
            CurrentSidebar.gdhbaUnten.Children.Add(Global.HbaUnten);

            CurrentSidebar.gdhbaOben.Children.Clear();
            CurrentSidebar.gdhbaOben.Children.Add(Global.HbaOben);

            // The layer is updated only after both slots hold their final views.
            Maincontroller.SetCurrentLayer();
            Maincontroller.LayerChanged(new EventArgs());

            // Only an entry with a Path is loaded again from its XML file and inserted into the
            // recently used list.
            if (CurrentHomogenbereichAnsicht.Path != null)
            {
                // Neuer Homogenbereich wird an Homogenbereiche übergeben.
                Homogenbereich_ansicht newHmb = Method.LoadXML(CurrentHomogenbereichAnsicht.Path);

                // Homogenbereich wird Global.HbaZuletztVerwendet hinzugefügt.
                Global.InsertHbaZuletztVerwendet(newHmb);
            }

            // btnPunktaufnahmeStarten is enabled only when both slots have a non-null Path.
            if (Global.HbaOben.Path == null || Global.HbaUnten.Path == null)
                CurrentSidebar.btnPunktaufnahmeStarten.IsEnabled = false;
            else
                CurrentSidebar.btnPunktaufnahmeStarten.IsEnabled = true;

            Maincontroller.mainControl.gdMainContainer.Children.Clear();
            Maincontroller.mainControl.gdMainContainer.Children.Add(CurrentSidebar);

            // ListHba_HbaClicked wird vom Event unsubscribed..
            Maincontroller.HbaSelectionImagesHomogenbereichClickedEvent -= ListHba_HbaClicked;

            // Es wird ein Event geworfen, welches im MainControl hoert.
            Maincontroller.CloseHbaSelectionImages(new EventArgs());
        }

        /// <summary>
        /// Filters Global.hba without regard to case: an entry matches when its Benennung contains
        /// the text or, failing that, when any non-null Merkmal Feature does, and matches keep the
        /// order of Global.hba. An empty box restores the full list and shows the placeholder
        /// label. Only the full list is rebuilt; the recently used list stays as it is.
        /// </summary>
        private void TxtSuche_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (TxtSuche.Text.Length == 0)
            {
                LblSuche.Visibility = Visibility.Visible;
                InitListHbaAlle();
            }
            else
            {
                LblSuche.Visibility = Visibility.Hidden;
                string text = TxtSuche.Text.ToLower();
                List<Homogenbereich_ansicht> matchesHomogenbereich_ansicht = new List<Homogenbereich_ansicht>();
                foreach (Homogenbereich_ansicht tempHomogenbereich_ansicht in Global.hba)
                {
                    // endContain keeps an entry already matched by Benennung from being added
                    // again through its features, and the break stops at the first matching
                    // feature.
                    bool endContain = false;
                    if (tempHomogenbereich_ansicht.Benennung.ToLower().Contains(text))
                    {
                        matchesHomogenbereich_ansicht.Add(tempHomogenbereich_ansicht);
                        endContain = true;
                    }
                    if (!endContain)
                    {
                        foreach (Merkmal tempMerkmal in tempHomogenbereich_ansicht.Merkmale)
                        {
                            if (tempMerkmal.Feature != null && tempMerkmal.Feature.ToLower().Contains(text))
                            {
                                matchesHomogenbereich_ansicht.Add(tempHomogenbereich_ansicht);
                                break;
                            }
                        }
                    }
                }

                for (int i = 0; i < ListHbaAlle.Items.Count; i++)
                {
                    Grid tempGridAlle = (Grid)ListHbaAlle.Items[i];
                    tempGridAlle.Children.Clear();
                }

                ListHbaAlle.Items.Clear();
                for (int i = 0; i < matchesHomogenbereich_ansicht.Count; i += 2)
                {
                    // Rows are built as in InitListHbaAlle, except that these row grids get no
                    // Name.
                    Grid tempGrid = new Grid();

                    ColumnDefinition colDef1 = new ColumnDefinition();
                    colDef1.Width = new GridLength(300);
                    tempGrid.ColumnDefinitions.Add(colDef1);

                    ColumnDefinition colDef2 = new ColumnDefinition();
                    colDef2.Width = new GridLength(300);
                    tempGrid.ColumnDefinitions.Add(colDef2);

                    tempGrid.RowDefinitions.Add(new RowDefinition());

                    Homogenbereich_ansicht tempHbaAnsicht = matchesHomogenbereich_ansicht[i];
                    tempHbaAnsicht.Margin = new Thickness(2, 1, 1, 1);
                    tempHbaAnsicht.SetHomogenbereichForAuswahlImages();

                    Grid.SetRow(tempHbaAnsicht, i);
                    Grid.SetColumn(tempHbaAnsicht, 0);
                    tempGrid.Children.Add(tempHbaAnsicht);

                    if (i + 1 < matchesHomogenbereich_ansicht.Count)
                    {
                        Homogenbereich_ansicht tempHbaAnsicht2 = matchesHomogenbereich_ansicht[i + 1];
                        tempHbaAnsicht2.Margin = new Thickness(1, 1, 2, 1);
                        tempHbaAnsicht2.SetHomogenbereichForAuswahlImages();

                        Grid.SetRow(tempHbaAnsicht2, i);
                        Grid.SetColumn(tempHbaAnsicht2, 1);
                        tempGrid.Children.Add(tempHbaAnsicht2);
                    }

                    //ganzes Grid kommt jetzt als Zeile in ListView
                    ListHbaAlle.Items.Add(tempGrid);
                }
            }
        }

        /// <summary>
        /// Replaces the search text with the result of the keyboard input call, which starts from
        /// the current text and gets the "de-DE" argument; assigning Text raises
        /// TxtSuche_TextChanged. Moving the focus to ListHbaAlle lets the next focus on the search
        /// box open the input again.
        /// </summary>
        private void EnterTextByTastatur()
        {
            TxtSuche.Text = EvraRio.TastaturKomplett.Eingabe(TxtSuche.Text, "de-DE");
            TxtSuche.CaretIndex = TxtSuche.Text.Length;
            ListHbaAlle.Focus();
        }
        private void TxtSuche_GotFocus(object sender, RoutedEventArgs e)
        {
            EnterTextByTastatur();
        }

        /// <summary>
        /// Handles the static click event. The sender must be a Button, and the view and ListView
        /// that contain it are found with Method.FindParent. Only an entry in the clicked ListView
        /// that is equal in Benennung and Path becomes CurrentHomogenbereichAnsicht and turns
        /// orange; the first such match wins, and every other entry in both lists turns WhiteSmoke.
        /// If nothing matches, the previous pick stays current but loses its highlight.
        /// </summary>
        public void ListHba_HbaClicked(object sender, EventArgs e)
        {
            Button tempButton = (Button)sender;
            Homogenbereich_ansicht tempHomogenbereichAnsicht = Method.FindParent<Homogenbereich_ansicht>(tempButton);
            ListView tempListView = Method.FindParent<ListView>(tempButton);
            bool foundHmb = false;


            // The ListView Name check keeps an entry that appears in both lists from being
            // selected in the list that was not clicked.
            foreach (Grid tempGrid in ListHbaZuletztVerwendet.Items)
            {
                foreach (Homogenbereich_ansicht tempHbaAnsicht in tempGrid.Children)
                {
                    //im CurrentHomogenbereichAnsicht wird sich der komplette Homogenbereich gemerkt, welcher dann da angezeigt wird
                    if (!foundHmb && tempListView.Name == "ListHbaZuletztVerwendet" && tempHomogenbereichAnsicht.Benennung == tempHbaAnsicht.Benennung && tempHomogenbereichAnsicht.Path == tempHbaAnsicht.Path)
                    {
                        tempHbaAnsicht.gdHomogenbereich_ansicht.Background = Brushes.Orange;
                        CurrentHomogenbereichAnsicht = tempHbaAnsicht;
                        foundHmb = true;
                    }
                    else
                    {
                        tempHbaAnsicht.gdHomogenbereich_ansicht.Background = Brushes.WhiteSmoke;
                    }
                }
            }

            foreach (Grid tempGrid in ListHbaAlle.Items)
            {
                foreach (Homogenbereich_ansicht tempHbaAnsicht in tempGrid.Children)
                {
                    if (!foundHmb && tempListView.Name == "ListHbaAlle" && tempHomogenbereichAnsicht.Benennung == tempHbaAnsicht.Benennung && tempHomogenbereichAnsicht.Path == tempHbaAnsicht.Path)
                    {
                        tempHbaAnsicht.gdHomogenbereich_ansicht.Background = Brushes.Orange;
                        CurrentHomogenbereichAnsicht = tempHbaAnsicht;
                        foundHmb = true;
                    }
                    else
                    {
                        tempHbaAnsicht.gdHomogenbereich_ansicht.Background = Brushes.WhiteSmoke;
                    }
                }
            }
        }
    }
}
