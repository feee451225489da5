/*
 * Drives a laser measuring device over Bluetooth LE with a text command protocol. Each outgoing
 * command is ASCII with one 0x01 byte in front, and ReceiveHandler handles each incoming
 * notification after dropping its first byte. GetCommand, SetCommand and MeasureOnce each hold the
 * one-slot Lock while they send, then wait up to five seconds on a TaskCompletionSource kept in a
 * field, which ReceiveHandler completes. Replies are matched by kind, not by request: any OK
 * completes the pending set, ANT,MESS feeds either the single measurement or the sequence event,
 * and other ANT replies complete the pending get when their second field equals ActiveGetCommand.
 */
using obmeno.ConnectionVS.BLE;
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth;

namespace obmeno.ConnectionVS
{
    public class LaserX
    {
        public event EventHandler<bool> OnConnectionStatusChanged;

        public static readonly Guid PrimaryService = new Guid("6e400001-c352-11e5-953d-0002a5d5c51b");
        private static readonly Guid Tx = new Guid("6e400002-c352-11e5-953d-0002a5d5c51b");
        private static readonly Guid Rx = new Guid("6e400003-c352-11e5-953d-0002a5d5c51b");

        private static readonly TimeSpan CommandDelay = TimeSpan.FromMilliseconds(100);
        private static readonly TimeSpan CommandTimeout = TimeSpan.FromSeconds(5);

        public readonly UInt64 Mac;
        readonly BleDevice BleDevice;

        private SemaphoreSlim Lock;

        public LaserX(ulong mac)
        {
            Mac = mac;
            BleDevice = new BleDevice(Mac, PrimaryService, Rx, Tx);
            // Reconnection is left to the caller. BleDevice status changes are raised again with
            // this LaserX as sender.
            BleDevice.AutoReconnect = false;
            BleDevice.OnConnectionStatusChanged += delegate (object sender, bool e)
            {
                OnConnectionStatusChanged?.Invoke(this, e);
            };

            // One permit: only one get, set or single measurement waits for a reply at a time,
            // because each reply slot is a single field. SendCommand takes no lock, so Shutdown
            // and StartMeasuringSequence bypass it.
            Lock = new SemaphoreSlim(1, 1);
            BleDevice.OnReceive += ReceiveHandler;
        }

        public async Task<bool> Connect()
        {
            return await BleDevice.Connect();
        }

        /// <summary>
        /// Reports true whenever BleDevice.Disconnect has completed.
        /// </summary>
        public async Task<bool> Disconnect()
        {
            await BleDevice.Disconnect();
            return true;
        }

        public bool IsConnected => BleDevice.ConnectionStatus == BluetoothConnectionStatus.Connected;

        public async Task<string> GetSN()
        {
            return await GetCommand("SN");
        }

        public async Task<double> GetOffset()
        {
            // A payload whose last comma field is 2500 gives 2.5. A non-numeric last field gives
            // 0, but a timeout still throws TaskCanceledException from GetCommand.
            string result = await GetCommand("OFS");
            try
            {
                return Convert.ToInt32(result.Split(new[] { ',' }).Last()) / 1000.0;

            }catch(FormatException)
            {
                return 0;
            }
        }

        public async Task<string> GetHwVersion()
        {
            // GetCommand("VER,PLT") makes VER the awaited reply kind. A reply ANT,VER,PLT,x yields
            // "PLT,x", and the last field x is returned.
            return (await GetCommand("VER,PLT")).Split(new[] { ',' }).Last();
        }

        public async Task<string> GetFwVersion()
        {
            return (await GetCommand("VER,FW")).Split(new[] { ',' }).Last();
        }

        public event EventHandler<int> OnBatteryPercentageChanged;
        public int BatteryPercentage { get; private set; }

        public async Task<int> GetBatteryADC()
        {
            // If the last comma field is not an integer, Convert.ToInt32 throws FormatException to
            // the caller.
            return Convert.ToInt32((await GetCommand("AKKU,ADC")).Split(new[] { ',' }).Last());
        }

        public async Task<int> GetBatteryCC()
        {
            return Convert.ToInt32((await GetCommand("AKKU,CC")).Split(new[] { ',' }).Last());
        }

        public async Task<bool> SetGreenLaser(bool enable)
        {
            return await SetCommand(enable ? "LASGN,1" : "LASGN,0");
        }

        public async Task<bool> SetRedLaser(bool enable)
        {
            // Clearing the flag makes later MESS replies complete single measurements instead of
            // raising OnSequenceMeasurement. StopMeasuringSequence depends on this.
            MeasuringSequenceActive = false;
            return await SetCommand(enable ? "LASRT,1" : "LASRT,0");
        }

        public async Task<double> MeasureOnce()
        {
            double result = double.NaN;
            var tcn = new TaskCompletionSource<double>();
            // The five-second timeout starts before the lock is awaited, so time spent queued
            // counts against it. On expiry the result is NaN, not an exception.
            var cts = new CancellationTokenSource(CommandTimeout);
            cts.Token.Register(() => tcn.TrySetCanceled(), useSynchronizationContext: false);
            try
            {
                await Lock.WaitAsync();
                // Set only while the lock is held, so each call waits on its own completion source.
                TCN_SingeleMeasurement = tcn;
                MeasuringSequenceActive = false;
                await SendCommand("GET,MESS");
                result = await TCN_SingeleMeasurement.Task;
            }
            catch (TaskCanceledException)
            {
                result = double.NaN;
            }
            finally
            {
                Lock.Release();
            }

            return result;
        }

