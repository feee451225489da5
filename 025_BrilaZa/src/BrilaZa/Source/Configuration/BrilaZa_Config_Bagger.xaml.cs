/*
 * A WPF control that edits the excavator held in CL_OBMENO_Pilot_Global.m_clTmpBagger: its
 * receiver and sensor connections, correction-data source, machine type, four boolean options and
 * quick-coupler manufacturer and model. When the control becomes visible it clears its fields and
 * InitGUI fills them from the global excavator. Selection and keyboard handlers then copy user
 * choices into private fields. When the start page raises its create or change event, Bagger_Neu
 * or Bagger_ändern writes those fields back into the global object and serializes it to XML.
 * Coupler choices live in dependency properties whose change callbacks write the excavator
 * attributes; ignoreChanges mutes those callbacks while lists are rebuilt.
 */
using obmeno.Geo.Machines;
using obmeno.Geo.Machines.Excavator;
using obmeno.Korrekturdatendienst;
using obmeno.Util;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.IO.Ports;
using System.IO;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Schema;



namespace BrilaZa.Source.Configuration
{
    /// <summary>
    /// Interaction logic for BrilaZa_Config_Bagger.xaml
    /// </summary>
    public partial class BrilaZa_Config_Bagger : UserControl
    {
        /// <summary>
        /// Builds the coupler lists right away, so the global excavator and its Attributes must
        /// already exist when the control is constructed.
        /// </summary>
        public BrilaZa_Config_Bagger()
        {
            InitializeComponent();
            Translate();

            // InitSW reads the stored coupler manufacturer and model from
            // m_clTmpBagger.Attributes. InitGUI calls it again each time the page is shown, so the
            // lists follow the excavator loaded at that moment.
            InitSW();
        }
        private SerialPort _SerialPort = new SerialPort();
        /// <summary>
        /// Refills every selection control from enums and stored values and preselects the entries
        /// that match the global excavator. UserControl_IsVisibleChanged calls it after resetting
        /// the text fields. It ends by rebuilding the coupler lists.
        /// </summary>
        private void InitGUI()
        {
            cob_GNSS.Items.Clear();
            cob_Sensor.Items.Clear();
            // Each selection type gets two separate ComboBoxItem objects, one for the GNSS box and
            // one for the sensor box. A WPF element can have only one logical parent, so one item
            // cannot be placed in both boxes.
            foreach (Cl_Connection.e_ConnectionSelectionType type in Enum.GetValues(typeof(Cl_Connection.e_ConnectionSelectionType)))
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Tag = type;
                item.Content = type.ToString();

                if (type == CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.ConnectionSelectionType)
                    item.IsSelected = true;
                cob_GNSS.Items.Add(item);

                {
                    // Preselected from the sensor connection's stored selection type, independent
                    // of the receiver's.
                    ComboBoxItem item2 = new ComboBoxItem();
                    item2.Tag = type;
                    item2.Content = type.ToString();

                    if (type == CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection.ConnectionData.ConnectionSelectionType)
                        item2.IsSelected = true;
                    cob_Sensor.Items.Add(item2);
                }
            }

            cob_Verbindung.Items.Clear();
            cob_Verbindung_Sensor.Items.Clear();
            // ConnFile never gets an item, so it cannot be chosen on this page. None is labelled
            // "Simulator", and other modes lose their "Conn" prefix; ConnTcp, for example, shows
            // as "Tcp". The Tag keeps the enum value, and the selection handlers cast it back.
            foreach (Cl_Connection.ConnectionMode type in Enum.GetValues(typeof(Cl_Connection.ConnectionMode)))
            {
                ComboBoxItem item = new ComboBoxItem();

                if (type != Cl_Connection.ConnectionMode.ConnFile)
                {
                    item.Tag = type;
                    if (type != Cl_Connection.ConnectionMode.None)
                        item.Content = type.ToString().Replace("Conn", string.Empty);
                    else
                        item.Content = "Simulator";

                    if (CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.connMode == type)
                        item.IsSelected = true;

                    cob_Verbindung.Items.Add(item);

                    {
                        ComboBoxItem item2 = new ComboBoxItem();
                        item2.Content = item.Content;
                        // The sensor box receives the same filtered mode list, preselected from
                        // the sensor connection instead of the receiver.
                        item2.IsSelected = (CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection.ConnectionData.connMode == type);
                        item2.Tag = type;
                        cob_Verbindung_Sensor.Items.Add(item2);
                    }
                }
            }

            // A serial receiver link takes its port from the same list as the rover, and the
            // stored port and baud rate are preselected.
            cob_Serialport.Items.Clear();
            foreach (BrilaZa_Tools.BTDevice device in BrilaZa_Tools.Bluetooth.GetBTDeviceList())
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = device.Port_Name;
                // The Tag, not the shown name, is what cob_Serialport_SelectionChanged stores as
                // _csSerialPortName and Bagger_ändern passes on for a serial receiver.
                item.Tag = device.Port;
                item.IsSelected = device.Port == CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.comPort;
                cob_Serialport.Items.Add(item);
            }
            // The baud items come from the markup. Their Tag is compared as text with the stored
            // rate, so a Tag of "115200" matches a stored baudrate of 115200.
            foreach (ComboBoxItem item in cob_BaudRate.Items)
                item.IsSelected = item.Tag.ToString() == CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.baudrate.ToString();

            // Index 1 stands for correction data from the correction-data service and index 0 for
            // the receiver. Bagger_ändern maps the index back the same way.
            if (CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.corrDataService)
                cbo_Korrekturdaten.SelectedIndex = 1;
            else
                cbo_Korrekturdaten.SelectedIndex = 0;

            // Address and port labels are filled only for a TCP receiver. _IPPort is set as well,
            // because txt_IPPort_Click and Bagger_ändern read the field, not the label.
            if (CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.connMode == Cl_Connection.ConnectionMode.ConnTcp)
            {
                txt_IPAdresse.Content = CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.ipAddress;
                txt_IPPort.Content = CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.ipPort;
                _IPPort = CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.ipPort;
            }

            if (CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection.ConnectionData.connMode == Cl_Connection.ConnectionMode.ConnTcp)
            {
                txt_IPAdresse_Sensor.Content = CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection.ConnectionData.ipAddress;
                txt_IPPort_Sensor.Content = CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection.ConnectionData.ipPort;
                _IPPort_Sensor = CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection.ConnectionData.ipPort;
            }

            // One entry per MaschinenTyp, tagged with the enum value. Bagger_ändern reads the
            // selected tag back as the machine type.
            cob_Baggertyp.Items.Clear();
            foreach (var attr in Enum.GetValues(typeof(MaschinenTyp)).Cast<MaschinenTyp>())
            {
                var typName = attr.ToString();
                if (string.IsNullOrEmpty(typName)) continue;

                ComboBoxItem item = new ComboBoxItem();

                item.Tag = attr;
                item.Content = typName;
                item.IsSelected = attr == CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.Typ;

                cob_Baggertyp.Items.Add(item);
            }

