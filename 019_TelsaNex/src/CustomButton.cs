/*
 * Paints a flat button entirely by hand and adds toggle, blink and long-press behaviour on top of
 * the standard Button. Mouse, focus and enable events set a CustomButtonState, and OnStateChange
 * invalidates only when that state differs from the last one it handled. Each repaint runs
 * PaintBackground first: it fills the rounded shape and stores the inner content rectangle in
 * m_ContentRect, and the image, text, focus and marker routines then draw inside that rectangle.
 * Two System.Timers.Timer instances, marshalled to the control's thread, drive long-press
 * detection and background blinking. Toggle state lives in m_Active and is changed by clicks, the
 * Active property or the long-press timer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace TelsaNex
{
    /// <summary>
    /// Implementation of a customized button.
    /// </summary>
    public class CustomButton : Button
    {
        #region Membervariablen

        /// <summary>
        /// Set of corners to round; RoundRectangle tests each corner flag with a bitwise AND, so
        /// several corners can be combined.
        /// </summary>
        Corners m_RoundCorners;

        /// <summary>
        /// Last state OnStateChange reacted to; comparing it with m_eButtonState avoids
        /// invalidating when an event leaves the state unchanged.
        /// </summary>
        CustomButtonState m_eCurrentState;

        /// <summary>
        /// Inner rectangle computed by PaintBackground on every paint and read by DrawImage,
        /// DrawText, DrawFocus and DrawMarker, so it is only meaningful after PaintBackground has
        /// run.
        /// </summary>
        System.Drawing.Rectangle m_ContentRect;

        /// <summary>
        /// Passed to RoundRectangle as the width and height of each corner arc's bounding box, so
        /// the visible curve has half this radius; the default 8 gives a 4-pixel curve.
        /// </summary>
        int m_CornerRadius = 8;

        /// <summary>
        /// Current interaction state, written by the mouse, focus and enable handlers and read by
        /// the paint routines.
        /// </summary>
        CustomButtonState m_eButtonState = CustomButtonState.Normal;

        Color m_BorderColor = Color.Black;

        int m_BorderWidth = 1;

        /// <summary>
        /// One-shot long-press timer, started on mouse down when the feature is enabled and stopped
        /// by its own Elapsed handler, mouse up, mouse leave or disabling.
        /// </summary>
        System.Timers.Timer m_LoopButtonTimer;

        int m_nLongPressedInterval = 1000;

        /// <summary>
        /// Reported through IsLongPressed; set when the timer elapses or when a right button is
        /// used with the feature on, and cleared on the next mouse down, mouse leave or focus loss.
        /// </summary>
        bool m_bLongPressed = false;

        bool m_bLongPressedEnabled = false;

        Corners m_MarkerCorner;

        /// <summary>
        /// Becomes true the first time BorderWidth or BorderColor changes and is never cleared,
        /// switching the border pen from the derived shadow color to the configured color and
        /// width.
        /// </summary>
        bool m_borderSpec = false;

        /// <summary>
        /// While true, PaintBackground draws a red border twice the configured width; set by the
        /// long-press timer and cleared by ResetBorder on mouse up.
        /// </summary>
        bool m_borderSpecLongPressed = false;

        /// <summary>
        /// Background color restored when a toggle is deactivated, captured at activation; the
        /// blink handler also alternates between it and m_BlinkColor.
        /// </summary>
        Color m_StartBackColor = Color.WhiteSmoke;

        Color m_ActiveBackColor = Color.FromArgb(255, 204, 0);

        bool m_IsToggle = false;

        bool m_Active = false;

        Color m_DisabledBackColor = Color.LightGray;

        Color m_DisabledTextColor = Color.White;

        Color m_MarkerColor = Color.Red;

        string m_ToggelText = String.Empty;

        string m_ActiveText0 = String.Empty;

        Image m_ActiveBackgroundImage = null;

        /// <summary>
        /// Background image recorded the first time the active state changes, so it can be put back
        /// on deactivation when an active image was swapped in.
        /// </summary>
        Image m_BackgroundImage0 = null;

        /// <summary>
        /// Image list index shown while active; -1 leaves ImageIndex untouched on toggling.
        /// </summary>
        int m_ActiveImageIndex = -1;

        /// <summary>
        /// ImageIndex saved at activation and restored at deactivation.
        /// </summary>
        int m_ActiveImageIndex0 = -1;

        /// <summary>
        /// When true, a disabled button draws its image grayed through
        /// ControlPaint.DrawImageDisabled instead of normally.
        /// </summary>
        bool m_DisableImage = true;

        /// <summary>
        /// When true, text may wrap and OnTextChanged grows the height to fit over-long text.
        /// </summary>
        bool m_HeightToText = false;

        bool m_CanBlink = false;

        bool m_IsBlink = false;

        int m_BlinkInterval = 1000;

        Color m_BlinkColor = Color.FromArgb(255, 204, 0);

        /// <summary>
        /// Blink timer, created stopped; its Elapsed handler is attached only while CanBlink is
        /// true.
        /// </summary>
        System.Timers.Timer m_BlinkTimer;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomButton"/> class.
        /// </summary>
        public CustomButton()
        {
            // Default Style
            this.FlatStyle = FlatStyle.Flat;

            // Timer
            m_LoopButtonTimer = new System.Timers.Timer();
            // Long-press threshold in milliseconds; LongPressedInterval keeps the timer in step
            // when the value changes later.
            m_LoopButtonTimer.Interval = (double)m_nLongPressedInterval;
            m_LoopButtonTimer.Enabled = false;
            // Marshals Elapsed onto the control's UI thread, which the handler needs because it
            // touches the control and calls Invalidate.
            m_LoopButtonTimer.SynchronizingObject = this;
            m_LoopButtonTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_LoopButtonTimerEvent);

            // Blink Timer
            m_BlinkTimer = new System.Timers.Timer((double)m_BlinkInterval);
            // Same marshalling as the long-press timer; the Elapsed handler is attached by the
            // CanBlink setter rather than here.
            m_BlinkTimer.SynchronizingObject = this;
        }

        /// <summary>
        /// Handles the Elapsed event of the long pressed timer.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="System.Timers.ElapsedEventArgs"/> instance containing the event data.</param>
        private void m_LoopButtonTimerEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first makes the timer fire once per press; the next mouse down starts it
            // again.
            m_LoopButtonTimer.Stop();
            m_bLongPressed = true;
            m_borderSpecLongPressed = true;
            // For non-toggle buttons a long press flips m_Active directly, without the color and
            // image swaps that the Active setter and OnClick perform; toggle buttons keep their
            // state.
            if (!m_IsToggle) {
                m_Active = !m_Active;
            }
            // Repaint so the red long-press border appears while the button is still held down.
            this.Invalidate();
        }

        /// <summary>
        /// Handles the Elapsed event of the blink timer.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="System.Timers.ElapsedEventArgs"/> instance containing the event data.</param>
        private void m_BlinkTimerEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            // Alternates the two colors on each tick; if BackColor matches neither, the first tick
            // switches it to m_StartBackColor.
            if (this.BackColor == m_StartBackColor) {
                this.BackColor = m_BlinkColor;
            } else {
                this.BackColor = m_StartBackColor;
            }
            this.Invalidate();
        }

        /// <summary>
        /// Resets BorderColor for LongPresssed feature
        /// </summary>
        private void ResetBorder() {

            // Called on mouse up so the red long-press border disappears as soon as the button is
            // released.
            m_borderSpecLongPressed = false;
            this.Invalidate();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Current state of the button
        /// </summary>
        [Browsable(false)]
        public CustomButtonState ButtonState
        {
            // Read only; the state changes only through the event overrides further down.
            get
            {
                return m_eButtonState;
            }
        }

        [Category("Appearance")]
        [Description("Defines the Width of the controls Border."), DefaultValue(1)]
        public int BorderWidth
        {
            get
            {
                return m_BorderWidth;
            }
            set
            {
                // Any change marks the border as customised, so from then on PaintBackground uses
                // this width with BorderColor instead of the derived 1-pixel shadow border.
                if (m_BorderWidth == value) return;
                m_BorderWidth = value;
                m_borderSpec = true;
                this.Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("Defines the Color of the controls Border.")]
        public Color BorderColor
        {
            get
            {
                return m_BorderColor;
            }
            set
            {
                // As with BorderWidth, a change here switches the border from the derived shadow
                // color to this color for good.
                if (m_BorderColor == value) return;
                m_BorderColor = value;
                m_borderSpec = true;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Default size of the control.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                // 75 by 23 pixels, the size a new instance gets when no size is set.
                return new Size(75, 23);
            }
        }

        [Category("OBMENO Round Corners")]
        [Description("Defines the radius of the controls RoundedCorners."), DefaultValue(8)]
        public int CornerRadius
        {
            get
            {
                return m_CornerRadius;
            }
            set
            {
                // Takes effect on the next paint; RoundRectangle clamps it to the client width and
                // height minus one.
                if (m_CornerRadius == value) return;
                m_CornerRadius = value;
                this.Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("OBMENO Round Corners")]
        [Description("Gets/sets the corners of the control to round."), DefaultValue(Corners.None)]
        [Editor(typeof(RoundCornersEditor), typeof(UITypeEditor))]
        public Corners RoundCorners
        {
            get
            {
                return m_RoundCorners;
            }
            set
            {
                // Combined Corners flags; Corners.None leaves the shape rectangular.
                if (m_RoundCorners == value) return;
                m_RoundCorners = value;
                this.Invalidate();
            }
        }

        [Category("OBMENO Toggle")]
        [Description("Defines, if the button is a toggle button."), DefaultValue(false)]
        public bool IsToggle
        {
            get
            {
                return m_IsToggle;
            }
            set
            {
                // Only changes how clicks behave; the current active state is left as it is.
                if (m_IsToggle == value) return;
                m_IsToggle = value;
            }
        }

        [Category("OBMENO Toggle")]
        [Description("Defines, if the button is active."), DefaultValue(false)]
        public bool Active
        {
            get
            {
                return m_Active;
            }
            set
            {
                // Works whether or not IsToggle is set. The early return keeps repeated
                // assignments from re-capturing colors; setting true twice would otherwise store
                // the active color as the color to restore.
                if (m_Active == value) return;
                m_Active = value;

                // The first change records the current background image as the inactive one; later
                // changes reuse that record.
                if (m_BackgroundImage0 == null) {
                    m_BackgroundImage0 = this.BackgroundImage; 
                }

                // Images are swapped only when an active background image is configured.
                if (m_ActiveBackgroundImage != null)
                {
                    this.BackgroundImage = m_Active ? m_ActiveBackgroundImage : m_BackgroundImage0;
                }

                if (m_Active)
                {
                    // The color in place at activation is the one restored when the button is
                    // deactivated.
                    m_StartBackColor = this.BackColor;
                    this.BackColor = m_ActiveBackColor;
                    if (m_ActiveImageIndex != -1)
                    {
                        m_ActiveImageIndex0 = this.ImageIndex;
                        this.ImageIndex = m_ActiveImageIndex;
                    }
                }
                else
                {
                    this.BackColor = m_StartBackColor;
                    // Restores the index saved at activation; with ActiveImageIndex at -1 the
                    // index is left alone.
                    if (m_ActiveImageIndex != -1)
                        this.ImageIndex = m_ActiveImageIndex0;
                }
                this.Invalidate();
            }
        }


        [Category("OBMENO Toggle")]
        [Description("Color used if Button is active.")]
        public Color ActiveBackColor
        {
            get
            {
                return m_ActiveBackColor;
            }
            set
            {
                // Color.Empty is ignored so the previous color stays; no repaint is requested, so
                // a change shows on the next paint.
                if (value != Color.Empty) m_ActiveBackColor = value;
            }
        }


        [Category("OBMENO Toggle")]
        [Description("Text used if Button is active.")]
        public string ActiveText
        {
            get
            {
                return m_ToggelText;
            }
            set
            {
                // DrawText shows this instead of Text only when IsToggle is true, the button is
                // active and this string is not null or empty.
                m_ToggelText = value;
            }

        }

        [Category("OBMENO Toggle")]
        [Description("ImageIndex used if Button is active.")]
        public int ActiveImageIndex
        {
            get
            {
                return m_ActiveImageIndex;
            }
            set
            {
                // -1 turns the image index swap on activation off.
                m_ActiveImageIndex = value;
            }
        }

        [Category("OBMENO Toggle")]
        [Description("Image used if Button is active.")]
        public Image ActiveBackgroundImage
        {
            get
            {
                return m_ActiveBackgroundImage;
            }
            set
            {
                // Shown as BackgroundImage while active; null leaves the background image
                // unchanged on toggling.
                m_ActiveBackgroundImage = value;
            }

        }

        [Category("OBMENO Blink")]
        [Description("Defines, if the button can blink."), DefaultValue(false)]
        public bool CanBlink {
            get
            {
                return m_CanBlink;
            }
            set
            {
                if (m_CanBlink == value) return;
                m_CanBlink = value;

                // Enabling attaches the tick handler; disabling also stops blinking and detaches
                // it, which works because delegates wrapping the same method on the same instance
                // compare equal.
                if (m_CanBlink)
                {
                    m_BlinkTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_BlinkTimerEvent);
                }
                else
                {
                    // Stop Blink
                    m_IsBlink = false;
                    m_BlinkTimer.Stop();
                    m_BlinkTimer.Elapsed -= new System.Timers.ElapsedEventHandler(m_BlinkTimerEvent);
                } 
            }
        }

        [Category("OBMENO Blink")]
        [Description("Defines, if the button is blinking."), DefaultValue(false)]
        public bool IsBlink
        {
            get
            {
                return m_IsBlink;
            }
            set
            {
                // Ignored while CanBlink is false, so CanBlink has to be set first.
                if (m_IsBlink == value || !m_CanBlink) return;
                m_IsBlink = value;

                if (m_IsBlink)
                {
                    m_BlinkTimer.Start();
                }
                else
                {
                    m_BlinkTimer.Stop();
                }
            }
        }

        [Category("OBMENO Blink")]
        [Description("Defines the interval to blink."), DefaultValue(1000)]
        public int BlinkInterval
        {
            get
            {
                return m_BlinkInterval;
            }
            set
            {
                if (m_BlinkInterval == value) return;
                m_BlinkInterval = value;
                // Applies to the timer immediately, whether it is running or not.
                m_BlinkTimer.Interval = (double)m_BlinkInterval;
            }
        }

        [Category("OBMENO Blink")]
        [Description("Color used if Button is blinking.")]
        public Color BlinkColor
        {
            get
            {
                return m_BlinkColor;
            }
            set
            {
                // Color.Empty is ignored; the tick handler reads the new color on its next tick.
                if (value != Color.Empty) m_BlinkColor = value;
            }
        }

        [Category("OBMENO Appearance")]
        [Description("BackgroundColor used if Button is disabled.")]
        public Color DisabledBackColor
        {
            get
            {
                return m_DisabledBackColor;
            }
            set
            {
                // Color.Empty is ignored; used for grayed image drawing and as the flat fill when
                // the button is disabled and has text.
                if (value != Color.Empty) m_DisabledBackColor = value;
            }
        }

        [Category("OBMENO Appearance")]
        [Description("Text Color used if Button is disabled.")]
        public Color DisabledTextColor
        {
            get
            {
                return m_DisabledTextColor;
            }
            set
            {
                // Replaces ForeColor for the text brush while the control is disabled; Color.Empty
                // is ignored.
                if (value != Color.Empty) m_DisabledTextColor = value;
            }
        }

        [Category("OBMENO Appearance")]
        [Description("Set Image to disabled Color")]
        public bool DisableImage
        {
            get
            {
                return m_DisableImage;
            }
            set
            {
                // Only stores the flag; DrawImage reads it on the next paint.
                if (m_DisableImage == value) {
                } else m_DisableImage = value;
            }
        }

        [Category("OBMENO Appearance")]
        [Description("Defines, if the button heigt will be adjusted by Text longer than button width."), DefaultValue(false)]
        public bool HeightToText
        {
            get
            {
                return m_HeightToText;
            }
            set
            {
                // Read by DrawText for wrapping and by OnTextChanged; changing it does not resize
                // the button until the text changes.
                if (m_HeightToText == value) return;
                m_HeightToText = value;
                
            }
        }



        [Category("OBMENO Long Pressed")]
        [Description("Defines the interval to detect, if the button was long pressed."), DefaultValue(1000)]
        public int LongPressedInterval
        {
            get
            {
                return m_nLongPressedInterval;
            }
            set
            {
                if (m_nLongPressedInterval == value) return;
                m_nLongPressedInterval = value;
                // Updates the timer so the next press uses the new threshold.
                m_LoopButtonTimer.Interval = (double)m_nLongPressedInterval;
            }
        }

        [Category("OBMENO Long Pressed")]
        [DefaultValue(false)]
        public bool IsLongPressed
        {
            get
            {
                // True after the timer elapsed or a right button was used with the feature on;
                // MouseUp handlers can read it to tell such a press from a normal one.
                return m_bLongPressed;
            }
        }

        [Category("OBMENO Long Pressed")]
        [Description("Defines, if the button LongPressed feature is enabled."), DefaultValue(false)]
        public bool LongPressedEnabled
        {
            get
            {
                return m_bLongPressedEnabled;
            }
            set
            {
                if (m_bLongPressedEnabled == value) return;
                // Controls whether mouse down starts the timer, whether the right-button handling
                // applies and whether DrawMarker draws its triangle.
                m_bLongPressedEnabled = value;
            }
        }



        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("OBMENO Long Pressed")]
        [Description("Gets/sets the corners of the LongPressedMarker Corner."), DefaultValue(Corners.None)]
        [Editor(typeof(MarkCornersEditor), typeof(UITypeEditor))]
        public Corners MarkerCorner
        {
            get
            {
                return m_MarkerCorner;
            }
            set
            {
                // DrawMarker places points only for an exact single-corner value, so combined
                // flags or None give no visible triangle.
                if (m_MarkerCorner == value) return;
                m_MarkerCorner = value;
                this.Invalidate();
            }
        }

        [Category("OBMENO Long Pressed")]
        [Description("Color used for LongPressed Marker.")]
        public Color MarkerColor
        {
            get
            {
                return m_MarkerColor;
            }
            set
            {
                // Color.Empty is ignored; this color fills the marker triangle, while the
                // long-press border is drawn in fixed red.
                if (value != Color.Empty) m_MarkerColor = value;
            }
        }

        [Category("OBMENO MISC")]
        [Description("Translate button.")]
        public bool Translate { get; set; }

        #endregion

        #region Paint Methods

        /// <summary>
        /// Draws the buttons image.
        /// </summary>
        /// <param name="g">The graphics device.</param>
        private void DrawImage(Graphics g)
        {
            // Nothing to draw when there is no usable image list entry and no background image.
            if ((ImageList == null || ImageIndex == -1 || (ImageIndex > -1 && ImageList == null)) && this.BackgroundImage == null)
                return;
            // With an image list present, an out-of-range index, including -1, skips drawing
            // entirely even when a background image is set.
            if (ImageList != null && (ImageIndex < 0 || ImageIndex >= ImageList.Images.Count))
                return;

            Image img_o;
            Point pt = Point.Empty;

            int width = m_ContentRect.Width;
            int height = m_ContentRect.Height;

            // An image list entry is drawn at the list's own size; otherwise the background image
            // is scaled into a square.
            if ((ImageIndex != -1) && (ImageList != null))
            {
                img_o = ImageList.Images[ImageIndex];
            }
            else
            {
                img_o = this.BackgroundImage;
                pt.X = m_ContentRect.Left;
                pt.Y = m_ContentRect.Top;

                // The square's side is the shorter side of the content rectangle, centred along
                // the longer one; for a 67x15 content rectangle at left 4 the side is 15 and X
                // becomes 4 + (67 - 15) / 2 = 30.
                if (width > height)
                {
                    pt.X = m_ContentRect.Left + (width - height) / 2;
                    width = height;
                }
                else
                {
                    pt.Y = m_ContentRect.Top + (height - width) / 2;
                    height = width;
                }

                // Resizes into a new bitmap of the square's size, so later drawing uses the scaled
                // copy.
                img_o = new Bitmap(img_o, new Size(width, height));
            }

            if ((ImageIndex != -1) && (ImageList != null))
            {
                // Left, right, top and bottom placements align to the content rectangle, while
                // centred placements centre on the whole control.
                switch (ImageAlign)
                {
                    case ContentAlignment.TopLeft:
                        pt.X = m_ContentRect.Left;
                        pt.Y = m_ContentRect.Top;
                        break;
                    case ContentAlignment.TopCenter:
                        pt.X = (this.Width - img_o.Width) / 2;
                        pt.Y = m_ContentRect.Top;
                        break;
                    case ContentAlignment.TopRight:
                        pt.X = m_ContentRect.Right - img_o.Width;
                        pt.Y = m_ContentRect.Top;
                        break;
                    case ContentAlignment.MiddleLeft:
                        pt.X = m_ContentRect.Left;
                        pt.Y = (this.Height - img_o.Height) / 2;
                        break;
                    case ContentAlignment.MiddleCenter:
                        pt.X = (this.Width - img_o.Width) / 2;
                        pt.Y = (this.Height - img_o.Height) / 2;
                        break;
                    case ContentAlignment.MiddleRight:
                        pt.X = m_ContentRect.Right - img_o.Width;
                        pt.Y = (this.Height - img_o.Height) / 2;
                        break;
                    case ContentAlignment.BottomLeft:
                        pt.X = m_ContentRect.Left;
                        pt.Y = m_ContentRect.Bottom - img_o.Height;
                        break;
                    case ContentAlignment.BottomCenter:
                        pt.X = (this.Width - img_o.Width) / 2;
                        pt.Y = m_ContentRect.Bottom - img_o.Height;
                        break;
                    case ContentAlignment.BottomRight:
                        pt.X = m_ContentRect.Right - img_o.Width;
                        pt.Y = m_ContentRect.Bottom - img_o.Height;
                        break;
                }
            }

            // Shifting one pixel down and right gives the pressed look; DrawText shifts the text
            // the same way.
            if (ButtonState == CustomButtonState.Pressed)
                pt.Offset(1, 1);

            // Normal drawing applies when enabled, or when disabled but DisableImage is false.
            if (this.Enabled || (!this.Enabled && !m_DisableImage)) {
                if (ImageIndex != -1 && ImageList != null)
                {
                    ImageList.Draw(g, pt, ImageIndex);
                }
                else
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    // The background image fills the computed square with high-quality scaling.
                    g.DrawImage(img_o, new Rectangle(pt.X, pt.Y, width, height));
                }
            } else {
                // Disabled images are drawn grayed at their native size, the background image
                // having already been resized to the square above.
                if (ImageIndex != -1 && ImageList != null)
                {
                    ControlPaint.DrawImageDisabled(g, img_o, pt.X, pt.Y, DisabledBackColor);
                }
                else
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    ControlPaint.DrawImageDisabled(g, img_o, pt.X, pt.Y, DisabledBackColor);
                }
            }
        }

        /// <summary>
        /// Returns a grayed copy of the image.
        /// </summary>
        /// <param name="img">The image to convert.</param>
        /// <returns></returns>
        private Image GetGrayscale(Image img)
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            img.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
            Image img_copy = Image.FromStream(stream);
            Bitmap bitmap = new Bitmap(img_copy);
            Graphics gr = Graphics.FromImage(bitmap);
            ControlPaint.DrawImageDisabled(gr, img, 0, 0, Color.Transparent);
            return bitmap;
        }

        /// <summary>
        /// Draws the buttons text.
        /// </summary>
        /// <param name="g">The graphics device.</param>
        private void DrawText(Graphics g)
        {
            // ForeColor normally; DisabledTextColor replaces it while the control is disabled.
            SolidBrush brush = new SolidBrush(this.ForeColor);
            RectangleF text_rect_f = m_ContentRect;
            if (!this.Enabled)
                brush.Color = this.DisabledTextColor;

            // NoClip lets text run past the content rectangle; NoWrap is dropped only when
            // HeightToText allows multi-line text.
            StringFormat string_format_o = m_HeightToText ? new StringFormat(StringFormatFlags.NoClip) : new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
            // Decides whether the mnemonic character after an ampersand is underlined or not; in
            // both cases the ampersand itself is not drawn.
            if (this.ShowKeyboardCues) string_format_o.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            else string_format_o.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;

            // Maps each TextAlign value to a horizontal Alignment and vertical LineAlignment, Near
            // meaning left or top and Far right or bottom.
            switch (this.TextAlign)
            {
                case ContentAlignment.TopLeft:
                    string_format_o.Alignment = StringAlignment.Near;
                    string_format_o.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    string_format_o.Alignment = StringAlignment.Center;
                    string_format_o.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    string_format_o.Alignment = StringAlignment.Far;
                    string_format_o.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                    string_format_o.Alignment = StringAlignment.Near;
                    string_format_o.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    string_format_o.Alignment = StringAlignment.Center;
                    string_format_o.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    string_format_o.Alignment = StringAlignment.Far;
                    string_format_o.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    string_format_o.Alignment = StringAlignment.Near;
                    string_format_o.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    string_format_o.Alignment = StringAlignment.Center;
                    string_format_o.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    string_format_o.Alignment = StringAlignment.Far;
                    string_format_o.LineAlignment = StringAlignment.Far;
                    break;
            }

            if (ButtonState == CustomButtonState.Pressed)
                text_rect_f.Offset(1, 1);

            string text_t = this.Text;

            // The ActiveText replacement applies only to active toggle buttons with a non-empty
            // ActiveText.
            if (IsToggle && !String.IsNullOrEmpty(ActiveText)) {
                if (Active) {
                    text_t = ActiveText;
                }
            }

            if (this.Enabled)
                g.DrawString(text_t, this.Font, brush, text_rect_f, string_format_o);
            else 
                g.DrawString(text_t, this.Font, brush, text_rect_f, string_format_o);
        }

        /// <summary>
        /// Paints the buttons background.
        /// </summary>
        /// <param name="pevent">A <see cref="PaintEventArgs" /> that contains the event data.</param>
        protected void PaintBackground(PaintEventArgs pevent)
        {
            // The container saves the graphics state so the translation used for the parent's
            // painting does not carry over into this control's drawing.
            GraphicsContainer container = pevent.Graphics.BeginContainer();
            // Bounds is in the parent's coordinates, matching the translated graphics the parent
            // paints into.
            Rectangle rect = this.Bounds;

            /* Transform graphics to parent coordinates to let parent draw custom background
             * e.g. In case the parent has gradient as background image */
            pevent.Graphics.TranslateTransform(-this.Left, -this.Top);

            /* Create parameter objects and Invoke paint background and paint by parent control. */
            PaintEventArgs e = new PaintEventArgs(pevent.Graphics, rect);
            // Having the parent paint its background and content into this area lets the parent's
            // look show around the rounded corners.
            this.InvokePaintBackground(this.Parent, e);
            this.InvokePaint(this.Parent, e);

            /* Reset graphics to actual form coordinates and end graphics container. */
            pevent.Graphics.ResetTransform();
            // Ending the container restores the state saved at the start.
            pevent.Graphics.EndContainer(container);

            /* Set smoothing for the graphics. */
            pevent.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            /* Set color variables. */
            Color borderColorEnd;
            Color borderColorStart;
            // 10% darker
            Color darkColor = DarkenColor(this.BackColor, 10);
            // 25% darker
            Color shadowColor = DarkenColor(this.BackColor, 25);
            // 25% lighter
            Color lightColor = LightenColor(this.BackColor, 25);
            // 60% lighter
            Color lightB_color = LightenColor(this.BackColor, 60);

            // Hot gives a lighter top and darker bottom, Pressed is flat BackColor, and every
            // other state runs from BackColor at the top to 10 percent darker at the bottom.
            if (ButtonState == CustomButtonState.Hot)
            {
                borderColorEnd = lightColor;
                borderColorStart = darkColor;
            }
            else if (ButtonState == CustomButtonState.Pressed)
            {
                borderColorEnd = BackColor;
                borderColorStart = BackColor;
            }
            else
            {
                borderColorEnd = BackColor;
                borderColorStart = darkColor;
            }

            // A disabled button with text is filled flat with DisabledBackColor; without text it
            // keeps the colors chosen above.
            if (ButtonState == CustomButtonState.Disabled && !String.IsNullOrEmpty(this.Text))
            {
                borderColorEnd = this.DisabledBackColor;
                borderColorStart = this.DisabledBackColor;
            }

            Rectangle rect_o = this.ClientRectangle;
            GraphicsPath path_o = RoundRectangle(rect_o, this.CornerRadius, this.RoundCorners);

            // Vertical gradient from the first color at the top to the second at the bottom,
            // clipped to the rounded path by FillPath.
            LinearGradientBrush brush = new LinearGradientBrush(rect_o, borderColorEnd, borderColorStart, LinearGradientMode.Vertical);
            Blend blend = new Blend();
            // The blend keeps the top 45 percent at the first color, ramps over the middle 10
            // percent and holds the bottom 45 percent at the second, giving a two-tone face; on a
            // 23-pixel-high button the ramp spans about two pixels.
            blend.Positions = new float[4] { 0.0f, 0.45f, 0.55f, 1.0f };
            blend.Factors = new float[4]{ 0.0f, 0.0f, 1.0f, 1.0f };
            brush.Blend = blend;
            pevent.Graphics.FillPath(brush, path_o);

            brush.Dispose();

            Pen pen;

            // Pen priority: the red long-press border at double width, then a customised border,
            // then a 1-pixel border 25 percent darker than BackColor.
            if (m_borderSpecLongPressed)
            {
                pen = new Pen(Color.Red, m_BorderWidth * 2);
            }
            else
            {
                if (m_borderSpec)
                {
                    pen = new Pen(m_BorderColor, m_BorderWidth);
                }
                else
                {
                    pen = new Pen(shadowColor);
                }
            }

            pevent.Graphics.DrawPath(pen, path_o);
            pen.Dispose();

            bool isInside = false;

            // Shrinks the client rectangle one pixel per side until all four of its corners lie
            // inside the rounded path, stopping early if it falls below one pixel. The shrink runs
            // after the test, so the stored rectangle ends one pixel smaller per side than the
            // first one that fitted.
            while (!isInside)
            {
                if (rect_o.Width < 1 || rect_o.Height < 1)
                    break;

                isInside = path_o.IsVisible(rect_o.Left, rect_o.Top) &&
                           path_o.IsVisible(rect_o.Right, rect_o.Top) &&
                           path_o.IsVisible(rect_o.Left, rect_o.Bottom) &&
                           path_o.IsVisible(rect_o.Right, rect_o.Bottom);

                rect_o.Inflate(-1, -1);
            }

            // Stored for the content drawing that follows in OnPaint.
            m_ContentRect = rect_o;
        }

        /// <summary>
        /// Draws the buttons focus rectangle.
        /// </summary>
        /// <param name="g">The graphics device.</param>
        private void DrawFocus(Graphics g)
        {
            Rectangle rect = m_ContentRect;
            // Grown by one pixel per side so the focus rectangle sits just outside the content
            // area.
            rect.Inflate(1, 1);

            // Drawn only when the control is focused, focus cues are showing and the button is a
            // tab stop.
            if (this.Focused && this.ShowFocusCues && this.TabStop)
                ControlPaint.DrawFocusRectangle(g, rect, this.ForeColor, this.BackColor);
        }

        /// <summary>
        /// Draws the buttons long pressed marker.
        /// </summary>
        /// <param name="g">The graphics device.</param>
        private void DrawMarker(Graphics g)
        {
            Point[] ContentPoint = new Point[3];

            // The triangle is drawn only when the long-press feature is enabled, in the corner
            // named by MarkerCorner, inside the content rectangle.
            if (LongPressedEnabled)
            {

                switch (m_MarkerCorner)
                {
                    case Corners.None:
                        break;
                    case Corners.TopLeft:
                        ContentPoint[0] = new Point(m_ContentRect.Left, m_ContentRect.Top);
                        ContentPoint[1] = new Point(m_ContentRect.Left + CornerRadius, m_ContentRect.Top);
                        ContentPoint[2] = new Point(m_ContentRect.Left, m_ContentRect.Top + CornerRadius);
                        break;
                    case Corners.TopRight:
                        ContentPoint[0] = new Point(m_ContentRect.Right, m_ContentRect.Top);
                        ContentPoint[1] = new Point(m_ContentRect.Right - CornerRadius / 2, m_ContentRect.Top);
                        ContentPoint[2] = new Point(m_ContentRect.Right, m_ContentRect.Top + CornerRadius / 2);
                        break;
                    case Corners.BottomLeft:
                        ContentPoint[0] = new Point(m_ContentRect.Left, m_ContentRect.Bottom);
                        ContentPoint[1] = new Point(m_ContentRect.Left + CornerRadius / 2, m_ContentRect.Bottom);
                        ContentPoint[2] = new Point(m_ContentRect.Left, m_ContentRect.Bottom - CornerRadius / 2);
                        break;
                    // Right-angled triangle whose legs run along the content edges; with
                    // CornerRadius 8 the bottom-right legs are 4 pixels long, while the top-left
                    // case uses the full radius.
                    case Corners.BottomRight:
                        ContentPoint[0] = new Point(m_ContentRect.Right, m_ContentRect.Bottom);
                        ContentPoint[1] = new Point(m_ContentRect.Right - CornerRadius / 2, m_ContentRect.Bottom);
                        ContentPoint[2] = new Point(m_ContentRect.Right, m_ContentRect.Bottom - CornerRadius / 2);
                        break;
                }

                g.FillPolygon(new SolidBrush(m_MarkerColor), ContentPoint);
            }
        }

        /// <summary>
        /// Returns the graphics path of the rounded rectangle
        /// </summary>
        /// <param name="r">Rectangle</param>
        /// <param name="radius">Radius of the corners</param>
        /// <returns></returns>
        private GraphicsPath RoundRectangle(Rectangle r, int radius, Corners corners)
        {
            // Shrinking by one keeps the right and bottom edges on drawable pixels, since Right
            // and Bottom lie one past the last pixel.
            r.Width -= 1;
            r.Height -= 1;

            // Radius can not be greater than Width or Height of rectangle
            if (radius > r.Width) radius = r.Width;
            // After clamping, radius is the arc box size; for the default 75x23 client area r
            // becomes 74x22 and a radius of 8 stays 8.
            if (radius > r.Height) radius = r.Height;

            GraphicsPath path = new GraphicsPath();

            // A zero or negative radius yields a plain rectangle whatever the corner flags say.
            if (radius <= 0)
            {
                path.AddRectangle(r);
                return path;
            }
            else
            {
                // Corners are added clockwise from the top left; each rounded corner adds a
                // 90-degree arc in a radius-sized box, and each square corner adds a zero-length
                // line at the corner point so the outline passes through it.
                if ((corners & Corners.TopLeft) == Corners.TopLeft)
                {
                    path.AddArc(r.Left, r.Top, radius, radius, 180, 90);
                }
                else
                {
                    path.AddLine(r.Left, r.Top, r.Left, r.Top);
                }

            }

            if ((corners & Corners.TopRight) == Corners.TopRight)
            {
                path.AddArc(r.Right - radius, r.Top, radius, radius, 270, 90);
            }
            else
            {
                path.AddLine(r.Right, r.Top, r.Right, r.Top);
            }

            if ((corners & Corners.BottomRight) == Corners.BottomRight)
            {
                path.AddArc(r.Right - radius, r.Bottom - radius, radius, radius, 0, 90);
            }
            else
            {
                path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
            }

            if ((corners & Corners.BottomLeft) == Corners.BottomLeft)
            {
                path.AddArc(r.Left, r.Bottom - radius, radius, radius, 90, 90);
            }
            else
            {
                path.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);
            }

            // Closing joins the bottom-left corner back to the start, completing the left edge.
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// Darken color by provided percent.
        /// </summary>
        /// <param name="colorIn">The color to change.</param>
        /// <param name="percent">Percentage to change the current color by.</param>
        /// <returns></returns>
        private Color DarkenColor(Color colorIn, int percent)
        {
            // A percent outside 0 to 100 throws, which keeps every channel result within 0 to 255.
            if (percent < 0 || percent > 100)
                throw new ArgumentOutOfRangeException("percent");

            int a = colorIn.A;
            // Each channel loses the given share of itself, truncated, and alpha is kept; R 200 at
            // 10 percent becomes 200 - 20 = 180.
            int r = colorIn.R - (int)((colorIn.R / 100f) * percent);
            int g = colorIn.G - (int)((colorIn.G / 100f) * percent);
            int b = colorIn.B - (int)((colorIn.B / 100f) * percent);

            return Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Lightens color by provided percent.
        /// </summary>
        /// <param name="colorIn">The color to change.</param>
        /// <param name="percent">Percentage to change the current color by.</param>
        /// <returns></returns>
        private Color LightenColor(Color colorIn, int percent)
        {
            if (percent < 0 || percent > 100)
                throw new ArgumentOutOfRangeException("percent");

            int a = colorIn.A;
            // Each channel moves the given share of its distance to 255, truncated; R 200 at 25
            // percent gains (int)(0.55 * 25) = 13 and becomes 213.
            int r = colorIn.R + (int)(((255 - colorIn.R) / 100f) * percent);
            int g = colorIn.G + (int)(((255 - colorIn.G) / 100f) * percent);
            int b = colorIn.B + (int)(((255 - colorIn.B) / 100f) * percent);

            return Color.FromArgb(a, r, g, b);
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Invalidates only when the state differs from the last one handled here; the EventArgs
        /// argument is not read.
        /// </summary>
        private void OnStateChange(EventArgs e)
        {
            if (ButtonState == m_eCurrentState)
                return;

            m_eCurrentState = ButtonState;
            this.Invalidate();
        }

        /// <summary>
        /// Raises the <see cref="MouseLeave" /> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving the control cancels a pending long press and clears the flag.
            m_LoopButtonTimer.Stop();

            base.OnMouseLeave(e);
            m_bLongPressed = false;
            // A default button returns to Focused, any other to Normal.
            if (this.IsDefault)
                m_eButtonState = CustomButtonState.Focused;
            else
                m_eButtonState = CustomButtonState.Normal;

            OnStateChange(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="MouseDown" /> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs" /> that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Each press starts a fresh long-press measurement.
            m_bLongPressed = false;
            if (m_bLongPressedEnabled) m_LoopButtonTimer.Start();

     
            MouseEventArgs args = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);

            // Stop Blink
            m_BlinkTimer.Stop();
            // Any press stops blinking; BackColor keeps whichever color the last tick left.
            m_IsBlink = false;

            // A right-button press counts as a long press at once when the feature is enabled.
            if (e.Button == MouseButtons.Right && m_bLongPressedEnabled)
            {
                m_bLongPressed = true;
            }

            base.OnMouseDown(args);

            // Only the left button focuses the control and shows the pressed look.
            if (args.Button == MouseButtons.Left)
            {
                this.Focus();
                m_eButtonState = CustomButtonState.Pressed;
            }

            OnStateChange(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="MouseUp" /> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs" /> that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {


            MouseEventArgs args = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);

            // Release ends the long-press timing and removes the red border.
            m_LoopButtonTimer.Stop();
            ResetBorder();

            // With the feature on, a right-button release is replaced by a left-button copy before
            // base.OnMouseUp and flagged as long pressed, so MouseUp handlers see a left release
            // with IsLongPressed true.
            if (e.Button == MouseButtons.Right && m_bLongPressedEnabled)
            {
                m_bLongPressed = true;
                args = new MouseEventArgs(MouseButtons.Left, e.Clicks, e.X, e.Y, e.Delta);
            }

            base.OnMouseUp(args);
            
            // After any release the button shows as Focused.
            m_eButtonState = CustomButtonState.Focused;

            OnStateChange(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="MouseMove" /> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs" /> that contains the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Pressed while the left button is held over the control, otherwise Hot, so dragging
            // off and back switches the pressed look off and on.
            if (new Rectangle(Point.Empty, Size).Contains(e.X, e.Y) && e.Button == MouseButtons.Left)
                m_eButtonState = CustomButtonState.Pressed;
            else
                m_eButtonState = CustomButtonState.Hot;

            OnStateChange(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="GotFocus" /> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus changes set the state without calling OnStateChange, so no repaint is
            // requested from here; NotifyDefault(true) marks the button as the default while it
            // has focus.
            m_eButtonState = CustomButtonState.Focused;
            NotifyDefault(true);
        }

        /// <summary>
        /// Raises the <see cref="LostFocus" /> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            m_bLongPressed = false;

            // Focus loss clears the long-press flag; NotifyDefault(false) is sent only when the
            // containing form itself holds focus.
            if (this.FindForm() != null)
            {
                if (this.FindForm().Focused)
                {
                    NotifyDefault(false);
                }
            }

            m_eButtonState = CustomButtonState.Normal;
        }

        /// <summary>
        /// Raises the <see cref="EnabledChanged" /> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Disabling also stops a pending long press before the Disabled state is set.
            if (this.Enabled)
                m_eButtonState = CustomButtonState.Normal;
            else
            {
                m_LoopButtonTimer.Stop();
                m_eButtonState = CustomButtonState.Disabled;
            }

            OnStateChange(EventArgs.Empty);
        }

        /// <summary>
        /// Paints the background of the control.
        /// </summary>
        /// <param name="pevent">An <see cref="PaintEventArgs" /> that contains the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Replaces the standard background painting so the parent shows through before OnPaint
            // runs.
            PaintBackground(pevent);
        }

        /// <summary>
        /// Raises the <see cref="Paint" /> event.
        /// </summary>
        /// <param name="e">An <see cref="PaintEventArgs" /> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The standard button paints first and PaintBackground then paints over it;
            // PaintBackground must precede the other steps because it computes m_ContentRect.
            base.OnPaint(e);

            PaintEventArgs pevent = e;
            pevent.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            PaintBackground(e);
            DrawImage(pevent.Graphics);
            DrawText(e.Graphics);
            DrawFocus(e.Graphics);
            DrawMarker(e.Graphics);
        }

        /// <summary>
        /// Raises the <see cref="ParentBackColorChanged" /> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnParentBackColorChanged(EventArgs e)
        {
            base.OnParentBackColorChanged(e);
            // The background copies the parent's painting, so parent appearance changes need a
            // repaint.
            this.Invalidate();
        }

        /// <summary>
        /// Raises the <see cref="ParentBackgroundImageChanged" /> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnParentBackgroundImageChanged(EventArgs e)
        {
            base.OnParentBackgroundImageChanged(e);
            this.Invalidate();
        }

        /// <summary>
        /// Raises the <see cref="Click" /> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnClick(EventArgs e)
        {
            // Toggling here mirrors the Active setter without its early return, so each click
            // flips the state; the visuals change before base.OnClick raises Click, so Click
            // handlers see the new Active value.
            if (m_IsToggle)
            {
                m_Active = !m_Active;

                if (m_BackgroundImage0 == null)
                {
                    m_BackgroundImage0 = this.BackgroundImage;
                }

                if (m_ActiveBackgroundImage != null)
                {
                    this.BackgroundImage = m_Active ? m_ActiveBackgroundImage : m_BackgroundImage0;
                }

                if (m_Active)
                {
                    m_StartBackColor = this.BackColor;
                    this.BackColor = m_ActiveBackColor;
                    if (m_ActiveImageIndex != -1)
                    {
                        m_ActiveImageIndex0 = this.ImageIndex;
                        this.ImageIndex = m_ActiveImageIndex;
                    }
                }
                else
                {
                    this.BackColor = m_StartBackColor;
                    if (m_ActiveImageIndex != -1)
                        this.ImageIndex = m_ActiveImageIndex0;
                }
            }

            // Non-toggle clicks also repaint before Click is raised.
            this.Invalidate();
            base.OnClick(e);
        }


        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // When HeightToText is on and the single-line text is wider than the control, the
            // height is multiplied by one plus the whole widths the text spans; text 160 pixels
            // wide on a 75x23 button gives 1 + 160 / 75 = 3 and a height of 69.
            if (m_HeightToText)
            {
                // The Graphics from CreateGraphics is disposed by the using block once the text is
                // measured.
                using (Graphics gr = this.CreateGraphics())
                {
                    SizeF sz = gr.MeasureString(this.Text, this.Font);
                    if ((int)sz.Width > this.Width)
                    {
                        this.Height = (1 + (int)sz.Width / this.Width) * this.Height;
                    }
                }
            }
        }
        
        #endregion
    }
}
