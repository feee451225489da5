using System.Windows;

namespace BrilaZa.Source.Arbeiten
{
    /// <summary>
    /// Folding-rule length for the indirect point measurement: the second measurement is taken at
    /// Meterstab_1 from the point.
    /// </summary>
    public partial class UC_Arbeiten_Meterstab : System.Windows.Controls.UserControl
    {
        public UC_Arbeiten_Meterstab()
        {
            this.InitializeComponent();
        }

        public static readonly DependencyProperty Meterstab_1Property = DependencyProperty.Register("Meterstab_1", typeof(double), typeof(UC_Arbeiten_Meterstab), new PropertyMetadata(1.0));

        public double Meterstab_1
        {
            get { return (double)GetValue(Meterstab_1Property); }
            set { SetValue(Meterstab_1Property, value); }
        }

        void btn_Meterstab_aendern_Click(object sender, RoutedEventArgs e)
        {
            Meterstab_1 = Dialoge.OBMENO_Number_Keyboard.GetDouble(Meterstab_1, false, true);
        }
    }
}
