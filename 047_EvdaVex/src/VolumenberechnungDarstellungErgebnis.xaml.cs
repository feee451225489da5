using System.Windows;
using System.Windows.Controls;

namespace EvdaVex
{
    /// <summary>
    /// Interaktionslogik für VolumenberechnungDarstellungErgebnis.xaml
    /// </summary>
    public partial class VolumenberechnungDarstellungErgebnis : Window
    {
        /// <summary>
        /// Konstruktor, erzeugt die Klasse VolumenberechnungDarstellungErgebnis
        /// </summary>
        public VolumenberechnungDarstellungErgebnis()
        {
            // All five result labels start empty. Nothing in this class fills them.
            this.InitializeComponent();
        }
    }
}
