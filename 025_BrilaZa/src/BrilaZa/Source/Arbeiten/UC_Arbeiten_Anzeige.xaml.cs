/*
 * User control showing one of two texts chosen by the sign of Value. NaN or a value below zero
 * shows the negative text, and anything else shows the positive text. Init has to supply both
 * texts before Value changes, because the change callback reads them only at that moment.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaZa.Source.Arbeiten
{
    public partial class UC_Arbeiten_Anzeige : System.Windows.Controls.UserControl
    {
        public UC_Arbeiten_Anzeige()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only stores the two texts; Text is not refreshed, so a later Init shows up only with the
        /// next change of Value.
        /// </summary>
        public void Init(string csPositiv, string csNagativ)
        {
            Text_Positiv = csPositiv;
            Text_Negativ = csNagativ;
        }

        #region Setter/Getter
        /// <summary>
        /// Both texts default to empty, so a Value change before Init sets Text to an empty string.
        /// </summary>
        private string _Text_Positiv = string.Empty;
        private string Text_Positiv
        {
            get { return _Text_Positiv; }
            set { _Text_Positiv = value; }
        }

        private string _Text_Negativ = string.Empty;
        private string Text_Negativ
        {
            get { return _Text_Negativ; }
            set { _Text_Negativ = value; }
        }

        #endregion Setter/Getter

        #region Properties
        #region property Text
        // Using a DependencyProperty as the backing store for Text.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(UC_Arbeiten_Anzeige), new PropertyMetadata(string.Empty));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        #endregion property Text

        #region property Value
        // Using a DependencyProperty as the backing store for Value.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(UC_Arbeiten_Anzeige), new PropertyMetadata(double.NaN, OnValueChange));
        /// <summary>
        /// WPF calls this only on an actual change. It does not run for the default NaN, or when
        /// NaN is set again, so Text stays empty until the first other value arrives.
        /// </summary>
        static void OnValueChange(DependencyObject d, DependencyPropertyChangedEventArgs e) { 
            UC_Arbeiten_Anzeige uc_Anzeige = (UC_Arbeiten_Anzeige)d; 
            double _dbNewValue = (double)e.NewValue; 
            // Zero and -0.0 count as positive, so 0 shows the positive text, while -0.1 and NaN
            // show the negative text.
            if (double.IsNaN(_dbNewValue) || _dbNewValue < 0) 
                uc_Anzeige.Text = uc_Anzeige.Text_Negativ; 
            else 
                uc_Anzeige.Text = uc_Anzeige.Text_Positiv; 
        }
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
        #endregion property Value
        #endregion Properties
    }
}
