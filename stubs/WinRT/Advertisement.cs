// Stand-in for the Windows Runtime namespace Windows.Devices.Bluetooth.Advertisement
// (Windows.winmd): only the members that 011_obmenoConnectionVS calls.
// Why: the WinRT Bluetooth LE stack is not to be had here. The watcher stands for a scan with no
// device in range: it starts and stops, and never raises Received.
using System;
using System.Collections.Generic;
using Windows.Foundation;

namespace Windows.Devices.Bluetooth.Advertisement
{
    public sealed class BluetoothLEAdvertisement
    {
        public string LocalName { get; set; } = string.Empty;
        public IList<Guid> ServiceUuids { get; } = new List<Guid>();
    }

    public sealed class BluetoothLEAdvertisementFilter
    {
        public BluetoothLEAdvertisement Advertisement { get; set; } = new BluetoothLEAdvertisement();
    }

    public sealed class BluetoothLEAdvertisementReceivedEventArgs
    {
        private BluetoothLEAdvertisementReceivedEventArgs() { }

        public ulong BluetoothAddress { get; }
        public BluetoothLEAdvertisement Advertisement { get; }
        public short RawSignalStrengthInDBm { get; }
        public DateTimeOffset Timestamp { get; }
    }

    public sealed class BluetoothLEAdvertisementWatcher
    {
        public BluetoothLEAdvertisementFilter AdvertisementFilter { get; set; } = new BluetoothLEAdvertisementFilter();

        public event TypedEventHandler<BluetoothLEAdvertisementWatcher, BluetoothLEAdvertisementReceivedEventArgs> Received;

        /// <summary>Nothing is in range, so no advertisement is ever received.</summary>
        public void Start() { }

        public void Stop() { }
    }
}
