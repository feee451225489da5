using System;
using System.Collections.Generic;
using System.IO;
using aldenor.GEO;
using BrilaZa;
using FromObmenoNAVIOld;
using obmeno.Geo.Machines;
using obmeno.Geo.Machines.Excavator;
using obmeno.Geo.Machines.Excavator.Attachment.Dimension;
using obmeno.Geo.Machines.Excavator.Sensors.Calibration;
using obmeno.Util;
using Tests.MidaRex;
using Xunit;

namespace Tests.BrilaZa.Editoren
{
    /// <summary>
    /// The machine editors (rover, pole, excavator with dimensions and quick hitch, attachment) are
    /// WPF pages; what they write and read is the machine classes through Cl_XmlSerDeser, as tested
    /// here. Old excavator files are converted on loading (FromObmenoNAVIOld).
    /// </summary>
    public class EditorDateienTests : IDisposable
    {
        private readonly string m_csOrdner = Path.Combine(Path.GetTempPath(), "editoren025_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(m_csOrdner))
                Directory.Delete(m_csOrdner, true);
        }

        [Fact]
        public void Rover_VerbindungTypUndLaserX_GespeichertUndGelesen()
        {
            // As Rover_ändern fills the rover and Write_Rover_XML writes <rover folder>\Rover.xml.
            CL_Rover Rover = new CL_Rover();
            Rover.Name = "R1";
            Rover.RoverType = eRoverTyp_APC.MiraQLX_S2;
            Rover.APC = CL_Rover.Dic_APC[eRoverTyp_APC.MiraQLX_S2];
            Rover.Connection = new Cl_Connection(Cl_Connection.ConnectionMode.ConnTcp, "127.0.0.1", 2011, true);
            Rover.LaserX.Name = "LaserX 42";
            Rover.LaserX.MACAddress_ulong = 0x00A1B2C3D4E5;
            string csDatei = Path.Combine(m_csOrdner, "R1", "Rover.xml");
            Assert.True(Cl_XmlSerDeser<CL_Rover>.SerializeXmlFile(csDatei, Rover));

            // The start page reads the chosen rover back the same way.
            CL_Rover Gelesen = Cl_XmlSerDeser<CL_Rover>.DeserializeXMLFile(csDatei);
            Assert.Equal("R1", Gelesen.Name);
            Assert.Equal(eRoverTyp_APC.MiraQLX_S2, Gelesen.RoverType);
            Assert.Equal(0.0588, Gelesen.APC);
            Assert.Equal(Cl_Connection.ConnectionMode.ConnTcp, Gelesen.Connection.ConnectionData.connMode);
            Assert.Equal("127.0.0.1", Gelesen.Connection.ConnectionData.ipAddress);
            Assert.Equal(2011, Gelesen.Connection.ConnectionData.ipPort);
            Assert.True(Gelesen.Connection.ConnectionData.corrDataService);
            Assert.Equal(Cl_Connection.e_ConnectionSelectionType.User, Gelesen.Connection.ConnectionData.ConnectionSelectionType);
            // The pairing is stored as the MAC text and rebuilt into the scan entry on the detail page.
            Assert.Equal("LaserX 42", Gelesen.LaserX.Name);
            Assert.Equal(0x00A1B2C3D4E5UL, Gelesen.LaserX.MACAddress_ulong);
            Assert.Equal("00:A1:B2:C3:D4:E5", Gelesen.LaserX.MACAddress_string);
        }

        [Fact]
        public void Rover_NeuNachGeaenderterVerbindung_VerbindungWiederLeer()
        {
            // The start page clears m_clTmpRover for a new rover; a port typed in after that must not stay for the next one.
            CL_Rover Rover = new CL_Rover();
            Rover.Clear();
            Rover.Connection.ConnectionData.ipPort = 2011;
            Rover.Clear();
            Assert.Equal(0, Rover.Connection.ConnectionData.ipPort);
        }

