// Stand-in for the Windows Runtime types Windows.Devices.Bluetooth.BluetoothLEDevice and
// BluetoothConnectionStatus (Windows.winmd).
// Why: the WinRT Bluetooth LE stack is not to be had here (no served package, no Mono support).
// This stand-in is a Bluetooth stack without any device in range: no device can be reached, so
// FromBluetoothAddressAsync gives null, as the real API does for an address it cannot reach.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Foundation;

namespace Windows.Devices.Bluetooth
{
    public enum BluetoothConnectionStatus
    {
        Disconnected = 0,
        Connected = 1
    }

    public sealed class BluetoothLEDevice : IDisposable
    {
        private BluetoothLEDevice() { }

        public BluetoothConnectionStatus ConnectionStatus { get { return BluetoothConnectionStatus.Disconnected; } }

        public event TypedEventHandler<BluetoothLEDevice, object> ConnectionStatusChanged;

        /// <summary>No device can be reached: the result is null.</summary>
        public static Task<BluetoothLEDevice> FromBluetoothAddressAsync(ulong bluetoothAddress)
        {
            return Task.FromResult<BluetoothLEDevice>(null);
        }

        public Task<GattDeviceServicesResult> GetGattServicesAsync()
        {
            return Task.FromResult(new GattDeviceServicesResult(GattCommunicationStatus.Unreachable, new List<GattDeviceService>()));
        }

        public void Dispose() { }
    }
}
