/*
 * The page lists every eAnbauTyp and eAttachmentFeature value as a selectable item and copies the
 * attachment's current type and feature into the selections. It shows one group of fields for each
 * feature. A feature can be changed through SelectedFeature or through SelectedFeatureIndex.
 * Either way the feature is written into the attachment attributes, Dimensions may be swapped for
 * the matching bucket dimension type, and Update is called to resync selections and visibilities.
 * Dimension and sensor properties work on whatever object the shared attachment holds at that
 * moment. Commands open on-screen keyboards and route the entered value back through the property
 * setters, and Anbau_Neu and Anbau_Changed save the attachment as XML.
 */
using BrilaZa.Source.Dialoge;
using obmeno.Geo.Machines.Excavator;
using obmeno.Geo.Machines.Excavator.Attachment.Dimension;
using obmeno.Geo.Machines.Excavator.Sensors.Calibration;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using obmeno.Geo.Machines;
using aldenor.GEO;
using obmeno.Util;
using System.IO;

namespace BrilaZa.Source.Configuration
{
    /// <summary>
    /// View model for the attachment settings page. Every value it shows or edits is read from and
    /// written straight into the shared temporary attachment in CL_OBMENO_Pilot_Global, so the
    /// page keeps no copy of its own.
    /// </summary>
    public class BrilaZa_Config_AnbauModel : BrilaZa_ViewmodelBase
    {
        //Features
        public ObservableCollection<AnbauTypes> anbauTypes { get; set; } = new ObservableCollection<AnbauTypes>();
        /// <summary>
        /// Update sets this to the anbauTypes item whose eAnbauTyp equals the attachment's type,
        /// and it stays null until the first Update.
        /// </summary>
        private AnbauTypes _SelectedType = null;
        public ObservableCollection<AnbauFeatures> anbauFeatures { get; set; } = new ObservableCollection<AnbauFeatures>();
        private AnbauFeatures _SelectedFeature = null;
        /// <summary>
        /// The index maps 0 to None, 1 to Tilt and 2 to TiltRotate, both in the setter below and in
        /// UpdateFeatureIndex.
        /// </summary>
        private int _SelectedFeatureIndex = 0;
        //Visibilities
        private System.Windows.Visibility _WinkelOffsetVisibility = Visibility.Visible;
        /// <summary>
        /// These starting states hold only until the first Update with an attachment present.
        /// Update collapses all six and then shows only the group for the current feature.
        /// </summary>
        private System.Windows.Visibility _SchwenkloeffelVisibility = Visibility.Visible;
        private System.Windows.Visibility _DrehrichtungVisibility = Visibility.Visible;
        private System.Windows.Visibility _DRSchwenkVisibility = Visibility.Collapsed;
        private System.Windows.Visibility _DRRotateVisibility = Visibility.Collapsed;
        private System.Windows.Visibility _MerkmalVisibility = Visibility.Collapsed;


        /// <summary>
        /// One item is added per enum member, named by the member's ToString, in Enum.GetValues
        /// order, which sorts by underlying value. Nothing is selected here; selection happens in
        /// Update, first when ControlLoaded runs.
        /// </summary>
        public BrilaZa_Config_AnbauModel()
        {
            foreach (eAnbauTyp eType in Enum.GetValues(typeof(eAnbauTyp)))
            {
                anbauTypes.Add(new AnbauTypes() { eAnbauTyp = eType, Name = eType.ToString() });
            }
            foreach (eAttachmentFeature eFeature in Enum.GetValues(typeof(eAttachmentFeature)))
            {
                anbauFeatures.Add(new AnbauFeatures() { eAttachmentFeature = eFeature, Name = eFeature.ToString() });
            }
        }

