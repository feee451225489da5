/*
 * Runs the licence program's main window: it shows this machine's computer ID or dongle ID as text
 * and as a QR code, plus a frame that switches between the licence overview, an access-code page
 * and the OBMENO page. Navigate is the single switch point: it detaches the page handlers, resets
 * the buttons and the window size, then attaches a handler only for the page being shown. The
 * access-code page leads to the OBMENO page on OK or back to the overview on Cancel, and the
 * OBMENO page's Back returns to the overview. The constructor sets the language before any text is
 * translated.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using QRCoder;
using System.IO;

namespace obmeno.LizenzServer.View
{
  /// <summary>
  /// Interaktionslogik für LizenzOverview_View.xaml
  /// </summary>
  public partial class LizenzOverview_View : Window
  {
    /// <summary>
    /// The three pages the window's frame can show. Code is the access-code step that has to be
    /// passed before OBMENO is reached.
    /// </summary>
    private enum eFrame { Overview, Code, OBMENO }

    /// <summary>
    /// The three pages are created once and reused, so each keeps its state between navigations.
    /// The Code and OBMENO pages hold this window's handler only while they are showing.
    /// </summary>
    private Elements.LizenzServer_LizenzOverview m_ucOverview = new Elements.LizenzServer_LizenzOverview();
    private Elements.LizenzServer_View_ZugangCode m_ucCode = new Elements.LizenzServer_View_ZugangCode();
    private Elements.LizenzServer_View_OBMENO m_ucOBMENO = new Elements.LizenzServer_View_OBMENO();

    /// <summary>
    /// Maxi is the size-button icon while the window is at normal size, Mini while it is maximized.
    /// </summary>
    private ImageSource m_ImgMaxi = new BitmapImage(new Uri("/OBMENO-LizenzServer;component/View/Images/Full-Size.png", UriKind.RelativeOrAbsolute));
    private ImageSource m_ImgMini = new BitmapImage(new Uri("/OBMENO-LizenzServer;component/View/Images/Reduced-Size.png", UriKind.RelativeOrAbsolute));
    /// <summary>
    /// Holds the size the user chose. Navigate reapplies it, so leaving the OBMENO page, which
    /// always forces a maximized window, returns to this size.
    /// </summary>
    private bool m_bMaxi = false;

    /// <summary>
    /// Defaults to German.
    /// </summary>
    public LizenzOverview_View() : this(aldenor.Language.eAldenorLanguage.DE) { }

    public LizenzOverview_View(aldenor.Language.eAldenorLanguage _eLanguage)
    {
      InitializeComponent();

      // === Styles laden, die für loose-xaml-Dateien nicht zur Design-Time zur Verfügung stehen ===
      this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute) });

      // Must come before TranslateDialog and the ID labels so that all their text uses this
      // language.
      Controller.Global_Controller.SetLanguage(_eLanguage);

      // === Einstellen ===

      TranslateDialog();
      // Starts on the computer ID; the switch button then toggles to the dongle ID.
      Set_SN(false);
      // The switch button is hidden when there is no dongle ID, so the label stays on the computer
      // ID.
      Set_SwitchButton();
      lbl_TeamViewer.Content = Controller.Global_Controller.Translate("ID_Overview_Teamviewer") + ": " + Model.LizenzServer_Model.Instance.Get_TeamViewerID();

      // Shows the overview and applies the stored size, which is normal size at start because
      // m_bMaxi is false.
      Navigate(eFrame.Overview);
    }

    private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      DragMove();
    }

    private void btn_Size_Click(object sender, RoutedEventArgs e)
    {
      // Toggles by the current window state rather than by m_bMaxi, and stores the new choice so
      // Navigate can restore it later.
      if (WindowState == WindowState.Normal)
      {
        m_bMaxi = true;
        Set_Size(m_bMaxi);
      }
      else
      {
        m_bMaxi = false;
        Set_Size(m_bMaxi);
      }
    }

    private void btn_Close_Click(object sender, RoutedEventArgs e)
    {
      Close();
    }

    private void btn_SwitchSN_Click(object sender, RoutedEventArgs e)
    {
      // The label's first letter decides the toggle: text starting with "R" switches to the dongle
      // ID, and anything else switches back to the computer ID.
      if (lbl_SN.Content.ToString().StartsWith("R"))
        Set_SN(true);
      else
        Set_SN(false);
    }

    private void btn_Update_Click(object sender, RoutedEventArgs e)
    {
      if (m_ucOverview != null)
        m_ucOverview.Update();
    }

    // ===| Allgemein |===

    private void Set_Size(bool _Maxi)
    {
      if (_Maxi)
      {
        // Maximized uses manual sizing; normal size lets the window fit its width to its content.
        SizeToContent = SizeToContent.Manual;
        WindowState = WindowState.Maximized;
        Img_btn_Size.Source = m_ImgMini;
      }
      else
      {
        SizeToContent = SizeToContent.Width;
        WindowState = WindowState.Normal;
        Img_btn_Size.Source = m_ImgMaxi;
      }
    }

    private void Set_SN(bool Dongle)
    {
      if (!Dongle)
        lbl_SN.Content = Model.LizenzServer_Model.Instance.Get_Rechner_ID_New();
      else
        lbl_SN.Content = Model.LizenzServer_Model.Instance.Get_Dongle_ID();
      // The QR code is regenerated from whichever ID the label now shows; an empty ID gives no
      // image.
      img_QR.Source = CreatingQR(lbl_SN.Content.ToString());
    }

    private void Set_SwitchButton()
    {
      btn_SwitchSN.Visibility = (string.IsNullOrEmpty(Model.LizenzServer_Model.Instance.Get_Dongle_ID())) ?
        Visibility.Hidden : Visibility.Visible;
    }

    private void Navigate(eFrame _eMenu)
    {
      // === Alle Events entfernen ===

      if (m_ucCode != null)
        m_ucCode.Event_Aktion -= M_ucCode_Event_Aktion;
      if (m_ucCode != null)
        m_ucOBMENO.Event_Aktion -= M_ucOBMENO_Event_Aktion;

      // === Fenster Anzeige anpassen ===

      btn_OBMENO.Visibility = Visibility.Visible;
      btn_Size.Visibility = Visibility.Visible;
      btn_Update.Visibility = Visibility.Visible;
      // The user's size is restored before the switch, so only the OBMENO case overrides it.
      Set_Size(m_bMaxi);

      // === Navigieren ===

      switch (_eMenu)
      {
        // The overview leaves all three buttons visible.
        case eFrame.Overview:
          Navigate_Overview();
          break;
        case eFrame.Code:
          // Because the handler is removed at the top of Navigate, repeated visits to this page
          // never attach it twice.
          m_ucCode.Event_Aktion += M_ucCode_Event_Aktion;
          Navigate_Code();
          btn_OBMENO.Visibility = Visibility.Hidden;
          btn_Update.Visibility = Visibility.Hidden;
          break;
        case eFrame.OBMENO:
          m_ucOBMENO.Event_Aktion += M_ucOBMENO_Event_Aktion;
          Navigate_OBMENO();
          btn_OBMENO.Visibility = Visibility.Hidden;
          btn_Update.Visibility = Visibility.Hidden;
          btn_Size.Visibility = Visibility.Hidden;
          // Forces maximized after the stored size was applied, without changing m_bMaxi, and the
          // size button is hidden so it can't be changed here.
          Set_Size(true);
          break;
      }
    }

    // ===| Events |===

    private void M_ucOBMENO_Event_Aktion(object sender, Elements.LizenzServer_View_OBMENO.Aktion e)
    {
      switch (e.Response)
      {
        case Elements.LizenzServer_View_OBMENO.eAktion.Back:
          // Going back through Navigate reapplies the size the user chose.
          Navigate(eFrame.Overview);
          break;
      }
    }

    // ===| Navigieren |===

    private void Navigate_Overview()
    {
      Frame_Anzeige.Navigate(m_ucOverview);
    }

    private void Navigate_Code()
    {
      Frame_Anzeige.Navigate(m_ucCode);
    }

    private void Navigate_OBMENO()
    {
      Frame_Anzeige.Navigate(m_ucOBMENO);
    }

    // ===| Allgemein |===

    private ImageSource CreatingQR(string csQR)
    {
      // A null or empty ID returns null, which clears the QR image.
      if (string.IsNullOrEmpty(csQR))
        return null;
      using (QRCodeGenerator qrGenerator = new QRCodeGenerator())
      {
        // Level H is the highest error-correction level QRCoder offers.
        using (QRCodeData qrCodeData = qrGenerator.CreateQrCode(csQR, QRCodeGenerator.ECCLevel.H))
        {
          using (QRCode qrCode = new QRCode(qrCodeData))
          {
            // 10 is the number of pixels per QR module.
            var qrCodeImage = qrCode.GetGraphic(10);
            MemoryStream stream = new MemoryStream();
            qrCodeImage.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
            BitmapImage ImageSource = new BitmapImage();
            ImageSource.BeginInit();
            // Save leaves the stream position at the end, so it is rewound before the image reads
            // from it.
            stream.Seek(0, SeekOrigin.Begin);
            ImageSource.StreamSource = stream;
            ImageSource.EndInit();
            return ImageSource;
          }
        }
      }

    }

    // ===| Über Uebersetzung |===

    private void TranslateDialog()
    {
      lbl_Header.Content = Controller.Global_Controller.Translate("ID_Header");
      lbl_Hotline.Content = Controller.Global_Controller.Translate("ID_Hotline");
      lbl_Tel.Text = Controller.Global_Controller.Translate("ID_Tel");
      lbl_Support.Content = Controller.Global_Controller.Translate("ID_Support");
      lbl_Email.Text = Controller.Global_Controller.Translate("ID_Email");
      btn_Update.Content = Controller.Global_Controller.Translate("ID_Overview_Update");
      btn_OBMENO.Content = Controller.Global_Controller.Translate("ID_Overview_OBMENO");
    }

    private void btn_OBMENO_Click(object sender, RoutedEventArgs e)
    {
      // The OBMENO page is only reached by way of the access-code page.
      Navigate(eFrame.Code);
    }

    private void M_ucCode_Event_Aktion(object sender, Elements.LizenzServer_View_ZugangCode.Aktion e)
    {
      switch (e.Response)
      {
        // OK opens the OBMENO page, and Cancel returns to the overview.
        case Elements.LizenzServer_View_ZugangCode.eAktion.OK:
          Navigate(eFrame.OBMENO);
          break;
        case Elements.LizenzServer_View_ZugangCode.eAktion.Cancel:
          Navigate(eFrame.Overview);
          break;
      }
    }

    private void btn_CopySN_Click(object sender, RoutedEventArgs e)
    {
      // Copies whichever ID the label currently shows, computer or dongle.
      Clipboard.SetText(lbl_SN.Content.ToString());
    }
  }
}