        [Fact]
        public void Verbindung_KopieGeaendert_UrsprungBleibt()
        {
            // As CL_Connections.ConvertToNew clones an old connection and marks the copy as chosen by the user.
            Cl_Connection Alt = new Cl_Connection(Cl_Connection.ConnectionMode.ConnTcp, "127.0.0.1", 5017, true);
            Alt.ConnectionData.ConnectionSelectionType = Cl_Connection.e_ConnectionSelectionType.Default;
            Alt.Clone().ConnectionData.ConnectionSelectionType = Cl_Connection.e_ConnectionSelectionType.User;
            Assert.Equal(Cl_Connection.e_ConnectionSelectionType.Default, Alt.ConnectionData.ConnectionSelectionType);
        }

        [Fact]
        public void Baggersensoren_ZweiteMessungMitOffset_RohwinkelUebernommen()
        {
            // One sensor per location: the first reading seeds its raw angle, the next one updates it.
            object Sensoren = Activator.CreateInstance(typeof(Cl_Connection).Assembly.GetType("BrilaZa.Source.Machines.CL_Excavator_Sensors"));
            foreach (double dWinkel in new[] { 30.0, 40.0 })
                Sensoren.GetType().GetMethod("UpdateOrAddSensor").Invoke(Sensoren, new object[] { new obmeno.Sensors.CL_Sensor() { Location = obmeno.Sensors.eSensorLocation.Boom_1, RealAngle = dWinkel, Offset = 2.0 } });
            IEnumerable<obmeno.Sensors.CL_Sensor> Items = (IEnumerable<obmeno.Sensors.CL_Sensor>)Sensoren.GetType().GetProperty("obj_Items").GetValue(Sensoren);
            Assert.Equal(40.0, Assert.Single(Items).RealAngle);
        }

        [Fact]
        public void Stab_NameUndHoehe_GespeichertUndGelesen()
        {
            // Write_Stab_XML writes the pole as <Stab folder>\<name>.xml; the list and Read_Stab_XML read it.
            CL_Stab Stab = new CL_Stab("Stab 2m");
            Stab.Hoehe = 2.015;
            string csDatei = Path.Combine(m_csOrdner, "Stab", "Stab 2m.xml");
            Stab.Path = csDatei;
            Assert.True(Cl_XmlSerDeser<CL_Stab>.SerializeXmlFile(csDatei, Stab));

            CL_Stab Gelesen = Cl_XmlSerDeser<CL_Stab>.DeserializeXMLFile(csDatei);
            Assert.Equal("Stab 2m", Gelesen.Name);
            Assert.Equal(2.015, Gelesen.Hoehe);
            Assert.Equal(csDatei, Gelesen.Path);
        }

        [Fact]
        public void Bagger_AbmessungenSchnellwechslerVerbindungenUndSensoren_GespeichertUndGelesen()
        {
            // As the excavator page and the dimensions page fill m_clTmpBagger before Write_Bagger_XML.
            CL_Excavator Bagger = new CL_Excavator();
            Bagger.Name = "E1";
            Bagger.Attributes.Typ = MaschinenTyp.KettenbaggerSimulator;
            Bagger.Attributes.Schnellwechsler = true;
            Bagger.Attributes.SchnellwechslerHersteller = "OilQuick";
            Bagger.Attributes.SchnellwechslerModell = "OQ70 (15-28t)";
            Bagger.Connections.ReceiverConnection = new Cl_Connection(Cl_Connection.ConnectionMode.ConnSerial, "COM4", 38400, false);
            Bagger.Connections.SensorConnection = new Cl_Connection(Cl_Connection.ConnectionMode.ConnTcp, "127.0.0.1", 5019, false);
            Bagger.Dimensions.UnderCarriage.Width = 2.55;
            Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Boom] = 5.2;
            Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Stick] = 2.6;
            Bagger.Dimensions.QuickHitch.Dimension_B = 0.42;
            Bagger.Dimensions.Pos_GNSS.Z = 3.1;
            Bagger.Dimensions.Pos_BoomBolt.X = 0.35;
            CL_ExcavatorSensor Sensor = new CL_ExcavatorSensor() { InstallationLocation = eInstallationLocation.Stick };
            Sensor.Calibrations.Add(new Cl_AngleCalibration(32.0, 1.0, eAldenorUnitAngle.Degree));
            Bagger.Sensors.AddSensor(Sensor);
            string csDatei = Path.Combine(m_csOrdner, "E1", "E1.xml");
            Assert.True(Cl_XmlSerDeser<CL_Excavator>.SerializeXmlFile(csDatei, Bagger));

