// Stand-in for IEngine of WixToolset.BootstrapperApplicationApi, through which 041_SetupUI's bootstrapper
// application asks the installer engine to detect, plan, apply and quit, and reads and sets the bundle's variables.
// That package is not served and no engine is to be had here; this one queues each request and carries it out on
// its own thread, raising the application's events there (see BootstrapperApplication.cs). It installs nothing and
// writes its log to the console. The bundle's variables are WixBundleName and WixBundleVersion (the application's
// assembly name and version) and whatever the command line sets as NAME=value.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace WixToolset.BootstrapperApplicationApi
{
    public interface IEngine
    {
        void Detect();

        void Plan(LaunchAction action);

        void Apply(IntPtr hwndParent);

        void Quit(int exitCode);

        void Log(LogLevel level, string message);

        string GetVariableString(string name);

        string GetVariableVersion(string name);

        void SetVariableString(string name, string value, bool formatted);

        string FormatString(string format);

        int CompareVersions(string version1, string version2);
    }

    internal sealed class Engine : IEngine
    {
        private readonly BootstrapperApplication m_Application;
        private readonly Dictionary<string, string> m_Variables = new Dictionary<string, string>();
        private readonly BlockingCollection<Action> m_Requests = new BlockingCollection<Action>();
        private LaunchAction m_PlannedAction = LaunchAction.Unknown;

        internal Engine(BootstrapperApplication application, IDictionary<string, string> variables)
        {
            m_Application = application;
            AssemblyName name = application.GetType().Assembly.GetName();
            m_Variables["WixBundleName"] = name.Name;
            m_Variables["WixBundleVersion"] = name.Version.ToString();
            foreach (KeyValuePair<string, string> variable in variables)
            {
                m_Variables[variable.Key] = variable.Value;
            }
        }

        /// <summary>
        /// Carries out the requests in turn until Quit.
        /// </summary>
        internal void Run()
        {
            foreach (Action request in m_Requests.GetConsumingEnumerable())
            {
                request();
            }
        }

        public void Detect()
        {
            m_Requests.Add(() =>
            {
                Log(LogLevel.Verbose, "Engine: detect.");
                m_Application.DoDetect();
            });
        }

        public void Plan(LaunchAction action)
        {
            m_Requests.Add(() =>
            {
                Log(LogLevel.Verbose, "Engine: plan " + action + ".");
                m_PlannedAction = action;
                m_Application.DoPlan();
            });
        }

        public void Apply(IntPtr hwndParent)
        {
            m_Requests.Add(() =>
            {
                Log(LogLevel.Verbose, "Engine: apply " + m_PlannedAction + ".");
                int status = m_Application.DoApply(m_PlannedAction);
                Log(LogLevel.Verbose, "Engine: apply complete, status 0x" + status.ToString("X8") + ".");
            });
        }

        public void Quit(int exitCode)
        {
            Log(LogLevel.Verbose, "Engine: quit with exit code " + exitCode + ".");
            m_Requests.CompleteAdding();
        }

        public void Log(LogLevel level, string message)
        {
            Console.WriteLine("[" + level + "] " + message);
        }

        /// <summary>
        /// A variable that is not set reads as an empty string.
        /// </summary>
        public string GetVariableString(string name)
        {
            lock (m_Variables)
            {
                return m_Variables.TryGetValue(name, out string value) ? value : string.Empty;
            }
        }

        public string GetVariableVersion(string name)
        {
            return GetVariableString(name);
        }

        /// <summary>
        /// A formatted value is expanded when it is set.
        /// </summary>
        public void SetVariableString(string name, string value, bool formatted)
        {
            if (formatted)
            {
                value = FormatString(value);
            }
            lock (m_Variables)
            {
                m_Variables[name] = value;
            }
        }

        /// <summary>
        /// Replaces each [Name] by the variable's value.
        /// </summary>
        public string FormatString(string format)
        {
            return Regex.Replace(format ?? string.Empty, @"\[([^\[\]]+)\]", match => GetVariableString(match.Groups[1].Value));
        }

        public int CompareVersions(string version1, string version2)
        {
            if (Version.TryParse(version1?.TrimStart('v', 'V'), out Version first) && Version.TryParse(version2?.TrimStart('v', 'V'), out Version second))
            {
                return first.CompareTo(second);
            }
            return string.CompareOrdinal(version1, version2);
        }
    }
}
