/*
 * Shows either the target coordinates or the actual coordinates of the parent page's view model in
 * three labels. A DispatcherTimer refreshes the labels every 250 ms while the window is visible.
 * Showing the window attaches the Tick handler and starts the timer, and hiding it stops the timer
 * and detaches the handler. IsIst chooses which set of coordinates is read. The close icon only
 * hides the window, so a later Show resumes the updates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace BrilaZa
{
    /// <summary>
    /// Interaktionslogik für BrilaZa_Dialog_Koordinaten.xaml
    /// </summary>
    public partial class BrilaZa_Dialog_Koordinaten : Window
    {
        private BrilaZa_Arbeiten m_clParentPage = null;

        private DispatcherTimer m_Timer = new DispatcherTimer();

        private Boolean m_IsIst = false;

        public BrilaZa_Dialog_Koordinaten(BrilaZa_Arbeiten clParentPage)
        {
            InitializeComponent();

            //Sprachen übersetzen
            Translate();

            m_clParentPage = clParentPage;

            // 250 ms, so a change in the parent values or in IsIst appears after at most a quarter
            // second.
            m_Timer.Interval = new TimeSpan(0, 0, 0, 0, 250);
            // This starts the timer, but ticks do nothing until Window_IsVisibleChanged attaches
            // the handler.
            m_Timer.IsEnabled = true;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            //Topbar
            DockPanel border_top = this.GetTemplateChild("border_top") as DockPanel;
            // The template must contain a DockPanel named border_top, otherwise the null result
            // throws here.
            border_top.MouseLeftButtonDown += lbl_Kopf_MouseLeftButtonDown;

            //MauS Button
            Image picOBMENO = this.GetTemplateChild("picOBMENO") as Image;
            picOBMENO.MouseLeftButtonDown += new MouseButtonEventHandler(picOBMENO_MouseLeftButtonDown);
        }


        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The window is hidden, not closed, so the instance and its timer can be reused.
            Hide();
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            if(m_IsIst)
            {
                // The heading is set again on every tick, so switching IsIst also switches the
                // label text.
                lbl_SollIst.Text = App.Translate("LBL_Ist", lbl_SollIst.Text);
                lbl_R.Text = m_clParentPage.viewmodel.IstX;
                lbl_H.Text = m_clParentPage.viewmodel.IstY;
                lbl_Z.Text = m_clParentPage.viewmodel.IstZ;
            }
            else
            {
                lbl_SollIst.Text = App.Translate("LBL_Soll", lbl_SollIst.Text);
                lbl_R.Text = m_clParentPage.viewmodel.SollX;
                lbl_H.Text = m_clParentPage.viewmodel.SollY;
                lbl_Z.Text = m_clParentPage.viewmodel.SollZ;
            }
        }

        /// <summary>
        /// Can be set while the window is visible, and the next tick picks up the change.
        /// </summary>
        public Boolean IsIst
        {
            set
            {
                m_IsIst = value;
            }
            get
            {
                return m_IsIst;
            }
        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if((Boolean)e.NewValue == true) //Show
            {
                // Delegates compare by method and target, so the removal on hide detaches this
                // handler. Because show and hide alternate, at most one handler is attached at a
                // time.
                m_Timer.Tick += new EventHandler(m_Timer_Tick);
                m_Timer.Start();
            }
            else //Hide
            {
                m_Timer.Stop();
                m_Timer.Tick -= new EventHandler(m_Timer_Tick);
            }
        }

        private void Translate()
        {
            //BrilaZa_Dialog_Koordinaten
            Title = App.Translate("BrilaZa_Label_Koordinaten", Title.ToString());
            // Starts with the target heading, matching the default m_IsIst of false.
            lbl_SollIst.Text = App.Translate("LBL_Soll", lbl_SollIst.Text.ToString());
        }
    }
}
