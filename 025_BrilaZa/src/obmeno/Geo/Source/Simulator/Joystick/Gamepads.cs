/*
 * Lists the HID devices on the local machine as GamepadInfo entries and republishes HidSharp's
 * device list changes as a freshly built list. A GamepadInfo opens a Gamepad for its device only
 * when first asked.
 */
using HidSharp;
using HidSharp.Reports;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obmeno.Geo.Source.Simulator.Joystick
{
    public class Gamepads
    {
        /// <summary>
        /// Created lazily on first access to Local. The constructor stays public, so each instance
        /// subscribes to device list changes on its own.
        /// </summary>
        static Gamepads local;
        public static Gamepads Local
        {
            get
            {
                if (local == null) local = new Gamepads();
                return local;
            }
        }

        public Gamepads()
        {
            DeviceList.Local.Changed += OnChanged;
        }

        public event EventHandler<List<GamepadInfo>> Changed;

        private void OnChanged(object s, DeviceListChangedEventArgs e)
        {
            // Handlers get a newly built list, so GamepadInfo objects and any Gamepad they opened
            // are not carried over.
            Changed?.Invoke(this, GetAll());
        }

        public List<GamepadInfo> GetAll()
        {
            var result = new List<GamepadInfo>();
            // Every HID device is listed, not only game controllers.
            var devices = DeviceList.Local.GetHidDevices();
            
                foreach (var d in devices)
                {
                    // If reading the manufacturer or product name throws, the name falls back to
                    // the product ID as text.
                    var name = d.ProductID.ToString();
                    try
                    {
                        name = d.GetManufacturer() + " " + d.GetProductName();
                    }
                    catch (Exception) { }
                
                var dev = new GamepadInfo(name, d.DevicePath, d);
                    result.Add(dev);
                }
            

            return result;
        }



        public GamepadInfo GetByName(string name)
        {
            // Builds a new list on every call, so a match is a new GamepadInfo with no Gamepad
            // opened yet. It returns null when nothing matches, and the first entry when several
            // share the name.
            return GetAll().FirstOrDefault( x => x.Name == name);
        }
        
        public GamepadInfo GetByPath(string path)
        {
            return GetAll().FirstOrDefault( x => x.Path == path);
        }
    }

    public class GamepadInfo
    {
        public readonly string Name;
        public readonly string Path;
        public readonly HidDevice Device;
        
        Gamepad gamepad; 
        /// <summary>
        /// Starts false, and nothing in this class changes it.
        /// </summary>
        public bool inUse = false;

        public GamepadInfo(string name, string path, HidDevice device)
        {
            Name = name;
            Path = path;
            Device = device;
            inUse = false;
        }

        public Gamepad Gamepad
        {
            get
            {
                // The device is opened here on first access, which also starts that Gamepad's
                // reader thread.
                if (gamepad == null) gamepad = new Gamepad(Device);
                return gamepad;
            }
        }
    }
}
