using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace obmeno.WPF
{
    /// <summary>
    /// Starts a right-to-left ticker on a ContentControl whose template contains AnimatedTextBlock
    /// and TextContainer.
    /// </summary>
    public static class MarqueeEngine
    {
        // Diese Methode berechnet und startet die Animation zur Laufzeit
        public static void StartDynamicAnimation(ContentControl control)
        {
            // 1. Template-Elemente finden (nach dem Rendern)
            TextBlock textBlock = control.Template.FindName("AnimatedTextBlock", control) as TextBlock;
            // Both lookups are null before the template is applied, and the method then does
            // nothing.
            Grid textContainer = control.Template.FindName("TextContainer", control) as Grid;

            if (textBlock == null || textContainer == null)
                return;

            // 2. Breiten messen:
            // Wir müssen das Layout aktualisieren, um die tatsächliche Breite zu bekommen
            control.UpdateLayout();

            double containerWidth = textContainer.ActualWidth;
            double textWidth = textBlock.ActualWidth;

            // Wenn der Text kürzer als der Container ist, keine Animation nötig
            if (textWidth <= containerWidth)
            {
                // Transform zurücksetzen
                textBlock.RenderTransform = new TranslateTransform(0, 0);
                // Short text stays still. The new transform replaces the old one, so an animation
                // on the old one is no longer visible.
                return;
            }

            // 3. Start- und Endpunkt dynamisch berechnen
            // Start: Der Text beginnt rechts außerhalb des sichtbaren Bereichs (Containerbreite)
            double fromX = containerWidth;

            // Endpunkt: Der Text verschwindet links vollständig (-Textbreite)
            double toX = -textWidth;

            // 4. Geschwindigkeit berechnen
            // Um eine konstante Geschwindigkeit zu gewährleisten, passen wir die Dauer an die Länge an.
            double speedFactor = 50; // Pixel pro Sekunde
            double distance = fromX - toX;
            // Example: a container of 200 and text of 300 give 500 pixels, which takes 10 seconds
            // at 50 pixels per second.
            double duration = distance / speedFactor;

            // 5. Animation erstellen und starten
            DoubleAnimation animation = new DoubleAnimation
            {
                From = fromX,
                To = toX,
                Duration = TimeSpan.FromSeconds(duration),
                RepeatBehavior = RepeatBehavior.Forever
            };

            // Nur animieren, wenn ein TranslateTransform vorhanden ist
            TranslateTransform transform = textBlock.RenderTransform as TranslateTransform;
            // Without a TranslateTransform from the template nothing moves. Calling again on the
            // same transform replaces the running animation.
            if (transform != null)
            {
                transform.BeginAnimation(TranslateTransform.XProperty, animation);
            }
        }
    }
}
