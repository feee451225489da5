using System;
using System.Windows;
using System.Windows.Controls;

namespace BrilaZa.Source.Arbeiten
{
    public partial class UC_Arbeiten_Messbutton_Settings : System.Windows.Controls.UserControl
    {
        public UC_Arbeiten_Messbutton_Settings()
        {
            this.InitializeComponent();
        }


        // Declare the trigger event
        public event EventHandler TriggerA;
        // Method to raise the trigger event
        private void btn_messbutton_pos_Click(object sender, RoutedEventArgs e)
        {
            TriggerA?.Invoke(this, EventArgs.Empty);
        }

        // Declare the trigger event
        public event EventHandler TriggerB;
        // Method to raise the trigger event
        private void btn_messbutton_size_Click(object sender, RoutedEventArgs e)
        {
            TriggerB?.Invoke(this, EventArgs.Empty);
        }
    }
}
