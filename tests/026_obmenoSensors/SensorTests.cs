using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using obmeno.Sensors;
using Xunit;

namespace Tests.Sensors
{
    public class SensorTests
    {
        [Fact]
        public void Frames_of_each_maker_give_angles_and_a_silent_sensor_times_out()
        {
            CL_Sensor_Parser parser = new CL_Sensor_Parser(null);
            List<object> senders = new List<object>();
            parser.SensorChanged += (s, e) => { lock (senders) senders.Add(s); };

            // Vemcon address 0x84 (upper carriage lengthwise), Contelec address 1 (swivel arm),
            // tilt-rotator address 01 (rotate); the first frame arrives in two pieces
            string frames = "e0CFFE5840341200000000000000\rt1818FF7F0000\re00000901" + "0E803\r";
            byte[] bytes = Encoding.ASCII.GetBytes(frames);
            parser.Connection_OnReceiving(null, bytes.Take(12).ToArray());
            parser.Connection_OnReceiving(null, bytes.Skip(12).ToArray());

            Assert.Equal(46.60, parser.GetValueOrZero(eSensorLocation.felis2), 6);
            Assert.Equal(179.99, parser.GetValueOrZero(eSensorLocation.felis3), 6);
            Assert.Equal(10.00, parser.GetValueOrZero(eSensorLocation.TR_Rotate), 6);
            Assert.Equal(0, parser.GetValueOrZero(eSensorLocation.felis1));
            Assert.Equal(132, parser.Dic_Sensors[eSensorLocation.UpperCarriage_Lengthwise].Adresse);

            // the sensors fall silent: after 3 send cycles of 50 ms each turns NaN and reports it
            for (int i = 0; i < 200; i++, Thread.Sleep(10))
                lock (senders) if (senders.OfType<eSensorLocation>().Distinct().Count() == 3) break;
            Assert.True(double.IsNaN(parser.GetValueOrZero(eSensorLocation.felis2)));
            Assert.True(double.IsNaN(parser.GetValueOrZero(eSensorLocation.felis3)));
            Assert.True(double.IsNaN(parser.GetValueOrZero(eSensorLocation.TR_Rotate)));
            lock (senders)
            {
                Assert.Contains(eSensorLocation.UpperCarriage_Lengthwise, senders);
                Assert.Contains(eSensorLocation.SwivelArm, senders);
                Assert.Contains(eSensorLocation.TR_Rotate, senders);
            }

            // a new frame brings the sensor back
            parser.Connection_OnReceiving(null, Encoding.ASCII.GetBytes("t1818FF7F0000\r"));
            Assert.Equal(179.99, parser.GetValueOrZero(eSensorLocation.SwivelArm), 6);
            Assert.False(parser.Dic_Sensors[eSensorLocation.SwivelArm].TimeoutIsAktiv);
        }
    }
}