        public event EventHandler<double> OnSequenceMeasurement;
        public async Task StartMeasuringSequence(int ms)
        {
            MeasuringSequenceActive = true;
            // The interval is padded to four digits, so 250 is sent as GET,MESSSEQ,0250. No reply
            // is awaited; values arrive through OnSequenceMeasurement.
            await SendCommand(string.Format("GET,MESSSEQ,{0:0000}", ms));
        }

        public async Task<bool> StopMeasuringSequence()
        {
            return await SetRedLaser(false);
        }

        public async Task<string> GetStatus()
        {
            return await GetCommand("STATUS");
        }

        public async Task Shutdown()
        {
            await SendCommand("SET,AUS");
        }

        public async Task<bool> SetLedBrightness(int brightness)
        {
            // Values outside 0–100 throw. Valid ones are padded to three digits, so 7 is sent as
            // SET,LEDDIM,007.
            if (brightness < 0 || brightness > 100) throw new ArgumentOutOfRangeException("brightness");
            return await SetCommand(string.Format("LEDDIM,{0:000}", brightness));
        }

        public async Task<bool> SetLedColor(Color color)
        {
            // Each channel is written as three digits, so (255, 0, 16) becomes
            // LEDFARBE,255,000,016.
            string R = color.R.ToString("000");
            string G = color.G.ToString("000");
            string B = color.B.ToString("000");
            return await SetCommand("LEDFARBE," + R + "," + G + "," + B);
        }


        private async Task SendCommand(string command)
        {
            var data = Encoding.ASCII.GetBytes(command);
            // Frame: one 0x01 byte, then the ASCII command with no terminator, so "GET,SN" becomes
            // 7 bytes.
            byte[] final_data = new byte[data.Length+1];
            final_data[0] = 0x01;
            Array.Copy(data, 0, final_data, 1, data.Length);
            await BleDevice.SendData(final_data);

        }

        private TaskCompletionSource<string> TCN_GetCommand;
        private async Task<string> GetCommand(string command)
        {
            await Lock.WaitAsync();
            try
            {
                var tcn = new TaskCompletionSource<string>();
                var cts = new CancellationTokenSource(CommandTimeout);
                cts.Token.Register(() => tcn.TrySetCanceled(), useSynchronizationContext: false);
                TCN_GetCommand = tcn;
                // Only the text before the first comma is matched against replies, so AKKU,ADC
                // waits for any ANT,AKKU reply.
                ActiveGetCommand = command.Split(new[] { ',' }, 2).First();
                await SendCommand("GET," + command);
                // Like set commands this gives up after CommandTimeout; a missing reply then throws
                // TaskCanceledException and the lock is released.
                return await TCN_GetCommand.Task;
            }
            finally
            {
                Lock.Release();
            }
        }

        private TaskCompletionSource<object> TCN_SetCommand;
        private async Task<bool> SetCommand(string command)
        {
            bool result = false;

            await Lock.WaitAsync();
            try
            {
                var tcn = new TaskCompletionSource<object>();
                var cts = new CancellationTokenSource(CommandTimeout);
                cts.Token.Register(() => tcn.TrySetCanceled(), useSynchronizationContext: false);
                TCN_SetCommand = tcn;

                await SendCommand("SET," + command);
                // Completed by any OK notification, since an OK carries nothing to match. A
                // timeout returns false instead of throwing.
                await TCN_SetCommand.Task;
                result = true;
            }
            catch (TaskCanceledException)
            {
                result = false;
            }
            finally
            {
                Lock.Release();
            }

            return result;
        }

        bool MeasuringSequenceActive;
        private TaskCompletionSource<double> TCN_SingeleMeasurement;
        private string ActiveGetCommand = "";
        private void ReceiveHandler(object sender, byte[] data)
        {
            string msg = Encoding.ASCII.GetString(data.Skip(1).ToArray());
            if (msg.StartsWith("OK"))
            {
                // TrySetResult does nothing on a source that is already completed or cancelled, so
                // an OK with no set pending has no effect.
                TCN_SetCommand?.TrySetResult(null);
            }
            else
            {
                string[] parts = msg.Split(',');
                // Anything that is not ANT with at least three fields is ignored.
                if(parts.Length < 3 || parts[0] != "ANT")
                {
                    // please come again 
                    return;
                }

                // An AKKU line counts as a battery update unless a GET,AKKU request is still
                // waiting. In that case it goes only to the requester, through the last branch.
                if(parts[1] == "AKKU" && !(ActiveGetCommand == "AKKU" && TCN_GetCommand != null && !TCN_GetCommand.Task.IsCompleted))
                {
                    int percentage = Convert.ToInt32(parts.Last());
                    BatteryPercentage = percentage;
                    OnBatteryPercentageChanged?.Invoke(this, percentage);
                }

                if(parts[1] == "MESS")
                {
                    if(parts[2].StartsWith("@"))
                    {
                        OnLaserError?.Invoke(this, parts[2]);
                        if (MeasuringSequenceActive == false)
                            TCN_SingeleMeasurement?.TrySetResult(double.NaN);
                    }
                    else
                    {
                        // The integer field is divided by 10000, so ANT,MESS,12345 gives 1.2345.
                        // Replies starting with @ instead go to OnLaserError and end a pending
                        // single measurement with NaN.
                        double result = Convert.ToInt32(parts[2]) / 10000.0;
                        if (MeasuringSequenceActive)
                        {
                            OnSequenceMeasurement?.Invoke(this, result);
                        }
                        else
                        {
                            TCN_SingeleMeasurement?.TrySetResult(result);
                        }
                    }
                }
                else if(parts[1] == ActiveGetCommand)
                {
                    // The payload is every field after the reply kind, joined again with commas.
                    TCN_GetCommand?.TrySetResult(String.Join(",", parts.Skip(2)));
                }
            }
        }

        public event EventHandler<string> OnLaserError;
    }
}
