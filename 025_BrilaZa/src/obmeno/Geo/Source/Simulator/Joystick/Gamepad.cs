/*
 * Reads a HID game controller on a background thread and turns its input values into normalized
 * axis values, a raw switch value and sixteen button states with events. The constructor opens the
 * device stream, builds one input parser per device item from the report descriptor and starts an
 * input receiver. The thread drains received reports, runs every parser over each one and hands
 * every changed value to HasChanged, which maps it by its first usage to a property. Because the
 * thread holds the instance only weakly, the finalizer can run once callers drop it; it cancels
 * the thread and disposes the stream.
 */
using System;
using HidSharp;
using HidSharp.Reports;
using HidSharp.Reports.Input;
using System.Threading;
using System.Linq;

namespace obmeno.Geo.Source.Simulator.Joystick
{
    public class Gamepad
    {
        /// <summary>
        /// Opened in the constructor and disposed only in the finalizer; the input receiver reads
        /// from it.
        /// </summary>
        private HidStream         deviceStream;
        /// <summary>
        /// Signals the reader thread to stop, and only the finalizer cancels it.
        /// </summary>
        private CancellationTokenSource cancellationToken;
        public HidDevice          Device { get; private set; }

        public Gamepad(HidDevice device)
        {
            Device            = device;
            deviceStream      = device.Open();
            // With no read timeout, reads on the stream wait until the device sends a report.
            deviceStream.ReadTimeout = Timeout.Infinite;

            var reportDescriptor = device.GetReportDescriptor();
            var inputParsers     = reportDescriptor.DeviceItems.ToDictionary(
                i => i,
                i => i.CreateDeviceItemInputParser());

            // The receiver reads the stream itself; the thread below only pulls reports the
            // receiver has already collected.
            var inputReceiver = reportDescriptor.CreateHidDeviceInputReceiver();
            inputReceiver.Start(deviceStream);
            this.cancellationToken = new CancellationTokenSource();
            var token    = this.cancellationToken;
            // The closure captures the token, receiver, parsers and this weak reference instead of
            // this. As a result the running thread does not keep the Gamepad reachable, and the
            // finalizer can still run.
            var weakSelf = new WeakReference<Gamepad>(this);

            new Thread(() =>
            {
                while (!token.IsCancellationRequested)
                {
                    // A new buffer sized for the largest input report is allocated on each outer
                    // pass.
                    var buffer = new byte[device.GetMaxInputReportLength()];
                    // Drains every report received so far before sleeping; TryRead returns false
                    // once none is pending.
                    while (inputReceiver.TryRead(buffer, 0, out Report report))
                    {
                        foreach (var inputParser in inputParsers.Values)
                        {
                            // Only parsers that accept this report go on to look for changed
                            // values.
                            if (inputParser.TryParseReport(buffer, 0, report))
                            {
                                // Only values that differ from this parser's previous report are
                                // visited, so HasChanged sees changes rather than every sample.
                                while (inputParser.HasChanged)
                                {
                                    int changedIndex = inputParser.GetNextChangedIndex();
                                    var data = inputParser.GetValue(changedIndex);
                                    // After the Gamepad has been collected the value is dropped,
                                    // and the loop ends at the next token check once the finalizer
                                    // has cancelled.
                                    if (weakSelf.TryGetTarget(out Gamepad self))
                                        self.HasChanged(data);
                                }
                            }
                        }
                    }
                    // The token is checked only between drains, so after cancelling the thread
                    // ends within one pass. The 10 ms pause also bounds how quickly new input
                    // reaches the properties.
                    Thread.Sleep(10);
                }
            }) { IsBackground = true }.Start();
        }

        ~Gamepad()
        {
            // Runs on the finalizer thread once no strong reference remains. Cancelling first lets
            // the reader thread stop at its next check before the stream goes away.
            cancellationToken.Cancel();
            deviceStream.Dispose();
        }

