// Stand-in for the Windows Runtime namespace Windows.Devices.Bluetooth.GenericAttributeProfile
// (Windows.winmd): only the members that 011_obmenoConnectionVS calls.
// Why: the WinRT Bluetooth LE stack is not to be had here. No device is ever reached through the
// stand-in (see Bluetooth.cs), so services and characteristics answer "unreachable".
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    public enum GattCommunicationStatus
    {
        Success = 0,
        Unreachable = 1,
        ProtocolError = 2,
        AccessDenied = 3
    }

    public enum GattClientCharacteristicConfigurationDescriptorValue
    {
        None = 0,
        Notify = 1,
        Indicate = 2
    }

    public enum GattWriteOption
    {
        WriteWithResponse = 0,
        WriteWithoutResponse = 1
    }

    public sealed class GattDeviceServicesResult
    {
        internal GattDeviceServicesResult(GattCommunicationStatus status, IReadOnlyList<GattDeviceService> services)
        {
            Status = status;
            Services = services;
        }

        public GattCommunicationStatus Status { get; }
        public IReadOnlyList<GattDeviceService> Services { get; }
    }

    public sealed class GattCharacteristicsResult
    {
        internal GattCharacteristicsResult(GattCommunicationStatus status, IReadOnlyList<GattCharacteristic> characteristics)
        {
            Status = status;
            Characteristics = characteristics;
        }

        public GattCommunicationStatus Status { get; }
        public IReadOnlyList<GattCharacteristic> Characteristics { get; }
    }

    public sealed class GattSession : IDisposable
    {
        private GattSession() { }

        public void Dispose() { }
    }

    public sealed class GattDeviceService : IDisposable
    {
        private GattDeviceService() { }

        public Guid Uuid { get; }
        public GattSession Session { get; }

        public Task<GattCharacteristicsResult> GetCharacteristicsAsync()
        {
            return Task.FromResult(new GattCharacteristicsResult(GattCommunicationStatus.Unreachable, new List<GattCharacteristic>()));
        }

        public void Dispose() { }
    }

    public sealed class GattCharacteristic
    {
        private GattCharacteristic() { }

        public Guid Uuid { get; }
        public GattDeviceService Service { get; }

        public event TypedEventHandler<GattCharacteristic, GattValueChangedEventArgs> ValueChanged;

        public Task<GattCommunicationStatus> WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue clientCharacteristicConfigurationDescriptorValue)
        {
            return Task.FromResult(GattCommunicationStatus.Unreachable);
        }

        public Task<GattCommunicationStatus> WriteValueAsync(IBuffer value, GattWriteOption writeOption)
        {
            return Task.FromResult(GattCommunicationStatus.Unreachable);
        }
    }

    public sealed class GattValueChangedEventArgs
    {
        private GattValueChangedEventArgs() { }

        public IBuffer CharacteristicValue { get; }
    }
}