            CL_Excavator Gelesen = Cl_XmlSerDeser<CL_Excavator>.DeserializeXMLFile(csDatei);
            Assert.True(Gelesen.IsSimulator);
            Assert.Equal("OQ70 (15-28t)", Gelesen.Attributes.SchnellwechslerModell);
            Assert.Equal("OilQuick", Gelesen.Attributes.SchnellwechslerHersteller);
            Assert.Equal("COM4", Gelesen.Connections.ReceiverConnection.ConnectionData.comPort);
            Assert.Equal(38400, Gelesen.Connections.ReceiverConnection.ConnectionData.baudrate);
            Assert.Equal(5019, Gelesen.Connections.SensorConnection.ConnectionData.ipPort);
            Assert.Equal(2.55, Gelesen.Dimensions.UnderCarriage.Width);
            Assert.Equal(new Dictionary<eSegmentTyp, double> { { eSegmentTyp.Boom, 5.2 }, { eSegmentTyp.Stick, 2.6 } }, Gelesen.Dimensions.Boom.BoomSegments);
            Assert.Equal(0.42, Gelesen.Dimensions.QuickHitch.Dimension_B);
            Assert.Equal(3.1, Gelesen.Dimensions.Pos_GNSS.Z);
            Assert.Equal(0.35, Gelesen.Dimensions.Pos_BoomBolt.X);
            Assert.Equal(32.0, Gelesen.Sensors.GetSensor(eInstallationLocation.Stick).Calibrations.Items[0].AngleDegree, 9);
        }

        [Fact]
        public void Anbau_TiltRotatorMitSensoren_GespeichertUndGelesen()
        {
            // The attachment page switches the dimensions to the tiltrotator kind and adds the TR
            // sensors; the base type has to bring the subtypes back.
            CL_Excavator_Attachment Anbau = new CL_Excavator_Attachment(new CL_Excavator() { Name = "E1" });
            Anbau.Name = "TR1";
            Anbau.Attributes.AttachmentType = obmeno.Geo.Machines.Excavator.eAnbauTyp.TiltRotator;
            Anbau.Attributes.AttachmentFeature = eAttachmentFeature.TiltRotate;
            Anbau.Attributes.TR_Type = "R6";
            Anbau.Dimensions = new CL_Excavator_Attachment_Dimensions_TR_Bucket() { Width = 1.4, Length_GI = 0.3, Length_GJ = 1.1 };
            Anbau.Sensors.AddSensor(new CL_ExcavatorSensor() { InstallationLocation = eInstallationLocation.TR_Tilt, Orientation = eOrientation.PositionCheck });
            Anbau.Sensors.AddSensor(new CL_ExcavatorSensor() { InstallationLocation = eInstallationLocation.TR_Rotate, Orientation = eOrientation.unknown });
            string csDatei = Path.Combine(m_csOrdner, "TR1", "TR1.xml");
            Assert.True(Cl_XmlSerDeser<CL_Excavator_Attachment>.SerializeXmlFile(csDatei, Anbau));

            CL_Excavator_Attachment Gelesen = Cl_XmlSerDeser<CL_Excavator_Attachment>.DeserializeXMLFile(csDatei);
            Assert.Equal(eAttachmentFeature.TiltRotate, Gelesen.Attributes.AttachmentFeature);
            Assert.Equal("R6", Gelesen.Attributes.TR_Type);
            CL_Excavator_Attachment_Dimensions_TR_Bucket Masse = Assert.IsType<CL_Excavator_Attachment_Dimensions_TR_Bucket>(Gelesen.Dimensions);
            Assert.Equal(1.4, Masse.Width);
            Assert.Equal(1.1, Masse.Length_GJ);
            Assert.Equal(eOrientation.PositionCheck, Gelesen.Sensors.GetSensor(eInstallationLocation.TR_Tilt).Orientation);
            Assert.Equal(eOrientation.unknown, Gelesen.Sensors.GetSensor(eInstallationLocation.TR_Rotate).Orientation);
        }

        /// <summary>
        /// An excavator and bucket of the old program keep one file per part in their folder under
        /// C:\obmeno-pilot-data\current\Maschine\Bagger. Opening them converts each part, moves the
        /// old file to Archiv and writes the combined file that the next opening reads.
        /// </summary>
        [Fact]
        public void AltesFormat_BaggerUndLoeffel_BeimOeffnenUmgewandeltUndWiederGelesen()
        {
            if (!MonoPfade.ImKind)
            {
                MonoPfade.ImKindAusfuehren(typeof(EditorDateienTests).FullName + "." + nameof(AltesFormat_BaggerUndLoeffel_BeimOeffnenUmgewandeltUndWiederGelesen), Ordner => { });
                return;
            }
            MonoPfade.Ordner("C:\\obmeno-pilot-data\\current\\Maschine\\Bagger");
            string csBagger = "C:/obmeno-pilot-data/current/Maschine/Bagger/E1/";
            string csLoeffel = csBagger + "Löffel/L1/";

            Cl_XmlSerDeser<CL_MachineAttributes>.SerializeXmlFile(csBagger + "attributes.xml",
                new CL_MachineAttributes() { Name = "E1", Typ = CL_MachineAttributes.MaschinenTyp.BaggerSimulator, Stielverlaengerung = true });
            Cl_XmlSerDeser<CL_Connections>.SerializeXmlFile(csBagger + "connections.xml", new CL_Connections()
            {
                ReceiverConnection = new Cl_Connection(Cl_Connection.ConnectionMode.ConnTcp, "127.0.0.1", 5017, true),
                SensorConnection = new Cl_Connection(Cl_Connection.ConnectionMode.ConnTcp, "127.0.0.1", 5019, false)
            });
            CL_MachineDimensions AlteMasse = new CL_MachineDimensions() { Breite = 2.5, WinkelAntennenAuslegerachse = 1.5 };
            AlteMasse.DimAusleger.Length = 5.2;
            AlteMasse.DimStielverlaengerung.Length = 0.8;
            AlteMasse.DimStiel.Length = 2.6;
            AlteMasse.DimStiel.Length_DF = 0.45;
            AlteMasse.BolzenAbstaendeSchnellwechsler = new Point3D(0.1, 0.2, 0.3);
            AlteMasse.AntennenReceiverPunkt = new Point3D(0.5, -1.2, 3.1);
            Cl_XmlSerDeser<CL_MachineDimensions>.SerializeXmlFile(csBagger + "dimensions.xml", AlteMasse);
            // Boom sensor calibrated at 32° where the arm of 2 m stands 1 m high (30°): offset 2°.
            CL_Sensor_Modbus Auslegersensor = new CL_Sensor_Modbus(eSensor.Auslegersensor) { OrientationClockwise = false, CalibrationContainer = new Cl_AngleCalibrationContainer() { Length = 2.0 } };
            Auslegersensor.CalibrationContainer.Add(new Cl_AngleCalibration(32.0, 1.0, eAldenorUnitAngle.Degree));
            CL_Sensors AlteSensoren = new CL_Sensors() { Sensoren = new Cl_All_Sensoren() };
            AlteSensoren.Sensoren.Sensoren_Modbus.Sensoren.Add(Auslegersensor);
            Cl_XmlSerDeser<CL_Sensors>.SerializeXmlFile(csBagger + "sensors.xml", AlteSensoren);

            Cl_XmlSerDeser<CL_LoeffelAttributes>.SerializeXmlFile(csLoeffel + "attributes.xml",
                new CL_LoeffelAttributes() { Name = "L1", Typ = FromObmenoNAVIOld.eAnbauTyp.Tieflöffel, Merkmal = eLöffelMerkmal.schwenken });
            Cl_XmlSerDeser<CL_LoeffelDimensions>.SerializeXmlFile(csLoeffel + "dimensions.xml",
                new CL_LoeffelDimensions() { Dimensions = new Cl_BucketDimensions() { Width = 1.2, Length_GI = 0.4, Length_GJ = 0.9 }, OffsetTiltAxis = 0.15 });
            Cl_XmlSerDeser<CL_LoeffelSensors>.SerializeXmlFile(csLoeffel + "sensors.xml", new CL_LoeffelSensors()
            {
                SchwenkSensor = new CL_Sensor_Modbus(eSensor.Schwenkloeffelsensor) { CalibrationContainer = new Cl_AngleCalibrationContainer(true) }
            });

            // Opening the excavator (BrilaZa_Config_Bagger.ReadBagger) and then its bucket.
            CL_Excavator Bagger = new CL_Excavator("E1").Load_Excavator();
            CL_Excavator_Attachment Loeffel = new CL_Excavator_Attachment() { Name = "L1" }.Load_Attachment(Bagger);
            foreach (string csTeil in new[] { "attributes.xml", "connections.xml", "dimensions.xml", "sensors.xml" })
                Assert.True(File.Exists(csBagger + "Archiv/" + csTeil), csTeil);
            Assert.True(File.Exists(csLoeffel + "Archiv/dimensions.xml"));

            // The second opening takes the combined files.
            foreach (CL_Excavator Geoeffnet in new[] { Bagger, new CL_Excavator("E1").Load_Excavator() })
            {
                Assert.Equal(MaschinenTyp.KettenbaggerSimulator, Geoeffnet.Attributes.Typ);
                Assert.True(Geoeffnet.Attributes.StickExtension);
                Assert.Equal(5017, Geoeffnet.Connections.ReceiverConnection.ConnectionData.ipPort);
                Assert.True(Geoeffnet.Connections.ReceiverConnection.ConnectionData.corrDataService);
                Assert.Equal(Cl_Connection.e_ConnectionSelectionType.User, Geoeffnet.Connections.SensorConnection.ConnectionData.ConnectionSelectionType);
                Assert.Equal(new Dictionary<eSegmentTyp, double> { { eSegmentTyp.Boom, 5.2 }, { eSegmentTyp.BoomExtention, 0.8 }, { eSegmentTyp.Stick, 2.6 } }, Geoeffnet.Dimensions.Boom.BoomSegments);
                Assert.Equal(new[] { 0.45, 0.1, 0.2, 0.3 }, new[] { Geoeffnet.Dimensions.QuickHitch.Dimension_A, Geoeffnet.Dimensions.QuickHitch.Dimension_B, Geoeffnet.Dimensions.QuickHitch.Dimension_C, Geoeffnet.Dimensions.QuickHitch.Dimension_D });
                Assert.Equal(2.5, Geoeffnet.Dimensions.UpperCarriage.Width);
                Assert.Equal(3.1, Geoeffnet.Dimensions.Pos_GNSS.Z);
                Assert.Equal(1.5, Geoeffnet.Dimensions.Offset_Boom_GNSS);
                CL_ExcavatorSensor Sensor = Geoeffnet.Sensors.GetSensor(eInstallationLocation.Boom_1);
                Assert.Equal(eOrientation.Counterclockwise, Sensor.Orientation);
                Assert.Equal(2.0, Sensor.SensorOffset_Degree, 6);
            }
            foreach (CL_Excavator_Attachment Geoeffnet in new[] { Loeffel, new CL_Excavator_Attachment() { Name = "L1" }.Load_Attachment(Bagger) })
            {
                Assert.Equal(obmeno.Geo.Machines.Excavator.eAnbauTyp.Tieflöffel, Geoeffnet.Attributes.AttachmentType);
                Assert.Equal(eAttachmentFeature.Tilt, Geoeffnet.Attributes.AttachmentFeature);
                CL_Excavator_Attachment_Dimensions_Bucket Masse = Assert.IsType<CL_Excavator_Attachment_Dimensions_Bucket>(Geoeffnet.Dimensions);
                Assert.Equal(new[] { 1.2, 0.4, 0.9, 0.15 }, new[] { Masse.Width, Masse.Length_GI, Masse.Length_GJ, Masse.Offset_TiltAxis });
                Assert.Equal(eOrientation.Clockwise, Geoeffnet.Sensors.GetSensor(eInstallationLocation.TiltBucket).Orientation);
            }
        }
    }
}
