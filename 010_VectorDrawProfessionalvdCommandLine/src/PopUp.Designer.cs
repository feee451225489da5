namespace VectorDraw.Professional.vdCommandLine
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using VectorDraw.Generics;
    using VectorDraw.Geometry;
    using VectorDraw.WinMessages;

    internal class PopUp : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.ListBox list;

        private vdCommandLine mCommandLine = null;
        internal string mUserString = "";
        private int mCommandCount = 0;
        private int mSelected = -1;
        private int mMargin = 2;

        private Dictionary<string, string> ListCommandsDict = new Dictionary<string, string>();
        private ImageList mIcons;

        internal bool mShowPopupFormPerigram = true;
        internal bool mPopupFormShowIcons = true;
       
        internal bool mCenterText;
        internal int mPopupFormShowBelow;
        internal SolidBrush mPopupBackColor = new SolidBrush(Color.White);
        internal SolidBrush mPopuphighlightColor = new SolidBrush(SystemColors.Highlight);
        internal int mMaxNumberOfCommandsShown = 10;
        internal int mPopupFormWidth = 250;
        internal System.Drawing.Font mPopupFormFont = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Regular);
        internal int mIconSize = 24;
        private bool isShown = false;
        internal bool disableHideFormOnLostFocus = false;

        Timer mShowTimer = new Timer();
        Timer mHideTimer = new Timer();
        int mInterval = 50;

        public PopUp()
        {
            InitializeComponent();
        }

        internal void Initialize(vdCommandLine command)
        {
            mCommandLine = command;
            mHideTimer.Tick += mHideTimer_Tick;
            list.Font = mPopupFormFont;
            LoadImages(mCommandLine.mcommands);
            this.Text = Serialize.GlobalizedDictionary.Dictionary["Commands"];

            if (mShowPopupFormPerigram)
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            else
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        }

        internal void Unitialize()
        {
            mCommandLine = null;
            mHideTimer.Tick -= mHideTimer_Tick;
            if (mIcons != null)
                mIcons.Images.Clear();
            mIcons = null;
        }

        internal void Keypressed(int Keycode)
        {
            if (Keycode == 38) //up key                
            {
                mSelected--;

                if (mSelected < 0)
                    mSelected = list.Items.Count - 1;

                list.SelectedIndex = mSelected;

                list.Refresh();
            }
            else if (Keycode == 40)// down key
            {
                mSelected++;

                if (mSelected > list.Items.Count - 1)
                    mSelected = 0;

                list.SelectedIndex = mSelected;

                list.Refresh();
            }
        }

        internal void LoadImages(vdArray<vdCommandLine.Command> commands)
        {
            if (mCommandLine == null)
                return;

            if (!mCommandLine.EnablePopupForm)
                return;

            if (commands == null || commands.Count == 0)
            {
                if (mIcons != null)
                    mIcons.Images.Clear();
                mIcons = null;
                return;
            }

            if (mIcons == null)
                mIcons = new ImageList();

            mIcons.Images.Clear();
            mIcons.ImageSize = new Size(mIconSize, mIconSize);

            foreach (vdCommandLine.Command command in commands)
            {
                if (command.Icon != null)
                    mIcons.Images.Add(command.MainCommand, command.Icon);
            }
        }

        internal void LoadImages()
        {
            if (mCommandLine == null)
                return;

            if (!mCommandLine.EnablePopupForm)
                return;

            if (mCommandLine.mcommands == null)
                return;
            if (mCommandLine.mcommands.Count != 0)
                LoadImages(mCommandLine.mcommands);


        }

        int CalculateWidth()
        {
            float maxWidth = 0;
            Graphics g = list.CreateGraphics();
            
            foreach (vdCommandLine.Command command in mCommandLine.mcommands)
            {
                float dimx = g.MeasureString(command.MainCommand, mPopupFormFont).Width;
                maxWidth = (float)System.Math.Max(maxWidth, dimx);
            }

            maxWidth += 30;
            return (int)maxWidth;
        }

        int CalculateHeaderHeight()
        {
            return (this.Height - this.ClientRectangle.Height) + 4;
        }

        void FixFormSize()
        {
            if (list.Items.Count == 0)
                return;

            int header = 4;
            if (mShowPopupFormPerigram)
                header = CalculateHeaderHeight();
            int itemHeight = list.GetItemRectangle(0).Height;
            int maxHeightLimit = mMaxNumberOfCommandsShown * itemHeight + header;

            this.Height = (int)System.Math.Min(mCommandCount * itemHeight + header, maxHeightLimit);
            int width = mPopupFormWidth;
            if (mPopupFormWidth < 1)
                width = CalculateWidth();

            this.Width = width;
            CalculateFormInsertionPoint();
        }

        void AddCommandToList(vdCommandLine.Command command)
        {
            if (list.Items.Contains(command.MainCommand))
                return;

            list.Items.Add(command.MainCommand);
            mCommandCount++;
        }

        internal void FillCommands()
        {
            if (mCommandLine == null)
                return;

            if (mCommandLine.mcommands == null)
                return;

            list.Items.Clear();
            mSelected = -1;
            mCommandCount = 0;

            mUserString = mUserString.ToLower();

            foreach (vdCommandLine.Command command in mCommandLine.mcommands)
            {
                foreach (String shortCut in command.ShortCuts)
                {
                    if (shortCut.ToLower().Equals(mUserString.ToLower()))
                    {
                        AddCommandToList(command);
                        break;
                    }
                }
            }

            foreach (vdCommandLine.Command command in mCommandLine.mcommands)
            {
                foreach (String shortCut in command.ShortCuts)
                    if (shortCut.ToLower().StartsWith(mUserString.ToLower()))
                        AddCommandToList(command);

                if (command.MainCommand.ToLower().StartsWith(mUserString.ToLower()))
                    AddCommandToList(command);
            }

            foreach (vdCommandLine.Command command in mCommandLine.mcommands)
            {
                if (command.MainCommand.ToLower().Contains(mUserString))
                    AddCommandToList(command);
                else
                {
                    foreach (string shortCut in command.ShortCuts)
                    {
                        if (shortCut.ToLower().Contains(mUserString))
                            AddCommandToList(command);
                    }
                }
            }

            FixFormSize();

            if (list.Items.Count == 0)
            {
                mShowTimer.Enabled = false;
                HidePopupNow();
                return;
            }
        }

        internal bool isFormVisible()
        {
            return (isShown && this.Visible);
        }

        internal void ShowPopupForm()
        {
            if (mCommandLine == null)
                return;

            if (!mCommandLine.EnablePopupForm)
                return;

            if (mCommandLine.mcommands == null)
                return;

            if (mCommandLine.mcommands.Count == 0)
                return;

            if (mCommandLine.PopupFormShowIcons)
            {
                if (mIcons == null || mIcons.Images.Count == 0)
                    LoadImages();
            }

            if (this.Visible)
            {
                mShowTimer.Enabled = false;
                return;
            }
            else
            {
                FillCommands();
            }

            if (list.Items.Count == 0)
            {
                mShowTimer.Enabled = false;
                HidePopupNow();
                return;
            }

            CalculateFormInsertionPoint();

            this.TopMost = true;
            this.BringToFront();
            this.Visible = true;
            isShown = true;
            disableHideFormOnLostFocus = true;
            mCommandLine.UserText.Focus();
            disableHideFormOnLostFocus = false;
            mCommandLine.UserText.SelectionStart = mCommandLine.UserText.Text.Length;
            mCommandLine.UserText.SelectionLength = 0;
        }

        void CalculateFormInsertionPoint()
        {
            Point newLoc = new Point();

            if (mCommandLine == null)
                return;

            if (mPopupFormShowBelow == 1)
                newLoc = mCommandLine.UserText.PointToScreen(new Point(0, mCommandLine.UserText.Height + 5));
            else
                newLoc = mCommandLine.UserText.PointToScreen(new Point(0, -this.Height - 5));
            this.Location = newLoc;
        }

        void mHideTimer_Tick(object sender, EventArgs e)
        {
            mHideTimer.Enabled = false;
            this.Hide();
            isShown = false;
        }

        internal void HidePopup()
        {
            if (!isFormVisible())
                return;

            mHideTimer.Interval = mInterval;
            mHideTimer.Enabled = true;
        }

        internal void HidePopupNow()
        {
            mHideTimer.Enabled = false;
            this.Hide();
            isShown = false;
        }

        private void list_SelectedIndexChanged(object sender, EventArgs e)
        {
            string st = list.SelectedItem as string;
            if (st == null)
                return;
            st = st.Trim();
            if (st == "")
                return;

            mSelected = list.SelectedIndex;
            mCommandLine.mUseTextChanged = false;
            mCommandLine.UserText.Text = st;
            disableHideFormOnLostFocus = true;
            mCommandLine.UserText.Focus();
            disableHideFormOnLostFocus = false;
            mCommandLine.UserText.SelectionStart = mCommandLine.UserText.Text.Length;
            mCommandLine.UserText.SelectionLength = 0;
            mCommandLine.mUseTextChanged = true;
        }

        private void list_DoubleClick(object sender, EventArgs e)
        {
            HidePopup();
            mCommandLine.UserText.Focus();
            if (!Kernel32.IsWindowsPlatform)
                mCommandLine.PostExecuteCommand(list.SelectedItem.ToString());
            else
                MessageManager.PostMessage(mCommandLine.UserText.Handle, 0x0100, new IntPtr(0x0d), IntPtr.Zero);
        }

        private void list_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;

            Rectangle r;
            if (mPopupFormShowIcons)
                r = new Rectangle(e.Bounds.Left + mIconSize + 4, e.Bounds.Top + mMargin, e.Bounds.Width - mIconSize, e.Bounds.Height - 2 * mMargin);
            else
                r = new Rectangle(e.Bounds.Left, e.Bounds.Top + mMargin, e.Bounds.Width, e.Bounds.Height - 2 * mMargin);

            bool selected = e.Index == list.SelectedIndex;

            Brush brush = System.Drawing.Brushes.Black;
            if (selected)
            {
                e.Graphics.FillRectangle(mPopuphighlightColor, new System.Drawing.Rectangle(e.Bounds.Location.X, e.Bounds.Location.Y, e.Bounds.Width, e.Bounds.Height));
                brush = System.Drawing.Brushes.White;
            }
            else
            {
                e.Graphics.FillRectangle(mPopupBackColor, new System.Drawing.Rectangle(e.Bounds.Location.X, e.Bounds.Location.Y, e.Bounds.Width, e.Bounds.Height));
            }

            string item = list.Items[e.Index] as string;

            if (mPopupFormShowIcons)
                if (mIcons != null)
                    if (mIcons.Images.Count != 0)
                    {
                        int index = mIcons.Images.IndexOfKey(item);
                        if (index != -1)
                            e.Graphics.DrawImage(mIcons.Images[index], new System.Drawing.Point(e.Bounds.Location.X + 2, e.Bounds.Location.Y + mMargin + 1));
                    }

            SizeF sz = e.Graphics.MeasureString(item, mPopupFormFont);
            float x = r.Left;
            if (mCenterText)
                x += r.Width / 2 - sz.Width / 2f;
            float y = e.Bounds.Top + (e.Bounds.Height / 2 - sz.Height / 2f);
            e.Graphics.DrawString(item, mPopupFormFont, brush, x, y);
        }

        private void list_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
        {
            int height = System.Math.Max(mPopupFormFont.Height, mIconSize);

            e.ItemHeight = height + mMargin * 2;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.list = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // list
            // 
            this.list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.list.FormattingEnabled = true;
            this.list.Location = new System.Drawing.Point(0, 0);
            this.list.Name = "list";
            this.list.Size = new System.Drawing.Size(246, 174);
            this.list.TabIndex = 0;
            this.list.TabStop = false;
            this.list.UseTabStops = false;
            this.list.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.list_DrawItem);
            this.list.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.list_MeasureItem);
            this.list.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
            this.list.DoubleClick += new System.EventHandler(this.list_DoubleClick);
            // 
            // PopUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 174);
            this.ControlBox = false;
            this.Controls.Add(this.list);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopUp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Commands";
            this.ResumeLayout(false);
        }
        #endregion


    }
}