        public double DUMMY { get; set; }
        /// <summary>
        /// The shared global is read on every access, so a replaced attachment is seen on the next
        /// get. Bound views learn of it only through a later notification, such as the one at the
        /// end of Update.
        /// </summary>
        public CL_Excavator_Attachment Anbau {get { return CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment; } }
        public AnbauTypes SelectedType
        {
            get { return _SelectedType; }
            set
            {
                // The equality guard keeps Update's matching loop from raising notifications and
                // rewriting the attribute when the same item is picked again.
                if (_SelectedType != value)
                {
                    _SelectedType = value;
                    NotifyPropertyChanged("SelectedType");
                    Anbau.Attributes.AttachmentType = value.eAnbauTyp;
                }
            }
        }
        public AnbauFeatures SelectedFeature
        {
            get { return _SelectedFeature; }
            set
            {
                // After the attribute is written, Update reruns the feature loop. That loop finds
                // this same item and stops at the guard, so the call does not recurse. This path
                // does not call SetNewFeatureType, so Dimensions is replaced only if Update finds
                // the wrong type. For example, going from Tilt to None keeps the existing bucket
                // dimensions.
                if (value != _SelectedFeature)
                {
                    _SelectedFeature = value;
                    NotifyPropertyChanged("SelectedFeature");
                    Anbau.Attributes.AttachmentFeature = value.eAttachmentFeature;
                    Update();
                }
            }
        }
        public int SelectedFeatureIndex
        {
            get { return _SelectedFeatureIndex; }
            set
            {
                if (value != _SelectedFeatureIndex)
                {
                    _SelectedFeatureIndex = value;
                    NotifyPropertyChanged("SelectedFeatureIndex");
                    // Example: value 2 calls SetNewFeatureType(TiltRotate), which stores the
                    // feature and creates a fresh TR bucket dimension. Update then finds the index
                    // already at 2 and the attribute already set, so only the selections and
                    // visibilities change. Any value other than 1 or 2, including -1, falls to
                    // None.
                    switch (value)
                    {
                        case 1:
                            SetNewFeatureType(eAttachmentFeature.Tilt);
                            break;
                        case 2:
                            SetNewFeatureType(eAttachmentFeature.TiltRotate);
                            break;
                        default:
                            SetNewFeatureType(eAttachmentFeature.None);
                            break;
                    }
                    Update();
                }
            }
        }
        /// <summary>
        /// Each of the six visibility properties raises PropertyChanged only when the value
        /// actually changes. Update assigns all of them on every run.
        /// </summary>
        public System.Windows.Visibility WinkelOffsetVisibility
        {
            get { return _WinkelOffsetVisibility; }
            set
            {
                if (value != _WinkelOffsetVisibility)
                {
                    _WinkelOffsetVisibility = value;
                    NotifyPropertyChanged("WinkelOffsetVisibility");
                }
            }
        }
        public System.Windows.Visibility SchwenkloeffelVisibility
        {
            get { return _SchwenkloeffelVisibility; }
            set
            {
                if (value != _SchwenkloeffelVisibility)
                {
                    _SchwenkloeffelVisibility = value;
                    NotifyPropertyChanged("SchwenkloeffelVisibility");
                }
            }
        }
        public System.Windows.Visibility DrehrichtungVisibility
        {
            get { return _DrehrichtungVisibility; }
            set
            {
                if (value != _DrehrichtungVisibility)
                {
                    _DrehrichtungVisibility = value;
                    NotifyPropertyChanged("DrehrichtungVisibility");
                }
            }
        }
        public System.Windows.Visibility DRSchwenkVisibility
        {
            get { return _DRSchwenkVisibility; }
            set
            {
                if (value != _DRSchwenkVisibility)
                {
                    _DRSchwenkVisibility = value;
                    NotifyPropertyChanged("DRSchwenkVisibility");
                }
            }
        }
        public System.Windows.Visibility DRRotateVisibility
        {
            get { return _DRRotateVisibility; }
            set
            {
                if (value != _DRRotateVisibility)
                {
                    _DRRotateVisibility = value;
                    NotifyPropertyChanged("DRRotateVisibility");
                }
            }
        }
        public System.Windows.Visibility MerkmalVisibility
        {
            get { return _MerkmalVisibility; }
            set
            {
                if (value != _MerkmalVisibility)
                {
                    _MerkmalVisibility = value;
                    NotifyPropertyChanged("MerkmalVisibility");
                }
            }
        }
        public int DrehrichtungSelection
        {
            get
            {
                // GetSensor adds a TiltBucket sensor if the attachment has none, so merely reading
                // this value can add a sensor. The result is -1 only when there is no attachment.
                // An unknown orientation reads as 0 and any other orientation reads as 1.
                CL_ExcavatorSensor sensor = GetSensor(eInstallationLocation.TiltBucket);
                if (sensor == null) return -1;
                return sensor.Orientation == eOrientation.unknown ? 0 : 1;
            }
            set
            {
                // The comparison goes through the getter. Setting 1 when the orientation is
                // already a non-unknown value therefore changes nothing. Otherwise 0 writes
                // unknown and every other value writes PositionCheck, so writing 1 and reading it
                // back gives 1.
                if (value != DrehrichtungSelection)
                {
                    CL_ExcavatorSensor sensor = GetSensor(eInstallationLocation.TiltBucket);
                    if (sensor == null) return;
                    sensor.Orientation = value == 0 ? eOrientation.unknown : eOrientation.PositionCheck;
                    NotifyPropertyChanged("DrehrichtungSelection");
                }
            }
        }
        /// <summary>
        /// The value is Offset_TiltAxis of the bucket dimensions. It reads as 0 when there is no
        /// attachment or no Dimensions object, and the setter does nothing in those cases.
        /// </summary>
        public double SchwenkloeffelsensorWinkel
        {
            get
            {
                if (Anbau == null) return 0;
                if (Anbau.Dimensions == null) return 0;
                return (Anbau.Dimensions as CL_Excavator_Attachment_Dimensions_Bucket).Offset_TiltAxis;
            }
            set
            {
                if (value != SchwenkloeffelsensorWinkel)
                {
                    if (Anbau == null) return;
                    if (Anbau.Dimensions == null) return;
                    (Anbau.Dimensions as CL_Excavator_Attachment_Dimensions_Bucket).Offset_TiltAxis = value;
                    NotifyPropertyChanged("SchwenkloeffelsensorWinkel");
                }
            }
        }
        public int DRRotateSelection
        {
            get
            {
                // This works like DrehrichtungSelection but for the TR_Rotate sensor, which is
                // created on first read if it is missing.
                CL_ExcavatorSensor sensor = GetSensor(eInstallationLocation.TR_Rotate);
                if (sensor == null) return -1;
                return sensor.Orientation == eOrientation.unknown ? 0 : 1;
            }
            set
            {
                if (value != DRRotateSelection)
                {
                    CL_ExcavatorSensor sensor = GetSensor(eInstallationLocation.TR_Rotate);
                    if (sensor == null) return;
                    sensor.Orientation = value == 0 ? eOrientation.unknown : eOrientation.PositionCheck;
                    NotifyPropertyChanged("DRRotateSelection");
                }
            }
        }
        public int DRSchwenkSelection
        {
            get
            {
                // This works like DrehrichtungSelection but for the TR_Tilt sensor. The getter
                // maps the orientation to 0 or 1 and the setter writes unknown or PositionCheck.
                CL_ExcavatorSensor sensor = GetSensor(eInstallationLocation.TR_Tilt);
                if (sensor == null) return -1;
                return sensor.Orientation == eOrientation.unknown ? 0 : 1;
            }
            set
            {
                if (DRSchwenkSelection != value)
                {
                    CL_ExcavatorSensor sensor = GetSensor(eInstallationLocation.TR_Tilt);
                    if (sensor == null) return;
                    sensor.Orientation = value == 0 ? eOrientation.unknown : eOrientation.PositionCheck;
                    NotifyPropertyChanged("DRSchwenkSelection");
                }
            }
        }
        public double Loeffelbreite
        {
            get
            {
                // -1 means there is no attachment or no Dimensions object. 0 means the Dimensions
                // object is neither bucket type, so only the two bucket classes carry a width.
                if (Anbau == null) return -1;
                if (Anbau.Dimensions == null) return -1;
                if (Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_Bucket) return (Anbau.Dimensions as CL_Excavator_Attachment_Dimensions_Bucket).Width;
                if (Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_TR_Bucket) return (Anbau.Dimensions as CL_Excavator_Attachment_Dimensions_TR_Bucket).Width;
                return 0;
            }
            set
            {
                // The setter does not compare with the old value. It notifies whenever Dimensions
                // exists, even when neither type check matched and nothing was written.
                if (Anbau != null)
                {
                    if (Anbau.Dimensions != null)
                    {
                        if (Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_Bucket) (Anbau.Dimensions as CL_Excavator_Attachment_Dimensions_Bucket).Width = value;
                        if (Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_TR_Bucket) (Anbau.Dimensions as CL_Excavator_Attachment_Dimensions_TR_Bucket).Width = value;
                        NotifyPropertyChanged("Loeffelbreite");
                    }
                }
            }
        }
        public double Length_GI
        { 
            get
            {
                // This follows the same pattern as Loeffelbreite: -1 without an attachment or
                // Dimensions, 0 for an unknown dimension type, otherwise Length_GI from whichever
                // bucket class is present.
                if (Anbau == null) return -1;
                if (Anbau.Dimensions == null) return -1;
                if (Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_Bucket) return (Anbau.Dimensions as CL_Excavator_Attachment_Dimensions_Bucket).Length_GI;
                if (Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_TR_Bucket) return (Anbau.Dimensions as CL_Excavator_Attachment_Dimensions_TR_Bucket).Length_GI;
                return 0;
            }
            set
            {
                if (Anbau != null)
                {
                    if (Anbau.Dimensions != null)
                    {
                        if (Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_Bucket) (Anbau.Dimensions as CL_Excavator_Attachment_Dimensions_Bucket).Length_GI = value;
                        if (Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_TR_Bucket) (Anbau.Dimensions as CL_Excavator_Attachment_Dimensions_TR_Bucket).Length_GI = value;
                        NotifyPropertyChanged("Length_GI");
                    }
                }
            }
        }
        public double Length_GJ
        {
            get
            {
                // This follows the same pattern as Length_GI, reading and writing Length_GJ on
                // either bucket dimension class.
                if (Anbau == null) return -1;
                if (Anbau.Dimensions == null) return -1;
                if (Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_Bucket) return (Anbau.Dimensions as CL_Excavator_Attachment_Dimensions_Bucket).Length_GJ;
                if (Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_TR_Bucket) return (Anbau.Dimensions as CL_Excavator_Attachment_Dimensions_TR_Bucket).Length_GJ;
                return 0;
            }
            set
            {
                if (Anbau != null)
                {
                    if (Anbau.Dimensions != null)
                    {
                        if (Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_Bucket) (Anbau.Dimensions as CL_Excavator_Attachment_Dimensions_Bucket).Length_GJ = value;
                        if (Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_TR_Bucket) (Anbau.Dimensions as CL_Excavator_Attachment_Dimensions_TR_Bucket).Length_GJ = value;
                        NotifyPropertyChanged("Length_GJ");
                    }
                }
            }
        }

