using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using BrilaZa;
using obmeno.Geo.Machines;
using obmeno.Geo.Machines.Excavator;
using obmeno.Geo.Source.Simulator;
using obmeno.Geo.Source.Simulator.Joystick;
using Xunit;

namespace Tests.BrilaZa.Simulator
{
    /// <summary>
    /// The excavator simulator's parts that run without WPF: the slider set behind its window and
    /// the gamepad assignment it keeps in Joystick_Config.xml.
    /// </summary>
    public class SimulatorTests
    {
        [Fact] // the sliders follow the excavator's configuration and report every move
        public void Schieberegler_FolgenDerBaggerkonfiguration_UndMeldenJedeBewegung()
        {
            FieldInfo fiConfig = typeof(CL_UserConfig).Assembly.GetType("BrilaZa.CL_OBMENO_Pilot_Global")
                .GetField("m_clUserConfig", BindingFlags.Static | BindingFlags.NonPublic);
            object clAlt = fiConfig.GetValue(null);
            try
            {
                CL_UserConfig clConfig = new CL_UserConfig();
                clConfig.Bagger.Attributes.Schwenkausleger = true;
                clConfig.Bagger.Attributes.StickExtension = true;
                // The attachment chosen in the job setup brings its attributes.
                clConfig.Excavator_Attachment.Attributes = new CL_Excavator_Attachment_Attributes();
                clConfig.Excavator_Attachment.Attributes.AttachmentFeature = eAttachmentFeature.TiltRotate;
                fiConfig.SetValue(null, clConfig);

                CL_Simulator_Slider_Container clContainer = new CL_Simulator_Slider_Container();
                List<CL_Simulator_Slider> liGemeldet = new List<CL_Simulator_Slider>();
                clContainer.OnDataChange += (s, e) => liGemeldet.Add(e);
                clContainer.Init();

                // No adjustable boom configured: no Boom_2 slider; the swivel arm, stick extension
                // (Boom_3) and tilt-rotate sliders are there.
                Assert.Equal(new[]
                {
                    eInstallationLocation.Heading, eInstallationLocation.UpperCarriage_Crosswise,
                    eInstallationLocation.UpperCarriage_Lengthwise, eInstallationLocation.SwivelArm,
                    eInstallationLocation.Boom_1, eInstallationLocation.Boom_3, eInstallationLocation.Stick,
                    eInstallationLocation.QuickHitch, eInstallationLocation.TR_Tilt, eInstallationLocation.TR_Rotate
                }, clContainer.DataList.Select(x => x.InstallationLocation).ToArray());

                CL_Simulator_Slider clBoom = clContainer.DataList.Single(x => x.InstallationLocation == eInstallationLocation.Boom_1);
                clBoom.SensorValue = 42.5;
                Assert.Same(clBoom, Assert.Single(liGemeldet));
                Assert.Equal(42.5, liGemeldet[0].SensorValue);

                // A new Init replaces the sliders; the plain excavator gets no optional ones.
                clConfig = new CL_UserConfig();
                clConfig.Excavator_Attachment.Attributes = new CL_Excavator_Attachment_Attributes();
                fiConfig.SetValue(null, clConfig);
                clContainer.Init();
                Assert.Equal(6, clContainer.DataList.Count);
                Assert.DoesNotContain(clContainer.DataList, x => x.InstallationLocation == eInstallationLocation.SwivelArm);
            }
            finally
            {
                fiConfig.SetValue(null, clAlt);
            }
        }

        [Fact] // a gamepad is kept per side by its HID device path; one that is gone loads as null
        public void Gamepadzuordnung_UeberGeraetepfad_FehlendesGeraetLaedtAlsNull()
        {
            // The file lies at the program's fixed place (under Mono: below the working folder).
            string csDatei = CL_Joystick_Konfig.Joystick_Config_FilePath;
            string csOrdner = Path.GetDirectoryName(csDatei.Replace('\\', '/'));
            bool bOrdnerNeu = !Directory.Exists(csOrdner);
            Directory.CreateDirectory(csOrdner);
            try
            {
                CL_Joystick_Konfig clKonfig = new CL_Joystick_Konfig();
                clKonfig.Add_Joystick(eJoystickSide.Left, new GamepadInfo("Thrustmaster A", "/dev/hidraw-a", null));
                clKonfig.Add_Joystick(eJoystickSide.Right, new GamepadInfo("Thrustmaster B", "/dev/hidraw-b", null));
                // Assigning a side again replaces its entry.
                clKonfig.Add_Joystick(eJoystickSide.Right, new GamepadInfo("Thrustmaster C", "/dev/hidraw-c", null));
                using (FileStream fs = new FileStream(csDatei, FileMode.Create))
                    new XmlSerializer(typeof(CL_Joystick_Konfig)).Serialize(fs, clKonfig);

                CL_Joystick_Konfig clGeladen = new CL_Joystick_Konfig().Load();

                Assert.Equal("/dev/hidraw-a", clGeladen.Dic_JoysticksName[eJoystickSide.Left]);
                Assert.Equal("/dev/hidraw-c", clGeladen.Dic_JoysticksName[eJoystickSide.Right]);
                // No such HID device here: both sides load without a device, so the window hides
                // its joystick tab.
                Assert.Equal(2, clGeladen.Dic_Joysticks.Count);
                Assert.All(clGeladen.Dic_Joysticks.Values, Assert.Null);
                Assert.DoesNotContain(Gamepads.Local.GetAll(), x => x.Path == "/dev/hidraw-a");
            }
            finally
            {
                File.Delete(csDatei.Replace('\\', '/'));
                if (bOrdnerNeu)
                {
                    // Only the folders this test made, and only when empty.
                    for (string csO = csOrdner; !string.IsNullOrEmpty(csO) && Directory.Exists(csO) && !Directory.EnumerateFileSystemEntries(csO).Any(); csO = Path.GetDirectoryName(csO))
                        Directory.Delete(csO);
                }
            }
        }
    }
}
