/*
 * Two dialog windows share one header behaviour: their templates supply a top bar that drags the
 * window and a picture that closes it. Auswahlfenster is a pick-one list. One of its two
 * AuswahlfensterLoad overloads must run first to fill the list and set the mode. The OK button
 * then copies the chosen item's Tag into the field for that mode, and the caller reads it through
 * a property. Infofenster fills the primary screen and opens a language-specific PDF from the
 * assembly's folder. If that file is missing it shows a message box instead, and the caller checks
 * ShowIsMeaningful before showing the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using aldenor.Language;

namespace obmeno.SLA
{
  public partial class Auswahlfenster : Window
  {
    /// <summary>
    /// Picks which result property the OK button fills; None fills neither.
    /// </summary>
    public enum AuswahlArt
    {
      None,
      Verdichter,
      Platte
    }

    #region constructor
    public Auswahlfenster()
    {
      this.InitializeComponent();
    }
    #endregion constructor

    #region feldvariablen
    System.Collections.Generic.List<string> m_List = new System.Collections.Generic.List<string>();
    private string m_SelectedItem = string.Empty;
    /// <summary>
    /// Does double duty: in plate mode it holds the compressor whose plates are listed, and in
    /// Verdichter mode it receives the selection.
    /// </summary>
    private CL_OBMENO_Verdichter m_AuswahlVerdichter = null;
    private CL_OBMENO_VerdichterPlatte m_AuswahlVerdichterPlatte = null;
    private string m_StandartPlatte = string.Empty;
    /// <summary>
    /// Set by either Load overload and read only by btn_OK_Click.
    /// </summary>
    private AuswahlArt m_FensterArt = AuswahlArt.None;
    #endregion feldvariablen

    #region methods
    /// <summary>
    /// Adds one item per compressor, showing eTyp and keeping the object itself in Tag, so OK can
    /// recover it from the selected item without an index lookup.
    /// </summary>
    internal void AuswahlfensterLoad(string Auswahltext,
      System.Collections.Generic.List<CL_OBMENO_Verdichter> List, AuswahlArt FensterArt)
    {
      this.Title = "OBMENO-Schüttlagenassistent - " + Auswahltext;
      m_FensterArt = FensterArt;
      // Clearing first lets Load run again on the same window to replace the list rather than
      // append to it.
      this.LiB_1.Items.Clear();
      foreach (CL_OBMENO_Verdichter v in List)
      {
        ListBoxItem item = new ListBoxItem();
        item.Content = v.eTyp;
        item.Tag = v;
        this.LiB_1.Items.Add(item);
      }
    }

    /// <summary>
    /// Platten zum ausgewählten Verdichter aufbereiten (Verdichter könnte geändert worden sein)
    /// </summary>
    public void AuswahlfensterLoad(string Auswahltext, CL_OBMENO_Verdichter Verdichter, AuswahlArt FensterArt)
    {
      this.Title = "OBMENO-Schüttlagenassistent - " + Auswahltext;
      m_FensterArt = FensterArt;
      m_AuswahlVerdichter = Verdichter;//wird für Platten benötigt
      this.LiB_1.Items.Clear();
      // A null Verdichter throws here, because WA_Platten is read from it.
      foreach (CL_OBMENO_VerdichterPlatte item in m_AuswahlVerdichter.WA_Platten)
      {
        ListBoxItem listItem = new ListBoxItem();
        listItem.Content = item.eTyp.ToString();
        listItem.Tag = item;
        this.LiB_1.Items.Add(listItem);
      }
    }


    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // The casts use "as" and are not checked, so a template without border_top or picOBMENO
      // throws a NullReferenceException here.
      DockPanel border_top = this.GetTemplateChild("border_top") as DockPanel;
      // Pressing on the top bar starts a window drag.
      border_top.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.lbl_Kopf_MouseLeftButtonDown);
      Image Bild = this.GetTemplateChild("picOBMENO") as Image;
      Bild.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.picOBMENO_MouseLeftButtonDown);
    }

    private void picOBMENO_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      this.Close();
    }

    private void lbl_Kopf_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // DragMove needs the left button held down, which holds inside a MouseLeftButtonDown
      // handler.
      DragMove();
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      // Merged on Loaded, so the template styles come from this pack resource of another assembly.
      Uri uri_OBMENOPilot = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml",
                                 UriKind.RelativeOrAbsolute);
      Resources.MergedDictionaries.Add(new ResourceDictionary { Source = uri_OBMENOPilot });
    }

    private void btn_OK_Click(object sender, RoutedEventArgs e)
    {
      switch (m_FensterArt)
      {
        case AuswahlArt.None:
          break;
        case AuswahlArt.Verdichter:
          // The cast only succeeds if the mode matches the overload used: Verdichter goes with the
          // list overload, and Platte goes with the single-compressor overload.
          m_AuswahlVerdichter = (CL_OBMENO_Verdichter)((ListBoxItem)LiB_1.SelectedItem).Tag;
          break;
        case AuswahlArt.Platte:
          m_AuswahlVerdichterPlatte = (CL_OBMENO_VerdichterPlatte)((ListBoxItem)LiB_1.SelectedItem).Tag;
          break;
      }
      // Setting DialogResult closes a window opened with ShowDialog and makes ShowDialog return
      // this value.
      DialogResult = true;
    }

    private void btn_Cancel_Click(object sender, RoutedEventArgs e)
    {
      DialogResult = false;
    }

    private void LiB_1_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // OK is enabled on the first selection; clearing the selection does not disable it again.
      if (LiB_1.SelectedItem == null) return;
      btn_OK.IsEnabled = true;
    }
    #endregion methods

    #region Properties
    /// <summary>
    /// Set only by btn_OK_Click in Verdichter mode; in Platte mode it returns the compressor passed
    /// to Load.
    /// </summary>
    public CL_OBMENO_Verdichter Auswahl_Verdichter
    {
      get { return m_AuswahlVerdichter; }
    }
    public CL_OBMENO_VerdichterPlatte Auswahl_VerdichterPlatte
    {
      get { return m_AuswahlVerdichterPlatte; }
    }

    #endregion Properties

  }

  public partial class Infofenster : Window
  {
    public Infofenster(eAldenorLanguage eSprache)
    {
      InitializeComponent();

      //Maximierung der Größe verhindern
      this.MaxHeight = SystemParameters.PrimaryScreenHeight;
      this.MaxWidth = SystemParameters.PrimaryScreenWidth;
      //Fenster an Bildschirmgröße anpassen
      this.Height = SystemParameters.PrimaryScreenHeight;
      this.Width = SystemParameters.PrimaryScreenWidth;

      // Used for any language value not listed in the switch.
      string Fname = "OBMENO-Wissen_de.pdf";
      switch (eSprache)
      {
        case eAldenorLanguage.DE:
          Fname = "OBMENO-Wissen_DE.pdf";
          break;
        case eAldenorLanguage.EN:
          Fname = "OBMENO-Wissen_EN.pdf";
          break;
        case eAldenorLanguage.IT:
          Fname = "OBMENO-Wissen_IT.pdf";
          break;
        case eAldenorLanguage.FR:
          Fname = "OBMENO-Wissen_FR.pdf";
          break;
        case eAldenorLanguage.ES:
          Fname = "OBMENO-Wissen_ES.pdf";
          break;
        case eAldenorLanguage.PL:
          Fname = "OBMENO-Wissen_PL.pdf";
          break;
        case eAldenorLanguage.CZ:
          Fname = "OBMENO-Wissen_CZ.pdf";
          break;
        case eAldenorLanguage.RU:
          Fname = "OBMENO-Wissen_RU.pdf";
          break;
      }

      // The PDF is looked for in the folder of the executing assembly, not the working directory.
      string DateiPfad = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(
        System.Reflection.Assembly.GetExecutingAssembly().Location), Fname);
      bool blnExists = System.IO.File.Exists(DateiPfad);
      if (blnExists)
      {
        Web_PDF.Navigate(DateiPfad);
        // Tells the caller the window has content worth showing.
        ShowIsMeaningful = true;
      }
      else
      {

        // The message lists the full path that was tried.
        using (OBMENOMessageBoxen.ObmenoMessageBox MsgBox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.InformationTitle,
          OBMENOMessageBoxen.ButLayout.OK, "Datei \r\n" + DateiPfad + "\r\nnicht gefunden! n",
             new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
        {
          MsgBox.ShowDialog();
          if (MsgBox.DialogResult == System.Windows.Forms.DialogResult.OK)
          {
            MsgBox.Dispose();
          }
          else
          {
            // Neither branch sets the property to true, so a new window keeps its default of
            // false.
            ShowIsMeaningful = false;
          }
        }
      }
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      DockPanel border_top = this.GetTemplateChild("border_top") as DockPanel;
      border_top.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.lbl_Kopf_MouseLeftButtonDown);
      Image Bild = this.GetTemplateChild("picOBMENO") as Image;
      Bild.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.picOBMENO_MouseLeftButtonDown);
    }

    private void picOBMENO_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      this.Close();
    }

    private void lbl_Kopf_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      DragMove();
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
    }

    private void btn_Close_Click(object sender, RoutedEventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Read by the caller after construction to decide whether to show the window.
    /// </summary>
    public bool ShowIsMeaningful { get; set; }
  }

}
