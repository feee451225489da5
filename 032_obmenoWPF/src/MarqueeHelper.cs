/*
 * An attached IsEnabled flag that gives a ContentControl a right-to-left scrolling text. The
 * control's template must contain a TextBlock named AnimatedTextBlock inside a Grid named
 * TextContainer. Enabling the flag hooks Loaded and width changes to StartDynamicAnimation. That
 * method stops any running animation and measures both parts. It starts an endless scroll only
 * when the text is wider than its container.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace obmeno.WPF
{
    public static class MarqueeHelper
    {
        public static bool GetIsEnabled(DependencyObject obj) => (bool)obj.GetValue(IsEnabledProperty);
        public static void SetIsEnabled(DependencyObject obj, bool value) => obj.SetValue(IsEnabledProperty, value);

        /// <summary>
        /// Defaults to false. The callback runs only when the value actually changes.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(MarqueeHelper), new PropertyMetadata(false, OnIsEnabledChanged));

        /// <summary>
        /// Only the change to true does anything. Setting the flag back to false removes neither
        /// handler.
        /// </summary>
        private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Elements that are not ContentControls are silently ignored.
            if (d is ContentControl control)
            {
                if ((bool)e.NewValue)
                {
                    control.Loaded += (s, args) => StartDynamicAnimation(control);

                    // Height-only changes are skipped, because the scroll depends only on the two
                    // widths.
                    control.SizeChanged += (s, args) =>
                    {
                        if (args.WidthChanged)
                        {
                            StartDynamicAnimation(control);
                        }
                    };
                }
            }
        }

        public static void StartDynamicAnimation(ContentControl control)
        {
            // Before loading, the template parts are not yet found and have no ActualWidth. The
            // Loaded handler calls this method again once the control is loaded.
            if (!control.IsLoaded) return;

            // Namen aus dem Template: "AnimatedTextBlock"
            TextBlock textBlock = control.Template?.FindName("AnimatedTextBlock", control) as TextBlock;
            Grid textContainer = control.Template?.FindName("TextContainer", control) as Grid;

            if (textBlock == null || textContainer == null) return;

            double containerWidth = textContainer.ActualWidth;
            double textWidth = textBlock.ActualWidth;

            var transform = textBlock.RenderTransform as TranslateTransform;
            // Passing null removes any running animation on X, so each call starts from a still
            // transform and animations never pile up.
            transform?.BeginAnimation(TranslateTransform.XProperty, null);

            // Zero widths mean layout has not measured the parts yet. The method returns with the
            // animation already stopped.
            if (containerWidth <= 0 || textWidth <= 0) return;

            // Text that fits is shown unmoved at offset 0 by a fresh transform.
            if (textWidth <= containerWidth)
            {
                textBlock.RenderTransform = new TranslateTransform(0, 0);
            }
            else
            {
                // Von rechts nach links:
                double fromX = containerWidth; // Startet rechts im Container
                double toX = -textWidth;       // Endet links außerhalb

                double speedFactor = 50;
                // The duration keeps the speed fixed at 50 pixels per second. For a 200-pixel
                // container and 500-pixel text, X runs from 200 to -500, a distance of 700 pixels,
                // which gives 14 seconds per pass.
                double duration = (fromX - toX) / speedFactor;

                var animation = new System.Windows.Media.Animation.DoubleAnimation
                {
                    From = fromX,
                    To = toX,
                    Duration = TimeSpan.FromSeconds(duration),
                    RepeatBehavior = System.Windows.Media.Animation.RepeatBehavior.Forever
                };

                // A missing or non-translate RenderTransform is replaced, so the animation always
                // has a TranslateTransform to drive.
                if (transform == null)
                {
                    transform = new TranslateTransform();
                    textBlock.RenderTransform = transform;
                }

                transform.BeginAnimation(TranslateTransform.XProperty, animation);
            }
        }
    }
}
