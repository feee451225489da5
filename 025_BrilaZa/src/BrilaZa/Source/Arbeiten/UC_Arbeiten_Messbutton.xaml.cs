using System;
using System.Windows;
using System.Windows.Controls;

namespace BrilaZa.Source.Arbeiten
{
    /// <summary>
    /// The round measure button; its colour shows the state (red, orange, green). A press raises
    /// Trigger.
    /// </summary>
    public partial class UC_Arbeiten_Messbutton : System.Windows.Controls.UserControl
    {
        private eMessButtonState m_eState = eMessButtonState.NotVisible;

        public UC_Arbeiten_Messbutton()
        {
            this.InitializeComponent();
        }

        public event EventHandler Trigger;

        public eMessButtonState State
        {
            get { return m_eState; }
            set
            {
                m_eState = value;
                switch (value)
                {
                    case eMessButtonState.Red:
                        img_Messbutton.Source = BrilaZa_Tools.MessButtonRed;
                        break;
                    case eMessButtonState.Orange:
                        img_Messbutton.Source = BrilaZa_Tools.MessButtonOrange;
                        break;
                    case eMessButtonState.Green:
                        img_Messbutton.Source = BrilaZa_Tools.MessButtonGreen;
                        break;
                    default:
                        img_Messbutton.Source = null;
                        break;
                }
            }
        }

        private void btn_Messbutton_Click(object sender, RoutedEventArgs e)
        {
            Trigger?.Invoke(this, EventArgs.Empty);
        }
    }
}
