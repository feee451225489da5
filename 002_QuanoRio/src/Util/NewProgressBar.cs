/*
 * WinForms progress bar drawn by the control itself. It renders the standard bar frame and a
 * vertical BackColor-to-ForeColor gradient fill into an offscreen bitmap, then copies that bitmap
 * to the screen in one step.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Util
  {
  public class NewProgressBar : ProgressBar
    {
    public NewProgressBar ()
      {
      this.SetStyle (ControlStyles.UserPaint, true);
      }

    /// <summary>
    /// Left empty because OnPaint covers the whole control area.
    /// </summary>
    protected override void OnPaintBackground ( PaintEventArgs pevent )
      {
      }

    protected override void OnPaint ( PaintEventArgs e )
      {
      Rectangle rect = new Rectangle ( 0, 0, Width, Height);

      using (Image offscreenImage = new Bitmap ( Width, Height))
        {
        using (Graphics offscreen = Graphics.FromImage ( offscreenImage))
          {
          if (ProgressBarRenderer.IsSupported)
            ProgressBarRenderer.DrawHorizontalBar(offscreen, rect);

          rect.Inflate ( new Size ( -2, -2));
          // Example: Width 104 gives an inner width of 100, so Value 30 of Maximum 100 fills 30
          // pixels.
          rect.Width = (int)(rect.Width * ((double)Value / Maximum));
          if (rect.Width == 0)
            rect.Width = 1;
          LinearGradientBrush brush = new LinearGradientBrush(rect, this.BackColor, this.ForeColor, LinearGradientMode.Vertical);

          offscreen.FillRectangle (brush, 2, 2, rect.Width, rect.Height);

          e.Graphics.DrawImage (offscreenImage, 0, 0);
          offscreenImage.Dispose ();
          }
        }
      }
    }
  }
