using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace MelneRen
{
    /// <summary>
    /// Datei- und Ordnerauswahl: Laufwerke, Ordner und die zum Filter passenden Dateien (bei
    /// PreviewWindow als Bildvorschau); der Dateiname wird gewählt oder eingegeben.
    /// Laden/Import: eine vorhandene Datei, FileComplete ist ihr voller Pfad.
    /// Speichern: Ordner und Name, FileComplete ist der volle Pfad.
    /// Export: Zielordner und Name, FileComplete ist der Ordner und SaveAs der Name.
    /// GetOnlyDirectory: nur der Ordner (SelectedPath).
    /// </summary>
    public partial class Transfer : Window
    {
        private DriveType m_eDriveType = DriveType.normal;

        // Angezeigter Ordner
        private string m_csOrdner = string.Empty;

        public Transfer()
        {
            InitializeComponent();
        }

        public Transfer(string Titel, DriveType eDriveType, string Vorschlag, string StartOrdner)
            : this()
        {
            Title = Titel;
            m_eDriveType = eDriveType;
            SaveAs = Vorschlag;
            InitialDirectory = StartOrdner;
        }

        #region Einstellungen
        public DialogType LoadSave { get; set; } = DialogType.Laden;

        /// <summary>
        /// "Beschreibung|Muster|Beschreibung|Muster..." wie beim Windows-Dateidialog.
        /// </summary>
        public string Filter { get; set; } = string.Empty;

        public string DefaultExt { get; set; } = string.Empty;

        public bool AddExtension { get; set; } = false;

        public string InitialDirectory { get; set; } = string.Empty;

        /// <summary>
        /// Vorgabe für das Namensfeld; nach OK der gewählte Name (mit DefaultExt, wenn AddExtension
        /// gesetzt ist und der Name keine Endung hat).
        /// </summary>
        public string FileName { get; set; } = string.Empty;

        /// <summary>
        /// Vorgabe für das Namensfeld (vor FileName); nach OK der Text des Namensfelds.
        /// </summary>
        public string SaveAs { get; set; } = string.Empty;

        public bool PreviewWindow { get; set; } = false;

        public bool ShowFiles { get; set; } = true;

        public bool GetOnlyDirectory { get; set; } = false;

        /// <summary>
        /// Gesetzt: Filterliste der DXF-Versionen (an Stelle von Filter); nach OK die Beschreibung
        /// der gewählten Version, z.B. "DXF2004 (*.dxf)".
        /// </summary>
        public string VDVersion { get; set; } = string.Empty;
        #endregion

        #region Ergebnis
        public string FileComplete { get; private set; } = string.Empty;

        /// <summary>
        /// Der zuletzt angezeigte Ordner, auch nach Abbrechen.
        /// </summary>
        public string FileDirectory { get; private set; } = string.Empty;

        public string FileExtension { get; private set; } = string.Empty;

        public string SelectedPath { get; private set; } = string.Empty;
        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (DriveInfo clDrive in DriveInfo.GetDrives())
            {
                if (clDrive.IsReady && (m_eDriveType == DriveType.normal || clDrive.DriveType == System.IO.DriveType.Removable))
                    CBO_Laufwerk.Items.Add(clDrive.RootDirectory.FullName);
            }

            string csFilter = string.IsNullOrEmpty(VDVersion) ? Filter : VDVersion;
            string[] Teile = (csFilter ?? string.Empty).Split('|');
            for (int i = 0; i + 1 < Teile.Length; i += 2)
                CBO_Filter.Items.Add(new ComboBoxItem { Content = Teile[i], Tag = Teile[i + 1] });
            if (CBO_Filter.Items.Count > 0)
                CBO_Filter.SelectedIndex = 0;
            else
                CBO_Filter.Visibility = Visibility.Collapsed;

            TXT_Dateiname.Text = string.IsNullOrEmpty(SaveAs) ? FileName : SaveAs;
            if (GetOnlyDirectory)
                TXT_Dateiname.Visibility = Visibility.Hidden;

            LST_Dateien.Visibility = ShowFiles && !PreviewWindow ? Visibility.Visible : Visibility.Collapsed;
            SCR_Vorschau.Visibility = ShowFiles && PreviewWindow ? Visibility.Visible : Visibility.Collapsed;

            if (!string.IsNullOrEmpty(InitialDirectory) && Directory.Exists(InitialDirectory))
                Oeffnen(InitialDirectory);
            else if (CBO_Laufwerk.Items.Count > 0)
                Oeffnen((string)CBO_Laufwerk.Items[0]);
        }

        /// <summary>
        /// Zeigt die Unterordner und die passenden Dateien des Ordners.
        /// </summary>
        private void Oeffnen(string csOrdner)
        {
            m_csOrdner = csOrdner;
            FileDirectory = csOrdner;
            SelectedPath = csOrdner;
            TXT_Pfad.Text = csOrdner;
            CBO_Laufwerk.SelectedItem = Path.GetPathRoot(csOrdner);

            LST_Ordner.Items.Clear();
            LST_Dateien.Items.Clear();
            PNL_Vorschau.Children.Clear();

            string[] Ordner;
            string[] Dateien;
            try
            {
                Ordner = Directory.GetDirectories(csOrdner);
                Dateien = Directory.GetFiles(csOrdner);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // Nicht lesbarer Ordner: leer anzeigen
                return;
            }

            Array.Sort(Ordner, StringComparer.OrdinalIgnoreCase);
            Array.Sort(Dateien, StringComparer.OrdinalIgnoreCase);

            foreach (string csUnterordner in Ordner)
                LST_Ordner.Items.Add(new ListBoxItem { Content = Path.GetFileName(csUnterordner), Tag = csUnterordner });

            if (!ShowFiles)
                return;

            foreach (string csDatei in Dateien)
            {
                if (!PasstZumFilter(csDatei))
                    continue;

                if (PreviewWindow)
                {
                    BitmapImage Bild = new BitmapImage();
                    try
                    {
                        Bild.BeginInit();
                        Bild.CacheOption = BitmapCacheOption.OnLoad;   // Datei bleibt nicht gesperrt
                        Bild.DecodePixelWidth = 120;
                        Bild.UriSource = new Uri(csDatei, UriKind.Absolute);
                        Bild.EndInit();
                    }
                    catch (Exception ex) when (ex is NotSupportedException || ex is IOException || ex is UnauthorizedAccessException)
                    {
                        // Keine Bilddatei
                        continue;
                    }
                    PicturePreviewIcon Vorschau = new PicturePreviewIcon(csDatei, Bild) { Width = 140, Margin = new Thickness(5) };
                    Vorschau.ClickDelegate = Vorschau_Click;
                    PNL_Vorschau.Children.Add(Vorschau);
                }
                else
                    LST_Dateien.Items.Add(new ListBoxItem { Content = Path.GetFileName(csDatei), Tag = csDatei });
            }
        }

        /// <summary>
        /// Vergleicht die Endung der Datei mit den Mustern des gewählten Filters ("*.dxf",
        /// "*.koo *.csv", "*.bmp; *.gif"); "*.*" passt zu allen.
        /// </summary>
        private bool PasstZumFilter(string csDatei)
        {
            ComboBoxItem Eintrag = CBO_Filter.SelectedItem as ComboBoxItem;
            if (Eintrag == null)
                return true;

            foreach (string csMuster in ((string)Eintrag.Tag).Split(new[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string csEndung = Path.GetExtension(csMuster.Trim('(', ')'));
                if (csEndung == ".*" || string.Equals(csEndung, Path.GetExtension(csDatei), StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        #region Events
        private void CBO_Laufwerk_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string csLaufwerk = CBO_Laufwerk.SelectedItem as string;
            if (csLaufwerk != null && !string.Equals(Path.GetPathRoot(m_csOrdner), csLaufwerk, StringComparison.OrdinalIgnoreCase))
                Oeffnen(csLaufwerk);
        }

        private void BTN_Hoch_Click(object sender, RoutedEventArgs e)
        {
            DirectoryInfo Oben = string.IsNullOrEmpty(m_csOrdner) ? null : Directory.GetParent(m_csOrdner);
            if (Oben != null)
                Oeffnen(Oben.FullName);
        }

        private void LST_Ordner_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (LST_Ordner.SelectedItem is ListBoxItem Eintrag)
                Oeffnen((string)Eintrag.Tag);
        }

        private void CBO_Filter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsLoaded && !string.IsNullOrEmpty(m_csOrdner))
                Oeffnen(m_csOrdner);
        }

        private void LST_Dateien_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (LST_Dateien.SelectedItem is ListBoxItem Eintrag)
                TXT_Dateiname.Text = (string)Eintrag.Content;
        }

        private void LST_Dateien_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (LST_Dateien.SelectedItem is ListBoxItem)
                BTN_OK_Click(sender, e);
        }

        /// <summary>
        /// Bild und Name der Vorschau tragen den Dateipfad im Tag.
        /// </summary>
        private void Vorschau_Click(object sender, EventArgs e)
        {
            TXT_Dateiname.Text = Path.GetFileName((string)((FrameworkElement)sender).Tag);
        }

        private void BTN_OK_Click(object sender, RoutedEventArgs e)
        {
            string csName = TXT_Dateiname.Text.Trim();
            SaveAs = csName;

            if (!string.IsNullOrEmpty(VDVersion) && CBO_Filter.SelectedItem is ComboBoxItem Version)
                VDVersion = (string)Version.Content;

            if (GetOnlyDirectory)
            {
                FileComplete = m_csOrdner;
                DialogResult = true;
                return;
            }

            if (AddExtension && !string.IsNullOrEmpty(DefaultExt) && !Path.HasExtension(csName))
                csName += DefaultExt.StartsWith(".") ? DefaultExt : "." + DefaultExt;
            FileName = csName;
            FileExtension = Path.GetExtension(csName);

            switch (LoadSave)
            {
                case DialogType.Laden:
                case DialogType.Import:
                    FileComplete = Path.Combine(m_csOrdner, csName);
                    // Laden braucht eine vorhandene Datei
                    if (!File.Exists(FileComplete))
                        return;
                    break;
                case DialogType.Export:
                    FileComplete = m_csOrdner;
                    break;
                default:
                    FileComplete = Path.Combine(m_csOrdner, csName);
                    break;
            }

            DialogResult = true;
        }
        #endregion
    }
}
