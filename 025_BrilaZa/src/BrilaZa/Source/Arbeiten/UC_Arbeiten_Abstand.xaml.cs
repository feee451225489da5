/*
 * User control holding a signed distance in Value. Two radio buttons set its sign, and a button
 * edits its size through a numeric keyboard dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrilaZa.Source.Arbeiten
{
    public partial class UC_Arbeiten_Abstand : System.Windows.Controls.UserControl
    {
        public UC_Arbeiten_Abstand()
        {
            this.InitializeComponent();
        }

        # region Property.Value

        // Using a DependencyProperty as the backing store for Value.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(UC_Arbeiten_Abstand), new PropertyMetadata(0.0));

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        void btn_Maß_Abstand_aendern_Click(object sender, RoutedEventArgs e)
        {
            // The keyboard dialog opens with the current Value as its starting number.
            double _db = Dialoge.OBMENO_Number_Keyboard.GetDouble(Value, false, true);

            // With the down button checked, the entry is forced negative, so 2.5 is stored as
            // -2.5. Otherwise the number is stored as typed, including a negative entry.
            if (rBtn_runter.IsChecked.Value)
                Value = -Math.Abs(_db);
            else
                Value = _db;
        }

        private void rBtn_runter_Checked(object sender, RoutedEventArgs e)
        {
            if (((RadioButton)sender).IsChecked.Value)
            {
                // Keeps the size and makes the value negative, e.g. 1.2 becomes -1.2 and -1.2
                // stays -1.2.
                Value = -Math.Abs(Value);
            }
        }

        private void rBtn_rauf_Checked(object sender, RoutedEventArgs e)
        {
            if (((RadioButton)sender).IsChecked.Value)
            {
                // Keeps the size and makes the value positive, e.g. -1.2 becomes 1.2.
                Value = +Math.Abs(Value);
            }
        }

        #endregion Property.Value
    }
}
