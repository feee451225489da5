using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace EvdaVex
{
    /// <summary>
    /// Interaction logic for miniansicht.xaml
    /// </summary>
    public partial class miniansicht : UserControl
    {

        public miniansicht(Grid oben, Grid unten)
        {
            InitializeComponent();
            // The grids of the caller still hold their views, and Loading uses them to find the
            // matching reloaded views for this control.
            Method.Loading(oben, unten, ref gdHBAOben, ref gdHBAUnten);
        }

        /// <summary> 
        ///Der Clickevent des Knopfs [Tauschen] in der Minimalansicht.
        ///Referiert auf die Funktion SwitchGrid(ref Grid gdup, ref Grid gddown) in Method.cs .
        /// </summary>
        /// <params name="sender" />
        /// <params name="object e" />
        private void BtnSwitch_Click(object sender, RoutedEventArgs e)
        {
            // Swapping is symmetric, so passing the grids in reverse order gives the same result.
            Method.SwitchGrid(ref gdHBAUnten, ref gdHBAOben);
        }

        /// <summary> 
        ///Der Clickevent des Knopfs [Schließen] in der Minimalansicht.
        ///Zuerst werden die Dateipfade der geöffneten Hbas in der Konfiguration gespeichert.
        ///Dann suchen die nach Fenster in das die Minimalansichts UserControl hinzufügt,
        ///Letzlich wird das Fenster geschlossen.
        /// </summary>
        /// <params name="sender" />
        /// <params name="object e" />
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Homogenbereich_ansicht hbaOben = null;
                Homogenbereich_ansicht hbaUnten = null;
                // The last child of each grid is taken; a child of another type becomes null.
                foreach (object item in this.gdHBAOben.Children)
                {
                    hbaOben = item as Homogenbereich_ansicht;
                }
                foreach (object item in this.gdHBAUnten.Children)
                {
                    hbaUnten = item as Homogenbereich_ansicht;
                }
                // Deserializ returns null when no config file exists or it cannot be read;
                // Serializ then catches the failure and returns false, and the window still
                // closes.
                XMLConfig xmlConfig = Method.Deserializ();
                Method.Serializ(xmlConfig, ref hbaOben, ref hbaUnten, Global.HbaZuletztVerwendet);
                Window w = Window.GetWindow(this);
                // The open flag is reset before closing so that the mini view can be opened again.
                Global.MiniansichtOpen = false;
                w.Close();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(string.Format("{0}", ex));
                // Any failure, including a missing host window, shows a warning and leaves the
                // window open.
                using (OBMENOMessageBoxen.ObmenoMessageBox mbox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Warnung, OBMENOMessageBoxen.ButLayout.Okay,
                                                                   string.Format("kann nicht geschlossen werden\n{0}", ex),
                                                                   new System.Drawing.Point(0, 0), new System.Drawing.Size(560, 320)
                                                       )
                      )
                {
                    mbox.ShowDialog();
                }
            }
        }
    }
}
