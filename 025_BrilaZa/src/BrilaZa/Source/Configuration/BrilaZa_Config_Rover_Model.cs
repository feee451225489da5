/*
 * Scans Bluetooth LE for LaserX receivers and lists them as combobox items, keeping the currently
 * assigned receiver RoverLaserX as the selected entry. LaserX_Command toggles the scan: starting
 * it clears the list back to the current receiver and attaches the device-found and device-gone
 * handlers, and stopping it detaches them. The handlers match devices by Name and change the bound
 * collection through the UI dispatcher. A device matching RoverLaserX replaces the stored result,
 * and when it disappears it stays listed with Rssi set to -130.
 */
using obmeno.ConnectionVS;
using obmeno.ConnectionVS.BLE;
using MelneRen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrilaZa.Source.Configuration
{
    public class BrilaZa_Config_Rover_Model : BrilaZa_ViewmodelBase
    {
        /// <summary>
        /// Points to the same instance, so the scanner handlers' updates through
        /// ViewModel_RoverConfig affect this view model's own list.
        /// </summary>
        private BrilaZa_Config_Rover_Model ViewModel_RoverConfig = null;

        /// <summary>
        /// Interface-Scanner.
        /// </summary>
        private BleScanner m_BleScanner = null;

        /// <summary>
        /// ItemSource für die Combobox LaserX.
        /// </summary>
        private ObservableCollection<BleScanResult> _ComboboxLaserXItemSource = new ObservableCollection<BleScanResult>();

        /// <summary>
        /// Gewähltes Element der Combobox LaserX.
        /// </summary>
        private BleScanResult _ComboboxLaserX_SelectedItem = null;

        /// <summary>
        /// Gewählter Index der Combobox LaserX.
        /// </summary>
        private int _ComboboxLaserX_SelectedIndex = -1;

        /// <summary>
        /// Aktiviert die Combobox LaserX.
        /// </summary>
        private bool _ComboboxLaserXEnabled = true;

        /// <summary>
        /// Gewählter LaserX-Empfänger für Anbau!
        /// </summary>
        public BleScanResult RoverLaserX = null;

        public BrilaZa_Config_Rover_Model()
        {
            ViewModel_RoverConfig = this;
            InitTranslation();
        }

        #region Dependency Properties

        /// <summary>
        /// ItemSource für die Combobox LaserX.
        /// </summary>
        public ObservableCollection<BleScanResult> ComboboxLaserXItemSource
        {
            get { return _ComboboxLaserXItemSource; }
            set 
            {
                _ComboboxLaserXItemSource = value;
                NotifyPropertyChanged("ComboboxLaserXItemSource");
                NotifyPropertyChanged("ComboboxLaserXEnabled");
            }
        }

        /// <summary>
        /// Gewähltes Elment der Combobox LaserX.
        /// </summary>
        public BleScanResult ComboboxLaserX_SelectedItem
        {
            get { return _ComboboxLaserX_SelectedItem; }
            set
            {
                _ComboboxLaserX_SelectedItem = value;
                NotifyPropertyChanged("ComboboxLaserX_SelectedItem");
            }
        }

        /// <summary>
        /// Gewählter Index der Combobox LaserX.
        /// </summary>
        public int ComboboxLaserX_SelectedIndex
        {
            get { return _ComboboxLaserX_SelectedIndex; }
            set
            {
                _ComboboxLaserX_SelectedIndex = value;
                NotifyPropertyChanged("ComboboxLaserX_SelectedIndex");
            }
        }

        /// <summary>
        /// Aktiviert Combobox LaserX.
        /// </summary>
        public bool ComboboxLaserXEnabled
        {
            get
            {
                return true;
            }
        }

        public ICommand LaserX_Command
        {
            get
            {
                return new BrilaZa_RelayCommand(
                    param => LaserX_Execute());
            }
        }

        #endregion

        #region Button-Command

        /// <summary>
        /// The scanner is created on first use with a filter on LaserX.PrimaryService and then
        /// reused. A later toggle stops or restarts the same instance.
        /// </summary>
        private void LaserX_Execute()
        {
            // Interface-Scanner initialisieren!
            if(m_BleScanner == null) m_BleScanner = new BleScanner(new List<Guid>() { LaserX.PrimaryService });

            if (m_BleScanner.IsRunning)
            {
                // Interface-Scanner stoppen!
                BLE_Scan_Stop(false);
            }
            else
            {
                // Interface-Scanner starten!
                BLE_Scan_Start();
            }

            NotifyPropertyChanged("ComboboxLaserXEnabled");
        }

        #endregion

        #region Scan - Methoden

        /// <summary>
        /// Starte den Interface-Scann.
        /// </summary>
        public void BLE_Scan_Start()
        {
            // This guard prevents attaching the handlers twice, which would add every device
            // twice.
            if (m_BleScanner.IsRunning) return;

            // Zuerst Combobox-Liste der komplette Combobox-Inhalt löschen!
            Combobox_LaserX_ClearAndSelected();

            // Handlers are attached only while scanning, so no device events reach the list after
            // BLE_Scan_Stop.
            m_BleScanner.OnNewDevice += On_Scanner_NewDevice;
            m_BleScanner.OnDeviceGone += On_Scanner_DeviceGone;

            m_BleScanner.Start();
        }


        /// <summary>
        /// Stoppe den Interface-Scann.
        /// </summary>
        public void BLE_Scan_Stop(bool Unload)
        {
            // Schutz!
            if (m_BleScanner == null || !m_BleScanner.IsRunning) return;

            m_BleScanner.OnNewDevice -= On_Scanner_NewDevice;
            m_BleScanner.OnDeviceGone -= On_Scanner_DeviceGone;

            m_BleScanner.Stop();

            // With Unload true the scanner is dropped and the next toggle creates a new one. If it
            // was not running, the guard returns first and the scanner is kept.
            if (Unload) m_BleScanner = null;
        }

        /// <summary>
        /// Combobox-Liste komplette leeren und Combobox-Auswahl auf dem aktuellen Empfänger setzen!
        /// </summary>
        public void Combobox_LaserX_ClearAndSelected()
        {
            // After clearing, the list holds at most the current receiver, so devices found by the
            // new scan are added after it.
            ComboboxLaserXItemSource.Clear();
            if (RoverLaserX != null)
            {
                ComboboxLaserXItemSource.Add(RoverLaserX);
                ComboboxLaserX_SelectedItem = RoverLaserX; ;
            }
            else
            {
                ComboboxLaserX_SelectedItem = null;
            }
        }


        /// <summary>
        /// Erkannte ein neuen Empfänger und fügt diesen in die Komboboxx-Liste!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void On_Scanner_NewDevice(object sender, BleScanResult e)
        {
            // Devices are matched by Name. A different name is appended, while the current
            // receiver's name replaces its entry in place so fresh values such as Rssi are shown.
            if (RoverLaserX == null || RoverLaserX.Name != e.Name)
            {
                // Dispatcher.Invoke makes the bound collection change on the UI thread and blocks
                // the caller until it is done.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    ViewModel_RoverConfig.ComboboxLaserXItemSource.Add(e);
                }));
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // IndexOf is -1 when RoverLaserX is not in the list. Then only the field and
                    // the selection are updated.
                    int index = ViewModel_RoverConfig.ComboboxLaserXItemSource.IndexOf(RoverLaserX);
                    RoverLaserX = e;
                    if (index >= 0) ViewModel_RoverConfig.ComboboxLaserXItemSource[index] = e;
                    ComboboxLaserX_SelectedItem = RoverLaserX;
                }));

                NotifyPropertyChanged("ComboboxLaserXItemSource");
            }
        }

        /// <summary>
        /// Erkannte das ein Empfänger nicht mehr da ist und entfernt diese aus die Komboboxx-Liste!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void On_Scanner_DeviceGone(object sender, BleScanResult e)
        {
            if (RoverLaserX == null || RoverLaserX.Name != e.Name)
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // SingleOrDefault by name: with no match Remove(null) changes nothing, and
                    // more than one entry with that name throws InvalidOperationException.
                    ViewModel_RoverConfig.ComboboxLaserXItemSource.Remove(ViewModel_RoverConfig.ComboboxLaserXItemSource.SingleOrDefault(x => x.Name == e.Name));
                }));
            }
            else
            {
                // The current receiver is not removed. Its entry stays, with Rssi set to -130, and
                // it is selected again.
                RoverLaserX.Rssi = -130;
                ComboboxLaserX_SelectedItem = RoverLaserX;

                NotifyPropertyChanged("ComboboxLaserXItemSource");
            }
        }

        #endregion

        #region Texte

        private void InitTranslation()
        {

        }
        /// <summary>
        /// Each Text_ property calls App.Translate on every read with a key and a fallback text.
        /// </summary>
        public string Text_Name
        {
            get
            {
                return App.Translate("Glossar_Name", "Name");
            }
        }

        public string Text_APC
        {
            get
            {
                return App.Translate("Glossar_APC", "APC");
            }
        }

        public string Text_Verbindung
        {
            get
            {
                return App.Translate("Glossar_Verbindung", "Verbindung");
            }
        }

        public string Text_ComPort
        {
            get
            {
                return App.Translate("Glossar_ComPort", "COM Port");
            }
        }

        public string Text_Baudrate
        {
            get
            {
                return App.Translate("Glossar_Baudrate", "Baudrate");
            }
        }

        public string Text_IPAdresse
        {
            get
            {
                return App.Translate("Glossar_IpAddr", "IP-Adresse");
            }
        }

        public string Text_IPPort
        {
            get
            {
                return App.Translate("Glossar_IpPort", "Port");
            }
        }

        /// <summary>
        /// Korrekturdaten.
        /// </summary>
        public string Text_Korrektur
        {
            get
            {
                return App.Translate("Glossar_Korrekturdaten", "Korrekturdaten");
            }
        }

        public string Text_ViaEmpfaenger
        {
            get
            {
                return App.Translate("ConfigRover_ViaEmpfaenger", "über Empfänger (Basis)");
            }
        }
        public string Text_ViaKorrektur
        {
            get
            {
                return App.Translate("ConfigRover_ViaKorrektur", "über Toughpad (Korrekturdatendienst)");
            }
        }

        public string Text_LaserX
        {
            get
            {
                return App.Translate("ConfigRover_LaserX", "LaserX");
            }
        }

        #endregion
    }
}
