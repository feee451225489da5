/*
 * Keeps which gamepad is assigned to each joystick side and saves that assignment as XML at a
 * fixed path. Only the device paths in Dic_JoysticksName are written. Load reads them back and
 * rebuilds Dic_Joysticks by looking up each path among the local gamepads, so the two dictionaries
 * hold the same sides.
 */
using System.Xml.Serialization;
using obmeno.Util;
using obmeno.Geo.Source.Simulator.Joystick;

namespace obmeno.Geo.Source.Simulator
{
    public class CL_Joystick_Konfig
    {
        public static readonly string Joystick_Config_FilePath = @"C:\obmeno-pilot-data\OBMENO-Geo\Joystick_Config.xml";

        public SerializableDictionary<eJoystickSide, string> Dic_JoysticksName { get; set; }
        [XmlIgnore()]
        public SerializableDictionary<eJoystickSide, GamepadInfo> Dic_Joysticks { get; set; }

        public CL_Joystick_Konfig()
        {
            Dic_JoysticksName = new SerializableDictionary<eJoystickSide, string>();
            Dic_Joysticks = new SerializableDictionary<eJoystickSide, GamepadInfo>();
        }

        /// <summary>
        /// Removes any earlier entry for the side from both dictionaries first, so a side never
        /// holds two devices and the saved path matches the live device.
        /// </summary>
        public void Add_Joystick(eJoystickSide _side, GamepadInfo _gamepadinfo)
        {
            if (Dic_JoysticksName.ContainsKey(_side))
                Dic_JoysticksName.Remove(_side);

            if (Dic_Joysticks.ContainsKey(_side))
                Dic_Joysticks.Remove(_side);

            Dic_JoysticksName.Add(_side, _gamepadinfo.Path);
            Dic_Joysticks.Add(_side, _gamepadinfo);
        }

        public CL_Joystick_Konfig Load()
        {
            // Returns a new instance instead of filling this one, so callers must keep the return
            // value.
            CL_Joystick_Konfig cl_JoyKonfig = obmeno.Util.Cl_XmlSerDeser<CL_Joystick_Konfig>.DeserializeXMLFile(Joystick_Config_FilePath);
            foreach (var item in cl_JoyKonfig.Dic_JoysticksName)
            {
                // Every saved side gets an entry, whatever GetByPath returns for it; the window
                // checks these values for null before it uses them.
                cl_JoyKonfig.Dic_Joysticks.Add(item.Key, Gamepads.Local.GetByPath(item.Value));
            }
            return cl_JoyKonfig;
        }
    }
}
