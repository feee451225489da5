/*
 * Shows a receiver's settings in a WPF control and lets the user change the correction-data source
 * and the radio modem channel and protocol, and trigger read-out, save, reset, reboot and an EBM
 * calibration dialog. The constructors store the connection, receiver and data object, and Init
 * renders them. While the control is visible it subscribes to connection and receiver events, and
 * each OnReceiverDatenChange replaces the data and re-renders it on the UI thread through SetData.
 * CheckChange compares the combo box selections with that data to decide which commands
 * btn_Set_Click sends. AuslesenAktiv tells the host through DoAktion to show or hide a loading
 * splash and whether navigation is allowed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using aldenor.Language;
using obmeno.ConnectionVS;
using obmeno.Receiver.Konfig;
using static obmeno.Receiver.Konfig.CL_Receiver_Data;
using obmeno.Receiver.Konfig.Konfig_Receiver_EventArgs;
using obmeno.Receiver.UserControls.Properties;
using obmeno.Util;
using obmeno.WPF.OBMENO_Button;

namespace obmeno.Receiver.UserControls
{
    /// <summary>
    /// Interaktionslogik für Konfig.xaml
    /// </summary>
    public partial class Konfig : UserControl
    {
        #region event

        /// <summary>
        /// Raised to ask the host to start or stop the splash screen, report that navigation is
        /// allowed, save the UHF values or reconnect; most raises pass null as sender.
        /// </summary>
        public event EventHandler<Aktion> DoAktion;

        #endregion event

        #region Felder

        #region public static fields

        /// <summary>
        /// Static, so it is shared by every instance of this control; SetLanguage replaces it,
        /// which changes the translations for all instances at once.
        /// </summary>
        public static CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings = new CL_aldenorLanguageSettings();

        /// <summary>
        /// Language last passed to SetLanguage; it is handed on to the calibration dialog.
        /// </summary>
        public static eAldenorLanguage m_eAldenorLanguage = eAldenorLanguage.DE;

        #endregion public static fields

        private CL_Receiver m_clReceiver = null;

        /// <summary>
        /// Replaced by the constructor argument and again by every OnReceiverDatenChange, so it
        /// always refers to the latest received data object.
        /// </summary>
        private Receiver_Data m_clReceiver_Data = new Receiver_Data();

        private Connection m_clConnection = null;

        /// <summary>
        /// Becomes true once a channel list has been seen; Connection_OnStatusChange then stops
        /// asking the receiver for radio modem data.
        /// </summary>
        private bool m_bFunkkanalliste = false;

        /// <summary>
        /// Set by CheckChange when the selected source differs from the receiver's current source;
        /// btn_Set_Click sends the source command only when it is true.
        /// </summary>
        private bool m_bQuelle_Changed = false;

        /// <summary>
        /// Set by CheckChange; together with m_bProtokoll_Changed it decides which radio modem
        /// command btn_Set_Click sends.
        /// </summary>
        private bool m_bChannel_Changed = false;

        private bool m_bProtokoll_Changed = false;

        /// <summary>
        /// While true, SetData rebuilds the source box from received data; focusing the box clears
        /// it so incoming data does not overwrite the user's choice, and ClearAndReadOut sets it
        /// back.
        /// </summary>
        private bool m_bQuelle_Auto = true;

        /// <summary>
        /// Same role as m_bQuelle_Auto for the channel box, cleared in
        /// cbo_Funkmodem_Kanal_GotFocus.
        /// </summary>
        private bool m_bKanal_Auto = true;

        /// <summary>
        /// Same role as m_bQuelle_Auto for the protocol box, cleared in
        /// cbo_Funkmodem_Protokoll_GotFocus.
        /// </summary>
        private bool m_bProtokoll_Auto = true;

        /// <summary>
        /// Set from the protocol selection when the protocol box gets focus; ClearAndReadOut
        /// restores this initial value.
        /// </summary>
        private eRadioProtocol m_eProtoKollforFocus = (eRadioProtocol)999;

        /// <summary>
        /// Channel captured on focus; -1 means none, and SetList_Channel uses it to decide whether
        /// to preselect the active channel.
        /// </summary>
        private int m_nKanalforFocus = -1;

        private ePositionMode m_ePositionMode = ePositionMode.FROVER;

        /// <summary>
        /// False while a read-out is running; only AuslesenAktiv changes it.
        /// </summary>
        private bool m_bCanNavigate = true;

        /// <summary>
        /// -1 until the first save; btn_Set_Click updates it before raising SaveUHF.
        /// </summary>
        private int m_nUHF_Channel = -1;

        private int m_nUHF_Protocol = -1;

        /// <summary>
        /// KDD mode, set only by the second constructor; SetData then hides the selection rows and
        /// the read-out, save and reboot buttons.
        /// </summary>
        private bool m_bKDD = false;

        #endregion Felder

        #region Properties

        /// <summary>
        /// Changes only while DoAktion has a subscriber, because AuslesenAktiv skips everything
        /// otherwise.
        /// </summary>
        public bool CanNavigate
        {
            get { return m_bCanNavigate; }
        }

        /// <summary>
        /// Written only in btn_Set_Click, before SaveUHF is raised, so a SaveUHF handler can read
        /// the saved channel here.
        /// </summary>
        public int UHF_Channel
        {
            get
            {
                return m_nUHF_Channel;
            }
            private set
            {
                m_nUHF_Channel = value;
            }
        }

        /// <summary>
        /// Holds the protocol's numeric value, written next to UHF_Channel in btn_Set_Click.
        /// </summary>
        public int UHF_Protocol
        {
            get
            {
                return m_nUHF_Protocol;
            }
            private set
            {
                m_nUHF_Protocol = value;
            }

        }

        #endregion Properties

        #region Konstruktor

        /// <summary>
        /// Leaves KDD mode off. SetLanguage runs before Init so that Init's Translate calls use the
        /// requested language.
        /// </summary>
        public Konfig(Connection clConnection, CL_Receiver clReceiver, Receiver_Data _ReceiverData, ePositionMode ePosMode, eAldenorLanguage eLanguage)
        {
            InitializeComponent();

            m_clConnection = clConnection;
            m_clReceiver = clReceiver;
            m_clReceiver_Data = _ReceiverData;
            m_ePositionMode = ePosMode;
            SetLanguage(eLanguage);

            Init();
        }

        /// <summary>
        /// Sets m_bKDD before Init so that the first SetData already applies the KDD layout.
        /// </summary>
        public Konfig(Connection _clConnection, CL_Receiver _clReceiver, Receiver_Data _ReceiverData, ePositionMode _ePosMode, bool _bKDD, eAldenorLanguage _eLanguage)
        {
            InitializeComponent();

            m_clConnection = _clConnection;
            m_clReceiver = _clReceiver;
            m_clReceiver_Data = _ReceiverData;
            m_ePositionMode = _ePosMode;
            SetLanguage(_eLanguage);
            m_bKDD = _bKDD;

            Init();
        }

        /// <summary>
        /// No handler can be attached to DoAktion while the constructor runs, so the AuslesenAktiv
        /// call here changes neither the splash nor m_bCanNavigate. If the data already has a
        /// channel list, SetData runs a second time after the flag is set. The timer then refreshes
        /// the calibration button every 1250 ms.
        /// </summary>
        private void Init()
        {
            SetData();
            AuslesenAktiv(true);

            if (m_clReceiver_Data.Einstellungen_Funkmodem.Kanalliste != null)
            {
                m_bFunkkanalliste = true;
                SetData();
            }

            Style();
            Translate();

            clTimerButtonState.Interval = new TimeSpan(0, 0, 0, 0, 1250);
            clTimerButtonState.Tick += ClTimerButtonState_Tick;
            clTimerButtonState.Start();
        }

        /// <summary>
        /// A DispatcherTimer raises Tick on the UI thread, so ClTimerButtonState_Tick can set
        /// button content directly.
        /// </summary>
        System.Windows.Threading.DispatcherTimer clTimerButtonState = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// Invariant culture keeps a dot as decimal separator in the channel frequencies, e.g.
        /// 438.125 is shown as 438.1250.
        /// </summary>
        internal CultureInfo cultInfo = CultureInfo.InvariantCulture;

        /// <summary>
        /// Days since calibration are whole days (TimeSpan.Days truncates). Without EBM, or with a
        /// default date, the button shows the undefined text. Over 25 days it shows 30 minus the
        /// days and toggles green on each tick, so it blinks with a 2.5 s period: 27 days gives 3.
        /// Otherwise it shows the remainder with green off, e.g. 10 days gives 20.
        /// </summary>
        private void ClTimerButtonState_Tick(object sender, EventArgs e)
        {
            Double dTageRest;
            dTageRest = DateTime.UtcNow.Subtract(m_clReceiver_Data.Libelle.EBM_KalibDate).Days;

            if (m_clReceiver_Data.Libelle.HasEBM == false || m_clReceiver_Data.Libelle.EBM_KalibDate == new DateTime())
            {
                //Kalibrierung nicht verfuegbar
                btn_EBM_Kalib.Content = String.Format(Translate("ID_Konfig_EBM_Kalibrieren_1", "ID_Konfig_EBM_Kalibrieren_1"), Translate("ID_nDef", "n.Def"));
            }
            else
            {
                if ((m_clReceiver_Data.Libelle.HasEBM == true) && (dTageRest > 25))
                {
                    //Restzeit anzeigen
                    btn_EBM_Kalib.Content = String.Format(Translate("ID_Konfig_EBM_Kalibrieren_2", "ID_Konfig_EBM_Kalibrieren_2"), 30 - dTageRest);
                    if (obmenoButtonExtension.GetIsGreen(this.btn_EBM_Kalib) == true)
                        obmenoButtonExtension.SetIsGreen(this.btn_EBM_Kalib, false);
                    else
                        obmenoButtonExtension.SetIsGreen(this.btn_EBM_Kalib, true);
                }
                else
                {
                    btn_EBM_Kalib.Content = String.Format(Translate("ID_Konfig_EBM_Kalibrieren_1", "ID_Konfig_EBM_Kalibrieren_1"), 30 - dTageRest);
                    obmenoButtonExtension.SetIsGreen(btn_EBM_Kalib, false);
                }
            }
        }


        /// <summary>
        /// Returns the current data object, which each OnReceiverDatenChange replaces.
        /// </summary>
        public obmeno.Receiver.Konfig.CL_Receiver_Data.Receiver_Data GetReceiverData
        {
            get
            {
                return m_clReceiver_Data;
            }
        }

        /// <summary>
        /// Subscriptions are added on show and removed on hide, so the receiver only talks to this
        /// control while it is visible. The event handlers are attached before CheckConnection and
        /// Receiver_Typ_Auslesen, so replies triggered by those calls reach them. Removing with a
        /// new delegate works because delegates with the same target and method are equal.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                DoAktion(this, new Aktion(Aktion.eAktion.StopSplashScreen));

                m_clConnection.OnReceiving += new EventHandler<DataStreamEventArgs>(m_clReceiver.Connection_OnReceiving_Data);
                m_clConnection.OnStatusChange += new EventHandler<StatusEventArgs>(Connection_OnStatusChange);
                m_clReceiver.OnTransmitting += new EventHandler<DataStreamEventArgs>(m_clConnection.Send);
                m_clReceiver.OnReceiverDatenChange += new EventHandler<Receiver_Daten>(OnReceiverDatenChange);

                m_clConnection.CheckConnection();
                m_clReceiver.Receiver_Typ_Auslesen();

                // Init already attached the Tick handler, so it is removed before being added
                // again to keep exactly one subscription.
                clTimerButtonState.Tick -= ClTimerButtonState_Tick;
                clTimerButtonState.Tick += ClTimerButtonState_Tick;
                clTimerButtonState.Start();
            }
            else
            {
                m_clConnection.OnReceiving -= new EventHandler<DataStreamEventArgs>(m_clReceiver.Connection_OnReceiving_Data);
                m_clConnection.OnStatusChange -= new EventHandler<StatusEventArgs>(Connection_OnStatusChange);
                m_clReceiver.OnTransmitting -= new EventHandler<DataStreamEventArgs>(m_clConnection.Send);
                m_clReceiver.OnReceiverDatenChange -= OnReceiverDatenChange;
                // The timer is stopped and its Tick handler removed when the control is hidden.
                // It is started again when the control becomes visible.
                clTimerButtonState.Stop();
                clTimerButtonState.Tick -= ClTimerButtonState_Tick;
            }
        }

        /// <summary>
        /// Called from Init, so every constructed control appends this template dictionary to the
        /// application resources.
        /// </summary>
        private void Style()
        {
            Uri uriTemplate = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = uriTemplate });
        }

        /// <summary>
        /// Auslesen der gesamten Empfängerdaten zu enstprechendem
        /// ListItem (Neu Übersetzung von Daten etc..)
        /// </summary>
        private void ClearAndReadOut()
        {
            AuslesenAktiv(true);

            // Clearing the selections first raises SelectionChanged, and CheckChange leaves the
            // change flag of an empty box as it was.
            cbo_Korrekturdaten_Quelle.SelectedIndex = -1;
            cbo_Funkmodem_Kanal.SelectedIndex = -1;
            cbo_Funkmodem_Protokoll.SelectedIndex = -1;

            cbo_Funkmodem_Kanal.Items.Clear();
            cbo_Funkmodem_Protokoll.Items.Clear();
            cbo_Korrekturdaten_Quelle.Items.Clear();

            m_clReceiver.ResetReceiverData();

            // With all three auto flags true again, the next SetData rebuilds the source, channel
            // and protocol boxes from received data.
            m_bQuelle_Auto = true;
            m_bKanal_Auto = true;
            m_bProtokoll_Auto = true;

            // Restored together with m_bKanal_Auto, as the channel focus handler only captures a
            // value while that flag is true.
            m_nKanalforFocus = -1;
            m_eProtoKollforFocus = (eRadioProtocol)999;
        }

        /// <summary>
        /// Always offers exactly two entries, radio modem (UHF) and pad (PAD), and preselects the
        /// one matching the argument. WIRELESS, which SetData can pass, has no entry, so nothing is
        /// selected for it.
        /// </summary>
        private void Set_Correction(eKorrekturdaten _eKorrekturdaten)
        {
            cbo_Korrekturdaten_Quelle.Items.Clear();

            ComboBoxItem cbiFunk = new ComboBoxItem();
            cbiFunk.Content = Translate("ID_Funkmodem", "Funkmodem");
            cbiFunk.Tag = eKorrekturdaten.UHF;

            ComboBoxItem cbiPAD = new ComboBoxItem();
            cbiPAD.Content = Translate("ID_Pad", "Toughpad");
            cbiPAD.Tag = eKorrekturdaten.PAD;

            switch (_eKorrekturdaten)
            {
                case eKorrekturdaten.UHF: cbiFunk.IsSelected = true; break;
                case eKorrekturdaten.PAD: cbiPAD.IsSelected = true; break;
                default: break;
            }

            cbo_Korrekturdaten_Quelle.Items.Add(cbiFunk);
            cbo_Korrekturdaten_Quelle.Items.Add(cbiPAD);

            if (_eKorrekturdaten == eKorrekturdaten.NONE || _eKorrekturdaten == eKorrekturdaten.UNKOWN)
                cbo_Korrekturdaten_Quelle.SelectedIndex = -1;
        }

        /// <summary>
        /// Builds one entry per channel in the list, tagged with the channel number. Channel 3 with
        /// Rx and Tx 438.125 reads "Kanal 03 - Rx: 438.1250MHz - Tx: 438.1250MHz" and is named
        /// "Kanal_3". The active channel is preselected unless m_nKanalforFocus is set and equals
        /// the active channel; in that case no entry is selected.
        /// </summary>
        private void SetList_Channel()
        {
            cbo_Funkmodem_Kanal.Items.Clear();

            if (m_clReceiver_Data.Einstellungen_Funkmodem.Kanalliste != null)
            {
                foreach (Receiver_Funkmodemkanal clChannel in m_clReceiver_Data.Einstellungen_Funkmodem.Kanalliste)
                {
                    ComboBoxItem cbiChannel = new ComboBoxItem();
                    cbiChannel.Content = Translate("ID_Kanal", "Kanal") + " " + clChannel.Kanal.ToString("D" + 2) + " - Rx: " + String.Format(cultInfo, "{0:F4}", clChannel.RX) + "MHz - Tx: " + String.Format(cultInfo, "{0:F4}", clChannel.TX) + "MHz";
                    cbiChannel.Name = "Kanal_" + clChannel.Kanal.ToString();
                    cbiChannel.Tag = clChannel.Kanal;
                    if (m_nKanalforFocus == -1 || !(m_nKanalforFocus == m_clReceiver_Data.Einstellungen_Funkmodem.AktiverKanal))
                        cbiChannel.IsSelected = clChannel.Kanal == m_clReceiver_Data.Einstellungen_Funkmodem.AktiverKanal;
                    cbo_Funkmodem_Kanal.Items.Add(cbiChannel);
                }
                // Setting the flag here means that any SetData run that finds a channel list also
                // marks it as received.
                m_bFunkkanalliste = true;
            }
        }

        private void SetList_Protokoll()
        {
            cbo_Funkmodem_Protokoll.Items.Clear();

            // Protocol values are grouped in numeric blocks per manufacturer and receiver type,
            // e.g. 10–19 for the MiraQLX_3G types. Only the block for the connected receiver is
            // listed, in enum order. Manufacturers or types without a case leave the list empty.
            switch (m_clReceiver_Data.Hersteller)
            {
                // Septentrio: U3 uses block 60–69, ReceiverBox V2 uses 20–29, and MiraQLX_3G,
                // GARMENIX_3L and ReceiverBox V1 share 10–19.
                case eReceiverHersteller.Septentrio:
                    {
                        switch (m_clReceiver_Data.Receivertyp)
                        {
                            case eReceiverType.OBMENO_U3:
                                {
                                    foreach (eRadioProtocol protocol in Enum.GetValues(typeof(eRadioProtocol)))
                                    {
                                        if ((int)protocol >= 60 && (int)protocol < 70)
                                        {
                                            SetList_Protokoll(protocol);
                                        }
                                    }
                                }
                                break;
                            case eReceiverType.OBMENO_ReceiverBox_V2:
                                {
                                    foreach (eRadioProtocol protocol in Enum.GetValues(typeof(eRadioProtocol)))
                                    {
                                        if ((int)protocol >= 20 && (int)protocol < 30)
                                        {
                                            SetList_Protokoll(protocol);
                                        }
                                    }
                                }
                                break;
                            case eReceiverType.MiraQLX_3G:
                            case eReceiverType.GARMENIX_3L:
                            case eReceiverType.OBMENO_ReceiverBox_V1:
                                {
                                    foreach (eRadioProtocol protocol in Enum.GetValues(typeof(eRadioProtocol)))
                                    {
                                        if ((int)protocol >= 10 && (int)protocol < 20)
                                        {
                                            SetList_Protokoll(protocol);
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    break;

                // Spectra lists block 0–9 for every receiver type.
                case eReceiverHersteller.Spectra:
                    {
                        foreach (eRadioProtocol protocol in Enum.GetValues(typeof(eRadioProtocol)))
                        {
                            if ((int)protocol >= 0 && (int)protocol < 10)
                            {
                                SetList_Protokoll(protocol);
                            }
                        }
                    }
                    break;

                // HiTarget: MiraQLX_II gets 30–39, and any other type falls to the default case,
                // which spans two blocks, 40–59.
                case eReceiverHersteller.HiTarget:
                    {
                        switch (m_clReceiver_Data.Receivertyp)
                        {
                            case eReceiverType.MiraQLX_II:
                                {
                                    foreach (eRadioProtocol protocol in Enum.GetValues(typeof(eRadioProtocol)))
                                    {
                                        if ((int)protocol >= 30 && (int)protocol < 40)
                                        {
                                            SetList_Protokoll(protocol);
                                        }
                                    }
                                }
                                break;
                            default:
                                {
                                    foreach (eRadioProtocol protocol in Enum.GetValues(typeof(eRadioProtocol)))
                                    {
                                        if ((int)protocol >= 40 && (int)protocol < 60)
                                        {
                                            SetList_Protokoll(protocol);
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    break;

                // Hemisphere: only S631 gets a list, spanning 70–89.
                case eReceiverHersteller.Hemisphere:
                    {
                        switch (m_clReceiver_Data.Receivertyp)
                        {
                            case eReceiverType.S631:
                                {
                                    foreach (eRadioProtocol protocol in Enum.GetValues(typeof(eRadioProtocol)))
                                    {
                                        if ((int)protocol >= 70 && (int)protocol < 90)
                                        {
                                            SetList_Protokoll(protocol);
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    break;

                // proNIVO lists the wide range 90–119 for every receiver type.
                case eReceiverHersteller.proNIVO:
                    {
                        foreach (eRadioProtocol protocol in Enum.GetValues(typeof(eRadioProtocol)))
                        {
                            if ((int)protocol >= 90 && (int)protocol < 120)
                            {
                                SetList_Protokoll(protocol);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The regex finds the first letter or digit followed by an underscore and keeps everything
        /// after it up to a '§' as the label, e.g. a name "P_Name" is shown as "Name". The Tag
        /// keeps the enum value for CheckChange and btn_Set_Click, and the entry is preselected
        /// when it equals the receiver's current protocol.
        /// </summary>
        private void SetList_Protokoll(eRadioProtocol Protocol)
        {
            ComboBoxItem Prot = new ComboBoxItem();

            System.Text.RegularExpressions.Regex RemoveFirstCharacter = new System.Text.RegularExpressions.Regex(@"[a-zA-Z0-9]_(?<Text>[^§]+)");

            System.Text.RegularExpressions.Match RemovedFirstCharacter = RemoveFirstCharacter.Match(Protocol.ToString());

            Prot.Content = RemovedFirstCharacter.Result("${Text}");
            Prot.Tag = Protocol;
            Prot.IsSelected = m_clReceiver_Data.Einstellungen_Funkmodem.Protokoll == Protocol;

            cbo_Funkmodem_Protokoll.Items.Add(Prot);
        }

        #endregion Methoden

        #region Events

        /// <summary>
        /// ClearAndReadOut raises the splash again; the splash ends once SetData receives a channel
        /// list, or in KDD mode with pad corrections and an EBM.
        /// </summary>
        private void btn_ReadOut_Click(object sender, RoutedEventArgs e)
        {
            AuslesenAktiv(true);
            ClearAndReadOut();
        }

        private void btn_Set_Click(object sender, RoutedEventArgs e)
        {
            // ## Änderungen
            // Quelle
            // Kanal
            // Protokoll


            Set_Data SetData = CL_Receiver_Data.nullReceiver_SetData;

            // The selections are read into SetData before ClearAndReadOut clears the combo boxes
            // further down. Moving that call up would leave SelectedItem null here. A box without a
            // selection leaves its value in SetData unchanged.
            if (cbo_Korrekturdaten_Quelle.SelectedItem != null)
                SetData.e_Korrekturdaten = (eKorrekturdaten)((ComboBoxItem)cbo_Korrekturdaten_Quelle.SelectedItem).Tag;
            // The position mode comes from the current data, not from any selection.
            SetData.e_PositionMode = m_clReceiver_Data.Position_Mode;
            if (cbo_Funkmodem_Kanal.SelectedItem != null)
                SetData.UHF_Channel = (int)((ComboBoxItem)cbo_Funkmodem_Kanal.SelectedItem).Tag;
            if (cbo_Funkmodem_Protokoll.SelectedItem != null)
                SetData.UHF_Protokol = (int)((ComboBoxItem)cbo_Funkmodem_Protokoll.SelectedItem).Tag;

            AuslesenAktiv(true);

            // SetData enables the channel and protocol boxes again once new data with a channel
            // list arrives.
            cbo_Korrekturdaten_Quelle.IsEnabled = false;
            cbo_Funkmodem_Kanal.IsEnabled = false;
            cbo_Funkmodem_Protokoll.IsEnabled = false;


            // When channel and protocol both changed, one combined command is sent; otherwise only
            // the changed one. Example: active channel 3, selection 5, protocol unchanged sends
            // Funkmodem_Funkkanal_Einstellen(5).
            if (m_bChannel_Changed && m_bProtokoll_Changed && cbo_Funkmodem_Kanal.SelectedItem != null && cbo_Funkmodem_Protokoll.SelectedItem != null)
            {
                m_clReceiver.Funkmodem_Einstellen((int)((ComboBoxItem)cbo_Funkmodem_Kanal.SelectedItem).Tag,
                    (eRadioProtocol)((ComboBoxItem)cbo_Funkmodem_Protokoll.SelectedItem).Tag);
            }
            else if (m_bChannel_Changed && cbo_Funkmodem_Kanal.SelectedItem != null)
            {
                int i = (int)((ComboBoxItem)cbo_Funkmodem_Kanal.SelectedItem).Tag;
                m_clReceiver.Funkmodem_Funkkanal_Einstellen(i);
            }
            else if (m_bProtokoll_Changed && cbo_Funkmodem_Protokoll.SelectedItem != null)
            {
                m_clReceiver.Funkmodem_Funkprotokoll_Einstellen(
                    (eRadioProtocol)((ComboBoxItem)cbo_Funkmodem_Protokoll.SelectedItem).Tag);
            }

            // The source command is independent of the radio commands and can follow either of
            // them.
            if (m_bQuelle_Changed && cbo_Korrekturdaten_Quelle.SelectedItem != null)
            {
                m_clReceiver.Receiver_Korrekturdatenquelle_Einstellen(
                    (eKorrekturdaten)((ComboBoxItem)cbo_Korrekturdaten_Quelle.SelectedItem).Tag);
            }

            // Both properties take the current selections even when nothing changed, so the
            // SaveUHF handler always sees the selected values.
            if (cbo_Funkmodem_Kanal.SelectedItem != null)
                UHF_Channel = (int)((ComboBoxItem)cbo_Funkmodem_Kanal.SelectedItem).Tag;
            if (cbo_Funkmodem_Protokoll.SelectedItem != null)
                UHF_Protocol = (int)((ComboBoxItem)cbo_Funkmodem_Protokoll.SelectedItem).Tag;

            if (DoAktion != null)
                DoAktion(null, new Aktion(Aktion.eAktion.SaveUHF));

            // Clears the boxes and resets the receiver data after all commands are sent; SetData
            // already holds the earlier selections.
            ClearAndReadOut();

            // The collected values are passed to the receiver after the individual commands and
            // after the read-out reset.
            m_clReceiver.Set_ToSetData(SetData);
        }

        /// <summary>
        /// Passes the current position mode to the reset. The splash ends right after the call
        /// returns instead of waiting for new data.
        /// </summary>
        private void btn_Reset_Click(object sender, RoutedEventArgs e)
        {
            AuslesenAktiv(true);
            m_clReceiver.Reset_Receiver(m_clReceiver_Data.Position_Mode);
            ClearAndReadOut();

            AuslesenAktiv(false);
        }

        /// <summary>
        /// The splash covers only the restart call itself; the reconnect request goes to the host
        /// before the splash ends.
        /// </summary>
        private void btn_Reboot_Click(object sender, RoutedEventArgs e)
        {
            AuslesenAktiv(true);
            m_clReceiver.Restart_Receiver();
            // After a restart only OBMENO receivers ask the host to reconnect.
            if (m_clReceiver_Data.Hersteller == eReceiverHersteller.OBMENO)
            {
                if (DoAktion != null)
                    DoAktion(this, new Aktion(Aktion.eAktion.Reconnect));
            }
            AuslesenAktiv(false);
        }

        /// <summary>
        /// ShowDialog blocks until the calibration dialog closes, then a full read-out refreshes
        /// the data, including the calibration date used by the timer.
        /// </summary>
        private void btn_EBM_Kalib_Click(object sender, RoutedEventArgs e)
        {
            ucRoverEBM_Calib roverEBM_Calib = new ucRoverEBM_Calib("OBMENO-GEO", m_eAldenorLanguage, m_clReceiver);
            roverEBM_Calib.ShowDialog();
            ClearAndReadOut();
        }

        /// <summary>
        /// Runs only for a true status. If the receiver type or source is still unknown, all
        /// settings are read. Otherwise only the radio modem is read, and only until a channel list
        /// has been seen.
        /// </summary>
        private void Connection_OnStatusChange(object sender, StatusEventArgs e)
        {
            if (e.Message)
            {
                if (m_clReceiver_Data.Receivertyp == eReceiverType.UNKNOWN || m_clReceiver_Data.Empfang_Korrekturdaten == eKorrekturdaten.UNKOWN)
                {
                    AuslesenAktiv(true);
                    m_clReceiver.Receiver_Einstellungen_Auslesen();
                }
                else
                {
                    if (!m_bFunkkanalliste)
                    {
                        AuslesenAktiv(true);
                        m_clReceiver.Funkmodem_Auslesen();
                    }
                }
            }
        }

        private void OnReceiverException(object sender, ConnectionEventArgs e)
        {
        }

        /// <summary>
        /// The field is replaced on the raising thread; Dispatcher.Invoke then runs SetData on the
        /// UI thread and blocks the caller until rendering finishes.
        /// </summary>
        private void OnReceiverDatenChange(object sender, Receiver_Daten e)
        {
            m_clReceiver_Data = e.Response;
            try
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new System.Windows.Forms.MethodInvoker(() =>
                {
                    SetData();
                }));
            }
            catch
            {

            }
        }

        /// <summary>
        /// Renders the current data. Reboot is disabled for SOKKIA_GRX_3 and OBMENO_QUANTUM_LT, and
        /// the EBM button is Hidden, which keeps its layout space. The boxes are rebuilt only while
        /// their auto flags are set, and CheckChange runs after the rebuild so the change flags
        /// match the new data.
        /// </summary>
        private void SetData()
        {
            btn_Reboot.IsEnabled = !(m_clReceiver_Data.Receivertyp == eReceiverType.SOKKIA_GRX_3 ||
                m_clReceiver_Data.Receivertyp == eReceiverType.OBMENO_QUANTUM_LT);

            btn_EBM_Kalib.Visibility = m_clReceiver_Data.Libelle.HasEBM ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;

            // SSR mode collapses the selection row and the radio modem row to 0; other modes use
            // 60 and 160 pixels.
            Row_Auswahl.Height = m_clReceiver_Data.Position_Mode == ePositionMode.SSR ? new GridLength(0) : new GridLength(60);
            Row_Funkmodem.Height = m_clReceiver_Data.Position_Mode == ePositionMode.SSR ? new GridLength(0) : new GridLength(160);

            lbl_Typ_Value.Content = m_clReceiver_Data.Receivertyp;

            if (m_bQuelle_Auto)
            {
                switch (m_clReceiver_Data.Empfang_Korrekturdaten)
                {
                    case eKorrekturdaten.UHF:
                        Set_Correction(eKorrekturdaten.UHF);
                        break;
                    case eKorrekturdaten.WIRELESS:
                        Set_Correction(eKorrekturdaten.WIRELESS);
                        break;
                    case eKorrekturdaten.PAD:
                        Set_Correction(eKorrekturdaten.PAD);
                        break;
                    case eKorrekturdaten.UNKOWN:
                    case eKorrekturdaten.NONE:
                        Set_Correction(eKorrekturdaten.NONE);
                        break;
                }
            }

            // The lists are rebuilt only once a channel list exists, and its presence ends the
            // loading state.
            if (m_clReceiver_Data.Einstellungen_Funkmodem.Kanalliste != null)
            {
                if (m_bKanal_Auto)
                {
                    cbo_Funkmodem_Kanal.IsEnabled = true;
                    SetList_Channel();
                }
                if (m_bProtokoll_Auto)
                {
                    cbo_Funkmodem_Protokoll.IsEnabled = true;
                    SetList_Protokoll();
                }

                AuslesenAktiv(false);
            }

            // In KDD mode, a receiver with an electronic level receiving corrections from the pad
            // ends the loading state even without a channel list.
            if (m_bKDD)
            {
                if (m_clReceiver_Data.Empfang_Korrekturdaten == eKorrekturdaten.PAD
                    && m_clReceiver_Data.Libelle.HasEBM)
                    AuslesenAktiv(false);
            }

            CheckChange();

            // Placed last so the KDD layout overrides the row heights set earlier in this method.
            if (m_bKDD)
            {
                Row_Auswahl.Height = new GridLength(0);
                Row_Funkmodem.Height = new GridLength(0);
                btn_ReadOut.Visibility = Visibility.Hidden;
                btn_Set.Visibility = Visibility.Hidden;
                btn_Reboot.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Does nothing at all, not even the navigation flag, while DoAktion has no subscriber.
        /// True blocks navigation and starts the splash; false allows navigation, stops the splash
        /// and then announces CanNavigate.
        /// </summary>
        private void AuslesenAktiv(bool Status)
        {
            if (DoAktion != null)
                if (Status)
                {
                    m_bCanNavigate = false;
                    DoAktion(null, new Aktion(Aktion.eAktion.StartSplashScreen));
                }
                else
                {
                    m_bCanNavigate = true;
                    DoAktion(null, new Aktion(Aktion.eAktion.StopSplashScreen));
                    DoAktion(null, new Aktion(Aktion.eAktion.CanNavigate));
                }
        }

        /// <summary>
        /// Sets the static texts once; the calibration button text set here is replaced on each
        /// timer tick.
        /// </summary>
        private void Translate()
        {
            lbl_Typ.Content = Translate("ID_Typ", "ID_Typ");
            lbl_Korrekturdaten.Content = Translate("ID_Korrekturdaten", "ID_Korrekturdaten");

            lbl_Funkmodem.Content = Translate("ID_Funkmodem", "ID_Funkmodem");
            lbl_Funkmodem_Kanal.Content = Translate("ID_Kanal", "ID_Kanal");
            lbl_Funkmodem_Protokoll.Content = Translate("ID_Protokoll", "ID_Protokoll");

            btn_ReadOut.Content = Translate("ID_Auslesen", "ID_Auslesen");
            btn_Set.Content = Translate("ID_Speichern", "ID_Speichern");
            btn_Reset.Content = Translate("ID_Reset", "ID_Reset");
            btn_Reboot.Content = Translate("ID_Neustart", "ID_Neustart");

            btn_EBM_Kalib.Content = String.Format(Translate("ID_Konfig_EBM_Kalibrieren_1", "ID_Konfig_EBM_Kalibrieren_1"), Translate("ID_nDef", "n.Def"));
        }

        /// <summary>
        /// Static, so it always uses the shared settings of the last SetLanguage call.
        /// </summary>
        public static String Translate(String Key, String Value)
        {
            return m_cl_aldenorLanguageSettings.Translate(Key, Value);
        }

        /// <summary>
        /// Loads this module's translation resources from the Translation singleton for the given
        /// language; it applies to every instance.
        /// </summary>
        internal static void SetLanguage(eAldenorLanguage eLanguage)
        {
            m_cl_aldenorLanguageSettings = Translation.Instance.Init("Receiver_UserControls", Properties.Resources.aldenorOBMENO_Resources_Receiver_UserControls, eLanguage);
            m_eAldenorLanguage = eLanguage;
        }

        #region Auswahlfelder

        /// <summary>
        /// UHF shows the radio modem row at 160 pixels and PAD hides it; other tags leave the
        /// height as it is. CheckChange runs even when no item is selected.
        /// </summary>
        private void cbo_Korrekturdaten_Quelle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem cbi = ((ComboBox)sender).SelectedItem as ComboBoxItem;
            if (cbi != null)
            {
                switch ((eKorrekturdaten)cbi.Tag)
                {
                    case eKorrekturdaten.UHF:
                        Row_Funkmodem.Height = new GridLength(160, GridUnitType.Pixel);
                        break;
                    case eKorrekturdaten.PAD:
                        Row_Funkmodem.Height = new GridLength(0, GridUnitType.Pixel);
                        break;
                }
            }
            CheckChange();
        }

        /// <summary>
        /// Any focus, with or without a selection, stops SetData from overwriting the source box.
        /// </summary>
        private void cbo_Korrekturdaten_Quelle_GotFocus(object sender, RoutedEventArgs e)
        {
            m_bQuelle_Auto = false;
        }

        /// <summary>
        /// Captures the selected channel only on the first focus while auto refresh is on and an
        /// item is selected; with no selection the box stays in auto mode.
        /// </summary>
        private void cbo_Funkmodem_Kanal_GotFocus(object sender, RoutedEventArgs e)
        {
            if (cbo_Funkmodem_Kanal.SelectedIndex != -1 && m_bKanal_Auto)
            {
                m_nKanalforFocus = (int)((ComboBoxItem)cbo_Funkmodem_Kanal.SelectedItem).Tag;

                m_bKanal_Auto = false;
            }
        }

        /// <summary>
        /// Unlike the channel box, this does not check the auto flag, so each focus with a
        /// selection captures the protocol again and turns auto refresh off.
        /// </summary>
        private void cbo_Funkmodem_Protokoll_GotFocus(object sender, RoutedEventArgs e)
        {
            if (cbo_Funkmodem_Protokoll.SelectedIndex != -1)
            {
                m_eProtoKollforFocus = (eRadioProtocol)((ComboBoxItem)cbo_Funkmodem_Protokoll.SelectedItem).Tag;

                m_bProtokoll_Auto = false;
            }
        }

        private void cbo_Funkmodem_Kanal_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CheckChange();
        }

        private void cbo_Funkmodem_Protokoll_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CheckChange();
        }

        /// <summary>
        /// Compares each selected tag with the receiver's current value. A box with no selection
        /// keeps its previous flag. Example: active channel 3 and selection 5 set the channel flag,
        /// so Save is highlighted and enabled.
        /// </summary>
        private void CheckChange()
        {
            if (cbo_Korrekturdaten_Quelle.SelectedItem != null && cbo_Korrekturdaten_Quelle.SelectedIndex != -1)
                m_bQuelle_Changed = m_clReceiver_Data.Empfang_Korrekturdaten != (eKorrekturdaten)((ComboBoxItem)cbo_Korrekturdaten_Quelle.SelectedItem).Tag;

            if (cbo_Funkmodem_Kanal.SelectedItem != null && cbo_Funkmodem_Kanal.SelectedIndex != -1)
                m_bChannel_Changed = m_clReceiver_Data.Einstellungen_Funkmodem.AktiverKanal != (int)((ComboBoxItem)cbo_Funkmodem_Kanal.SelectedItem).Tag;

            if (cbo_Funkmodem_Protokoll.SelectedItem != null && cbo_Funkmodem_Protokoll.SelectedIndex != -1)
                m_bProtokoll_Changed = (int)m_clReceiver_Data.Einstellungen_Funkmodem.Protokoll != (int)((ComboBoxItem)cbo_Funkmodem_Protokoll.SelectedItem).Tag;

            if (m_bChannel_Changed || m_bProtokoll_Changed || m_bQuelle_Changed)
                obmenoButtonExtension.SetIsSelected(btn_Set, true);
            else
                obmenoButtonExtension.SetIsSelected(btn_Set, false);

            // The enabled state is read back from the highlight, so Save is enabled exactly when
            // at least one flag is true.
            btn_Set.IsEnabled = obmenoButtonExtension.GetIsSelected(btn_Set);
        }

        #endregion Auswahlfelder
        #endregion Events

    }
}
