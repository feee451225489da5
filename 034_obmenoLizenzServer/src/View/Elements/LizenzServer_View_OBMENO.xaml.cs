/*
 * Lets the user browse every licence the model holds: a side list shows each key of the licence
 * set, and selecting a key fills the main list with that key's licences. Keys starting with "D"
 * are shown as dongle licences, and keys starting with "R-" also get the demo licences appended.
 * Becoming visible refills the key list and selects the first entry, which fills the licence list
 * through the selection handler. The page can also report Back to its host, collapse or widen the
 * key column, and save the whole licence set to the desktop as XML.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using obmeno.LizenzServer.Model;
using System.Windows.Controls.Primitives;

using OBMENOMessageBoxen;
using aldenor;

namespace obmeno.LizenzServer.View.Elements
{
  /// <summary>
  /// Interaktionslogik für LizenzServer_View_OBMENO.xaml
  /// </summary>
  public partial class LizenzServer_View_OBMENO : UserControl
  {
    /// <summary>
    /// Raised with eAktion.Back from the cancel button; the host window attaches to it only while
    /// this page is showing.
    /// </summary>
    public event EventHandler<Aktion> Event_Aktion;
    /// <summary>
    /// Every model lookup in this page goes through this one interface reference.
    /// </summary>
    private ILizenzServer_Model Model_Instance = Model.LizenzServer_Model.Instance;
    private ImageSource m_ImgMaxi = new BitmapImage(new Uri("/OBMENO-LizenzServer;component/View/Images/arrow-right.png", UriKind.RelativeOrAbsolute));
    private ImageSource m_ImgMini = new BitmapImage(new Uri("/OBMENO-LizenzServer;component/View/Images/arrow-left.png", UriKind.RelativeOrAbsolute));
    /// <summary>
    /// False means the key column is wide (600); each press of btn_SN flips it.
    /// </summary>
    private bool m_bMini = false;


    public LizenzServer_View_OBMENO()
    {
      InitializeComponent();
      this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute) });
      this.UpdateLayout();
    }

    public class LVI_SN
    {
      public string SN { get; set; }

      public LVI_SN(string _SN)
      {
        SN = _SN;
      }
    }

    // ===| EventS |===

    public class Aktion : EventArgs
    {
      private eAktion _Aktion;

      public Aktion(eAktion Aktion)
      {
        _Aktion = Aktion;
      }

      public eAktion Response
      {
        get { return _Aktion; }
      }
    }

    /// <summary>
    /// Back is the only action this page reports.
    /// </summary>
    public enum eAktion { Back }

    // ===| Ereignisse |===

    private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if ((bool)e.NewValue)
      {
        // The keys are refilled each time the page is shown, so the licence list starts with the
        // first key.
        Set_ListView_SN();
      }
    }

    private void lv_SN_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // SelectedValue is null after the key list is cleared or when nothing is selected; the
      // licence list is then left unchanged.
      if ((sender as ListBox).SelectedValue != null)
      {
        string SN = (sender as ListBox).SelectedValue.ToString();
        // The dongle flag comes from the key text alone: "D123" counts as a dongle, "R-123" does
        // not.
        Set_ListView(SN, SN.StartsWith("D"));
      }
    }

    // ===| Allgemein |===

    private void Set_ListView_SN()
    {
      lv_SN.Items.Clear();

      // Keys appear in the dictionary's enumeration order.
      LicenseXML _License = Model_Instance.Get_All_License(false);
      foreach (KeyValuePair<string, License> License in _License.License)
      {
        lv_SN.Items.Add(License.Key);
      }

      // Selecting index 0 raises SelectionChanged, which builds the licence list for that key;
      // with no keys the licence list keeps its old rows.
      if (lv_SN.Items.Count > 0)
        lv_SN.SelectedIndex = 0;
    }

    private void Set_ListView(string SN, bool _bDongle)
    {
      lv_Lizenz.Items.Clear();
      lv_Lizenz.Items.Add(LizenzServer_ListViewItem.Header(
        Controller.Global_Controller.Translate("ID_Overview_Programm"),
        Controller.Global_Controller.Translate("ID_Overview_LizenzVersion"),
        Controller.Global_Controller.Translate("ID_Overview_Lizenz"),
        Controller.Global_Controller.Translate("ID_Overview_LizenzBis")
        ));


      // Only the header remains when the key is empty or has no licence entry.
      if (!string.IsNullOrEmpty(SN))
        if (Model_Instance.GetLicense(SN) != null)
        {
          foreach (Model.LicenseLizenz Item in Model_Instance.GetLicense(SN).Lizenzdaten)
          {
            Set_ListView_Item(Item, _bDongle);
          }

          // Demo licences are added only for keys starting with "R-" that have a licence entry,
          // and they take the same dongle flag as that key.
          if(SN.StartsWith("R-"))
          {
            List<LicenseLizenz> Demo = Model_Instance.GetDemo();
            foreach(LicenseLizenz Item in Demo)
            {
              Set_ListView_Item(Item, _bDongle);
            }
          }
        }
    }

    /// <summary>
    /// Builds rows the same way as the overview page: translated product and contract text, a
    /// dongle prefix when flagged, and LastStart or NextLizenz as the date when the entry has none.
    /// </summary>
    private void Set_ListView_Item(Model.LicenseLizenz Item, bool _bDongle)
    {
      string Produkt = Controller.Global_Controller.Translate("ID_" + Item.ProduktID.Value);
      int Version = Controller.Global_Controller.ParseVersion(Item.PflegeVon, Item.PflegeBis, Item.Version);
      string Lizenz = (!_bDongle) ?
        Controller.Global_Controller.Translate("ID_Overview_" + Item.Vertragsmodell.ToString()) :
        Controller.Global_Controller.Translate("ID_Overview_Dongle") + " " + Controller.Global_Controller.Translate("ID_Overview_" + Item.Vertragsmodell.ToString());

      DateTime LizenzBis;
      if (Item.LizenzBis == null || Item.LizenzBis == DateTime.MinValue)
      {
        DateTime LastStart = Model_Instance.Get_All_License(false).LastStart;
        if (Model_Instance.Get_All_License(false).LastStart == DateTime.MinValue)
          LizenzBis = Model_Instance.Get_All_License(false).NextLizenz;
        else
          LizenzBis = Model_Instance.Get_All_License(false).LastStart;
      }
      else
        DateTime.TryParse(Item.LizenzBis.ToString(), out LizenzBis);

      lv_Lizenz.Items.Add(new LizenzServer_ListViewItem(
        Produkt, Version, Lizenz, LizenzBis, false));
    }

    /// <summary>
    /// Only reports Back; the host decides where to navigate.
    /// </summary>
    private void btn_Cancel_Click(object sender, RoutedEventArgs e)
    {
      Event(eAktion.Back);
    }

    private void btn_SN_Click(object sender, RoutedEventArgs e)
    {
      m_bMini = !m_bMini;
      // Collapsed means 200 wide with the arrow-right image; expanded means 600 wide with the
      // arrow-left image.
      Width_SN.Width = (m_bMini) ? new GridLength(200.0) : new GridLength(600.0);
      img_SN.Source =  (m_bMini) ? m_ImgMaxi : m_ImgMini;
    }

    // ===| Methoden |===

    internal void Event(eAktion _eAktion)
    {
      // Raising is skipped when no handler is attached, as when the host has detached on leaving
      // this page.
      if (Event_Aktion != null)
        Event_Aktion(this, new Aktion(_eAktion));
    }

    /// <summary>
    /// Writes the stored licence set to the desktop as unencrypted XML. The name joins the computer
    /// ID, the dongle ID and a second-resolution timestamp, for example
    /// "OBMENO-Lizenz_&lt;computer&gt;_&lt;dongle&gt;_2024-01-31_14-05-09.xml". Two saves within
    /// the same second use the same name.
    /// </summary>
    private void btn_Save_Click(object sender, RoutedEventArgs e)
    {
      LicenseXML _License = Model_Instance.Get_All_License(false);
      string PathSaveFile = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
        "OBMENO-Lizenz_" + Model_Instance.Get_Rechner_ID_New() + "_" +
        Model_Instance.Get_Dongle_ID() + "_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".xml");
      // The whole licence set is written, not only the licences of the selected key.
      _License.Save_unverschlüsselt(PathSaveFile);
    }
  }
}
