/*
 * Hosts the LINIE measurement menu and hands its work to a view model stored as a XAML resource.
 * The constructor gives that view model references to the parent page and to this control. After
 * that, visibility changes and measurement-mode choices are forwarded to it. Messung_aktiv lets
 * other code check whether a measurement is running and warns the user if it is.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Ink;
using System.Windows.Interop;
using System.Windows.Threading;
using aldenor.GEO;
using VectorDraw.Actions;
using System.Xml.Serialization;
using System.Windows.Media.Media3D;
using aldenor.Tools;
using BrilaZa.Source.Menue;
using VectorDraw.Professional.vdCollections;
using System.Windows.Controls.Primitives;

namespace BrilaZa
{
    /// <summary>
    /// UserControl für das Messmenü LINIE
    /// </summary>
    public partial class BrilaZa_Menue_Linie : UserControl
    {
        public BrilaZa_Menue_Linie_Model Viewmodel
        {
            get
            {
                // Fetches the view model by its resource key on every access, so the resource must
                // stay declared under "Viewmodel_MenueLine".
                return (BrilaZa_Menue_Linie_Model)FindResource("Viewmodel_MenueLine");
            }
        }

        #region Constructor
        public BrilaZa_Menue_Linie(BrilaZa_Arbeiten clParentPage)
        {
            // This must run first, because the resource that Viewmodel looks up exists only after
            // the XAML is loaded.
            InitializeComponent();

            Viewmodel.m_clParentPage = clParentPage;
            Viewmodel.m_clParent = this;
        }
        #endregion

        #region MenuUpdate
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Viewmodel.UserControl_IsVisibleChanged((bool)e.NewValue);
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Returns true, after the user has closed a modal warning, while the view model reports an
        /// active measurement; otherwise returns false without any UI.
        /// </summary>
        internal bool Messung_aktiv()
        {
            if (Viewmodel.m_bMessungAktiv)
            {
                using (OBMENOMessageBoxen.ObmenoMessageBox msgbox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.WARN, OBMENOMessageBoxen.ButLayout.NO, aldenor.Tools.CL_aldenorString.DefLinesCrLf(Viewmodel.Txt_MessmodusAktiv)
                , new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    msgbox.ShowDialog();
                }
                return true;
            }
            else
                return false;
        }
        private void Combobox_Messmode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection change made while the combo box is hidden is ignored and never reaches
            // the view model.
            if (!Combobox_Messmode.IsVisible) return;

            // The item's Tag must be a string that exactly names an eMeasurementMode member,
            // because Enum.Parse in this form matches case-sensitively.
            string sTag = (string)(e.AddedItems[0] as ComboBoxItem).Tag;
            eMeasurementMode eMessMode = (eMeasurementMode)Enum.Parse(typeof(eMeasurementMode), sTag);
            Viewmodel.Combobox_Messmode_SelectionChanged(eMessMode);
        }
        #endregion
    }
}
