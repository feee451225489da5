/*
 * One row of the license list. The public constructor fills the program, version, license and
 * validity labels and picks a striped gray background. Header builds a black title row with white
 * text from plain strings, with the program column in bold.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace obmeno.LizenzServer.View.Elements
{
    /// <summary>
    /// Interaktionslogik für LizenzServer_ListViewItem.xaml
    /// </summary>
    public partial class LizenzServer_ListViewItem : ListViewItem
    {
        public LizenzServer_ListViewItem(string _Programm, int _Version,string _Lizenz, DateTime _Valid, bool _straightNumber)
        {
            InitializeComponent();

            // _straightNumber alternates the row shade between dark gray and light gray.
            if (_straightNumber) MyBackground.Background = Brushes.DarkGray;
            else MyBackground.Background = Brushes.LightGray;

            lbl_Programm.Text = _Programm;

            // Some version values are codes: -1 and -2 show translated texts, 0 shows nothing, and
            // any other value shows its digits.
            if (_Version == -1) lbl_Version.Text = Controller.Global_Controller.Translate("ID_Overview_SWPV");
            else if (_Version == -2) lbl_Version.Text = Controller.Global_Controller.Translate("ID_Overview_Demo");
            else if (_Version == 0) lbl_Version.Text = "";
            else lbl_Version.Text = _Version.ToString();

            lbl_Lizenz.Text = _Lizenz;
            // Invariant culture with a fixed pattern keeps day and month two-digit and
            // dot-separated on every system locale.
            lbl_Valid.Text = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:dd.MM.yyyy}", _Valid);
        }
        private LizenzServer_ListViewItem(string _Programm, string _Version, string _Lizenz, string _Valid)
        {
            InitializeComponent();
            lbl_Programm.Text = _Programm;
            lbl_Version.Text = _Version;
            lbl_Lizenz.Text = _Lizenz;
            lbl_Valid.Text = _Valid;
            MyBackground.Background = Brushes.Black;
            lbl_Programm.Foreground =
            lbl_Version.Foreground =
            lbl_Lizenz.Foreground =
            lbl_Valid.Foreground = Brushes.White;
        }
        public static LizenzServer_ListViewItem Header(string _Programm, string _Version, string _Lizenz, string _Valid)
        {
            // The private constructor sets the colors and texts; only the bold weight is added
            // here.
            LizenzServer_ListViewItem lvi = new LizenzServer_ListViewItem(_Programm, _Version, _Lizenz, _Valid);

            lvi.lbl_Programm.FontWeight = FontWeights.Bold;
            return lvi;
        }
    }
}
