/*
 * Runs the excavator simulator window, which turns manual slider moves and joystick axes into
 * simulated sensor values. Every slider change passes through the container into
 * Slider_OnDataChange, which stores it in one shared CL_SimulationData and raises OnDataChange on
 * the UI thread. A background thread polls the assigned gamepads every 100 ms and writes into the
 * same sliders, so joystick input takes the same path. Joystick assignments are loaded from and
 * saved to the XML file handled by CL_Joystick_Konfig.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using obmeno.Geo.Source.Simulator.Joystick;

namespace obmeno.Geo.Source.Simulator
{
    /// <summary>
    /// Interaktionslogik für WIndow_Excavator_Simulator
    /// </summary>
    public partial class Window_Excavator_Simulator
    {
        #region Member

        /// <summary>
        /// Passes the window's single CL_SimulationData object, so subscribers see later changes
        /// made to that same instance.
        /// </summary>
        public EventHandler<CL_SimulationData> OnDataChange;
        /// <summary>
        /// Raised when the close image in the title bar is clicked; the window does not close
        /// itself, so a subscriber has to close it.
        /// </summary>
        public EventHandler Window_Close;

        public CL_Simulator_Slider_Container   m_cL_Simulator_Slider_Container   = null;
        public CL_Simulator_Slider_Container   m_cL_Simulator_Joystick_Container = null;
        private CL_Joystick_Konfig             m_cl_Joystick_Konfig              = null;
        private Thread                         m_thread_Joysticks                = null;

        private CL_SimulationData m_cL_SimulationData = null;

        #endregion

        #region Konstruktor

        public Window_Excavator_Simulator() 
        {
            InitializeComponent();
            // Created before the sliders are set up because the slider handler writes into it.
            m_cL_SimulationData = new CL_SimulationData();
            Initialize_Auto();
            Initialize_Slider();
            // Must run after Initialize_Slider, because the polling thread it starts uses the
            // slider container on its first pass.
            Initialize_Joystick();
        }

        #endregion

        #region Automode

        public void Initialize_Auto()
        {
        }

        private void btn_Auto_Carriage_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btn_Auto_Boom_Click(object sender, RoutedEventArgs e)
        {
          
        }

        #endregion

        #region Slider

        public void Initialize_Slider()
        {
            m_cL_Simulator_Slider_Container = new CL_Simulator_Slider_Container();
            // Attached before Init, so the handler is in place for every slider that Init creates.
            m_cL_Simulator_Slider_Container.OnDataChange += Slider_OnDataChange;
            m_cL_Simulator_Slider_Container.Init();
            Stackpanel_Slider.DataContext = m_cL_Simulator_Slider_Container;

        }

        private void Slider_OnDataChange(object sender, CL_Simulator_Slider e)
        {
            // Only the nine locations listed here update the simulation data. TiltBucket, TR_Tilt
            // and TR_Rotate changes leave it unchanged, but OnDataChange is still raised below.
            switch (e.InstallationLocation)
            {
                case obmeno.Geo.Machines.eInstallationLocation.Heading:
                    m_cL_SimulationData.Heading = e.SensorValue;
                    break;
                case obmeno.Geo.Machines.eInstallationLocation.UpperCarriage_Crosswise:
                    m_cL_SimulationData.Torsion = e.SensorValue;
                    break;
                case obmeno.Geo.Machines.eInstallationLocation.UpperCarriage_Lengthwise:
                    m_cL_SimulationData.Inclination = e.SensorValue;
                    break;
                case obmeno.Geo.Machines.eInstallationLocation.SwivelArm:
                    m_cL_SimulationData.Swiffelboom = e.SensorValue;
                    break;
                case obmeno.Geo.Machines.eInstallationLocation.Boom_1:
                    m_cL_SimulationData.Boom_1 = e.SensorValue;
                    break;
                case obmeno.Geo.Machines.eInstallationLocation.Boom_2:
                    m_cL_SimulationData.Boom_2 = e.SensorValue;
                    break;
                case obmeno.Geo.Machines.eInstallationLocation.Boom_3:
                    m_cL_SimulationData.Boom_3 = e.SensorValue;
                    break;
                case obmeno.Geo.Machines.eInstallationLocation.Stick:
                    m_cL_SimulationData.Stick = e.SensorValue;
                    break;
                case obmeno.Geo.Machines.eInstallationLocation.QuickHitch:
                    m_cL_SimulationData.QuickHitch = e.SensorValue;
                    break;
            }

            // The joystick thread moves sliders too; the work page handler draws and updates
            // controls, so it runs on the window's UI thread.
            Dispatcher.Invoke(() =>
            {
                // Dispatcher.Invoke runs this synchronously, so when it is called from the
                // joystick thread, that thread waits for the handler to finish before it polls
                // again.
                if (OnDataChange != null)
                { OnDataChange(this, m_cL_SimulationData); }
            });
        }


        /// <summary>
        /// Sends the current data again unchanged, which refreshes subscribers without moving a
        /// slider.
        /// </summary>
        private void btn_Update_Click(object sender, RoutedEventArgs e)
        {
            if (OnDataChange != null)
            { OnDataChange(this, m_cL_SimulationData); }
        }

        #endregion

        #region Joysticks

        public void Initialize_Joystick()
        {
            m_cl_Joystick_Konfig = new CL_Joystick_Konfig();

            // Writes an empty config first when the file is missing, so Load below always has a
            // file to read.
            if(!File.Exists(CL_Joystick_Konfig.Joystick_Config_FilePath))obmeno.Util.Cl_XmlSerDeser<CL_Joystick_Konfig>.SerializeXmlFile(CL_Joystick_Konfig.Joystick_Config_FilePath, m_cl_Joystick_Konfig);

            m_cl_Joystick_Konfig = m_cl_Joystick_Konfig.Load();

            // No saved sides means nothing has been assigned yet, so matching gamepads are
            // detected, assigned and saved.
            if (m_cl_Joystick_Konfig.Dic_JoysticksName.Count == 0)
            {
                FindAndAddJoysticks(Gamepads.Local.GetAll());
            }
            else
            {
                // The joystick tab is shown only if every saved side resolved to a device; one
                // null entry hides it. On the detection path the tab visibility is left as it was.
                bool showtab = true;
                foreach (var item in m_cl_Joystick_Konfig.Dic_Joysticks)
                {
                    if (item.Value == null)
                    {
                        showtab = false;
                    }
                }
                Tab_Joystick.Visibility = showtab ? Visibility.Visible : Visibility.Hidden;
            }
            // Started in both cases; the polling loop skips sides whose device is null.
            Run_Joystick_Thread();
        }

        private void Run_Joystick_Thread()
        {
            m_thread_Joysticks = new Thread(Joystick_Thread);
            // A background thread does not keep the process running once the foreground threads
            // end.
            m_thread_Joysticks.IsBackground = true;
            m_thread_Joysticks.Start();
        }

        private void Abourt_Joystick_Thread()
        {
            m_thread_Joysticks.Abort();
        }

        private void Joystick_Thread()
        {
            // Each pass runs until the thread is aborted. The Left device drives Heading from its
            // X axis and Stick from its Y axis, and the Right device drives QuickHitch from X and
            // Boom_1 from Y. Each slider is driven only if it exists in the list.
            while (true)
            {
                foreach (var item in m_cl_Joystick_Konfig.Dic_Joysticks)
                {
                    if (item.Value != null)
                    {
                        switch (item.Key)
                        {
                            case eJoystickSide.Left:
                                if (m_cL_Simulator_Slider_Container.DataList.Any(x => x.InstallationLocation == obmeno.Geo.Machines.eInstallationLocation.Heading))
                                {
                                    double d1 = 0;
                                    var so = m_cL_Simulator_Slider_Container.DataList.Single(x => x.InstallationLocation == obmeno.Geo.Machines.eInstallationLocation.Heading);
                                    var sn = m_cL_Simulator_Slider_Container.DataList.Single(x => x.InstallationLocation == obmeno.Geo.Machines.eInstallationLocation.Heading);
                                    // so and sn are the same slider, so the raw result is assigned
                                    // first and the wrapped value second, and each assignment
                                    // raises OnDataChange. Left axes subtract ten times the
                                    // reading: 5 minus 10 times 1 gives -5, which
                                    // Check_Sensor_Value turns into 359.99.
                                    sn.SensorValue = d1 = sn.SensorValue - (10 * item.Value.Gamepad.GetAxleValue(GamepadAxles.AxleX));

                                    so.SensorValue = Check_Sensor_Value(d1);
                                }
                                if (m_cL_Simulator_Slider_Container.DataList.Any(x => x.InstallationLocation == obmeno.Geo.Machines.eInstallationLocation.Stick))
                                {
                                    double d1 = 0;
                                    var so = m_cL_Simulator_Slider_Container.DataList.Single(x => x.InstallationLocation == obmeno.Geo.Machines.eInstallationLocation.Stick);
                                    var sn = m_cL_Simulator_Slider_Container.DataList.Single(x => x.InstallationLocation == obmeno.Geo.Machines.eInstallationLocation.Stick);
                                    sn.SensorValue = d1 = sn.SensorValue - (10 * item.Value.Gamepad.GetAxleValue(GamepadAxles.AxleY));

                                    so.SensorValue = Check_Sensor_Value(d1);
                                }
                                break;
                            case eJoystickSide.Right:
                                if (m_cL_Simulator_Slider_Container.DataList.Any(x => x.InstallationLocation == obmeno.Geo.Machines.eInstallationLocation.QuickHitch))
                                {
                                    double d1 = 0;
                                    var so = m_cL_Simulator_Slider_Container.DataList.Single(x => x.InstallationLocation == obmeno.Geo.Machines.eInstallationLocation.QuickHitch);
                                    var sn = m_cL_Simulator_Slider_Container.DataList.Single(x => x.InstallationLocation == obmeno.Geo.Machines.eInstallationLocation.QuickHitch);
                                    // Right axes add ten times the reading, the opposite sign to
                                    // the left side: 355 plus 10 times 1 gives 365, which becomes
                                    // 0.
                                    sn.SensorValue = d1 = sn.SensorValue + (10 * item.Value.Gamepad.GetAxleValue(GamepadAxles.AxleX));

                                    so.SensorValue = Check_Sensor_Value(d1);
                                }
                                if (m_cL_Simulator_Slider_Container.DataList.Any(x => x.InstallationLocation == obmeno.Geo.Machines.eInstallationLocation.Boom_1))
                                {
                                    double d1 = 0;
                                    var so = m_cL_Simulator_Slider_Container.DataList.Single(x => x.InstallationLocation == obmeno.Geo.Machines.eInstallationLocation.Boom_1);
                                    var sn = m_cL_Simulator_Slider_Container.DataList.Single(x => x.InstallationLocation == obmeno.Geo.Machines.eInstallationLocation.Boom_1);
                                    sn.SensorValue = d1 = sn.SensorValue + (10 * item.Value.Gamepad.GetAxleValue(GamepadAxles.AxleY));

                                    so.SensorValue = Check_Sensor_Value(d1);
                                }
                                break;
                        }
                    }
                }

                // Sets the polling rate to about ten passes a second.
                Thread.Sleep(100);

            }
        }

        /// <summary>
        /// Keeps a value within 0 to 359.99 by jumping to the opposite end instead of carrying the
        /// overshoot over: -3 gives 359.99, 365 gives 0, and 359.99 stays as it is.
        /// </summary>
        private double Check_Sensor_Value(double _Value)
        {
            if (_Value < 0) return 359.99;
            else if (_Value > 359.99) return 0;
            else return _Value;
        }

        private void FindAndAddJoysticks(List<GamepadInfo> devices)
        {
            List<GamepadInfo> Joysticks_ToAdd = new List<GamepadInfo>();
            foreach (GamepadInfo item in devices)
            {
                // Only devices whose name contains the fixed text count as joysticks, and a device
                // already assigned to a side is skipped.
                if (item.Name.Contains("Thrust"))
                {
                    if (!m_cl_Joystick_Konfig.Dic_Joysticks.Any(x => x.Value == item))
                        Joysticks_ToAdd.Add(item);
                }
            }

            for (int i = 0; i < Joysticks_ToAdd.Count; i++)
            {
                if (m_cl_Joystick_Konfig.Dic_Joysticks.Any(x => x.Value == Joysticks_ToAdd[i]))
                {

                }
                else
                {
                    // The first new device goes to Left and each later one to Right, replacing the
                    // previous Right. With three matches A, B and C, A ends on Left and C on
                    // Right.
                    if (m_cl_Joystick_Konfig.Dic_Joysticks.Any(x => x.Key == eJoystickSide.Left))
                        m_cl_Joystick_Konfig.Add_Joystick(eJoystickSide.Right, Joysticks_ToAdd[i]);
                    else
                        m_cl_Joystick_Konfig.Add_Joystick(eJoystickSide.Left, Joysticks_ToAdd[i]);
                }
            }
            // Saves even when no device matched, which rewrites the empty config.
            obmeno.Util.Cl_XmlSerDeser<CL_Joystick_Konfig>.SerializeXmlFile(CL_Joystick_Konfig.Joystick_Config_FilePath, m_cl_Joystick_Konfig);
        }

        private void btn_Joystick_Switch_Click(object sender, RoutedEventArgs e)
        {
            // The thread is stopped first because it enumerates the config's dictionaries, which
            // the swap below changes and then replaces.
            Abourt_Joystick_Thread();

            // Single throws unless both a Left and a Right path are saved, so the swap needs two
            // assigned joysticks.
            var leftPath = m_cl_Joystick_Konfig.Dic_JoysticksName.Single(x => x.Key == eJoystickSide.Left).Value;
            var rightPath = m_cl_Joystick_Konfig.Dic_JoysticksName.Single(x => x.Key == eJoystickSide.Right).Value;

            // Only the name dictionary is cleared; Add_Joystick replaces each side's device entry,
            // so both dictionaries end up with the swapped pair.
            m_cl_Joystick_Konfig.Dic_JoysticksName.Clear();

            m_cl_Joystick_Konfig.Add_Joystick(eJoystickSide.Left, Gamepads.Local.GetByPath(rightPath));
            m_cl_Joystick_Konfig.Add_Joystick(eJoystickSide.Right, Gamepads.Local.GetByPath(leftPath));

            obmeno.Util.Cl_XmlSerDeser<CL_Joystick_Konfig>.SerializeXmlFile(CL_Joystick_Konfig.Joystick_Config_FilePath, m_cl_Joystick_Konfig);
            // Reloading rebuilds Dic_Joysticks from the saved paths the same way as at startup,
            // before polling restarts with the new sides.
            m_cl_Joystick_Konfig = m_cl_Joystick_Konfig.Load();

            Run_Joystick_Thread();

        }

        #endregion

        #region Window Drag und Close 

        /// <summary>
        /// Überschriebene Funktion, um den Event zu hinterlegen.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The title bar and the close image are template parts and exist only after the
            // template is applied. If the template lacks either name, the as cast gives null and
            // the subscription throws.
            DockPanel DP_top = GetTemplateChild("border_top") as DockPanel;
            DP_top.MouseLeftButtonDown += new MouseButtonEventHandler(lbl_Kopf_MouseLeftButtonDown);

            Image IV_Close = GetTemplateChild("picOBMENO") as Image;
            IV_Close.MouseLeftButtonDown += new MouseButtonEventHandler(picOBMENO_MouseLeftButtonDown);

        }

        /// <summary>
        /// Close window.
        /// </summary>
        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Window_Close != null)  Window_Close(sender, e);
        }

        /// <summary>
        /// Open Window for moving.
        /// </summary>
        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left mouse button held down, which this left-button-down handler
            // ensures.
            DragMove();
        }

        #endregion

    }
}
