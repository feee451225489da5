/*
 * Lets the user pick the Homogenbereich for the upper or lower sidebar field, whichever
 * Global.SelectedGrid refers to. On construction the control in that grid is moved into a preview
 * grid, both lists (recently used and all) are bound to the shared lists in Global, and the
 * matching entry is highlighted. Selecting in either list replaces the preview, and the search box
 * filters the full list by name or feature. OK writes the preview into Global.HbaOben or HbaUnten
 * and the sidebar, while Back restores both fields in default mode; both then show the sidebar
 * again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using OBMENO_LanguageManager;

namespace EvdaVex
{
    public partial class HbaSelection : UserControl
    {
        private Sidebar currentSidebar;
        Sidebar CurrentSidebar { get => currentSidebar; set => currentSidebar = value; }

        public HbaSelection(Sidebar sidebar)
        {
            InitializeComponent();
            Style();
            CurrentSidebar = sidebar;
            // Global.SelectedGrid and Global.HbaZuletztVerwendet must be set before this control
            // is created, since both are read without a null check.
            InitGridCurrentHomogenbereich();
            InitListHbaZuletztVerwendet();
            InitListHbaAlle();
        }
        //##############################################################################
        public void Style()
        {
            try
            {
                ResourceDictionary r1 = new ResourceDictionary();
                // If the dictionary cannot be loaded, a message box shows the exception and the
                // method goes on to set the list styles.
                r1.Source = new System.Uri(@"pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", System.UriKind.RelativeOrAbsolute);
                Resources.MergedDictionaries.Add(r1);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(string.Format("geht nicht\n{0}", ex));
            }

            // Listview-Style:
            var _StyleListView = new System.Windows.Style();
            // Both styles have no setters, but because the Style properties are set directly, an
            // implicit ListView or ListViewItem style from the merged dictionary no longer applies
            // to these two lists.
            _StyleListView.TargetType = typeof(System.Windows.Controls.ListView);

            // Listview-Item-Style:
            var _StyleItem = new System.Windows.Style();
            _StyleItem.TargetType = typeof(System.Windows.Controls.ListViewItem);

            // Style setzen:
            //ListView
            ListHbaZuletztVerwendet.Style = _StyleListView;
            ListHbaAlle.Style = _StyleListView;
            //ListViewItem
            ListHbaZuletztVerwendet.ItemContainerStyle = _StyleItem;
            ListHbaAlle.ItemContainerStyle = _StyleItem;
        }

        //###############################################################################
        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {
            // Wenn auf Zurueckbutton gedrueckt wird, dann wird Selection geschlossen und das Eingabecontrol ohne diese HB-Auswahl erstellt
            gdCurrentHomogenbereich.Children.Clear();
            // The preview was cleared first to detach its control; the control taken out of
            // SelectedGrid goes back there in default mode so the field is not left empty.
            Global.SelectedGrid.Children.Clear();
            Global.SelectedControl.SetHomogenbereichForDefault();
            Global.SelectedGrid.Children.Add(Global.SelectedControl);

            // siehe BtnOk_Click
            CurrentSidebar.gdhbaOben.Children.Clear();
            CurrentSidebar.gdhbaUnten.Children.Clear();
            // Both sidebar fields are rebuilt from Global.HbaOben and HbaUnten in default mode,
            // undoing the clearing of the opposite field done by ListHba_SelectionChanged.
            Global.HbaOben.SetHomogenbereichForDefault();
            Global.HbaUnten.SetHomogenbereichForDefault();
            CurrentSidebar.gdhbaOben.Children.Add(Global.HbaOben);
            CurrentSidebar.gdhbaUnten.Children.Add(Global.HbaUnten);

            // Returns to the sidebar without changing HbaOben, HbaUnten or the recent list.
            Maincontroller.mainControl.gdMainContainer.Children.Clear();
            Maincontroller.mainControl.gdMainContainer.Children.Add(CurrentSidebar);
        }

        #region Design
        private void InitGridCurrentHomogenbereich()
        {
            gdCurrentHomogenbereich.Children.Clear();
            // With an empty SelectedGrid the preview stays empty and nothing is highlighted, so OK
            // then only shows its message.
            if (Global.SelectedGrid.Children.Count > 0)
            {
                Homogenbereich_ansicht hbaActual = (Homogenbereich_ansicht)Global.SelectedGrid.Children[0];
                hbaActual.SetHomogenbereichForAuswahlOrPunktaufnahme();
                // The control is removed from SelectedGrid before being added to the preview, as
                // an element can have only one parent.
                Global.SelectedGrid.Children.Clear();
                gdCurrentHomogenbereich.Children.Add(hbaActual);

                // Entries are matched by Benennung and Path, not by reference; the recently used
                // list is searched first and the full list only when no recent entry matches.
                bool isFound = false;
                foreach (Homogenbereich_ansicht hba in Global.HbaZuletztVerwendet)
                {
                    if (hba.Benennung == hbaActual.Benennung && hba.Path == hbaActual.Path)
                    {
                        ListHbaZuletztVerwendet.SelectedItem = hba;
                        ListHbaZuletztVerwendet.ScrollIntoView(hba);
                        isFound = true;
                        break;
                    }
                }

                if (!isFound)
                {
                    foreach (Homogenbereich_ansicht hba in Global.hba)
                    {
                        if (hba.Benennung == hbaActual.Benennung && hba.Path == hbaActual.Path)
                        {
                            ListHbaAlle.SelectedItem = hba;
                            ListHbaAlle.ScrollIntoView(hba);
                            break;
                        }
                    }
                }
            }
        }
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
            // Bound to Global's List directly; since List<T> raises no change notifications, later
            // changes to it only show after the source is set again.
            ListHbaZuletztVerwendet.ItemsSource = Global.HbaZuletztVerwendet;
        }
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
            ListHbaAlle.ItemsSource = Global.hba;
        }
        #endregion

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            if (gdCurrentHomogenbereich.Children.Count > 0)
            {
                // Homogenbereich definieren
                Homogenbereich_ansicht hbaActual = (Homogenbereich_ansicht)gdCurrentHomogenbereich.Children[0];
                // The preview control is switched back to default mode and detached from the
                // preview before it becomes the field's control.
                hbaActual.SetHomogenbereichForDefault();
                gdCurrentHomogenbereich.Children.Clear();

                // Homogenbereichauswahl schließen, da Homogenbereich ausgewählt wurde
                Global.SelectedGrid.Children.Clear();

                // Danach die ersten beiden Bereichen (oben und unten) mit dem gewählten Homogenbereichen ersetzen.
                // Darauf achten, dass es nicht bereits diesen Homogenbereich unter dem Punkt gibt.
                if (Global.SelectedGrid.Name == "gdhbaOben")
                {
                    // man hat im oberen Feld einen Homogenbereich ausgewählt
                    // jetzt folgt die Prüfung, ob der Pfad nicht identisch mit dem unteren Homogenbereich ist
                    if (Global.HbaUnten.Path != hbaActual.Path || hbaActual.Path == null)
                    {
                        // Standardfall
                        Global.HbaOben = hbaActual;
                    }
                    else
                    {
                        // jetzt müssen die Homogenbereiche getauscht werden, da beide den selben Pfad haben:
                        Global.HbaOben = hbaActual;

                        // untere Homogenbereich wird default und muss einen freien HB finden.
                        Homogenbereich_ansicht hbaUntenTmp = new Homogenbereich_ansicht();
                        // The two fields may not share a Path: when the chosen control's Path is
                        // not null and equals the other field's, for example both "HB1", the other
                        // field gets a fresh control reset by ToDefault. A null Path on the chosen
                        // control never triggers this.
                        hbaUntenTmp.ToDefault();
                        hbaUntenTmp.SetHomogenbereichForDefault();
                        Global.HbaUnten = hbaUntenTmp;
                    }
                }
                else
                {
                    // untere Homogenbereich
                    if (Global.HbaOben.Path != hbaActual.Path || hbaActual.Path == null)
                    {
                        // Standardfall
                        Global.HbaUnten = hbaActual;
                    }
                    else
                    {
                        // jetzt müssen die Homogenbereiche getauscht werden, da beide den selben Pfad haben:
                        Global.HbaUnten = hbaActual;

                        // obere Homogenbereich wird default und muss einen freien HB finden.
                        Homogenbereich_ansicht hbaObenTmp = new Homogenbereich_ansicht();
                        hbaObenTmp.ToDefault();
                        hbaObenTmp.SetHomogenbereichForDefault();
                        Global.HbaOben = hbaObenTmp;

                    }
                }
                // SelectedGrid gets the chosen control, then both sidebar grids are rebuilt from
                // the Global fields, so a field replaced by a fresh default control shows it.
                Global.SelectedGrid.Children.Add(hbaActual);

                // Jetzt noch die Homogenbereichfelder der Sidebar updaten
                CurrentSidebar.gdhbaUnten.Children.Clear();
                CurrentSidebar.gdhbaUnten.Children.Add(Global.HbaUnten);
                CurrentSidebar.gdhbaOben.Children.Clear();
                CurrentSidebar.gdhbaOben.Children.Add(Global.HbaOben);

                // Layer state is updated only after HbaOben and HbaUnten hold their new values.
                Maincontroller.SetCurrentLayer();
                Maincontroller.LayerChanged(new System.EventArgs());

                // Um zu checken, ob der Homogenbereichassistent zuletzt verwendet wurde.
                if (hbaActual.Path != null)
                {
                    Global.InsertHbaZuletztVerwendet(hbaActual);
                }

                // wenn nur ein Homogenbereich ausgewaehlt wird, dann soll der Punktaufnahmebutton deaktiviert werden
                // somit koennen keine Werte in dem gewerkeordner geschrieben werden.
                if (Global.HbaOben.Path == null || Global.HbaUnten.Path == null)
                {
                    // Point capture stays disabled while either field has no Path; a null Path on
                    // the chosen control also keeps it out of the recent list.
                    CurrentSidebar.btnPunktaufnahmeStarten.IsEnabled = false;
                }
                else
                {
                    CurrentSidebar.btnPunktaufnahmeStarten.IsEnabled = true;
                }

                // wieder auf Maincontainer und Sidebar umschalten
                Maincontroller.mainControl.gdMainContainer.Children.Clear();
                Maincontroller.mainControl.gdMainContainer.Children.Add(CurrentSidebar);


            }
            else
            {
                MessageBox.Show("Kein Homogenbereich ausgewählt. Bitte zuerst einen Homogenbereich auswählen!");
            }
        }

        private void ListHba_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Homogenbereich_ansicht hbaLast = null;
            // The previous preview control is kept so it can be restored when the full list's
            // selection becomes null.
            if (gdCurrentHomogenbereich.Children.Count > 0)
            {
                // es existert bereits ein gewählter Homogenbereich
                hbaLast = (Homogenbereich_ansicht)gdCurrentHomogenbereich.Children[0];
            }

            gdCurrentHomogenbereich.Children.Clear();

            ListView senderTmp = (ListView)sender;
            // One handler serves both lists and tells them apart by the sender's name; any name
            // other than "ListHbaAlle" is treated as the recent list.
            if (senderTmp.Name == "ListHbaAlle")
            {
                if (ListHbaAlle.SelectedItem != null)
                {
                    Homogenbereich_ansicht hba = (Homogenbereich_ansicht)ListHbaAlle.SelectedItem;

                    // Man muss jetzt das richtige Feld für den Homogenbereich aussuchen und gleichzeitig den gelisteten Homogenbereich zum leeren.
                    // Relevant ist hierbei, welches Grid ausgewählt wurde: Sidebar Oben = gdHbOben oder Sidebar Unten = gdHbUnten
                    if (Global.SelectedGrid.Name == "gdhbaOben")
                    {
                        // The selected field was already emptied on construction, but the chosen
                        // control may still be hosted in the opposite sidebar field; clearing that
                        // field detaches it so it can be added to the preview.
                        CurrentSidebar.gdhbaUnten.Children.Clear();
                    }
                    else
                    {
                        CurrentSidebar.gdhbaOben.Children.Clear();
                    }
                    hba.SetHomogenbereichForAuswahlOrPunktaufnahme();
                    // If this handler is also attached to the other list, clearing that list's
                    // selection re-enters here with a null selection, which adds nothing because
                    // the preview is already empty.
                    ListHbaZuletztVerwendet.SelectedItem = null;

                    gdCurrentHomogenbereich.Children.Add(hba);
                }
                else
                {
                    // da nix gewählt ist, kann man auch vorher nix vorhandenes verwenden
                    // falls auch nix vorhanden ist, bleibt die Beschriftung stehen
                    if (hbaLast != null)
                    {
                        gdCurrentHomogenbereich.Children.Add(hbaLast);
                    }
                }
            }
            else
            {
                // Unlike the full list, a null selection here leaves the preview empty.
                if (ListHbaZuletztVerwendet.SelectedItem != null)
                {
                    Homogenbereich_ansicht hba = (Homogenbereich_ansicht)ListHbaZuletztVerwendet.SelectedItem;

                    if (Global.SelectedGrid.Name == "gdhbaOben")
                    {
                        CurrentSidebar.gdhbaUnten.Children.Clear();
                    }
                    else
                    {
                        CurrentSidebar.gdhbaOben.Children.Clear();
                    }
                    hba.SetHomogenbereichForAuswahlOrPunktaufnahme();
                    ListHbaAlle.SelectedItem = null;
                    gdCurrentHomogenbereich.Children.Add(hba);
                }
            }
        }

        private void TxtSuche_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (TxtSuche.Text.Length == 0)
            {
                // Placeholder anzeigen:
                LblSuche.Visibility = Visibility.Visible;
                // Rebinds to Global.hba, so a list replaced by SortHbaAlle also shows here.
                ListHbaAlle.ItemsSource = Global.hba; // zeige den aktuellen hba-Listenstand
            }
            else
            {
                // Placeholder ausblenden:
                LblSuche.Visibility = Visibility.Hidden;

                // Matching is a case-insensitive substring test using ToLower with the current
                // culture.
                string suchtext = TxtSuche.Text.ToLower();
                var nachBenennung = Global.hba.Where(x => x.Benennung.ToLower().Contains(suchtext));

                // Durchsuche die Merkmale, ob die den Suchbegriff enthalten
                List<Homogenbereich_ansicht> nachMerkmal = new List<Homogenbereich_ansicht>();
                foreach (Homogenbereich_ansicht hba in Global.hba) {
                    // One matching Feature is enough; break keeps a control from being added once
                    // per matching feature.
                    foreach (EvdaVex.Merkmal merkmal in hba.Merkmale) {
                        if (merkmal.Feature != null && merkmal.Feature.ToLower().Contains(suchtext)) {
                            nachMerkmal.Add(hba);
                            break;
                        }
                    }
                }

                // Beide Collections zusammenfassen
                var treffer = nachBenennung.Union<Homogenbereich_ansicht>(nachMerkmal);

                // Union drops repeated controls and keeps order: name matches first, then controls
                // found only by a feature. Example: with "ton", a control named "Ton 1" comes
                // first and one named "Kies" with the feature "tonig" after it.
                ListHbaAlle.ItemsSource = treffer; // zeige nur die gefilterten Merkmale an
            }
        }

        private void TxtSuche_GotFocus(object sender, RoutedEventArgs e)
        {
            EnterTextByTastatur();
        }

        private void EnterTextByTastatur()
        {
            //EvraRio kompett
            TxtSuche.Text = EvraRio.TastaturKomplett.Eingabe(TxtSuche.Text, "de-DE");
            // Setting Text above raises TextChanged, so the list is already filtered by the
            // entered text; the caret is then placed after it.
            TxtSuche.CaretIndex = TxtSuche.Text.Length;
            // Focus moves to the list so the search box loses it, and the next tap on the box
            // raises GotFocus and opens the keyboard again.
            ListHbaAlle.Focus();
        }
    }
}
