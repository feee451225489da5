/*
 * A user control with two dependency properties, Duration and SpinnerColor, that can be set or
 * bound from outside; the constructor only loads the control's markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace obmeno.Sensors.UserControls
{
    public partial class Animation_DonutSpinner : UserControl
    {
        /// <summary>
        /// When nothing is set, the value is a default-constructed Duration. The getter below casts
        /// the stored value back to Duration.
        /// </summary>
        public static readonly DependencyProperty DurationProperty =
        DependencyProperty.Register("Duration", typeof(Duration), typeof(Animation_DonutSpinner), new PropertyMetadata(new Duration()));

        public Duration Duration
        {
            get { return (Duration)GetValue(DurationProperty); }
            set { SetValue(DurationProperty, value); }
        }

        /// <summary>
        /// When nothing is set, the value is Brushes.DodgerBlue.
        /// </summary>
        public static readonly DependencyProperty SpinnerColorProperty =
        DependencyProperty.Register(nameof(SpinnerColor), typeof(Brush), typeof(Animation_DonutSpinner), new PropertyMetadata(Brushes.DodgerBlue));

        public Brush SpinnerColor
        {
            set { SetValue(SpinnerColorProperty, value); }
            get { return (Brush)GetValue(SpinnerColorProperty); }
        }

        public Animation_DonutSpinner()
        {
            InitializeComponent();
        }
    }
}
