/*
 * Lets the user create or edit a rover's configuration and stores it as Rover.xml. The data is the
 * shared temporary rover in CL_OBMENO_Pilot_Global. Each time the control becomes visible, it
 * subscribes to the start page's create and change events. It then fills its combo boxes either
 * from the rover's saved file or from defaults for a new rover. Selection handlers and
 * touch-keyboard dialogs copy the user's choices into private fields and show or hide grid rows so
 * only the settings for the chosen connection appear. When the start page raises a create or
 * change event, those fields are written back into the shared rover, which is then serialized.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Drawing;
using System.Windows.Forms;

using System.Globalization;
using System.IO.Ports;

using EvraRio;
using OBMENOMessageBoxen;

using obmeno;

using obmeno.Geo.Machines;

using obmeno.Korrekturdatendienst;

using obmeno.ConnectionVS;
using obmeno.ConnectionVS.BLE;

namespace BrilaZa.Source.Configuration
{
    /// <summary>
    /// Interaktionslogik für BrilaZa_Config_Rover.xaml
    /// </summary>
    public partial class BrilaZa_Config_Rover : System.Windows.Controls.UserControl
    {
        SerialPort _SerialPort = new SerialPort();
        /// <summary>
        /// True while the control edits a new rover; copied from CL_OBMENO_Pilot_Global.m_bNeu on
        /// every show. It decides the preselected rover type and whether the APC field can be
        /// edited for the User type.
        /// </summary>
        bool _bNeu = false;
        /// <summary>
        /// Set to true only when the connection mode None ("Simulator") is selected; saved as the
        /// rover's IsSimulator flag.
        /// </summary>
        bool _Simulator = false;

        /// <summary>
        /// Holds the Tag of the selected serial-port item, which is the device's Port. It stays
        /// empty until a port is selected, and a serial connection is then saved with that empty
        /// name.
        /// </summary>
        string _csSerialPortName = string.Empty;
        /// <summary>
        /// Stays 115200 until the baud-rate combo box reports a selection.
        /// </summary>
        int _inBaudRate = 115200;

        /// <summary>
        /// Current rover type and APC value as selected in the UI; both are copied into the shared
        /// rover only when it is saved.
        /// </summary>
        eRoverTyp_APC _RoverTyp = eRoverTyp_APC.MiraQLX_S2;
        double _APC = 0.0;

        /// <summary>
        /// Decides which address and number Rover_ändern passes to the new Cl_Connection.
        /// </summary>
        Cl_Connection.ConnectionMode _ConnectionTyp = Cl_Connection.ConnectionMode.ConnSerial;
        /// <summary>
        /// Starts at 2011 and is replaced by the stored port when an existing TCP rover is loaded,
        /// or by a successful keyboard entry.
        /// </summary>
        int _IPPort = 2011;

        /// <summary>
        /// Derived from the correction-data combo box just before saving: index 0 gives false and
        /// index 1 gives true.
        /// </summary>
        bool _KorrekturdatenPad = false;

        /// <summary>
        /// The invariant culture makes APC text use a decimal point regardless of system locale, so
        /// 1.25 is shown as "1.250 m".
        /// </summary>
        internal System.Globalization.CultureInfo clutInfo = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// NumberStyles.Any also accepts signs, thousands separators and exponents when the APC
        /// entry is parsed.
        /// </summary>
        internal System.Globalization.NumberStyles NumForm = System.Globalization.NumberStyles.Any;
        public BrilaZa_Config_Rover()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Looks up the XAML resource on every access; FindResource throws if the key
        /// "ViewModel_ConfigRover" is not defined.
        /// </summary>
        public BrilaZa_Config_Rover_Model Viewmodel
        {
            get
            {
                return (BrilaZa_Config_Rover_Model)this.FindResource("ViewModel_ConfigRover");
            }
        }
        /// <summary>
        /// Rebuilds the connection, serial-port, baud-rate and correction-data selections from
        /// m_clTmpRover's stored connection, so it must run after the rover has been read.
        /// </summary>
        private void LoadConnection()
        {
            cob_Verbindung.Items.Clear();
            // Every ConnectionMode except ConnFile becomes an item tagged with its enum value.
            // None is shown as "Simulator", and the others have the "Conn" prefix removed, so
            // ConnTcp appears as "Tcp".
            foreach (Cl_Connection.ConnectionMode csConnTyp in Enum.GetValues(typeof(Cl_Connection.ConnectionMode)))
            {
                System.Windows.Controls.ComboBoxItem cobItemVerbindung = new System.Windows.Controls.ComboBoxItem();
                //im System gibt es das File nicht.
                if (csConnTyp != Cl_Connection.ConnectionMode.ConnFile)
                {
                    cobItemVerbindung.Tag = csConnTyp;
                    //Da Conn vorne dran steht, rauswerfen
                    switch (csConnTyp)
                    {
                        case Cl_Connection.ConnectionMode.None:
                            cobItemVerbindung.Content = "Simulator";
                            break;
                        default:
                            cobItemVerbindung.Content = csConnTyp.ToString().Replace("Conn", string.Empty);
                            break;

                    }

                    // Marks the item that matches the stored mode as the selection.
                    if (CL_OBMENO_Pilot_Global.m_clTmpRover.Connection.ConnectionData.connMode == csConnTyp) cobItemVerbindung.IsSelected = true;
                    cob_Verbindung.Items.Add(cobItemVerbindung);
                }
            }
            //Für die Verbindung über Port
            cob_Serialport.Items.Clear();
            // One item per Bluetooth device: the display name is shown, the port goes in the Tag,
            // and the item whose port equals the stored comPort is preselected.
            foreach (BrilaZa_Tools.BTDevice device in BrilaZa_Tools.Bluetooth.GetBTDeviceList())
            {
                System.Windows.Controls.ComboBoxItem cobItemSerialPort = new System.Windows.Controls.ComboBoxItem();
                cobItemSerialPort.Content = device.Port_Name;
                cobItemSerialPort.Tag = device.Port;
                if (CL_OBMENO_Pilot_Global.m_clTmpRover.Connection.ConnectionData.comPort == device.Port) cobItemSerialPort.IsSelected = true;
                cob_Serialport.Items.Add(cobItemSerialPort);
            }
            //z.B. 9600 bps  aus der XML Test
            foreach (System.Windows.Controls.ComboBoxItem cbi in cob_BaudRate.Items)
            {
                if (cbi.Content.ToString() == CL_OBMENO_Pilot_Global.m_clTmpRover.Connection.ConnectionData.baudrate.ToString() + " bps") cbi.IsSelected = true;
            }

            // Index 1 means the correction-data service is on and index 0 means off, the same
            // mapping Rover_ändern uses when saving.
            if (CL_OBMENO_Pilot_Global.m_clTmpRover.Connection.ConnectionData.corrDataService) cbo_Korrekturdaten.SelectedIndex = 1;
            else cbo_Korrekturdaten.SelectedIndex = 0;

            // Address and port labels are filled only for a stored TCP connection; for other modes
            // they keep whatever they showed before.
            if (CL_OBMENO_Pilot_Global.m_clTmpRover.Connection.ConnectionData.connMode == Cl_Connection.ConnectionMode.ConnTcp)
            {
                txt_IPAdresse.Content = CL_OBMENO_Pilot_Global.m_clTmpRover.Connection.ConnectionData.ipAddress;
                txt_IPPort.Content = CL_OBMENO_Pilot_Global.m_clTmpRover.Connection.ConnectionData.ipPort;
                // Copying the stored port into _IPPort means that saving without editing the port
                // keeps the stored value.
                _IPPort = CL_OBMENO_Pilot_Global.m_clTmpRover.Connection.ConnectionData.ipPort;
            }
        }
        /// <summary>
        /// Adds one item per CL_Rover.Dic_APC entry, tagged with its key/value pair, which
        /// cob_APC_SelectionChanged unpacks. A new rover preselects MiraQLX_S2; an existing rover
        /// preselects its stored RoverType.
        /// </summary>
        private void Load_APC()
        {
            cob_APC.Items.Clear();
            foreach (KeyValuePair<eRoverTyp_APC, double> type in CL_Rover.Dic_APC)
            {
                ComboBoxItem cobItem = new ComboBoxItem();
                cobItem.Content = type.Key.ToString();
                cobItem.Tag = new KeyValuePair<eRoverTyp_APC, double>(type.Key, type.Value);

                if (_bNeu)
                {
                    if (eRoverTyp_APC.MiraQLX_S2 == type.Key) cobItem.IsSelected = true;
                }
                else
                {
                    if (CL_OBMENO_Pilot_Global.m_clTmpRover.RoverType == type.Key) cobItem.IsSelected = true;
                }

                cob_APC.Items.Add(cobItem);
            }
        }

        #region EventHandler

        /// <summary>
        /// Opens the alphanumeric keyboard on a temporary WinForms TextBox seeded with the current
        /// name. OK with non-blank text accepts the name only if no folder of that name exists
        /// under the rover DefaultPath. Cancel clears the name, and OK with blank text leaves it
        /// unchanged.
        /// </summary>
        private void txt_Name_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TextBox txt_Name_WinForm = new System.Windows.Forms.TextBox();
            txt_Name_WinForm.Text = txt_Name.Content.ToString();
            using (EvraRio.TastaturAlpha tat = new EvraRio.TastaturAlpha(txt_Name_WinForm, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
            {
                tat.ShowDialog();
                if (tat.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(txt_Name_WinForm.Text))
                    {
                        // A rover counts as existing when its folder exists; for example, the name
                        // Rover1 is checked as DefaultPath\Rover1.
                        string csNewName = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.DefaultPath, txt_Name_WinForm.Text);
                        if (!System.IO.Directory.Exists(csNewName))
                        {
                            txt_Name.Content = txt_Name_WinForm.Text;
                        }
                        else
                        {
                            using (OBMENOMessageBoxen.ObmenoMessageBox err = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error,
                                                                    ButLayout.Ok,
                                                                    string.Format(aldenor.Tools.CL_aldenorString.DefLinesCrLf
                                                                    (App.Translate("WARN_ExistiertSchon", "{0} bereits vorhanden. Bitte anderen Name eingeben")), App.Translate("Glossar_Rover", "Rover")),
                                                                    new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560),
                                                                    CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                            {
                                err.ShowDialog();
                                // The rejected name is put back so the nested call below reopens
                                // the keyboard with it.
                                txt_Name.Content = txt_Name_WinForm.Text; ;
                                // The handler calls itself to ask again, and it can nest as long
                                // as the user keeps entering names that are taken.
                                txt_Name_Click(this, e);
                                // If the nested call left the rejected name unchanged, it is
                                // cleared so a taken name never stays on the button.
                                if (txt_Name.Content.ToString() == txt_Name_WinForm.Text) txt_Name.Content = string.Empty;
                            }
                        }
                    }
                }
                else
                {
                    txt_Name.Content = string.Empty;
                }
            }

        }
        /// <summary>
        /// Edits the APC value with the numeric keyboard, starting from the label text without its
        /// " m" suffix.
        /// </summary>
        private void txt_APC_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TextBox txt_APC_WinForm = new System.Windows.Forms.TextBox();
            txt_APC_WinForm.Text = txt_APC.Content.ToString().Replace(" m", string.Empty);
            using (EvraRio.TastaturNum tat = new TastaturNum(txt_APC_WinForm))
            {
                tat.ShowDialog();
                if (tat.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(txt_APC_WinForm.Text))
                    {
                        // If parsing fails, TryParse sets _APC to 0, and the label then shows
                        // "0.000 m".
                        double.TryParse(txt_APC_WinForm.Text, NumForm, clutInfo, out _APC);
                        txt_APC.Content = string.Format(clutInfo, "{0:F3} m", _APC);
                    }
                    else
                    {
                        // Blank input clears only the label; _APC keeps its previous value.
                        txt_APC.Content = string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// Reads the rover type and default APC from the selected item's Tag, which Load_APC sets
        /// to a KeyValuePair; any other Tag type would make the cast throw.
        /// </summary>
        private void cob_APC_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBoxItem cob = new System.Windows.Controls.ComboBoxItem();
            cob = (sender as System.Windows.Controls.ComboBox).SelectedItem as System.Windows.Controls.ComboBoxItem;
            if (cob != null)
            {
                KeyValuePair<eRoverTyp_APC, double> rover = (KeyValuePair<eRoverTyp_APC, double>)cob.Tag;
                // The User type takes its APC from the stored rover and can be edited only for a
                // new rover. Any other type uses the fixed dictionary value and locks the field.
                if (rover.Key == eRoverTyp_APC.User)
                {
                    if (_bNeu) txt_APC.IsEnabled = true;
                    txt_APC.Content = string.Format(clutInfo, "{0:f3} m", CL_OBMENO_Pilot_Global.m_clTmpRover.APC);
                    _APC = CL_OBMENO_Pilot_Global.m_clTmpRover.APC;
                }
                else
                {
                    txt_APC.IsEnabled = false;
                    txt_APC.Content = string.Format(clutInfo, "{0:f3} m", rover.Value);
                    _APC = rover.Value;
                }
                _RoverTyp = rover.Key;
            }
        }

        private void cob_Verbindung_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reset first so the flag is true only while None is the current selection.
            _Simulator = false;
            System.Windows.Controls.ComboBoxItem cob = new System.Windows.Controls.ComboBoxItem();
            cob = (sender as System.Windows.Controls.ComboBox).SelectedItem as System.Windows.Controls.ComboBoxItem;
            if (cob != null)
            {
                _ConnectionTyp = (Cl_Connection.ConnectionMode)cob.Tag;
                // Heights show only the rows that apply. Serial shows the COM row, TCP shows the
                // IP row, and None hides both plus the correction-data and LaserX rows. Any other
                // mode leaves the heights unchanged.
                switch (_ConnectionTyp)
                {
                    case Cl_Connection.ConnectionMode.ConnSerial:
                        Com.Height = new GridLength(120);
                        IP.Height = new GridLength(0);
                        Korrekutdatendienst.Height = new GridLength(60);
                        Row_LaserX.Height = new GridLength(60);
                        break;
                    case Cl_Connection.ConnectionMode.ConnTcp:
                        Com.Height = new GridLength(0);
                        IP.Height = new GridLength(120);
                        Korrekutdatendienst.Height = new GridLength(60);
                        Row_LaserX.Height = new GridLength(60);
                        break;
                    case Cl_Connection.ConnectionMode.None:
                        Com.Height = new GridLength(0);
                        IP.Height = new GridLength(0);
                        Korrekutdatendienst.Height = new GridLength(0);
                        Row_LaserX.Height = new GridLength(0);
                        _Simulator = true;
                        break;
                    default:
                        break;
                }
            }
        }
        private void cob_Serialport_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBoxItem cob = new System.Windows.Controls.ComboBoxItem();
            cob = (sender as System.Windows.Controls.ComboBox).SelectedItem as System.Windows.Controls.ComboBoxItem;
            if (cob != null)
            {
                // The Tag holds the device port assigned in LoadConnection and is stored as its
                // string form.
                _csSerialPortName = cob.Tag.ToString();
                //z.B. .Content  = COM4
            }
        }
        private void cob_Baudrate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBoxItem cob = new System.Windows.Controls.ComboBoxItem();
            cob = (sender as System.Windows.Controls.ComboBox).SelectedItem as System.Windows.Controls.ComboBoxItem;
            if (cob != null)
            {
                // Convert.ToInt32 turns a null Tag into 0 and throws FormatException for
                // non-numeric text.
                _inBaudRate = Convert.ToInt32(cob.Tag);
                //z.B. .Content  = "4800 bps"
                //       .Tag = 4800
            }
        }

        /// <summary>
        /// Takes the address from the numeric keyboard as typed, with no format check; blank input
        /// keeps the previous address.
        /// </summary>
        private void txt_IPAdresse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TextBox txt_IPAdresse_WinForm = new System.Windows.Forms.TextBox();
            txt_IPAdresse_WinForm.Text = txt_IPAdresse.Content.ToString();
            using (EvraRio.TastaturNum tat = new EvraRio.TastaturNum(txt_IPAdresse_WinForm, false))
            {
                tat.ShowDialog();
                if (tat.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(txt_IPAdresse_WinForm.Text))
                    {
                        txt_IPAdresse.Content = txt_IPAdresse_WinForm.Text;
                    }
                }
            }
        }
        private void txt_IPPort_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TextBox txt_IPPort_WinForm = new System.Windows.Forms.TextBox();
            // Seeded from _IPPort rather than from the label, so the keyboard starts with the
            // value that will actually be saved.
            txt_IPPort_WinForm.Text = _IPPort.ToString();
            using (EvraRio.TastaturNum tat = new EvraRio.TastaturNum(txt_IPPort_WinForm))
            {
                tat.ShowDialog();
                if (tat.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(txt_IPPort_WinForm.Text))
                    {
                        // Text that is not an integer or that exceeds int range is ignored.
                        int inPort;
                        if (int.TryParse(txt_IPPort_WinForm.Text, out inPort))
                        {
                            _IPPort = inPort;
                            txt_IPPort.Content = txt_IPPort_WinForm.Text;
                        }
                    }
                }
            }
        }
        private void Combobox_LaserX_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
        private void btn_LaserX_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the button's selected state through the OBMENO button's attached property.
            obmeno.WPF.OBMENO_Button.obmenoButtonExtension.SetIsSelected(btn_LaserX, !obmeno.WPF.OBMENO_Button.obmenoButtonExtension.GetIsSelected(btn_LaserX));
        }
        #endregion EventHandler

        #region EventHandler für Nachrichten aus dem OBMENO-Geo Navi-/Layout Tool

        /// <summary>
        /// Subscribes to the start page's events only while the control is visible, and on each
        /// show fills the controls for either an existing or a new rover.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            //hier kommt die Nachricht an ob das Control angezeigt wird oder nicht
            if ((bool)e.NewValue == false)
            {
                // Each visit of the page in the frame makes a new instance; only the shown one
                // handles the start page's events, so a hidden one never saves its old fields.
                BrilaZa_Start.Rover_anlegen -= new EventHandler(Rover_Neu);
                BrilaZa_Start.Rover_ändern -= new EventHandler(Rover_ändern);
                // Sensorliste soll gelöscht werden
                Viewmodel.BLE_Scan_Stop(true);
                // Hiding stops the BLE scan and drops the selected LaserX sensor from the view
                // model.
                Viewmodel.RoverLaserX = null;
            }
            else
            {
                //hier die EventHandler die von der "Klasse" BrilaZa_Start gesendet werden
                BrilaZa_Start.Rover_anlegen += new EventHandler(Rover_Neu);
                BrilaZa_Start.Rover_ändern += new EventHandler(Rover_ändern);
                _bNeu = CL_OBMENO_Pilot_Global.m_bNeu;
                if (_bNeu == false)
                {
                    // The rover is reread from its folder before the fill methods below run,
                    // because they all read m_clTmpRover. If reading fails, the previous object
                    // stays.
                    Read_Rover_XML(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpRover.Name));
                    // An existing rover's name, type and APC are locked; only the connection and
                    // LaserX settings stay editable.
                    txt_Name.IsEnabled = false;
                    cob_APC.IsEnabled = false;
                    txt_APC.IsEnabled = false;
                    txt_Name.Content = CL_OBMENO_Pilot_Global.m_clTmpRover.Name;
                    Load_APC();
                    // The APC label and field are set from the stored rover after Load_APC, so
                    // they match the saved value.
                    txt_APC.Content = string.Format(clutInfo, "{0:f3} m", CL_OBMENO_Pilot_Global.m_clTmpRover.APC);
                    _APC = CL_OBMENO_Pilot_Global.m_clTmpRover.APC;
                    _Simulator = false;
                    LoadConnection();
                    if (CL_OBMENO_Pilot_Global.m_clTmpRover.Connection.ConnectionData.corrDataService) cbo_Korrekturdaten.SelectedIndex = 1;
                    else cbo_Korrekturdaten.SelectedIndex = 0;

                    obmeno.WPF.OBMENO_Button.obmenoButtonExtension.SetIsSelected(btn_LaserX, false);
                    // A stored LaserX with a name is passed to the view model as a BleScanResult
                    // built from its saved MAC address and name. Both branches then rebuild the
                    // LaserX list.
                    if (!string.IsNullOrEmpty(CL_OBMENO_Pilot_Global.m_clTmpRover.LaserX.Name))
                    {
                        Viewmodel.RoverLaserX = new BleScanResult(
                            CL_OBMENO_Pilot_Global.m_clTmpRover.LaserX.MACAddress_ulong,
                            CL_OBMENO_Pilot_Global.m_clTmpRover.LaserX.Name,
                            -130,
                            System.DateTime.Now);
                        Viewmodel.Combobox_LaserX_ClearAndSelected();
                    }
                    else
                    {
                        Viewmodel.Combobox_LaserX_ClearAndSelected();
                    }
                }

                else
                {
                    // New rover: fill the lists, unlock the name and type, and reset the other
                    // inputs to empty or default values.
                    LoadConnection();
                    Load_APC();

                    txt_Name.IsEnabled = true;
                    cob_APC.IsEnabled = true;

                    txt_Name.Content = string.Empty;
                    txt_IPAdresse.Content = string.Empty;
                    txt_IPPort.Content = string.Empty;
                    cbo_Korrekturdaten.SelectedIndex = 0;
                    foreach (System.Windows.Controls.ComboBoxItem cbi in cob_BaudRate.Items)
                    {
                        // The default baud rate from the user configuration is matched by the
                        // item's Tag, not by its "bps" text.
                        if (cbi.Tag.ToString() == CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.DefaultBaudRate.ToString())
                        {
                            cbi.IsSelected = true;
                        }
                    }
                    // Index 0 is the first ConnectionMode, in declaration order, that
                    // LoadConnection did not skip.
                    cob_Verbindung.SelectedIndex = 0;

                    cob_Serialport.SelectedIndex = -1;

                    Viewmodel.RoverLaserX = null;
                    Viewmodel.Combobox_LaserX_ClearAndSelected();
                }
            }
        }
        /// <summary>
        /// Runs when the start page creates a rover. It makes the folder named after the label
        /// text, stamps Created, stores the trimmed name and APC, then delegates the remaining
        /// fields and the save to Rover_ändern.
        /// </summary>
        private void Rover_Neu(object sender, EventArgs e)
        {
            CL_OBMENO_Pilot_Global.m_clTmpRover.Path = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.DefaultPath, txt_Name.Content.ToString());
            System.IO.Directory.CreateDirectory(CL_OBMENO_Pilot_Global.m_clTmpRover.Path);
            CL_OBMENO_Pilot_Global.m_clTmpRover.Created = DateTime.Now;
            CL_OBMENO_Pilot_Global.m_clTmpRover.Name = txt_Name.Content.ToString().Trim();
            CL_OBMENO_Pilot_Global.m_clTmpRover.APC = _APC;
            //das andere alles ändern, sprich neu speichern
            Rover_ändern(sender, e);
        }
        /// <summary>
        /// Copies all UI-held fields into the shared rover and saves it; it also runs after
        /// Rover_Neu for a new rover.
        /// </summary>
        private void Rover_ändern(object sender, EventArgs e)
        {
            //von die Kombobox die beiden anderen Boolean Parameter holen
            switch (cbo_Korrekturdaten.SelectedIndex)
            {
                case 0:
                    _KorrekturdatenPad = false;
                    break;
                case 1:
                    _KorrekturdatenPad = true;
                    break;
            }
            CL_OBMENO_Pilot_Global.m_clTmpRover.IsSimulator = _Simulator;

            // A new Cl_Connection replaces the old one on every save. Serial uses the port name
            // and baud rate, TCP uses the address label and _IPPort, and other modes use an empty
            // address and 0.
            switch (_ConnectionTyp)
            {
                case Cl_Connection.ConnectionMode.ConnSerial:
                    CL_OBMENO_Pilot_Global.m_clTmpRover.Connection = new Cl_Connection(_ConnectionTyp, _csSerialPortName, _inBaudRate, _KorrekturdatenPad);
                    break;
                case Cl_Connection.ConnectionMode.ConnTcp:
                    CL_OBMENO_Pilot_Global.m_clTmpRover.Connection = new Cl_Connection(_ConnectionTyp, txt_IPAdresse.Content.ToString(), _IPPort, _KorrekturdatenPad);
                    break;
                default:
                    CL_OBMENO_Pilot_Global.m_clTmpRover.Connection = new Cl_Connection(_ConnectionTyp, string.Empty, 0, _KorrekturdatenPad);
                    break;
            }

            CL_OBMENO_Pilot_Global.m_clTmpRover.RoverType = _RoverTyp;
            CL_OBMENO_Pilot_Global.m_clTmpRover.APC = _APC;
            // LaserX speichern
            if (Viewmodel.ComboboxLaserX_SelectedIndex != -1)
            {
                CL_OBMENO_Pilot_Global.m_clTmpRover.LaserX.Name = Viewmodel.ComboboxLaserX_SelectedItem.Name;
                CL_OBMENO_Pilot_Global.m_clTmpRover.LaserX.MACAddress_ulong = Viewmodel.ComboboxLaserX_SelectedItem.Mac;
            }

            Write_Rover_XML();
        }
        /// <summary>
        /// Rereads the rover from its folder and refreshes the connection selections; the controls
        /// filled by Load_APC and the name label are not updated.
        /// </summary>
        public void Rover_Detail(object sender, EventArgs e)
        {
            Read_Rover_XML(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.DefaultPath, CL_OBMENO_Pilot_Global.m_clTmpRover.Name));
            LoadConnection();
        }

        /// <summary>
        /// The folder comes from the current name button text, e.g. DefaultPath\Rover1\Rover.xml.
        /// It is created if missing, and serialization errors are shown to the user.
        /// </summary>
        public void Write_Rover_XML()
        {
            // Stamped before serialization so the file carries the save time.
            CL_OBMENO_Pilot_Global.m_clTmpRover.Changed = DateTime.Now;
            string actRover = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.DefaultPath, (txt_Name.Content.ToString()));
            string actFilePath = System.IO.Path.Combine(actRover, "Rover.xml");
            if (System.IO.Directory.Exists(actRover) == false) System.IO.Directory.CreateDirectory(actRover);
            try
            {
                obmeno.Util.Cl_XmlSerDeser<CL_Rover>.SerializeXmlFile(actFilePath, CL_OBMENO_Pilot_Global.m_clTmpRover);
            }
            catch (Exception ex)
            {
                using (OBMENOMessageBoxen.ObmenoMessageBox err = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error, ButLayout.Ok, ex.Message,
                    new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                {
                    err.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Replaces m_clTmpRover with the contents of Rover.xml in the given folder.
        /// </summary>
        public void Read_Rover_XML(string _csAktRover)
        {
            try
            {
                string csFile_Xml = System.IO.Path.Combine(_csAktRover, "Rover.xml");
                CL_OBMENO_Pilot_Global.m_clTmpRover = obmeno.Util.Cl_XmlSerDeser<CL_Rover>.DeserializeXMLFile(csFile_Xml);
            }
            catch
            {
            }
        }
        #endregion EventHandler für Nachrichten aus dem OBMENO-Geo Navi-/Layout Tool

        private void cbo_Korrekturdaten_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The correction-service setup row is shown, 60 units high, only while the service is
            // switched on.
            switch (cbo_Korrekturdaten.SelectedIndex)
            {
                case 0:
                    KorrekutdatendienstEinrichten.Height = new GridLength(0);
                    break;
                case 1:
                    KorrekutdatendienstEinrichten.Height = new GridLength(60);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the NTRIP parameter dialog from the stored connection, not from unsaved
        /// selections. It passes the COM port for serial or the IP address for TCP, and neither for
        /// other modes.
        /// </summary>
        private void btn_SetKorrekturdaten_Click(object sender, RoutedEventArgs e)
        {
            switch (CL_OBMENO_Pilot_Global.m_clTmpRover.Connection.ConnectionData.connMode)
            {
                case Cl_Connection.ConnectionMode.ConnSerial:
                    NTRIP.Parameter(CL_OBMENO_Pilot_Global.m_csApplicationName, new System.Drawing.Point(0, 0), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode, obmeno.Korrekturdatendienst.Kommunikation.Verbindungsart.Seriell, CL_OBMENO_Pilot_Global.m_clTmpRover.Connection.ConnectionData.comPort);
                    break;
                case Cl_Connection.ConnectionMode.ConnTcp:
                    NTRIP.Parameter(CL_OBMENO_Pilot_Global.m_csApplicationName, new System.Drawing.Point(0, 0), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode, obmeno.Korrekturdatendienst.Kommunikation.Verbindungsart.TcpIp, CL_OBMENO_Pilot_Global.m_clTmpRover.Connection.ConnectionData.ipAddress);
                    break;
                default:
                    NTRIP.Parameter(CL_OBMENO_Pilot_Global.m_csApplicationName, new System.Drawing.Point(0, 0), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode);
                    break;
            }
        }
    }
}