        /// <summary>
        /// Each label passes a key and a default text to App.Translate on every get. No value is
        /// cached, so the text is looked up again whenever a binding reads it.
        /// </summary>
        public string Text_Geraetename
        {
            get { return App.Translate("ConfigAnbau_Name", "Anbaugerätename"); }
        }
        public string Text_Geraetetyp
        {
            get { return App.Translate("ConfigAnbau_Typ", "Anbaugerätetyp"); }
        }
        public string Text_Geraetemerkmal
        {
            get { return App.Translate("ConfigAnbau_Merkmal", "Anbaugerätemerkmal"); }
        }
        public string Text_Loeffel
        {
            get { return App.Translate("ConfigAnbau_Loeffel", "Löffel"); }
        }
        public string Text_Schwenkloeffel
        {
            get { return App.Translate("ConfigAnbau_Schwenkloeffel", "Schwenklöffel"); }
        }
        public string Text_Tiltrotator
        {
            get { return App.Translate("ConfigAnbau_Tiltrotator", "Tiltrotator Löffel"); }
        }
        public string Text_Loeffelbreite
        {
            get { return App.Translate("ConfigAnbau_Breite", "Löffelbreite (m)"); }
        }
        public string Text_VersatzGI
        {
            get { return App.Translate("ConfigAnbau_GI", "Versatz GI (m)"); }
        }
        public string Text_VersatzGJ
        {
            get { return App.Translate("ConfigAnbau_GJ", "Versatz GJ (m)"); }
        }
        public string Text_WinkelSchwenk
        {
            get { return App.Translate("ConfigAnbau_WinkelSchwenk", "Winkeloffset Schwenkachse (°)"); }
        }
        public string Text_SchwenkSensor
        {
            get { return App.Translate("ConfigAnbau_SchwenkSensor", "Schwenklöffelsensor (°)"); }
        }
        public string Text_DrehSchwenk
        {
            get { return App.Translate("ConfigAnbau_SchwenkRichtung", "Drehrichtung Schwenken"); }
        }
        public string Text_Uhrzeigersinn
        {
            get { return App.Translate("ConfigAnbau_Uhrzeigersinn", "Im Uhrzeigersinn"); }
        }
        public string Text_GegenUhrzeigersinn
        {
            get { return App.Translate("ConfigAnbau_GegenUhrzeigersinn", "Gegen den Uhrzeigersinn"); }
        }
        public string Text_Drehrichtung
        {
            get { return App.Translate("ConfigAnbau_Drehrichtung", "Drehrichtung"); }
        }
        public string Text_DrehrichtungRotieren
        {
            get { return App.Translate("ConfigAnbau_DrehrichtungRotieren", "Drehrichtung Rotieren"); }
        }

