/*
 * Restarts the MarqueeEngine scroll of a ContentControl when it loads and whenever a binding
 * target update is reported for it. MarqueeEngine forces layout and remeasures, so changed text
 * gets a matching distance and duration.
 */
namespace obmeno.WPF
{
    partial class Template_OBMENO_Pilot_PAD
    {
        private void MarqueeControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (sender is System.Windows.Controls.ContentControl control)
                MarqueeEngine.StartDynamicAnimation(control);
        }

        private void MarqueeControl_TextUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            if (sender is System.Windows.Controls.ContentControl control)
                MarqueeEngine.StartDynamicAnimation(control);
        }
    }
}
