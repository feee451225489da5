/*
 * A ListView that sorts its rows when a column header of its GridView is clicked. The header click
 * goes through GridViewColumnHeaderClickedHandler, which picks the direction, reads the clicked
 * column's binding path as the property to sort by, and passes both to Sort. Sort replaces the
 * sort of the collection view with that single key. One lastDirection field is shared by every
 * column and by SortByColumn. Each header click therefore flips the previous direction, whichever
 * column was used before.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;

namespace obmeno.WPF
{
    /// <summary>
    /// Interaktionslogik für ListViewSorter.xaml
    /// </summary>
    public partial class ListViewSorter : ListView
    {
        /// <summary>
        /// Standard Constructor
        /// </summary>
        public ListViewSorter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Column Header clicked handler
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void SortableListViewColumnHeaderClicked(object sender, RoutedEventArgs e)
        {
            // OriginalSource is cast with "as", so a click coming from anything other than a
            // GridViewColumnHeader reaches the handler as null and is ignored.
            GridViewColumnHeaderClickedHandler(e.OriginalSource as GridViewColumnHeader);
        }

        /// <summary>
        /// The last <see cref="ListSortDirection"/> used for sorting
        /// </summary>
        private ListSortDirection lastDirection;

        /// <summary>
        /// The new direction is always the opposite of lastDirection. lastDirection starts as
        /// Ascending, its default value 0, so the very first header click sorts descending.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(GridViewColumnHeader clickedHeader)
        {
            if (clickedHeader != null)
            {
                // The padding header is the filler to the right of the last column. It has no
                // column to sort by.
                if (clickedHeader.Role != GridViewColumnHeaderRole.Padding)
                {
                    ListSortDirection direction;
                    switch (lastDirection)
                    {
                        case ListSortDirection.Ascending:
                            direction = ListSortDirection.Descending;
                            break;

                        case ListSortDirection.Descending:
                            direction = ListSortDirection.Ascending;
                            break;

                        default:
                            direction = ListSortDirection.Ascending;
                            break;
                    }

                    // The column must use a Binding as its DisplayMemberBinding. A column without
                    // one fails here with an exception. The path string, for example "Name",
                    // becomes the sort property.
                    string sortBy = ((Binding)clickedHeader.Column.DisplayMemberBinding).Path.Path;
                    Sort(sortBy, direction);
                    lastDirection = direction;
                }
            }
        }

        /// <summary>
        /// Sorts the default view of ItemsSource when one is set, and of Items otherwise. The
        /// property named in SortBy must exist on the row objects.
        /// </summary>
        private void Sort(string SortBy, System.ComponentModel.ListSortDirection Direction)
        {
            ICollectionView dataView;
            if (ItemsSource == null)
            {
                dataView = CollectionViewSource.GetDefaultView(Items);
            }
            else
                dataView = CollectionViewSource.GetDefaultView(ItemsSource);

            // Earlier sort keys are cleared, so the view is sorted by exactly one column.
            dataView.SortDescriptions.Clear();
            SortDescription sd = new SortDescription(SortBy, Direction);
            dataView.SortDescriptions.Add(sd);
            dataView.Refresh();
        }

        /// <summary>
        /// Sorts by the column specified by the zero based column number
        /// </summary>
        /// <param name="Column">The zero based column number</param>
        /// <param name="Direction">The sort direction</param>
        public void SortByColumn(int Column, ListSortDirection Direction)
        {
            // Storing the direction here means the next header click sorts the opposite way.
            lastDirection = Direction;
            // View must be a GridView and Column must be a valid zero-based index; otherwise the
            // cast or the indexer throws.
            var headerClicked = ((GridView)View).Columns[Column];
            string sortBy = ((Binding)(headerClicked.DisplayMemberBinding)).Path.Path;

            Sort(sortBy, Direction);
        }

    }
}
