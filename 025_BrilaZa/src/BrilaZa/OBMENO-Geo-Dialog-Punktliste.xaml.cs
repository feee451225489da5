/*
 * Shows every point from the stake-out, fix and general point collections in one list so the user
 * can pick one. The constructor fills the list once. Selecting a row stores that point in
 * m_clSelectedPoint, which the caller reads after OK. Clicking a column header sorts the default
 * collection view of the list's items by that column. Repeated clicks on the same header flip the
 * direction, and the arrow template moves to whichever header was clicked last. The logo and
 * Cancel both end the dialog with a false result.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;

using obmeno.PaL;

namespace BrilaZa
{
  /// <summary>
  /// Interaction logic for BrilaZa_Dialog_Punktliste.xaml
  /// </summary>
  public partial class BrilaZa_Dialog_Punktliste : Window
  {
    /// <summary>
    /// Sort target for the column headers. It is never assigned here; Sort uses the default view
    /// of the list's items instead.
    /// </summary>
    private System.Windows.Data.BindingListCollectionView blcv;
    internal BrilaZa_Arbeiten m_clParentPage = null;
    internal CL_obmenoPoint m_clSelectedPoint = null;
    CL_obmenoPointsAndLines m_clPaL = null;
    CL_obmenoFixAndStakeOutPoints m_clFaS = null;
    /// <summary>
    /// These remember the last sorted header and its direction. A second click on the same header
    /// reverses the order, while a click on another header starts ascending.
    /// </summary>
    private GridViewColumnHeader _lastHeaderClicked = null;
    private ListSortDirection _lastDirection = ListSortDirection.Ascending;

    public BrilaZa_Dialog_Punktliste(CL_obmenoPointsAndLines clPaL, CL_obmenoFixAndStakeOutPoints clFaS, BrilaZa_Arbeiten clParentPage)
    {
      this.InitializeComponent();
      this.Translate();
      this.m_clPaL = clPaL;
      this.m_clFaS = clFaS;
      this.m_clParentPage = clParentPage;

      // The window opens at a fixed position near the top-left corner of the screen.
      this.Left = 20;
      this.Top = 20;

      this.Fill_LV_Punktliste();
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      DockPanel topPanel = this.GetTemplateChild("border_top") as DockPanel;
      topPanel.MouseLeftButtonDown += lbl_Kopf_MouseLeftButtonDown;

      Image obmenoImage = this.GetTemplateChild("picOBMENO") as Image;
      obmenoImage.MouseLeftButtonDown += picOBMENO_MouseLeftButtonDown;
    }

    private void Fill_LV_Punktliste()
    {

      // Points are added in the order stake-out, fix, then general points, which is the display
      // order until a header is clicked. No duplicate check is made across the three collections.
      ObservableCollection<CL_obmenoPoint> clPoints = new ObservableCollection<CL_obmenoPoint>();

      foreach (CL_obmenoPoint clPoint in this.m_clFaS.StakeOutPoints.PointEntries.Values)
      {
        clPoints.Add(clPoint);

      }

      foreach (CL_obmenoPoint clPoint in this.m_clFaS.FixPoints.PointEntries.Values)
      {
        clPoints.Add(clPoint);
      }

      foreach (CL_obmenoPoint clPoint in this.m_clPaL.Points.PointEntries.Values)
      {
        clPoints.Add(clPoint);
      }

      // Sort works on the default view of this collection. If ItemsSource were replaced, the new
      // collection would get a fresh, unsorted view.
      this.LV_PunktListe.ItemsSource = clPoints;
    }

    private void btn_Cancel_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = false;
    }

    private void btn_OK_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
    }

    private void LV_PunktListe_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // SelectedItem is null when the selection is cleared, so m_clSelectedPoint can still be null
      // when OK returns true.
      this.m_clSelectedPoint = (CL_obmenoPoint)this.LV_PunktListe.SelectedItem;
    }

    private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      this.DialogResult = false;
      this.Close();
    }
    private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      this.DragMove();
    }

    private void LV_PunktListe_HeaderClick(object sender, RoutedEventArgs e)
    {
      GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;

      if (headerClicked != null)
      {
        // The padding header fills the space to the right of the last column and has no column to
        // sort.
        if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
        {
          ListSortDirection direction;
          // Example: clicking header A sorts ascending, clicking A again sorts descending, and
          // then clicking B sorts B ascending.
          if (headerClicked != this._lastHeaderClicked)
          {
            direction = ListSortDirection.Ascending;
          }
          else
          {
            if (this._lastDirection == ListSortDirection.Ascending)
            {
              direction = ListSortDirection.Descending;
            }
            else
            {
              direction = ListSortDirection.Ascending;
            }
          }

          // The header text is used as the sort property path. Translate changes the headers, so
          // sorting only works while the header text matches a property of CL_obmenoPoint.
          string header = headerClicked.Column.Header as string;
          Sort(header, direction);

          if (direction == ListSortDirection.Ascending)
          {
            headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowUp"] as DataTemplate;
          }
          else
          {
            headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowDown"] as DataTemplate;
          }

          // Remove arrow from previously sorted header
          if (this._lastHeaderClicked != null && this._lastHeaderClicked != headerClicked)
          {
            // Clearing the old header's template removes its arrow, so only the current sort
            // column shows a mark.
            this._lastHeaderClicked.Column.HeaderTemplate = null;
          }

          this._lastHeaderClicked = headerClicked;
          this._lastDirection = direction;
        }
      }
    }

    private void Sort(string sortBy, ListSortDirection direction)
    {
      ICollectionView view = CollectionViewSource.GetDefaultView(this.LV_PunktListe.ItemsSource);
      // Clearing first keeps a single sort key, so earlier column sorts do not act as
      // tie-breakers.
      view.SortDescriptions.Clear();
      SortDescription sort = new SortDescription(sortBy, direction);
      view.SortDescriptions.Add(sort);
      // Refresh reapplies the new sort description to the displayed rows.
      view.Refresh();
    }

    private void Translate()
    {
      //Titel!
      this.Title = "OBMENO-Geo - " + App.Translate("Glossar_Punktliste", "Punktliste");

      // Columns are addressed by position, so their order in the XAML must match these six
      // headers.
      GridView view = this.LV_PunktListe.View as GridView;
      view.Columns[0].Header = App.Translate("Glossar_Punktnummer", "Punktnummer");
      view.Columns[1].Header = App.Translate("Glossar_Code", "Code");
      view.Columns[2].Header = App.Translate("Glossar_Beschreibung", "Beschreibung");
      view.Columns[3].Header = App.Translate("Glossar_R", "R");
      view.Columns[4].Header = App.Translate("Glossar_H", "H");
      view.Columns[5].Header = App.Translate("Glossar_Z", "Z");
    }


  }
}
