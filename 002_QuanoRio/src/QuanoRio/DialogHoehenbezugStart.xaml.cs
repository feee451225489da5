/*
 * Small modal dialog that asks how the height reference is started: from a known point or by
 * entering the height manually. The caller reads m_eAktion after ShowDialog. OK sets it from
 * whichever radio button is checked and returns true, while cancel and the logo click set Cancel
 * and return false.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuanoRio
  {
  /// <summary>
  /// Interaktionslogik für DialogHoehenbezugStart.xaml
  /// </summary>
  public partial class DialogHoehenbezugStart : Window
  {
  #region Enums
  public enum eAktion
    {
    Cancel,
    Manuel,
    BekannterPunkt
    }
  #endregion

  #region Eigenschaften

  /// <summary>
  /// Defaults to Cancel, the first enum member, so it stays Cancel if OK is pressed while neither
  /// option is checked.
  /// </summary>
  public eAktion m_eAktion { get; set; }

  #endregion

  #region Konstruktoren

  public DialogHoehenbezugStart (aldenor.Language.eAldenorLanguage eLanguage)
    {
    // Initialisierung von interaktiven Objekten
    InitializeComponent();

    // Resource Dictionary
    var rd = new ResourceDictionary();
    rd.Source = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml",
        UriKind.RelativeOrAbsolute);

    Resources.MergedDictionaries.Add (rd);

    // Sprache festlegen
    Translation.SetLanguage ( eLanguage);
    // Runs after SetLanguage so the labels are filled in for the chosen language.
    Translate ();
    }

  #endregion

  #region Events

  private void RB_Checked ( object sender, RoutedEventArgs e )
    {
    // OK becomes usable once any option is checked and is never disabled again here.
    btn_OK.IsEnabled = true;
    }

  private void picOBMENO_MouseLeftButtonDown ( object sender, MouseButtonEventArgs e )
    {
    // Clicking the logo acts exactly like Cancel; the mouse event args are passed on as
    // RoutedEventArgs.
    btn_Cancel_Click ( sender, e);
    }

  /// <summary>
  /// Event des Canceln Buttons
  /// </summary>
  private void btn_Cancel_Click ( object sender, RoutedEventArgs e )
    {
    m_eAktion     = eAktion.Cancel;
    DialogResult  = false;
    Close ();
    }

  /// <summary>
  /// Event des OK Buttons
  /// </summary>
  private void btn_OK_Click ( object sender, RoutedEventArgs e )
    {
    if ( RB_BekannterPunkt.IsChecked == true ) m_eAktion = eAktion.BekannterPunkt;
    else if ( RB_HoeheManuell.IsChecked == true ) m_eAktion = eAktion.Manuel;
    DialogResult = true;
    Close ();
    }

  #endregion

  #region Private Methoden

  /// <summary>
  /// erlaubt es, das Fenster mit gedrückter linker Maustaste zu bewegen
  /// </summary>
  private void lbl_Kopf_MouseLeftButtonDown ( object sender, MouseButtonEventArgs e )
    {
    DragMove ();
    }

  private void Translate ()
    {
    lbl_Kopf.Content          = Translation.Translate ( "Glossar_Info", "Fehler");
    RB_BekannterPunkt.Content = Translation.Translate ( "BG_bekannter_Punkt", "Fehler");
    RB_HoeheManuell.Content   = Translation.Translate ( "REQ_InputHeightManually", "Fehler");
    btn_OK.Content            = Translation.Translate ( "Glossar_OK", "Fehler");
    }

  #endregion

  }
  }
