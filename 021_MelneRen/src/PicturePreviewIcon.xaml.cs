/*
 * Shows an image file as a clickable thumbnail with its file name, and passes clicks to a delegate
 * the owner sets. The full path is stored in the Tag of the panel, text and image, so a handler
 * can read it from whichever element raised the click.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace MelneRen
{
    public partial class PicturePreviewIcon : UserControl
    {
        private Click_delegate m_ClickDelegate = null;

        public PicturePreviewIcon()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so the named elements exist before
        /// they are filled.
        /// </summary>
        public PicturePreviewIcon(string File)
            : this()
        {
            BitmapImage src = new BitmapImage();
            src.BeginInit();
            src.UriSource = new Uri(File, UriKind.RelativeOrAbsolute);
            src.EndInit();
            this.Pic.Source = src;
            this.PNL_Control.Tag = File;
            this.TXT_Name.Tag = File;
            this.Pic.Tag = File;
            this.TXT_Name.Text = Path.GetFileName(File);
        }

        /// <summary>
        /// Uses a bitmap that is already built, so no file is read here.
        /// </summary>
        public PicturePreviewIcon(string File, BitmapImage bmp)
            : this()
        {
            this.Pic.Source = bmp;
            this.PNL_Control.Tag = File;
            this.TXT_Name.Tag = File;
            this.Pic.Tag = File;
            this.TXT_Name.Text = Path.GetFileName(File);
        }

        public Click_delegate ClickDelegate
        {
            get { return m_ClickDelegate; }
            set { m_ClickDelegate = value; }
        }

        /// <summary>
        /// The click is ignored when no delegate is set.
        /// </summary>
        private void Control_Click(object sender, MouseButtonEventArgs e)
        {
            if (m_ClickDelegate != null)
                m_ClickDelegate(sender, e);
        }
    }
}
