/*
 * Shows the licences that apply to this machine in one list: a translated header row, then the
 * dongle's licences, the computer's licences and any demo licences, all read from the shared
 * licence model singleton. Update asks the model for a refresh first and shows an info message box
 * when that refresh reports failure, then rebuilds the list anyway. Becoming visible rebuilds the
 * list without that request. Each row's product name and contract text come from translation keys
 * built from the licence data, with a fallback date when a licence has no end date.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using obmeno.LizenzServer.Model;

namespace obmeno.LizenzServer.View.Elements
{
  /// <summary>
  /// Interaktionslogik für LizenzServer_View_LizenzOverview.xaml
  /// </summary>
  public partial class LizenzServer_LizenzOverview : UserControl
  {
    public LizenzServer_LizenzOverview()
    {
      InitializeComponent();
      // Merges the shared style template from the OBMENO-WPF assembly so the control's styles
      // resolve at run time.
      this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute) });
      this.UpdateLayout();
    }

    public void Update()
    {
      bool bUpdate = false;
      // Passes true to ask for a refresh; the code treats bUpdate still being false after the call
      // as a failed update and shows the message below.
      Model.LizenzServer_Model.Instance.Get_All_License(true, ref bUpdate);
      if (!bUpdate)
      {
        using (OBMENOMessageBoxen.ObmenoMessageBox Meldung = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Info,
          OBMENOMessageBoxen.ButLayout.Ok, Controller.Global_Controller.Translate("ID_Overview_UpdateFehler"), 0, 0,
          Controller.Global_Controller.m_cl_aldenorLanguageSettings.AktLanguage.ToString()))
        {
          Meldung.ShowDialog();
        }
      }
      // Runs even after a failed update, so the list shows whatever data the model holds.
      Set_ListView();
    }

    internal void Set_ListView()
    {
      // Clearing and then re-adding the header keeps the header as the first item on every
      // rebuild.
      lv_Lizenz.Items.Clear();
      lv_Lizenz.Items.Add(LizenzServer_ListViewItem.Header(
        Controller.Global_Controller.Translate("ID_Overview_Programm"),
        Controller.Global_Controller.Translate("ID_Overview_LizenzVersion"),
        Controller.Global_Controller.Translate("ID_Overview_Lizenz"),
        Controller.Global_Controller.Translate("ID_Overview_LizenzBis")
        ));

      // Called with false, unlike Update, which passes true; its return value is not used here.
      Model.LizenzServer_Model.Instance.Get_All_License(false);

      obmeno.Util.Logger.writeToLogFile("Get Dongle");
      string Dongle = Model.LizenzServer_Model.Instance.Get_Dongle_ID();
      obmeno.Util.Logger.writeToLogFile("Got Dongle");

      // Dongle rows come first and get the dongle prefix in their licence column; an empty dongle
      // ID or a missing licence entry adds no rows.
      if (!string.IsNullOrEmpty(Dongle))
        if (Model.LizenzServer_Model.Instance.GetLicense(Dongle) != null)
        {
          foreach (Model.LicenseLizenz Item in Model.LizenzServer_Model.Instance.GetLicense(Dongle).Lizenzdaten)
          {
            Set_ListView_Item(Item, true);
          }
        }

      // Computer licences follow, looked up by the computer ID; an empty ID or a missing entry
      // adds nothing.
      string SN = Model.LizenzServer_Model.Instance.Get_Rechner_ID_New();
      if (!string.IsNullOrEmpty(SN))
      {
        Model.License _License = Model.LizenzServer_Model.Instance.GetLicense(SN);
        if (_License != null)
        {
          foreach (Model.LicenseLizenz Item in _License.Lizenzdaten)
          {
            Set_ListView_Item(Item, false);
          }
        }
      }

      // Demo licences are appended last and marked as non-dongle; a null list adds nothing.
      List<Model.LicenseLizenz> Demo = Model.LizenzServer_Model.Instance.GetDemo();
      if(Demo != null)
      {
        foreach(Model.LicenseLizenz lic in Demo)
        {
          Set_ListView_Item(lic, false);
        }
      }
    }

    /// <summary>
    /// Turns one licence entry into a row: the product name is translated from "ID_" plus the
    /// product ID, and the contract text from "ID_Overview_" plus the contract model, so a dongle
    /// row reads as the translated dongle label, a space, then that contract text.
    /// </summary>
    private void Set_ListView_Item(Model.LicenseLizenz Item, bool _bDongle)
    {
      string Produkt = Controller.Global_Controller.Translate("ID_" + Item.ProduktID.Value);
      int Version = Controller.Global_Controller.ParseVersion(Item.PflegeVon, Item.PflegeBis, Item.Version);
      string Lizenz = (!_bDongle) ?
        Controller.Global_Controller.Translate("ID_Overview_" + Item.Vertragsmodell.ToString()) :
        Controller.Global_Controller.Translate("ID_Overview_Dongle") + " " + Controller.Global_Controller.Translate("ID_Overview_" + Item.Vertragsmodell.ToString());
      DateTime LizenzBis;
      // With no end date (null or DateTime.MinValue) the row shows the licence set's LastStart, or
      // NextLizenz when LastStart is itself MinValue.
      if (Item.LizenzBis == null || Item.LizenzBis == DateTime.MinValue)
      {
        DateTime LastStart = Model.LizenzServer_Model.Instance.Get_All_License(false).LastStart;
        if (Model.LizenzServer_Model.Instance.Get_All_License(false).LastStart == DateTime.MinValue)
          LizenzBis = Model.LizenzServer_Model.Instance.Get_All_License(false).NextLizenz;
        else
          LizenzBis = Model.LizenzServer_Model.Instance.Get_All_License(false).LastStart;
      }
      else
        DateTime.TryParse(Item.LizenzBis.ToString(), out LizenzBis);
      // Every data row is built with false as its last argument.
      lv_Lizenz.Items.Add(new LizenzServer_ListViewItem(
        Produkt, Version, Lizenz, LizenzBis, false));
    }

    /// <summary>
    /// Rebuilds the list each time the page becomes visible, such as when coming back from the
    /// OBMENO page.
    /// </summary>
    private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if ((bool)e.NewValue)
      {
        Set_ListView();
      }
    }
  }
}