        /// <summary>
        /// Runs on the reader thread, so the property setters and every ButtonNClicked handler run
        /// there too, not on the thread that created the Gamepad.
        /// </summary>
        private void HasChanged(DataValue data)
        {
            int value = data.GetLogicalValue();
            // The switch keys on the first usage only, and First throws if the value has none.
            // Unlisted usages, like the 0x10037 and 0x10038 cases, leave every property unchanged.
            uint concatedUsageValues = data.Usages.First();
            switch (concatedUsageValues)
            {
                case 0x10030:
                    // The formula centres on 8191.5, so 0 gives (0 - 8191.5) / 8191.5 = -1, 16383
                    // gives +1, and 8191 gives about -0.00006 because the centre lies between two
                    // integers. Nothing clamps, so a logical value outside 0..16383 goes beyond
                    // ±1.
                    AxleX = (value - 8191.5) / 8191.5;
                    break;
                case 0x10031:
                    AxleY = (value - 8191.5) / 8191.5;
                    break;
                case 0x10032:
                    AxleZ = (value - 8191.5) / 8191.5;
                    break;
                case 0x10033:
                    RotateX = (value - 8191.5) / 8191.5;
                    break;
                case 0x10034:
                    RotateY = (value - 8191.5) / 8191.5;
                    break;
                case 0x10035:
                    RotateZ = (value - 8191.5) / 8191.5;
                    break;
                case 0x10036:
                    // Same scheme centred on 127.5: 0 gives -1, 255 gives +1, and 128 gives about
                    // 0.0039.
                    Slider = (value - 127.5) / 127.5;
                    break;
                case 0x10039:
                    // Stored as the raw logical value, without normalization.
                    Switch = value;
                    break;
                case 0x90001:
                    // Any logical value of 1 or more counts as pressed, and 0 or a negative value
                    // counts as released.
                    Button0 = (value > 0.5);
                    break;
                case 0x90002:
                    Button1 = (value > 0.5);
                    break;
                case 0x90003:
                    Button2 = (value > 0.5);
                    break;
                case 0x90004:
                    Button3 = (value > 0.5);
                    break;
                case 0x90005:
                    Button4 = (value > 0.5);
                    break;
                case 0x90006:
                    Button5 = (value > 0.5);
                    break;
                case 0x90007:
                    Button6 = (value > 0.5);
                    break;
                case 0x90008:
                    Button7 = (value > 0.5);
                    break;
                case 0x90009:
                    Button8 = (value > 0.5);
                    break;
                case 0x9000a:
                    Button9 = (value > 0.5);
                    break;
                case 0x9000b:
                    Button10 = (value > 0.5);
                    break;
                case 0x9000c:
                    Button11 = (value > 0.5);
                    break;
                case 0x9000d:
                    Button12 = (value > 0.5);
                    break;
                case 0x9000e:
                    Button13 = (value > 0.5);
                    break;
                case 0x9000f:
                    Button14 = (value > 0.5);
                    break;
                case 0x90010:
                    Button15 = (value > 0.5);
                    break;
                case 0x10037:
                    break;

                case 0x10038:
                    break;
            }


        }
        
        public double GetAxleValue(GamepadAxles axle)
        {
            // Only the seven normalized axes are served here; any other value returns NaN rather
            // than throwing.
            switch (axle)
            {
                case GamepadAxles.AxleX:
                    return AxleX;
                case GamepadAxles.AxleY:
                    return AxleY;
                case GamepadAxles.AxleZ:
                    return AxleZ;
                case GamepadAxles.RotateX:
                    return RotateX;
                case GamepadAxles.RotateY:
                    return RotateY;
                case GamepadAxles.RotateZ:
                    return RotateZ;
                case GamepadAxles.Slider:
                    return Slider;
                default:
                    return double.NaN;
            }
        }

        /// <summary>
        /// Written only by HasChanged and 0 until the first change for that usage arrives, which
        /// under the normalization above reads as centre.
        /// </summary>
        public double AxleX { get; private set; }
        public double AxleY { get; private set; }
        public double AxleZ { get; private set; }
        public double RotateX { get; private set; }
        public double RotateY { get; private set; }
        public double RotateZ { get; private set; }
        public double Slider { get; private set; } 

        public double Switch { get; private set; }