        /// <summary>
        /// A new relay command is built on every get, and the command parameter is ignored.
        /// </summary>
        public ICommand NameCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.Name_Execute()); }
        }
        public ICommand WidthCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.Width_Execute()); }
        }
        public ICommand LengthGICommand
        {
            get { return new BrilaZa_RelayCommand(param => this.LengthGI_Execute()); }
        }
        public ICommand LengthGJCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.LengthGJ_Execute()); }
        }
        public ICommand TRTypeCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.TRType_Execute()); }
        }
        private void Name_Execute()
        {
            // The name is a property of the attachment, so "Anbau" is raised to refresh bindings
            // that go through it. Write_Excavator_Attachment_XML also uses this name for the
            // folder and file.
            Anbau.Name = InputString(Anbau.Name);
            NotifyPropertyChanged("Anbau");
        }
        private void Width_Execute()
        {
            // Going through Loeffelbreite means the keyboard starts from the shown value. The
            // setter then routes the result to the right dimension class. With no Dimensions
            // object the keyboard opens with -1 and the setter drops the result.
            Loeffelbreite = InputDouble(Loeffelbreite);
        }
        private void LengthGI_Execute()
        {
            // This opens the number keyboard with the current Length_GI and stores the result
            // through the property setter, so the same type routing and notification apply.
            Length_GI = InputDouble(Length_GI);
        }
        private void LengthGJ_Execute()
        {
            // This opens the number keyboard with the current Length_GJ and stores the result
            // through the property setter.
            Length_GJ = InputDouble(Length_GJ);
        }
        private void TRType_Execute()
        {
            // TR_Type lives in the attachment attributes, so "Anbau" is raised for the same reason
            // as in Name_Execute.
            Anbau.Attributes.TR_Type = InputString(Anbau.Attributes.TR_Type);
            NotifyPropertyChanged("Anbau");
        }



        /// <summary>
        /// The Sensors container and the sensor for the location are created on demand. The second
        /// lookup returns the instance just added, and the result is null when there is no
        /// attachment.
        /// </summary>
        private CL_ExcavatorSensor GetSensor(eInstallationLocation location)
        {
            if (Anbau == null) return null;
            if (Anbau.Sensors == null)
            {
                Anbau.Sensors = new CL_Excavator_Attachment_Sensors();
            }
            if (Anbau.Sensors.GetSensor(location) == null)
            {
                Anbau.Sensors.AddSensor(new CL_ExcavatorSensor() { InstallationLocation = location });
            }
            return Anbau.Sensors.GetSensor(location);
        }
        private string InputString(string referenz)
        {
            // The current text is passed in so the on-screen keyboard starts from it, and whatever
            // the keyboard returns replaces the value.
            return OBMENO_Keyboard.GetString(referenz, true, false);
        }
        private double InputDouble(double referenz)
        {
            // The current number is passed in as the keyboard's starting value, and its return
            // value replaces it.
            return OBMENO_Number_Keyboard.GetDouble(referenz, true, true);
        }

        public void Update()
        {
            // The index is synced first. Setting it can reach SetNewFeatureType, which returns
            // early because the attribute already holds that feature.
            UpdateFeatureIndex();
            if (Anbau != null)
            {
                eAnbauTyp type = Anbau.Attributes.AttachmentType;
                foreach (AnbauTypes anbauType in anbauTypes)
                {
                    // Matching goes by enum value, not by item reference, so the item found in the
                    // list is the one that becomes selected.
                    if (anbauType.eAnbauTyp == type) SelectedType = anbauType;
                }
                eAttachmentFeature feature = Anbau.Attributes.AttachmentFeature;
                foreach (AnbauFeatures anbauFeature in anbauFeatures)
                {
                    if (anbauFeature.eAttachmentFeature == feature) SelectedFeature = anbauFeature;
                }
                // Everything is collapsed first so that only the group of the current feature
                // stays visible. A feature not handled below leaves all six collapsed and
                // Dimensions untouched.
                MerkmalVisibility = Visibility.Collapsed;
                DRRotateVisibility = Visibility.Collapsed;
                DRSchwenkVisibility = Visibility.Collapsed;
                WinkelOffsetVisibility = Visibility.Collapsed;
                SchwenkloeffelVisibility = Visibility.Collapsed;
                DrehrichtungVisibility = Visibility.Collapsed;
                switch (feature)
                {
                    case eAttachmentFeature.None:
                        // An existing bucket dimension object is kept, so values already entered
                        // survive Update. Only a missing object or one of the other type is
                        // replaced.
                        if (!(Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_Bucket)) Anbau.Dimensions = new CL_Excavator_Attachment_Dimensions_Bucket();
                        break;
                    case eAttachmentFeature.TiltRotate:
                        // Example: TiltRotate with a plain bucket dimension gets a new TR bucket.
                        // The feature row and both TR orientation rows are then shown.
                        if (!(Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_TR_Bucket)) Anbau.Dimensions = new CL_Excavator_Attachment_Dimensions_TR_Bucket();
                        MerkmalVisibility = Visibility.Visible;
                        DRRotateVisibility = Visibility.Visible;
                        DRSchwenkVisibility = Visibility.Visible;
                        break;
                    case eAttachmentFeature.Tilt:
                        // Tilt uses the plain bucket dimension class, which carries
                        // Offset_TiltAxis for SchwenkloeffelsensorWinkel, and it shows the three
                        // tilt rows.
                        if (!(Anbau.Dimensions is CL_Excavator_Attachment_Dimensions_Bucket)) Anbau.Dimensions = new CL_Excavator_Attachment_Dimensions_Bucket();
                        WinkelOffsetVisibility = Visibility.Visible;
                        SchwenkloeffelVisibility = Visibility.Visible;
                        DrehrichtungVisibility = Visibility.Visible;
                        break;
                }
            }
            // An empty property name tells WPF bindings that every property changed. Dimension
            // values therefore refresh after Dimensions has been replaced.
            NotifyPropertyChanged(string.Empty);
        }
        private void UpdateFeatureIndex()
        {
            // This is the reverse of the SelectedFeatureIndex mapping. Any other feature leaves
            // the index as it is.
            switch (Anbau.Attributes.AttachmentFeature)
            {
                case eAttachmentFeature.None: SelectedFeatureIndex = 0; break;
                case eAttachmentFeature.Tilt: SelectedFeatureIndex = 1; break;
                case eAttachmentFeature.TiltRotate: SelectedFeatureIndex = 2; break;
            }
        }
        private void SetNewFeatureType(eAttachmentFeature feature)
        {
            // The early return keeps the current dimensions when the feature is unchanged. Any
            // real change creates a new dimension object and drops the entered width and lengths,
            // even when switching between None and Tilt, which share the same class.
            if (Anbau.Attributes.AttachmentFeature == feature) return;
            Anbau.Attributes.AttachmentFeature = feature;
            switch (feature)
            {
                case eAttachmentFeature.None:
                    Anbau.Dimensions = new CL_Excavator_Attachment_Dimensions_Bucket();
                    break;
                case eAttachmentFeature.Tilt:
                    Anbau.Dimensions = new CL_Excavator_Attachment_Dimensions_Bucket();
                    break;
                case eAttachmentFeature.TiltRotate:
                    Anbau.Dimensions = new CL_Excavator_Attachment_Dimensions_TR_Bucket();
                    break;
            }
        }
        /// <summary>
        /// This returns the first calibration in the sensor's list whose Use flag is set. It
        /// returns null for a null sensor or when no calibration has Use set.
        /// </summary>
        private Cl_AngleCalibration ActiveCalibration(CL_ExcavatorSensor sensor)
        {
            if (sensor == null) return null;
            foreach (Cl_AngleCalibration calibration in sensor.Calibrations.Items)
            {
                if (calibration.Use) return calibration;
            }
            return null;
        }

        /// <summary>
        /// Saves to the attachment folder, then a subfolder and file named after the attachment,
        /// where Load_Attachment reads it, also for a new attachment whose Path still points at the
        /// one selected in the list. Changed is stamped before writing, so the time is in
        /// the file even when the write fails. Write errors are shown to the user in a message box.
        /// </summary>
        public void Write_Excavator_Attachment_XML()
        {
            CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Changed = DateTime.Now;
            string _csExcavatorInfoPfad = CL_OBMENO_Pilot_Global.m_clTmpBagger.AttachmentPath;
            // With base folder B and attachment name N, the file is B\N\N.xml.
            var path = System.IO.Path.Combine(
                _csExcavatorInfoPfad,
                CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Name,
                CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Name + ".xml");
            try
            {
                Cl_XmlSerDeser<CL_Excavator_Attachment>.SerializeXmlFile(path, CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
		/// Laden des aktuellen Anbaugeräts
		/// </summary>
		public static void Read_Excavator_Attachment_XML(string _csAktExcavatorAttachment)
        {
            try
            {
                // Load_Attachment is called on the current temporary attachment with the user's
                // configured Bagger, and its result replaces the shared global. Any exception is
                // swallowed, which leaves the previous object in place.
                CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment = CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Load_Attachment(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger);
            }
            catch
            {
            }
        }

        internal void ControlLoaded()
        {
            // Update runs on load so the selections and visibilities match the attachment that is
            // current when the page appears.
            Update();
        }

        internal void Anbau_Neu(object sender, EventArgs e)
        {
            // A new attachment is written to disk at once, under the name it has at that moment.
            Write_Excavator_Attachment_XML();
           
        }

        internal void Anbau_Changed(object sender, EventArgs e)
        {
            // A change event saves the whole attachment again and also refreshes its Changed time.
            Write_Excavator_Attachment_XML();
        }
    }
    /// <summary>
    /// This pairs an enum value with its display name for the type list. It has no change
    /// notification, so it is filled once in the constructor.
    /// </summary>
    public class AnbauTypes
    {
        public string Name { get; set; }
        public eAnbauTyp eAnbauTyp { get; set; }
    }

    /// <summary>
    /// This is the feature list item. Update and SelectedFeature compare its eAttachmentFeature,
    /// not its Name.
    /// </summary>
    public class AnbauFeatures
    {
        public string Name { get; set; }
        public eAttachmentFeature eAttachmentFeature { get; set; }
    }
}
