/*
 * Wraps one Windows Bluetooth LE peripheral, found by its 64-bit address, and one GATT service
 * that has a write characteristic (Tx) and a notify characteristic (Rx). Connect resolves the
 * device and subscribes to its connection status. ConnectGATT then looks up the service and both
 * characteristics, hooks Rx notifications and enables them. Each notification is copied into a
 * byte array and raised through OnReceive, and SendData writes to Tx without response. When the
 * link drops and AutoReconnect is set, a background loop retries ConnectGATT until
 * ReconnectTimeout passes, but only after a successful initial connect.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Devices.Bluetooth;
using Windows.Storage.Streams;

namespace obmeno.ConnectionVS.BLE {
    public class BleDevice {
        public readonly UInt64 Mac;
        public readonly Guid ServiceUUID;
        public readonly Guid RxUUID;
        public readonly Guid TxUUID;
        private BluetoothLEDevice Device;
        private GattCharacteristic Tx;
        private GattCharacteristic Rx;
        /// <summary>
        /// Holds the result of the last Connect and is cleared by Disconnect. Reconnect does
        /// nothing while it is false.
        /// </summary>
        private bool ConnectedInitially = false;
        private bool IsConnecting = false;
        private bool IsDisconnecting = false;
        /// <summary>
        /// Written only by the status-change handler, so it keeps its default value until the first
        /// event arrives.
        /// </summary>
        public BluetoothConnectionStatus ConnectionStatus;

        public event EventHandler<bool> OnConnectionStatusChanged;
        public event EventHandler<byte[]> OnReceive;

        public bool AutoReconnect = true;
        public TimeSpan ReconnectTimeout = TimeSpan.FromSeconds(30);

        public BleDevice(UInt64 mac, Guid service, Guid rx, Guid tx) {
            Mac = mac;
            ServiceUUID = service;
            RxUUID = rx;
            TxUUID = tx;
        }

        /// <summary>
        /// Returns false at once if a Connect or Disconnect is already running, or if no device
        /// answers at the address. Otherwise it returns what ConnectGATT reports. The finally
        /// clears IsConnecting even when a WinRT call throws.
        /// </summary>
        public async Task<bool> Connect() {
            if (IsConnecting || IsDisconnecting)
                return false;

            IsConnecting = true;

            try {
            Device = await BluetoothLEDevice.FromBluetoothAddressAsync(Mac);

            if (Device == null) {
                IsConnecting = false;
                return false;
            }

            Device.ConnectionStatusChanged += ConnectionStatusChanged;

            ConnectedInitially = await ConnectGATT();
            } finally {
                IsConnecting = false;
            }

            return ConnectedInitially;
        }

        /// <summary>
        /// Removes the status handler and clears ConnectedInitially before anything else, so the
        /// Disconnected event this causes cannot start a Reconnect.
        /// </summary>
        public async Task Disconnect() {
            if (IsConnecting || IsDisconnecting)
                return;

            try {
                IsDisconnecting = true;

                if (Device != null) {
                    Device.ConnectionStatusChanged -= ConnectionStatusChanged;
                    ConnectedInitially = false;
                    // Queries the services again to reach the service objects behind Tx and Rx so
                    // they can be disposed. Every dispose error is swallowed, and the finally
                    // releases Device whatever the outcome.
                    GattDeviceServicesResult resultTemp = await Device.GetGattServicesAsync();

                    if (resultTemp.Status == GattCommunicationStatus.Success) {
                        GattDeviceService serviceTemp = resultTemp.Services.FirstOrDefault(x => x.Uuid == ServiceUUID);

                        if (serviceTemp != null) {
                            var characteristicsResultTemp = await serviceTemp.GetCharacteristicsAsync();

                            if (characteristicsResultTemp.Status == GattCommunicationStatus.Success) {
                                Tx = characteristicsResultTemp.Characteristics.FirstOrDefault(x => x.Uuid == TxUUID);

                                // Device is released and set to null here when both Tx and Rx are
                                // found; otherwise it is released in the finally block.
                                if (Tx != null) {
                                    try {
                                        Tx.Service.Dispose();
                                    } catch (Exception) { }

                                    Rx = characteristicsResultTemp.Characteristics.FirstOrDefault(x => x.Uuid == RxUUID);

                                    if (Rx != null) {
                                        try {
                                            Rx.Service.Dispose();
                                        } catch (Exception) { }

                                        try {
                                            serviceTemp.Session.Dispose();
                                            serviceTemp.Dispose();
                                        } catch (Exception) { }

                                        Device?.Dispose();

                                        Device = null;
                                    }
                                }
                            }
                        }
                    }
                }
            } finally {
                Device?.Dispose();
                Device = null;
                IsDisconnecting = false;
            }
        }

        private async Task<bool> ConnectGATT() {
            GattDeviceServicesResult resultTemp = await Device.GetGattServicesAsync();

            if (resultTemp.Status != GattCommunicationStatus.Success) return false;

            GattDeviceService serviceTemp = resultTemp.Services.FirstOrDefault(x => x.Uuid == ServiceUUID);

            if (serviceTemp == null) return false;

            var characteristicsResultTemp = await serviceTemp.GetCharacteristicsAsync();

            if (characteristicsResultTemp.Status != GattCommunicationStatus.Success) return false;

            Tx = characteristicsResultTemp.Characteristics.FirstOrDefault(x => x.Uuid == TxUUID);

            if (Tx == null) return false;

            // The handler is attached only when the lookup returns a different Rx object than the
            // one already held. If a reconnect yields the same instance, it is not registered
            // twice, so OnReceive does not fire twice per notification.
            var oldRx = Rx;

            Rx = characteristicsResultTemp.Characteristics.FirstOrDefault(x => x.Uuid == RxUUID);

            if (Rx == null) return false;

            if (oldRx != Rx)
                Rx.ValueChanged += ValueChanged;

            // Notifications arrive only after the client configuration descriptor is set to
            // Notify. The whole call counts as a success only if that write succeeds.
            return (await Rx.WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue.Notify)) == GattCommunicationStatus.Success;
        }

        private async Task Reconnect() {
            if (!ConnectedInitially) return;

            DateTimeOffset start = DateTimeOffset.Now;

            // Retries with no pause between attempts. With the default 30 seconds, it stops at the
            // first success or once 30 seconds have passed since start. An attempt still running
            // at the deadline is allowed to finish.
            while (DateTimeOffset.Now - start < ReconnectTimeout) {
                if (await ConnectGATT()) return;
            }
        }

        private void ValueChanged(GattCharacteristic sender, GattValueChangedEventArgs e) {
            // Reads the whole notification buffer, so Data has exactly as many bytes as the value
            // received.
            DataReader reader = DataReader.FromBuffer(e.CharacteristicValue);
            byte[] Data = new byte[reader.UnconsumedBufferLength];
            reader.ReadBytes(Data);

            OnReceive?.Invoke(this, Data);
        }

        private void ConnectionStatusChanged(BluetoothLEDevice device, object e) {
            ConnectionStatus = device.ConnectionStatus;
            OnConnectionStatusChanged?.Invoke(this, ConnectionStatus == BluetoothConnectionStatus.Connected);

            if (AutoReconnect && ConnectionStatus == BluetoothConnectionStatus.Disconnected) {
                // Runs the retry loop off the event thread so the handler returns immediately. The
                // task is not awaited, so its exceptions go unobserved.
                Task.Run(Reconnect);
            }
        }

        public async Task<bool> SendData(byte[] data) {
            // Tx stays null until a lookup finds it. After Disconnect has disposed the services, a
            // write throws ObjectDisposedException, and that is reported as false instead.
            if (Tx == null) return false;

            try {
                return (await Tx.WriteValueAsync(data.AsBuffer(), GattWriteOption.WriteWithoutResponse)) == GattCommunicationStatus.Success;
            } catch (ObjectDisposedException) {
                return false;
            }
        }
    }
}
