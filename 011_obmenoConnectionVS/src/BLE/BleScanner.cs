/*
 * Watches Bluetooth LE advertisements for the given service UUIDs and keeps one result per device
 * address. Start clears the results and starts the watcher and a repeating timer, and Stop halts
 * both. Each advertisement either adds an entry and raises OnNewDevice or refreshes that entry's
 * time and strength. Each timer tick drops entries not seen within Timeout and raises
 * OnDeviceGone. Both paths lock the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Bluetooth.Advertisement;

namespace obmeno.ConnectionVS.BLE
{
    public class BleScanner
    {
        private BluetoothLEAdvertisementWatcher advertisementWatcher;

        private Dictionary<UInt64, BleScanResult> results;

        private System.Timers.Timer lastSeenTimer;
        /// <summary>
        /// Serves both as the timer interval and as the maximum age of an entry; a change takes
        /// effect at the next Start.
        /// </summary>
        public TimeSpan Timeout;
        
        public BleScanner(IEnumerable<Guid> services)
        {
            Timeout = TimeSpan.FromSeconds(10.0);
            
            advertisementWatcher = new BluetoothLEAdvertisementWatcher();
            
            foreach (var service in services)
            {
                advertisementWatcher.AdvertisementFilter.Advertisement.ServiceUuids.Add(service);
            }
            
            advertisementWatcher.Received += OnReceived;
            results = new Dictionary<UInt64, BleScanResult>();
            lastSeenTimer = new System.Timers.Timer();
            lastSeenTimer.Elapsed += TimeoutHandler;
        }
        
        public event EventHandler<BleScanResult> OnNewDevice;
        public event EventHandler<BleScanResult> OnDeviceGone;

        public void Start()
        {
            try
            {
                lock (results) results.Clear();
                advertisementWatcher.Start();
                lastSeenTimer.Interval = Timeout.TotalMilliseconds;
                IsRunning = true;
                lastSeenTimer.Start();
            }
            catch
            {
                IsRunning = false;
                // Reached if the watcher fails to start; the scanner is left stopped.
                lastSeenTimer.Stop();
            }
        }

        public void Stop()
        {
            try
            {
                advertisementWatcher.Stop();
            }
            catch
            {
                ;
            }
            // Watcher errors are swallowed so that the timer always stops and IsRunning is always
            // cleared.
            lastSeenTimer.Stop();
            IsRunning = false;
        }

        private bool _IsRunning;
        public bool IsRunning 
        {
            get
            {
                return _IsRunning;
                
            }
            private set
            {
                _IsRunning = value;
            }
        }

        public List<BleScanResult> FoundDevices()
        {
            // Returns a new list, strongest signal first, but its items are the live entries,
            // which advertisements keep updating.
            lock (results) return results.Values.OrderByDescending( x=>x.Rssi ).ToList();
        }

        private void OnReceived(BluetoothLEAdvertisementWatcher watcher, BluetoothLEAdvertisementReceivedEventArgs e)
        {
            // Advertisements and the expiry timer arrive on different threads; both hold the
            // lock on results while they use it.
            lock (results)
            if (!results.ContainsKey(e.BluetoothAddress))
            {
                // Create a new result entry
                var result = new BleScanResult(e.BluetoothAddress, e.Advertisement.LocalName, e.RawSignalStrengthInDBm, e.Timestamp);
                results[e.BluetoothAddress] = result;
                // Raised while the lock is held, so handlers run before any other advertisement or
                // tick touches the results.
                OnNewDevice?.Invoke(this, result);
            }
            else
            {
                results[e.BluetoothAddress].LastSeen = e.Timestamp;
                results[e.BluetoothAddress].Rssi = e.RawSignalStrengthInDBm;
            }
        }

        private void TimeoutHandler(object sender, System.Timers.ElapsedEventArgs e)
        {
            var now = DateTimeOffset.Now;

            var expiredTime = now - this.Timeout;
            
            lock (results)
            foreach (var device in results.Keys.ToArray())
            {
                var result = results[device];
                // With Timeout 10 s and ticks at 10, 20 and 30 s, a device last seen at 10.1 s
                // survives the tick at 20 s (cutoff 10 s) and is removed at 30 s, so removal can
                // take nearly twice Timeout.
                if (expiredTime > result.LastSeen)
                {
                    results.Remove(device);
                    OnDeviceGone?.Invoke(this, result);
                }
            }
        }

    }
}
