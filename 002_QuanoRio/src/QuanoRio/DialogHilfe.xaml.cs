/*
 * Shows a PDF passed in as bytes. The constructor writes the bytes into a temp folder and
 * navigates the Web_Interface control to that file. The close handler disposes the control and
 * deletes the whole folder. The folder path is fixed per instance, so every help dialog shares it.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

using QuanoRio.Properties;

namespace QuanoRio
  {
  /// <summary>
  /// Interaktionslogik für DialogHilfe.xaml
  /// </summary>
  public partial class DialogHilfe : Window
    {
    #region Privater Member

    /// <summary>
    /// Deleted recursively on close, so anything else placed in this folder is removed as well.
    /// </summary>
    private string m_csTempPath     = @"C:\obmeno-pilot-data\OBMENO-LocTabu\Temp\";
    private string m_csTempFilePath = string.Empty;

    #endregion

    #region Konstruktoren

    public DialogHilfe ( byte[] _PDF, string _csFileName )
      {
      InitializeComponent ();

      //**************** PDF anzeigen ****************
      Directory.CreateDirectory (m_csTempPath);
      m_csTempFilePath = System.IO.Path.Combine ( m_csTempPath, _csFileName);

      if (File.Exists ( m_csTempFilePath )) File.Delete ( m_csTempFilePath );

      ExtractResource ( _PDF, m_csTempFilePath);

      Web_Interface.Navigate (new Uri ( m_csTempFilePath, UriKind.RelativeOrAbsolute));
      //**********************************************
      }

    #endregion

    #region Methoden

    private void ExtractResource ( byte[] _PDF, string _csPath )
      {
      File.WriteAllBytes ( _csPath, _PDF);
      }

    #endregion

    /// <summary>
    /// schliesst den Dialog und löscht die temporären Dateien
    /// </summary>
    private void picOBMENO_MouseLeftButtonDown ( object sender, MouseButtonEventArgs e )
      {
      // Disposed before the folder is deleted; deletion errors are swallowed so the dialog still
      // closes when the folder can't be removed.
      Web_Interface.Dispose ();

      try
        {
        Directory.Delete ( m_csTempPath, true);
        }
      catch {}
      DialogResult = false;
      Close ();
      }

    /// <summary>
    /// ermöglicht, das Fenster zu verschieben
    /// </summary>
    private void lbl_Kopf_MouseLeftButtonDown ( object sender, MouseButtonEventArgs e )
      {
      DragMove ();
      }
    }
  }
