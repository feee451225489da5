using System;
using aldenor.GEO;
using obmeno.Geo.Machines.Excavator.Sensors.Calibration;
using Xunit;

namespace Tests.BrilaZa.Kalibrierung
{
    /// <summary>
    /// Angle sensor calibration: the vertical and horizontal directions from the calibration
    /// points, and the upper carriage zero correction.
    /// </summary>
    public class KalibrierungTests
    {
        private static double Rad(double dGrad) { return dGrad * Math.PI / 180.0; }

        [Fact]
        public void EinPunktGegenUhrzeigersinn_NormierterWinkelIstArmwinkel()
        {
            // Arm 2 m, point 1 m high (30°) at a reading of 40°: the reading gives back 30°.
            Cl_AngleCalibrationContainer Sensor = new Cl_AngleCalibrationContainer();
            Sensor.Add(new Cl_AngleCalibration(40.0, 1.0, eAldenorUnitAngle.Degree));
            Sensor.Calculate(2.0);
            Assert.False(Sensor.Clockwise);
            Assert.Equal(30.0, Sensor.NormalizedAngleDegree(Rad(40.0), 0.0, eAldenorUnitAngle.Radian), 9);
        }

        [Fact]
        public void ZweiPunkteGegenUhrzeigersinn_HorizontaleIstVertikaleMinus90()
        {
            // Readings 10° above the arm angle (20° and 50°): vertical at 100°, horizontal at 10°.
            Cl_AngleCalibrationContainer Sensor = new Cl_AngleCalibrationContainer();
            Sensor.Add(new Cl_AngleCalibration(30.0, 2.0 * Math.Sin(Rad(20.0)), eAldenorUnitAngle.Degree));
            Sensor.Add(new Cl_AngleCalibration(60.0, 2.0 * Math.Sin(Rad(50.0)), eAldenorUnitAngle.Degree));
            Sensor.Calculate(2.0);
            Assert.False(Sensor.Clockwise);
            Assert.Equal(100.0, Sensor.VerticalCalibrationAngle(eAldenorUnitAngle.Degree), 9);
            Assert.Equal(10.0, Sensor.HorizontalCalibrationAngle(eAldenorUnitAngle.Degree), 9);
        }

        [Fact]
        public void Oberwagen_InRadiant_KorrekturUndUmbruchWieInGrad()
        {
            // Readings 2° and 356° (= -4°) give a correction of -1°; a reading of 359° is then 0.
            Cl_AngleCalibrationUpperCarriage Oberwagen = new Cl_AngleCalibrationUpperCarriage();
            Oberwagen.Add_Position0(Rad(2.0), eAldenorUnitAngle.Radian);
            Oberwagen.Add_Position180(Rad(356.0), eAldenorUnitAngle.Radian);
            Oberwagen.Calculate();
            Assert.Equal(-1.0, Oberwagen.CorrectionDegree, 9);
            Assert.Equal(0.0, Oberwagen.NormalizedAngle(Rad(359.0), eAldenorUnitAngle.Radian), 9);
        }
    }
}