        bool button0 = false;
        /// <summary>
        /// Raised on every write of the button value, with true on press and false on release. The
        /// setter does not compare with the old value, so writing the same value again raises it
        /// again.
        /// </summary>
        public event EventHandler<bool> Button0Clicked;
        public bool Button0
        {
            get
            {
                return button0;
            }

            private set
            {
                button0 = value;
                Button0Clicked?.Invoke(this, value);
            }
        }
        
        bool button1 = false;
        /// <summary>
        /// Same pattern as Button0: each button has its own backing flag and event, raised from the
        /// reader thread.
        /// </summary>
        public event EventHandler<bool> Button1Clicked;
        public bool Button1
        {
            get
            {
                return button1;
            }

            private set
            {
                button1 = value;
                Button1Clicked?.Invoke(this, value);
            }
        }

        bool button2 = false;
        public event EventHandler<bool> Button2Clicked;
        public bool Button2
        {
            get
            {
                return button2;
            }

            private set
            {
                button2 = value;
                Button2Clicked?.Invoke(this, value);
            }
        }

        bool button3 = false;
        public event EventHandler<bool> Button3Clicked;
        public bool Button3
        {
            get
            {
                return button3;
            }

            private set
            {
                button3 = value;
                Button3Clicked?.Invoke(this, value);
            }
        }

        bool button4 = false;
        public event EventHandler<bool> Button4Clicked;
        public bool Button4
        {
            get
            {
                return button4;
            }

            private set
            {
                button4 = value;
                Button4Clicked?.Invoke(this, value);
            }
        }

        bool button5 = false;
        public event EventHandler<bool> Button5Clicked;
        public bool Button5
        {
            get
            {
                return button5;
            }

            private set
            {
                button5 = value;
                Button5Clicked?.Invoke(this, value);
            }
        }

        bool button6 = false;
        public event EventHandler<bool> Button6Clicked;
        public bool Button6
        {
            get
            {
                return button6;
            }

            private set
            {
                button6 = value;
                Button6Clicked?.Invoke(this, value);
            }
        }

        bool button7 = false;
        public event EventHandler<bool> Button7Clicked;
        public bool Button7
        {
            get
            {
                return button7;
            }

            private set
            {
                button7 = value;
                Button7Clicked?.Invoke(this, value);
            }
        }


        bool button8 = false;
        public event EventHandler<bool> Button8Clicked;
        public bool Button8
        {
            get
            {
                return button8;
            }

            private set
            {
                button8 = value;
                Button8Clicked?.Invoke(this, value);
            }
        }

        bool button9 = false;
        public event EventHandler<bool> Button9Clicked;
        public bool Button9
        {
            get
            {
                return button9;
            }

            private set
            {
                button9 = value;
                Button9Clicked?.Invoke(this, value);
            }
        }
        
        bool button10 = false;
        public event EventHandler<bool> Button10Clicked;
        public bool Button10
        {
            get
            {
                return button10;
            }

            private set
            {
                button10 = value;
                Button10Clicked?.Invoke(this, value);
            }
        }

        bool button11 = false;
        public event EventHandler<bool> Button11Clicked;
        public bool Button11
        {
            get
            {
                return button11;
            }

            private set
            {
                button11 = value;
                Button11Clicked?.Invoke(this, value);
            }
        }
        
        bool button12 = false;
        public event EventHandler<bool> Button12Clicked;
        public bool Button12
        {
            get
            {
                return button12;
            }

            private set
            {
                button12 = value;
                Button12Clicked?.Invoke(this, value);
            }
        }

        bool button13 = false;
        public event EventHandler<bool> Button13Clicked;
        public bool Button13
        {
            get
            {
                return button13;
            }

            private set
            {
                button13 = value;
                Button13Clicked?.Invoke(this, value);
            }
        }
        
        bool button14 = false;
        public event EventHandler<bool> Button14Clicked;
        public bool Button14
        {
            get
            {
                return button14;
            }

            private set
            {
                button14 = value;
                Button14Clicked?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Last of the sixteen button slots; HasChanged maps usage 0x90010 here.
        /// </summary>
        bool button15 = false;
        public event EventHandler<bool> Button15Clicked;
        public bool Button15
        {
            get
            {
                return button15;
            }

            private set
            {
                button15 = value;
                Button15Clicked?.Invoke(this, value);
            }
        }


    }

    
}
