/*
 * Builds the list of simulator sliders that matches the configured excavator and passes on their
 * value changes. Init fills DataList with one CL_Simulator_Slider per movable part, choosing the
 * optional parts from the global user config, and subscribes to each slider. Setting a slider's
 * SensorValue raises the slider's OnDataChange, and the container raises it again with itself as
 * sender, for the window to map into simulation data. Both classes implement
 * INotifyPropertyChanged for WPF binding.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using BrilaZa;

namespace obmeno.Geo.Source.Simulator
{
    public class CL_Simulator_Slider_Container : INotifyPropertyChanged
    {
        public ObservableCollection<CL_Simulator_Slider> DataList { get; set; }
        /// <summary>
        /// A public delegate field, not an event, so it is null until something attaches with +=.
        /// </summary>
        public EventHandler<CL_Simulator_Slider> OnDataChange;
        #region Inotify

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called without a name, the empty string tells WPF bindings that every property of the
        /// container changed.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        public CL_Simulator_Slider_Container()
        {
            DataList = new ObservableCollection<CL_Simulator_Slider>();
        }

        /// <summary>
        /// Clears the list first so a repeated call does not duplicate sliders. The order of the
        /// AddSlider calls is the list order: heading and the two carriage tilts, then the arm
        /// parts, then the attachment axes.
        /// </summary>
        public void Init()
        {
            DataList.Clear();
            AddSlider(new CL_Simulator_Slider(Geo.Machines.eInstallationLocation.Heading));
            AddSlider(new CL_Simulator_Slider(Geo.Machines.eInstallationLocation.UpperCarriage_Crosswise));
            AddSlider(new CL_Simulator_Slider(Geo.Machines.eInstallationLocation.UpperCarriage_Lengthwise));
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Attributes.Schwenkausleger)
                AddSlider(new CL_Simulator_Slider(Geo.Machines.eInstallationLocation.SwivelArm));
            AddSlider(new CL_Simulator_Slider(Geo.Machines.eInstallationLocation.Boom_1));
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Attributes.Verstellausleger)
                AddSlider(new CL_Simulator_Slider(Geo.Machines.eInstallationLocation.Boom_2));
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Attributes.StickExtension)
                AddSlider(new CL_Simulator_Slider(Geo.Machines.eInstallationLocation.Boom_3));
            AddSlider(new CL_Simulator_Slider(Geo.Machines.eInstallationLocation.Stick));
            AddSlider(new CL_Simulator_Slider(Geo.Machines.eInstallationLocation.QuickHitch));
            // Tilt adds one TiltBucket slider and TiltRotate adds TR_Tilt and TR_Rotate; any other
            // attachment feature adds neither.
            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Attributes.AttachmentFeature == Geo.Machines.Excavator.eAttachmentFeature.Tilt)
                AddSlider(new CL_Simulator_Slider(Geo.Machines.eInstallationLocation.TiltBucket));

            if (CL_OBMENO_Pilot_Global.m_clUserConfig.Excavator_Attachment.Attributes.AttachmentFeature == Geo.Machines.Excavator.eAttachmentFeature.TiltRotate)
            {
                AddSlider(new CL_Simulator_Slider(Geo.Machines.eInstallationLocation.TR_Tilt));
                AddSlider(new CL_Simulator_Slider(Geo.Machines.eInstallationLocation.TR_Rotate));
            }
        }
        private void AddSlider(CL_Simulator_Slider slider)
        {
            slider.OnDataChange += Slider_OnDataChange;
            DataList.Add(slider);
        }
        private void Slider_OnDataChange(object sender, CL_Simulator_Slider e)
        {
            // Replaces the slider's null sender with the container and keeps the slider as the
            // argument, so the handler can read its InstallationLocation and SensorValue.
            if (OnDataChange != null) OnDataChange(this, e);
        }
        public void Update()
        {
            NotifyPropertyChanged();
        }
    }
    public class CL_Simulator_Slider : INotifyPropertyChanged
    {
        public event EventHandler<CL_Simulator_Slider> OnDataChange;
        #region Member

        private bool m_b_Visible = true;
        private string m_cs_SensorName = string.Empty;
        private double m_d_SensorValue = 0;
        private Machines.eInstallationLocation m_eInstallationLocation = Geo.Machines.eInstallationLocation.None;

        #endregion

        #region Construct

        public CL_Simulator_Slider()
        {
        }
        public CL_Simulator_Slider(Machines.eInstallationLocation _e_InstallationLocation)
        {
            InstallationLocation = _e_InstallationLocation;
            // The display name is the enum member name as written; for example, Boom_1 gives the
            // text Boom_1.
            SensorName = _e_InstallationLocation.ToString();
        }

        #endregion

        #region Inotify

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every setter calls this without a name, so each change makes bindings re-read all
        /// properties of the slider, not just the one that was set.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        public bool IsVisible
        {
            get
            {
                return m_b_Visible;
            }
            set
            {
                m_b_Visible = value;
                NotifyPropertyChanged();
            }
        }
        public string SensorName
        {
            get
            {
                return m_cs_SensorName;
            }
            set
            {
                m_cs_SensorName = value;
                NotifyPropertyChanged();
            }
        }
        public double SensorValue
        {
            get
            {
                return m_d_SensorValue;
            }
            set
            {
                m_d_SensorValue = value;
                NotifyPropertyChanged();
                // Raised on every assignment, even when the new value equals the old one, with
                // null as sender and the slider as argument.
                if (OnDataChange != null) OnDataChange(null, this);
            }
        }
        public Machines.eInstallationLocation InstallationLocation
        {
            get
            {
                return m_eInstallationLocation;
            }
            set
            {
                m_eInstallationLocation = value;
                NotifyPropertyChanged();
            }
        }
    }
}