            // Copies the four option flags into dependency properties. Bagger_ändern later copies
            // them back into the attributes.
            Verstellausleger = CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.Verstellausleger;
            Schwenkausleger = CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.Schwenkausleger;
            Stielverlaengerung = CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.StickExtension;
            Schnellwechsler = CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.Schnellwechsler;

            InitSW();
        }

        /// <summary>
        /// Edits the machine name on an on-screen keyboard that works on a WinForms TextBox seeded
        /// with the current label. A non-blank name is accepted only if no folder of that name
        /// exists yet. A taken name shows a warning and reopens the keyboard recursively, and
        /// Cancel clears the name.
        /// </summary>
        private void txt_Name_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
            txt.Text = txt_Name.Content.ToString();

            using (EvraRio.TastaturAlpha Keyboard = new EvraRio.TastaturAlpha(txt, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
            {
                Keyboard.ShowDialog();

                if (Keyboard.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(txt.Text))
                    {
                        // The folder check matters because Bagger_Neu creates the excavator's
                        // folder under Bagger.DefaultPath using exactly this label text.
                        string strPath = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.DefaultPath, txt.Text);
                        if (!System.IO.Directory.Exists(strPath))
                        {
                            txt_Name.Content = txt.Text;
                        }
                        else
                        {
                            using (OBMENOMessageBoxen.ObmenoMessageBox frmMsgBx = new OBMENOMessageBoxen.ObmenoMessageBox(
                                OBMENOMessageBoxen.MsgTitle.Warning,
                                OBMENOMessageBoxen.ButLayout.Ok,
                                string.Format(aldenor.Tools.CL_aldenorString.DefLinesCrLf(App.Translate("WARN_ExistiertSchon", "{0} bereits vorhanden. Bitte anderen Name eingeben")), App.Translate("Glossar_Bagger", "Bagger")),
                                new System.Drawing.Point(0,0),
                                new System.Drawing.Size(720, 560),
                                CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode ))
                            {
                                frmMsgBx.ShowDialog();
                                // The rejected text is put into the label first, so the nested
                                // call opens the keyboard with it for correcting.
                                txt_Name.Content = txt.Text;
                                txt_Name_Click(this,e);
                                // If the nested call left the rejected name in place, for example
                                // after OK on a blank entry, the label is cleared. A taken name
                                // therefore does not remain as the result.
                                if (txt_Name.Content.ToString() == txt.Text) txt_Name.Content = string.Empty;
                            }
                        }
                    }
                }
                else
                    txt_Name.Content = string.Empty;
            }
        }

        /// <summary>
        /// Working copies of the user's choices. Bagger_ändern reads them when saving. _bNeu is
        /// copied from the global m_bNeu on each show and decides between creating and editing.
        /// </summary>
        bool _bNeu = false;
        bool _Simulator = false;
        String _csSerialPortName = string.Empty;
        /// <summary>
        /// Used whenever no baud item was chosen, for instance if no SelectionChanged has been
        /// raised for the baud box.
        /// </summary>
        int _inBaudRate = 115200;
        Cl_Connection.ConnectionMode _ConnectionTyp = Cl_Connection.ConnectionMode.ConnTcp;
        Cl_Connection.ConnectionMode _ConnectionTyp_Sensor = Cl_Connection.ConnectionMode.ConnTcp;
        /// <summary>
        /// The same port values that the Default selection type in cob_GNSS_SelectionChanged and
        /// cob_Sensoren_SelectionChanged writes, 10001 for the receiver and 10003 for the sensor.
        /// </summary>
        int _IPPort = 10001;
        int _IPPort_Sensor = 10003;

        /// <summary>
        /// Set from cbo_Korrekturdaten in Bagger_ändern and passed to both new connection objects.
        /// </summary>
        bool _KorrekturdatenPad = false;

        internal CultureInfo clutInfo = CultureInfo.InvariantCulture;
        internal NumberStyles NumForm = NumberStyles.Any;

        /// <summary>
        /// Last manufacturer index seen by SelectedSWHerstellerChanged. Only a real change of index
        /// resets the model selection.
        /// </summary>
        private int alterHersteller = -1;
        /// <summary>
        /// While true, both coupler selection callbacks return at once, so clearing and refilling
        /// the lists does not write empty names into the attributes.
        /// </summary>
        private bool ignoreChanges = false;
        /// <summary>
        /// Set only during InitSW, so a manufacturer change made while loading keeps the model
        /// index instead of resetting it to -1.
        /// </summary>
        private bool internalChange = false;
        /// <summary>
        /// Last model index seen. SaveWechsler runs only when the index actually changes.
        /// </summary>
        private int altesSWModell = -1;
        /// <summary>
        /// All known couplers: built-in entries plus user-defined ones from the user config. The
        /// visible manufacturer and model lists are derived from it.
        /// </summary>
        private List<C_Schnellwechsler> SWList = new List<C_Schnellwechsler>();

        /// <summary>
        /// _Simulator is cleared first and set again only when the receiver mode becomes None, so
        /// it follows the current receiver choice.
        /// </summary>
        private void cob_Verbindung_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _Simulator = false;

            ComboBoxItem item = new ComboBoxItem();
            item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            if (item != null)
            {
                // The Tag holds the ConnectionMode enum value that InitGUI stored.
                _ConnectionTyp = (Cl_Connection.ConnectionMode)item.Tag;
                if (_ConnectionTyp == Cl_Connection.ConnectionMode.None) _Simulator = true;
            }

        }

        /// <summary>
        /// Keeps the item's Tag as text, which is the port value InitGUI attached to the item.
        /// </summary>
        private void cob_Serialport_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = new ComboBoxItem();
            item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            if (item != null)
            {
                _csSerialPortName = item.Tag.ToString();
            }
        }

        /// <summary>
        /// The baud Tags come from the markup. Convert.ToInt32 turns a Tag such as "9600" into 9600
        /// and throws if a Tag is not numeric.
        /// </summary>
        private void cob_Baudrate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = new ComboBoxItem();
            item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            if (item != null)
            {
                _inBaudRate = System.Convert.ToInt32(item.Tag);
            }
        }

        /// <summary>
        /// The accepted text goes into the label unchanged. Bagger_ändern passes the label content
        /// as the receiver's TCP address.
        /// </summary>
        private void txt_IPAdresse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
            txt.Text = txt_IPAdresse.Content.ToString();

            using (EvraRio.TastaturNum Keyboard = new EvraRio.TastaturNum(txt, false))
            {
                Keyboard.ShowDialog();

                if (Keyboard.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(txt.Text))
                    {
                        txt_IPAdresse.Content = txt.Text;
                    }
                }
            }
        }

        private void txt_IPPort_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
            // The keyboard starts from the _IPPort field rather than the label, so it shows the
            // value that will actually be saved.
            txt.Text = _IPPort.ToString();

            using (EvraRio.TastaturNum Keyboard = new EvraRio.TastaturNum(txt))
            {
                Keyboard.ShowDialog();

                if (Keyboard.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(txt.Text))
                    {
                        // Text that is not a whole number or that exceeds int range is ignored.
                        int inPort;
                        if (int.TryParse(txt.Text, out inPort))
                        {
                            _IPPort = inPort;
                            // Field and label are updated together. Entering "10002", for example,
                            // sets _IPPort to 10002 and shows "10002".
                            txt_IPPort.Content = txt.Text;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a path from the default excavator folder and a name, then hands it to
        /// Read_Bagger_XML.
        /// </summary>
        public static void ReadBagger()
        {
            // The user config's excavator name is used when the temporary excavator or its Name is
            // null; otherwise the temporary excavator's own name is used.
            Read_Bagger_XML(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpBagger?.Name == null ? CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.Name : CL_OBMENO_Pilot_Global.m_clTmpBagger.Name));
        }

        /// <summary>
        /// Hiding only detaches the start page's events. Showing attaches them, resets the fields,
        /// fills them again through InitGUI, and for an existing excavator locks the name and
        /// restores its connections.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Each visit of the page in the frame makes a new instance; only the shown one
            // handles the start page's events, so a hidden one never saves its old fields.
            if (!(bool)e.NewValue)
            {
                // Removing with a new delegate works because delegate equality compares target and
                // method, so this removes the handlers added below for this instance.
                BrilaZa_Start.Bagger_anlegen -= new EventHandler(Bagger_Neu);
                BrilaZa_Start.Bagger_ändern -= new EventHandler(Bagger_ändern);
                return;
            }
            // Attached on every show and detached on every hide, so repeated visits do not attach
            // the same handler twice to this instance.
            BrilaZa_Start.Bagger_anlegen += new EventHandler(Bagger_Neu);
            BrilaZa_Start.Bagger_ändern += new EventHandler(Bagger_ändern);

            _bNeu = CL_OBMENO_Pilot_Global.m_bNeu;

            // Fields are cleared before InitGUI, because InitGUI fills the address and port labels
            // only for TCP connections and would otherwise leave text from an earlier visit.
            txt_Name.IsEnabled = true;
            txt_Name.Content = string.Empty;
            txt_IPAdresse.Content = string.Empty;
            txt_IPPort.Content = string.Empty;
            txt_IPAdresse_Sensor.Content = string.Empty;
            txt_IPPort_Sensor.Content = string.Empty;
            cbo_Korrekturdaten.SelectedIndex = 0;
            cob_Verbindung.SelectedIndex = 0;
            _Simulator = false;

            InitGUI();

            if (!_bNeu)
            {
                txt_Name.IsEnabled = false;
                txt_Name.Content = CL_OBMENO_Pilot_Global.m_clTmpBagger.Name;
                // For an existing excavator the name is locked, since it also names the
                // excavator's folder. The stored modes are then selected again by tag.
                cob_Verbindung.Text = CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.connMode.ToString().Replace("Conn", string.Empty);

                switch (CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.connMode)
                {
                    case Cl_Connection.ConnectionMode.ConnSerial:
                        // Clearing the index first lets the loop below mark the single item whose
                        // Tag text matches the stored mode; "ConnSerial" matches "ConnSerial", for
                        // example.
                        cob_Verbindung.SelectedIndex = -1;
                        foreach (ComboBoxItem childCtrl in cob_Verbindung.Items)
                        {
                            if (childCtrl.Tag.ToString() == CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.connMode.ToString())
                                childCtrl.IsSelected = true;
                        }
                        _ConnectionTyp = Cl_Connection.ConnectionMode.ConnSerial;
                        break;
                    case Cl_Connection.ConnectionMode.ConnTcp:
                        cob_Verbindung.SelectedIndex = -1;
                        foreach (ComboBoxItem childCtrl in cob_Verbindung.Items)
                        {
                            if (childCtrl.Tag.ToString() == CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.connMode.ToString())
                                childCtrl.IsSelected = true;
                        }
                        txt_IPAdresse.Content = CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.ipAddress;
                        txt_IPPort.Content = CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.ipPort;
                        _ConnectionTyp = Cl_Connection.ConnectionMode.ConnTcp;
                        break;
                    // Every other stored mode ends up here, including ConnFile, which has no item.
                    // Both are treated as the simulator, and a later save writes None.
                    default:
                        cob_Verbindung.SelectedIndex = -1;
                        foreach (ComboBoxItem childCtrl in cob_Verbindung.Items)
                        {
                            if (childCtrl.Tag.ToString() == CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.connMode.ToString())
                                childCtrl.IsSelected = true;
                        }
                        _ConnectionTyp = Cl_Connection.ConnectionMode.None;
                        _Simulator = true;
                        cob_Verbindung.Text = "Simulator";
                        break;
                }

                // The sensor connection is restored the same way. Its default branch also sets the
                // shared _Simulator flag, which marks the excavator as a simulator.
                switch (CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection.ConnectionData.connMode)
                {
                    case Cl_Connection.ConnectionMode.ConnSerial:
                        cob_Verbindung_Sensor.SelectedIndex = -1;
                        foreach (ComboBoxItem childCtrl in cob_Verbindung_Sensor.Items)
                        {
                            if (childCtrl.Tag.ToString() == CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection.ConnectionData.connMode.ToString())
                                childCtrl.IsSelected = true;
                        }
                        _ConnectionTyp_Sensor = Cl_Connection.ConnectionMode.ConnSerial;
                        break;
                    case Cl_Connection.ConnectionMode.ConnTcp:
                        cob_Verbindung_Sensor.SelectedIndex = -1;
                        foreach (ComboBoxItem childCtrl in cob_Verbindung_Sensor.Items)
                        {
                            if (childCtrl.Tag.ToString() == CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection.ConnectionData.connMode.ToString())
                                childCtrl.IsSelected = true;
                        }
                        txt_IPAdresse_Sensor.Content = CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection.ConnectionData.ipAddress;
                        txt_IPPort_Sensor.Content = CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection.ConnectionData.ipPort;
                        _ConnectionTyp_Sensor = Cl_Connection.ConnectionMode.ConnTcp;
                        break;
                    default:
                        cob_Verbindung_Sensor.SelectedIndex = -1;
                        foreach (ComboBoxItem childCtrl in cob_Verbindung_Sensor.Items)
                        {
                            if (childCtrl.Tag.ToString() == CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection.ConnectionData.connMode.ToString())
                                childCtrl.IsSelected = true;
                        }
                        _ConnectionTyp_Sensor = Cl_Connection.ConnectionMode.None;
                        _Simulator = true;
                        cob_Verbindung_Sensor.Text = "Simulator";
                        break;
                }

                if (CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.corrDataService)
                    cbo_Korrekturdaten.SelectedIndex = 1;
                else
                    cbo_Korrekturdaten.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Creates the folder named after the label under the default path, stamps the creation
        /// time and trimmed name, then saves through Bagger_ändern. The folder is created before
        /// the first write.
        /// </summary>
        private void Bagger_Neu(Object sender, EventArgs e)
        {
            CL_OBMENO_Pilot_Global.m_clTmpBagger.Path = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.DefaultPath, txt_Name.Content.ToString());
            System.IO.Directory.CreateDirectory(CL_OBMENO_Pilot_Global.m_clTmpBagger.Path);
            CL_OBMENO_Pilot_Global.m_clTmpBagger.Created = DateTime.Now;
            CL_OBMENO_Pilot_Global.m_clTmpBagger.Name = txt_Name.Content.ToString().Trim();
            Bagger_ändern(sender, e);
        }

        /// <summary>
        /// Rebuilds both connection objects from the working fields, copies type and options into
        /// the attributes, and serializes the excavator. It runs when the start page signals a
        /// change, or from Bagger_Neu after a create.
        /// </summary>
        private void Bagger_ändern(Object sender, EventArgs e)
        {
            // Any index other than 0 or 1, such as -1 when nothing is selected, leaves
            // _KorrekturdatenPad at its previous value.
            switch (cbo_Korrekturdaten.SelectedIndex)
            {
                case 0:
                    _KorrekturdatenPad = false;
                    break;
                case 1:
                    _KorrekturdatenPad = true;
                    break;
            }

            // The simulator flag comes from the receiver selection, and from a restored sensor
            // mode that maps to the simulator.
            CL_OBMENO_Pilot_Global.m_clTmpBagger.IsSimulator = _Simulator;

            // Serial uses the chosen port and baud rate, and TCP uses the label address and
            // _IPPort. Every other mode is stored with an empty address and 0.
            switch (_ConnectionTyp)
            {
                case Cl_Connection.ConnectionMode.ConnSerial:
                    CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection = new Cl_Connection(_ConnectionTyp, _csSerialPortName, _inBaudRate, _KorrekturdatenPad);
                    break;
                case Cl_Connection.ConnectionMode.ConnTcp:
                    CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection = new Cl_Connection(_ConnectionTyp, txt_IPAdresse.Content.ToString(), _IPPort, _KorrekturdatenPad);
                    break;
                default:
                    CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection = new Cl_Connection(_ConnectionTyp, string.Empty, 0, _KorrekturdatenPad);
                    break;
            }

            // The sensor connection gets address and port only for TCP. A serial sensor mode is
            // stored with an empty address and 0, like the simulator.
            switch (_ConnectionTyp_Sensor)
            {
                case Cl_Connection.ConnectionMode.ConnTcp:
                    CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection = new Cl_Connection(_ConnectionTyp_Sensor, txt_IPAdresse_Sensor.Content.ToString(), _IPPort_Sensor, _KorrekturdatenPad);
                    break;
                default:
                    CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection = new Cl_Connection(_ConnectionTyp_Sensor, string.Empty, 0, _KorrekturdatenPad);
                    break;
            }


            // The type stays None when no item is selected. If several items report IsSelected,
            // the last one in the list wins.
            MaschinenTyp _tmpTyp = MaschinenTyp.None;

            foreach (ComboBoxItem childCtrl in cob_Baggertyp.Items)
                if (childCtrl.IsSelected) _tmpTyp = (MaschinenTyp)childCtrl.Tag;

            CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.Typ = _tmpTyp;

            CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.Schnellwechsler = Schnellwechsler;
            CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.StickExtension = Stielverlaengerung;
            CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.Schwenkausleger = Schwenkausleger;
            CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.Verstellausleger = Verstellausleger;

            // This must run after the two switches above, because they replace both connection
            // objects. Values set earlier would be lost with the old objects.
            if (cob_GNSS.SelectedItem != null)
                CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.ConnectionSelectionType = (Cl_Connection.e_ConnectionSelectionType)((System.Windows.Controls.ComboBoxItem)cob_GNSS.SelectedItem).Tag;
            if (cob_Sensor.SelectedItem != null)
                CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.SensorConnection.ConnectionData.ConnectionSelectionType = (Cl_Connection.e_ConnectionSelectionType)((System.Windows.Controls.ComboBoxItem)cob_Sensor.SelectedItem).Tag;

            Write_Bagger_XML();
        }

        /// <summary>
        /// Writes to the excavator's own XML path. An error while serializing is shown to the
        /// user.
        /// </summary>
        public void Write_Bagger_XML()
        {
            // The change time is stamped before serializing so the written file contains it.
            CL_OBMENO_Pilot_Global.m_clTmpBagger.Changed = DateTime.Now;

            String xmlDocPath = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.DefaultPath, txt_Name.Content.ToString());
            String xmlDocName = System.IO.Path.Combine(xmlDocPath, "Bagger.xml");

            // The folder is taken from the label name, while the file itself is written to the
            // path returned by GetXML_FilePath.
            if (!System.IO.Directory.Exists(xmlDocPath)) System.IO.Directory.CreateDirectory(xmlDocPath);
     
            try
            {
                Cl_XmlSerDeser<CL_Excavator>.SerializeXmlFile(CL_OBMENO_Pilot_Global.m_clTmpBagger.GetXML_FilePath(), CL_OBMENO_Pilot_Global.m_clTmpBagger);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Replaces the global excavator with what Load_Excavator returns. Any exception, including
        /// a null temporary excavator, is swallowed and leaves the global object unchanged.
        /// </summary>
        public static void Read_Bagger_XML(String _csAktBagger)
        {
            try
            {
                CL_OBMENO_Pilot_Global.m_clTmpBagger = CL_OBMENO_Pilot_Global.m_clTmpBagger.Load_Excavator();
            }
            catch { }
        }

        /// <summary>
        /// Stamps the change time on the global attachment and serializes it to its own path.
        /// Serialization errors are shown in a message box.
        /// </summary>
        public void Write_Excavator_Attachment_XML()
        {
            CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Changed = DateTime.Now;
            String xmlDocName = CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.GetXML_FilePath();

            try
            {
                Cl_XmlSerDeser<CL_Excavator_Attachment>.SerializeXmlFile(xmlDocName, CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Same pattern as Read_Bagger_XML: on success the global attachment is replaced, and on
        /// any exception it stays unchanged. The loader receives the user config's excavator
        /// settings.
        /// </summary>
        public static void Read_Excavator_Attachment_XML(String _csAktExcavatorAttachment)
        {
            try
            {
                CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment = CL_OBMENO_Pilot_Global.m_clTmpExcavatorAttachment.Load_Attachment(CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger);
            }
            catch { }
        }

        private void cbo_Korrekturdaten_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Picks the NTRIP.Parameter overload from the saved receiver mode, not from the unsaved
        /// selection on the page. Serial passes the COM port, TCP passes the IP address, and any
        /// other mode passes neither.
        /// </summary>
        private void btn_SetKorrekturdaten_Click(object sender, RoutedEventArgs e)
        {
            switch (CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.connMode)
            {
                case Cl_Connection.ConnectionMode.ConnSerial:
                    NTRIP.Parameter(
                        CL_OBMENO_Pilot_Global.m_csApplicationName,
                        new System.Drawing.Point(0,0), 
                        CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode,
                        obmeno.Korrekturdatendienst.Kommunikation.Verbindungsart.Seriell,
                        CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.comPort);
                    break;
                case Cl_Connection.ConnectionMode.ConnTcp:
                    NTRIP.Parameter(
                        CL_OBMENO_Pilot_Global.m_csApplicationName,
                        new System.Drawing.Point(0,0), 
                        CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode,
                        obmeno.Korrekturdatendienst.Kommunikation.Verbindungsart.TcpIp,
                        CL_OBMENO_Pilot_Global.m_clTmpBagger.Connections.ReceiverConnection.ConnectionData.ipAddress);
                    break;
                default:
                    NTRIP.Parameter(
                        CL_OBMENO_Pilot_Global.m_csApplicationName,
                        new System.Drawing.Point(0,0), 
                        CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode);
                    break;
            }
        }

        /// <summary>
        /// Only the User selection type enables manual editing of mode, address and port. Default
        /// disables them and writes fixed values. Any other type just disables them and keeps the
        /// current values.
        /// </summary>
        private void cob_GNSS_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bool bUser = false;
            bool bDefault = false;
            ComboBoxItem item = (ComboBoxItem)cob_GNSS.SelectedItem;
            if (item != null)
            {
                if (item.Tag is Cl_Connection.e_ConnectionSelectionType)
                {
                    Cl_Connection.e_ConnectionSelectionType tag = (Cl_Connection.e_ConnectionSelectionType)item.Tag;
                    if (tag == Cl_Connection.e_ConnectionSelectionType.User) bUser = true;
                    if (tag == Cl_Connection.e_ConnectionSelectionType.Default) bDefault = true;
                }
            }

            cob_Verbindung.IsEnabled = bUser;
            txt_IPAdresse.IsEnabled = bUser;
            txt_IPPort.IsEnabled = bUser;
            if (bDefault)
            {
                txt_IPAdresse.Content = "169.254.1.200";
                txt_IPPort.Content = "10001";
                // _IPPort is set along with the label, because Bagger_ändern saves the field, not
                // the label text.
                _IPPort = 10001;

                foreach (ComboBoxItem childCtrl in cob_Verbindung.Items)
                {
                    // Selecting the TCP item changes the combo box selection, whose handler then
                    // sets _ConnectionTyp to ConnTcp for the next save.
                    if ((Cl_Connection.ConnectionMode)childCtrl.Tag == Cl_Connection.ConnectionMode.ConnTcp)
                        childCtrl.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Mirror of cob_GNSS_SelectionChanged for the sensor connection, with port 10003 as the
        /// default.
        /// </summary>
        private void cob_Sensoren_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bool bUser = false;
            bool bDefault = false;
            ComboBoxItem item = (ComboBoxItem)cob_Sensor.SelectedItem;
            if (item != null)
            {
                if (item.Tag is Cl_Connection.e_ConnectionSelectionType)
                {
                    Cl_Connection.e_ConnectionSelectionType tag = (Cl_Connection.e_ConnectionSelectionType)item.Tag;
                    if (tag == Cl_Connection.e_ConnectionSelectionType.User) bUser = true;
                    if (tag == Cl_Connection.e_ConnectionSelectionType.Default) bDefault = true;
                }
            }

            cob_Verbindung_Sensor.IsEnabled = bUser;
            txt_IPAdresse_Sensor.IsEnabled = bUser;
            txt_IPPort_Sensor.IsEnabled = bUser;
            if (bDefault)
            {
                txt_IPAdresse_Sensor.Content = "169.254.1.200";
                txt_IPPort_Sensor.Content = "10003";
                _IPPort_Sensor = 10003;

                foreach (ComboBoxItem childCtrl in cob_Verbindung_Sensor.Items)
                {
                    if ((Cl_Connection.ConnectionMode)childCtrl.Tag == Cl_Connection.ConnectionMode.ConnTcp)
                        childCtrl.IsSelected = true;
                }
            }
        }


        /// <summary>
        /// Unlike the receiver handler, this one does not touch _Simulator.
        /// </summary>
        private void cob_Verbindung_Sensor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = new ComboBoxItem();
            item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            if (item != null)
            {
                _ConnectionTyp_Sensor = (Cl_Connection.ConnectionMode)item.Tag;
            }
        }

        private void cbo_Baggertyp_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Switches the start page model's current menu to the dimensions page. Nothing from this
        /// page is saved here.
        /// </summary>
        private void btn_Maschinenabmessungen_Click(object sender, RoutedEventArgs e)
        {
            BrilaZa_Start_Model.Global_BrilaZa_Start_Model.CurrentMenu = BrilaZa_Start_Model.MenuItem.MI_Bagger_Abmessungen;
        }



        /// <summary>
        /// The accepted text is stored unchanged as the sensor's TCP address in Bagger_ändern.
        /// </summary>
        private void txt_IPAdresse_Sensor_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
            txt.Text = txt_IPAdresse_Sensor.Content.ToString();

            using (EvraRio.TastaturNum Keyboard = new EvraRio.TastaturNum(txt, false))
            {
                Keyboard.ShowDialog();

                if (Keyboard.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(txt.Text))
                    {
                        txt_IPAdresse_Sensor.Content = txt.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as txt_IPPort_Click, but for _IPPort_Sensor. Text that does not parse as an
        /// int is ignored.
        /// </summary>
        private void txt_IPPort_Sensor_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
            txt.Text = _IPPort_Sensor.ToString();

            using (EvraRio.TastaturNum Keyboard = new EvraRio.TastaturNum(txt))
            {
                Keyboard.ShowDialog();

                if (Keyboard.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(txt.Text))
                    {
                        int inPort;
                        if (int.TryParse(txt.Text, out inPort))
                        {
                            _IPPort_Sensor = inPort;
                            txt_IPPort_Sensor.Content = txt.Text;
                        }
                    }
                }
            }
        }




        /// <summary>
        /// The four option flags are dependency-property wrappers. InitGUI loads them from the
        /// attributes and Bagger_ändern stores them back.
        /// </summary>
        public bool Verstellausleger
        {
            get { return (bool)GetValue(VerstellauslegerProperty); }
            set { SetValue(VerstellauslegerProperty, value); }
        }

        public bool Schwenkausleger
        {
            get { return (bool)GetValue(SchwenkauslegerProperty); }
            set { SetValue(SchwenkauslegerProperty, value); }
        }

        public bool Stielverlaengerung
        {
            get { return (bool)GetValue(StielverlaengerungProperty); }
            set { SetValue(StielverlaengerungProperty, value); }
        }

        public bool Schnellwechsler
        {
            get { return (bool)GetValue(SchnellwechslerProperty); }
            set { SetValue(SchnellwechslerProperty, value); }
        }

        /// <summary>
        /// Distinct manufacturer names built by UpdateSWHersteller. SelectedSWHersteller is an
        /// index into this list, with -1 meaning none.
        /// </summary>
        public ObservableCollection<string> SWHerstellerList
        {
            get { return (ObservableCollection<string>)GetValue(SWHerstellerListProperty); }
            set { SetValue(SWHerstellerListProperty, value); }
        }

        public ObservableCollection<string> SWModelleList
        {
            get { return (ObservableCollection<string>)GetValue(SWModelleListProperty); }
            set { SetValue(SWModelleListProperty, value); }
        }

        public bool HerstellerSelected
        {
            get { return (bool)GetValue(HerstellerSelectedProperty); }
            set { SetValue(HerstellerSelectedProperty, value); }
        }

        /// <summary>
        /// Changing either index runs its registered callback. Both callbacks return early while
        /// ignoreChanges is set.
        /// </summary>
        public int SelectedSWHersteller
        {
            get { return (int)GetValue(SelectedSWHerstellerProperty); }
            set { SetValue(SelectedSWHerstellerProperty, value); }
        }

        public int SelectedSWModell
        {
            get { return (int)GetValue(SelectedSWModellProperty); }
            set { SetValue(SelectedSWModellProperty, value); }
        }

        public static readonly DependencyProperty VerstellauslegerProperty = DependencyProperty.Register(
                                                "Verstellausleger", typeof(bool), typeof(BrilaZa_Config_Bagger), new PropertyMetadata(false));

        public static readonly DependencyProperty SchwenkauslegerProperty = DependencyProperty.Register(
                                        "Schwenkausleger", typeof(bool), typeof(BrilaZa_Config_Bagger), new PropertyMetadata(false));

        public static readonly DependencyProperty StielverlaengerungProperty = DependencyProperty.Register(
                                        "Stielverlaengerung", typeof(bool), typeof(BrilaZa_Config_Bagger), new PropertyMetadata(false));

        public static readonly DependencyProperty SchnellwechslerProperty = DependencyProperty.Register(
                                        "Schnellwechsler", typeof(bool), typeof(BrilaZa_Config_Bagger), new PropertyMetadata(false));

        /// <summary>
        /// The collection given as default metadata is a single object, so every instance of this
        /// control that never assigns the property works on that same list.
        /// </summary>
        public static readonly DependencyProperty SWHerstellerListProperty = DependencyProperty.Register(
                                        "SWHerstellerList", typeof(ObservableCollection<string>), typeof(BrilaZa_Config_Bagger), new PropertyMetadata(new ObservableCollection<string>()));

        public static readonly DependencyProperty SWModelleListProperty = DependencyProperty.Register(
                                        "SWModelleList", typeof(ObservableCollection<string>), typeof(BrilaZa_Config_Bagger), new PropertyMetadata(new ObservableCollection<string>()));

        public static readonly DependencyProperty HerstellerSelectedProperty = DependencyProperty.Register(
                                        "HerstellerSelected", typeof(bool), typeof(BrilaZa_Config_Bagger), new PropertyMetadata(false));

        /// <summary>
        /// The default -1 means no selection. The callbacks forward to the instance methods below.
        /// </summary>
        public static readonly DependencyProperty SelectedSWHerstellerProperty = DependencyProperty.Register(
                                        "SelectedSWHersteller", typeof(int), typeof(BrilaZa_Config_Bagger), new PropertyMetadata(-1, new PropertyChangedCallback(SelectedSWHerstellerChangedStatic)));

        public static readonly DependencyProperty SelectedSWModellProperty = DependencyProperty.Register(
                                        "SelectedSWModell", typeof(int), typeof(BrilaZa_Config_Bagger), new PropertyMetadata(-1, new PropertyChangedCallback(SelectedSWModellChangedStatic)));

        /// <summary>
        /// d is the control whose property changed, so the cast reaches that instance's state.
        /// </summary>
        private static void SelectedSWHerstellerChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BrilaZa_Config_Bagger)d).SelectedSWHerstellerChanged();
        }

        /// <summary>
        /// Stores the chosen manufacturer name, or an empty string for -1, in the attributes. On a
        /// real index change it resets the model unless loading, then rebuilds the model list.
        /// </summary>
        private void SelectedSWHerstellerChanged()
        {
            if (ignoreChanges) return;

            HerstellerSelected = SelectedSWHersteller >= 0;

            string hersteller = "";
            if (SelectedSWHersteller > -1)
                hersteller = SWHerstellerList[SelectedSWHersteller];

            CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.SchnellwechslerHersteller = hersteller;

            if (alterHersteller != SelectedSWHersteller)
            {
                // Setting the model to -1 runs SelectedSWModellChanged, which clears the stored
                // model name before UpdateSWModelle reads it. After a user switches manufacturer,
                // no model is preselected.
                if (!internalChange) SelectedSWModell = -1;
                alterHersteller = SelectedSWHersteller;
            }

            // Runs even when the index is unchanged, so the model list always matches the current
            // manufacturer.
            UpdateSWModelle();
        }

        private static void SelectedSWModellChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BrilaZa_Config_Bagger)d).SelectedSWModellChanged();
        }

        /// <summary>
        /// Writes the model name at the new index, or an empty string for -1, into the attributes.
        /// A real index change also copies the user-defined couplers back into the user config.
        /// </summary>
        private void SelectedSWModellChanged()
        {
            if (ignoreChanges) return;

            string modell = "";
            if (SelectedSWModell > -1)
                modell = SWModelleList[SelectedSWModell];

            CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.SchnellwechslerModell = modell;

            if (altesSWModell != SelectedSWModell)
            {
                altesSWModell = SelectedSWModell;
                SaveWechsler();
            }
        }

        /// <summary>
        /// Refills the model list with the current manufacturer's entries and reselects the stored
        /// model, matching case-insensitively. With models A, B and C and a stored name "b", for
        /// example, selected becomes 1.
        /// </summary>
        private void UpdateSWModelle()
        {
            // Read before anything else, because later callbacks may overwrite the stored model
            // name.
            string modell = CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.SchnellwechslerModell;

            ignoreChanges = true;
            SWModelleList.Clear();

            // With no manufacturer the list stays empty and SelectedSWModell is left as it is.
            if (SelectedSWHersteller < 0)
            {
                ignoreChanges = false;
                return;
            }

            int index = -1;
            int selected = -1;
            string hersteller = SWHerstellerList[SelectedSWHersteller];
            if (!string.IsNullOrEmpty(hersteller))
            {
                foreach (C_Schnellwechsler sw in SWList)
                {
                    // Manufacturer and model comparisons use ToLower on both sides, so case
                    // differences between built-in and user entries still match.
                    if (sw.Hersteller.ToLower().Equals(hersteller.ToLower()))
                    {
                        SWModelleList.Add(sw.Name);
                        index++;
                        if (sw.Name.ToLower().Equals(modell.ToLower())) selected = index;
                    }
                }
            }

            ignoreChanges = false;
            // If selected equals the current index, no callback runs, and this line keeps the
            // stored name. Otherwise the callback replaces it with the name at the new index, or
            // an empty string for -1.
            CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.SchnellwechslerModell = modell;
            SelectedSWModell = selected;
        }

        /// <summary>
        /// Rebuilds the distinct manufacturer list in order of first appearance, keeping the first
        /// spelling of each and ignoring case. It then selects the stored manufacturer.
        /// </summary>
        private void UpdateSWHersteller()
        {
            ignoreChanges = true;
            SWHerstellerList.Clear();

            // Holds lowercased names, so "Maker" and "maker" produce a single entry.
            HashSet<string> bekannt = new HashSet<string>();
            int index = -1;
            int selected = -1;
            foreach (C_Schnellwechsler sw in SWList)
            {
                string key = sw.Hersteller.ToLower();
                if (!bekannt.Contains(key))
                {
                    bekannt.Add(key);
                    SWHerstellerList.Add(sw.Hersteller);
                    index++;
                    if (sw.Hersteller.ToLower().Equals(CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.SchnellwechslerHersteller.ToLower())) selected = index;
                }
            }

            ignoreChanges = false;
            // Setting the index runs SelectedSWHerstellerChanged only if the value differs, which
            // in turn rebuilds the model list.
            SelectedSWHersteller = selected;
        }

        /// <summary>
        /// Relies on C_Schnellwechsler.Equals, so what counts as a duplicate is defined by that
        /// type.
        /// </summary>
        private bool SWExists(C_Schnellwechsler sw)
        {
            foreach (C_Schnellwechsler vorhanden in SWList)
                if (vorhanden.Equals(sw)) return true;
            return false;
        }

        /// <summary>
        /// Fills SWList with the built-in couplers, then the user entries in "manufacturer|model"
        /// form, then the excavator's own stored coupler if it is missing. A saved selection
        /// therefore stays selectable.
        /// </summary>
        private void LoadWechsler()
        {
            SWList.Clear();
            // Built-in entries are flagged as not user-defined, so SaveWechsler never writes them
            // into the user config.
            SWList.Add(new C_Schnellwechsler("OilQuick", "OQ40 (1-6t)", false));
            SWList.Add(new C_Schnellwechsler("OilQuick", "OQ45-5 (5-12t)", false));
            SWList.Add(new C_Schnellwechsler("OilQuick", "OQ60-5 (8-18t)", false));
            SWList.Add(new C_Schnellwechsler("OilQuick", "OQ65 (14-22t)", false));
            SWList.Add(new C_Schnellwechsler("OilQuick", "OQ70 (15-28t)", false));
            SWList.Add(new C_Schnellwechsler("OilQuick", "OQ70/55 (18-32t)", false));
            SWList.Add(new C_Schnellwechsler("OilQuick", "OQ80 (25-43t)", false));
            SWList.Add(new C_Schnellwechsler("OilQuick", "OQ90 (40-70t)", false));
            SWList.Add(new C_Schnellwechsler("OilQuick", "OQ120 (70-120t)", false));
            SWList.Add(new C_Schnellwechsler("OilQuick", "OQ Rail", false));

            // Entries are split at the first '|' and both parts are trimmed. " Maker | M1 " gives
            // ("Maker", "M1"), and "A|B|C" gives manufacturer "A" and model "B|C".
            foreach (string eintrag in CL_OBMENO_Pilot_Global.m_clUserConfig.UserSchnellwechsler)
            {
                if (string.IsNullOrEmpty(eintrag)) continue;
                if (!eintrag.Contains('|')) continue;

                // An index below 1 means '|' is the first character, so the manufacturer would be
                // empty and the entry is skipped.
                int trenner = eintrag.IndexOf('|');
                if (trenner < 1) continue;

                string hersteller = eintrag.Substring(0, trenner).Trim();
                string modell = eintrag.Substring(trenner + 1).Trim();
                if (string.IsNullOrEmpty(modell)) continue;
                if (string.IsNullOrEmpty(hersteller)) continue;

                C_Schnellwechsler sw = new C_Schnellwechsler(hersteller, modell, true);
                if (SWExists(sw)) continue;
                SWList.Add(sw);
            }

            // The stored coupler is added as user-defined, so the next SaveWechsler also keeps it
            // in the user config.
            if (!string.IsNullOrEmpty(CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.SchnellwechslerHersteller))
            {
                if (!string.IsNullOrEmpty(CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.SchnellwechslerModell))
                {
                    C_Schnellwechsler aktuell = new C_Schnellwechsler(CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.SchnellwechslerHersteller, CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.SchnellwechslerModell, true);
                    if (!SWExists(aktuell)) SWList.Add(aktuell);
                }
            }
        }

        /// <summary>
        /// Replaces the user config list with every user-defined coupler, in the same
        /// "manufacturer|model" form that LoadWechsler parses.
        /// </summary>
        private void SaveWechsler()
        {
            CL_OBMENO_Pilot_Global.m_clUserConfig.UserSchnellwechsler = new List<string>();
            foreach (C_Schnellwechsler sw in SWList)
            {
                if (sw.Userdefined)
                {
                    string eintrag = sw.Hersteller + "|" + sw.Name;
                    CL_OBMENO_Pilot_Global.m_clUserConfig.UserSchnellwechsler.Add(eintrag);
                }
            }
        }

        /// <summary>
        /// Order matters: the couplers are loaded first, then the manufacturers are selected while
        /// internalChange keeps the model. The models are refilled explicitly, because no callback
        /// runs when the manufacturer index does not change.
        /// </summary>
        public void InitSW()
        {
            LoadWechsler();
            internalChange = true;
            UpdateSWHersteller();
            UpdateSWModelle();
            internalChange = false;
        }

        /// <summary>
        /// Selects the first exact, case-sensitive match. If nothing matches, the selection stays
        /// as it is.
        /// </summary>
        private void ActivateSWHersteller(string hersteller)
        {
            for (int i = 0; i < SWHerstellerList.Count; i++)
            {
                if (SWHerstellerList[i].Equals(hersteller))
                {
                    SelectedSWHersteller = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Same as ActivateSWHersteller, but for the visible model list.
        /// </summary>
        private void ActivateSWModell(string modell)
        {
            for (int i = 0; i < SWModelleList.Count; i++)
            {
                if (SWModelleList[i].Equals(modell))
                {
                    SelectedSWModell = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Each get returns a new relay command. The CanExecute delegates read the selection
        /// indexes at the time they are called.
        /// </summary>
        public ICommand DeleteSWHerstellerCommand
        {
            get { return new BrilaZa_RelayCommand(param => DeleteSWHerstellerCommand_Execute(), param => DeleteSWHerstellerCommand_CanExecute()); }
        }

        public ICommand AddSWHerstellerCommand
        {
            get { return new BrilaZa_RelayCommand(param => AddSWHerstellerCommand_Execute()); }
        }

        public ICommand DeleteSWModellCommand
        {
            get { return new BrilaZa_RelayCommand(param => DeleteSWModellCommand_Execute(), param => DeleteSWModellCommand_CanExecute()); }
        }

        public ICommand AddSWModellCommand
        {
            get { return new BrilaZa_RelayCommand(param => AddSWModellCommand_Execute(), param => AddSWModellCommand_CanExecute()); }
        }

        private bool AddSWModellCommand_CanExecute()
        {
            return SelectedSWHersteller >= 0;
        }

        /// <summary>
        /// Adds a typed model to the visible list and, under the stored manufacturer name, to
        /// SWList as user-defined. It is saved once the selection moves to it.
        /// </summary>
        private void AddSWModellCommand_Execute()
        {
            string modell = BrilaZa.Source.Dialoge.OBMENO_Keyboard.GetString("", true, false);
            if (string.IsNullOrEmpty(modell)) return;

            // Only non-empty names are added. A name already listed is added again to the visible
            // list, while SWExists keeps SWList free of equal entries.
            SWModelleList.Add(modell);

            if (!string.IsNullOrEmpty(CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.SchnellwechslerHersteller))
            {
                C_Schnellwechsler sw = new C_Schnellwechsler(CL_OBMENO_Pilot_Global.m_clTmpBagger.Attributes.SchnellwechslerHersteller, modell, true);
                if (!SWExists(sw)) SWList.Add(sw);
            }
            // With models A and B and a new entry C, for example, the index becomes 2. That
            // differs from altesSWModell, so SaveWechsler writes C into the user config.
            ActivateSWModell(modell);
        }

        private bool DeleteSWModellCommand_CanExecute()
        {
            return SelectedSWHersteller >= 0 && SelectedSWModell >= 0;
        }

        /// <summary>
        /// Deletes only after the user answers Yes. No and Cancel both leave everything as it was.
        /// </summary>
        private void DeleteSWModellCommand_Execute()
        {
            string hersteller = SWHerstellerList[SelectedSWHersteller];
            if (string.IsNullOrEmpty(hersteller)) return;
            string modell = SWModelleList[SelectedSWModell];
            if (string.IsNullOrEmpty(modell)) return;

            MessageBoxResult result = MessageBox.Show(string.Format(Text_ModellLoeschen, modell), Text_Frage, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
                DeleteSWModell(hersteller, modell);
        }

        /// <summary>
        /// Clears both selections, removes every coupler matching manufacturer and model
        /// case-insensitively, saves the user list and refills the models.
        /// </summary>
        private void DeleteSWModell(string hersteller, string modell)
        {
            // Setting the manufacturer to -1 runs its callback, which empties the stored
            // manufacturer and model names and the model list.
            SelectedSWModell = -1;
            SelectedSWHersteller = -1;
            // Walking backwards keeps the indexes of the entries still to be checked valid while
            // matching entries are removed.
            for (int i = SWList.Count - 1; i >= 0; i--)
            {
                C_Schnellwechsler sw = SWList[i];
                if (sw.Name.ToLower() == modell.ToLower() && sw.Hersteller.ToLower() == hersteller.ToLower())
                    SWList.Remove(sw);
            }
            SaveWechsler();
            UpdateSWModelle();
        }

        /// <summary>
        /// Removes every model of the manufacturer from SWList, built-in ones included. The stored
        /// manufacturer is now empty, so the rebuilt list selects nothing.
        /// </summary>
        private void DeleteSWHersteller(string hersteller)
        {
            SelectedSWModell = -1;
            SelectedSWHersteller = -1;
            for (int i = SWList.Count - 1; i >= 0; i--)
            {
                C_Schnellwechsler sw = SWList[i];
                if (sw.Hersteller.ToLower() == hersteller.ToLower())
                    SWList.Remove(sw);
            }
            SaveWechsler();
            UpdateSWHersteller();
        }

        /// <summary>
        /// The new name goes only into the visible list. Selecting it stores it in the attributes,
        /// but it is added to SWList, and so survives a rebuild, only once a model is added under
        /// it.
        /// </summary>
        private void AddSWHerstellerCommand_Execute()
        {
            string hersteller = BrilaZa.Source.Dialoge.OBMENO_Keyboard.GetString("", true, false);
            if (string.IsNullOrEmpty(hersteller)) return;

            SWHerstellerList.Add(hersteller);
            ActivateSWHersteller(hersteller);
        }

        private bool DeleteSWHerstellerCommand_CanExecute()
        {
            return SelectedSWHersteller >= 0;
        }

        /// <summary>
        /// The confirmation text reports how many couplers the manufacturer has. With three
        /// matching entries, for example, {1} becomes 3.
        /// </summary>
        private void DeleteSWHerstellerCommand_Execute()
        {
            string hersteller = SWHerstellerList[SelectedSWHersteller];
            if (string.IsNullOrEmpty(hersteller)) return;

            int anzahl = 0;
            foreach (C_Schnellwechsler sw in SWList)
                if (sw.Hersteller.ToLower().Equals(hersteller.ToLower())) anzahl++;

            MessageBoxResult result = MessageBox.Show(string.Format(Text_HerstellerLoeschen, hersteller, anzahl), Text_Frage, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
                DeleteSWHersteller(hersteller);
        }

        private void Translate()
        {
        }

        /// <summary>
        /// Display texts for the view. Each looks up a translation key and falls back to the German
        /// text given next to it.
        /// </summary>
        public string Text_Name { get { return App.Translate("Glossar_Name", "Maschinenname"); } }
        public string Text_Einstellungen { get { return App.Translate("ConfigBagger_Einstellungen", "Baggereinstellungen"); } }
        public string Text_Typ { get { return App.Translate("ConfigBagger_Typ", "Baggertyp"); } }
        public string Text_SWTyp { get { return App.Translate("ConfigBagger_SWTyp", "Schnellwechslertyp"); } }
        public string Text_SWHersteller { get { return App.Translate("ConfigBagger_SWHersteller", "Schnellwechslerhersteller"); } }
        public string Text_Verstell { get { return App.Translate("ConfigBagger_Verstell", "Verstellausleger"); } }
        public string Text_Verlaengerung { get { return App.Translate("ConfigBagger_Verlaengerung", "Stielverlängerung"); } }
        public string Text_Schwenk { get { return App.Translate("ConfigBagger_Schwenk", "Schwenkausleger"); } }
        public string Text_Schnell { get { return App.Translate("ConfigBagger_Schnell", "Schnellwechsler"); } }
        public string Text_Abmessungen { get { return " " + App.Translate("ConfigBagger_Abmessungen", "Maschinenabmessungen") + " "; } }
        public string Text_Korrekturdaten { get { return App.Translate("ConfigBagger_Korrekturdaten", "Korrekturdaten"); } }
        public string Text_ViaEmpfaenger { get { return App.Translate("ConfigBagger_ViaEmpfaenger", "über Empfänger (Basis)"); } }
        public string Text_ViaKorrektur { get { return App.Translate("ConfigBagger_ViaKorrektur", "über Toughpad (Korrekturdatendienst)"); } }
        public string Text_Verbindungseinstellung { get { return App.Translate("ConfigBagger_Verbindungseinstellung", "Verbindungseinstellungen"); } }
        public string Text_GNSS { get { return App.Translate("ConfigBagger_GNSS", "GNSS"); } }
        public string Text_Verbindung { get { return App.Translate("ConfigBagger_Verbindung", "Verbindung"); } }
        public string Text_Sensor { get { return App.Translate("ConfigBagger_Sensor", "Sensoren"); } }
        public string Text_Adresse { get { return App.Translate("ConfigBagger_Adresse", "Adresse"); } }
        public string Text_Port { get { return App.Translate("ConfigBagger_Port", "Port"); } }
        public string Text_ModellLoeschen { get { return App.Translate("ConfigBagger_ModellLoeschen", "Wollen Sie das Schnellwechslermodell '{0}' wirklich löschen?"); } }
        public string Text_HerstellerLoeschen { get { return App.Translate("ConfigBagger_HerstellerLoeschen", "Wollen Sie den Schnellwechslerhersteller '{0}' mit aktuell {1} eingetragenen Modellen wirklich löschen? Vorsicht, alle Modelle des Herstellers werden endgültig gelöscht!"); } }
        public string Text_Frage { get { return App.Translate("ConfigBagger_Frage", "Frage"); } }
    }
}
