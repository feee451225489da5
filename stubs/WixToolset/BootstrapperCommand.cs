// Stand-in for IBootstrapperCommand of WixToolset.BootstrapperApplicationApi: how the installer engine was started
// (display, action, resume), as 041_SetupUI's bootstrapper application reads it. That package is not served here;
// this one reads the engine's switches from the command line: /quiet (/q, /silent) and /passive set the display
// (full otherwise), /uninstall, /repair and /layout the action (install otherwise); NAME=value sets a variable.
// It never resumes.
using System;
using System.Collections.Generic;

namespace WixToolset.BootstrapperApplicationApi
{
    public interface IBootstrapperCommand
    {
        LaunchAction Action { get; }

        Display Display { get; }

        ResumeType Resume { get; }
    }

    internal sealed class BootstrapperCommand : IBootstrapperCommand
    {
        internal BootstrapperCommand(IEnumerable<string> args)
        {
            foreach (string arg in args)
            {
                switch (arg.TrimStart('/', '-').ToLowerInvariant())
                {
                    case "quiet":
                    case "q":
                    case "silent":
                        this.Display = Display.None;
                        break;

                    case "passive":
                        this.Display = Display.Passive;
                        break;

                    case "uninstall":
                        this.Action = LaunchAction.Uninstall;
                        break;

                    case "repair":
                        this.Action = LaunchAction.Repair;
                        break;

                    case "layout":
                        this.Action = LaunchAction.Layout;
                        break;

                    default:
                        int equals = arg.IndexOf('=');
                        if (equals > 0)
                        {
                            this.Variables[arg.Substring(0, equals)] = arg.Substring(equals + 1);
                        }
                        break;
                }
            }
        }

        public LaunchAction Action { get; } = LaunchAction.Install;

        public Display Display { get; } = Display.Full;

        public ResumeType Resume { get; } = ResumeType.None;

        internal Dictionary<string, string> Variables { get; } = new Dictionary<string, string>(StringComparer.Ordinal);
    }
}
