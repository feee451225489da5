/*
 * Hosts the WiX installer's managed user interface and drives the bootstrapper engine. OnCreate
 * stores the command line and bundle manifest; Run then sets up the WPF UI thread, builds the main
 * window, language manager and view model, requests detection and pumps messages until the
 * dispatcher shuts down. Afterwards the stored Result becomes the engine's exit code. Dispatch,
 * Schedule and Plan let the view model push work onto the UI thread and start engine phases.
 */
using OBMENO_LanguageManager;
using Setup.UI.Utilities;
using Setup.UI.ViewModel;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using WixToolset.BootstrapperApplicationApi;

namespace Setup.UI
{
    public class BootstrapperApp : BootstrapperApplication
    {
        public IBootstrapperApplicationData Manifest { get; private set; }
        public IBootstrapperCommand Command { get; private set; }

        public IEngine Engine { get { return engine; } }

        public Dispatcher Dispatcher { get; private set; }

        public TaskScheduler GuiScheduler { get; private set; }

        /// <summary>
        /// Stays Unknown until Plan is called, so handlers can tell whether planning has been
        /// requested.
        /// </summary>
        public LaunchAction PlannedAction { get; set; } = LaunchAction.Unknown;

        /// <summary>
        /// Exit code handed to Engine.Quit after the message loop ends; may hold an HRESULT.
        /// </summary>
        public int Result { get; set; } = 0;

        public ObmenoLanguageManager ObmenoLanguage { get; private set; }

        protected override void Run()
        {
            Engine.Log(LogLevel.Verbose, "Running the WiX BA.");

            // The dispatcher's context is set up here so that FromCurrentSynchronizationContext below
            // captures this (UI) thread.
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext());

            // Both captures must happen on this thread after the context is installed, since
            // Dispatch and Schedule later post work to exactly this thread.
            this.GuiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
            this.Dispatcher = Dispatcher.CurrentDispatcher;

            MainWindow main = new MainWindow();

            // Language setup runs before the view model is built, choosing the language from the
            // UI culture's two-letter code.
            this.ObmenoLanguage = ObmenoLanguageManager.Initialize(main);
            ObmenoLanguageManager.CurrentLanguage = Tools.GetCurrentLanguage(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            ObmenoMessageManager.ObmenoLanguage = ObmenoLanguage;

            MainWindowVM mainWindowVm = new MainWindowVM(this);
            main.DataContext = mainWindowVm;
            mainWindowVm.CloseRequested += (sender, e) => main.Close();
            // Closing passes its cancel arguments to the view model command, so the command gets
            // the arguments that can stop the close.
            main.Closing += (sender, e) => mainWindowVm.ClosingCommand.Execute(e);
            main.Closed += (sender, e) => mainWindowVm.ClosedCommand.Execute(null);
            // EnsureHandle creates the native window even when it is never shown, so quiet and
            // silent runs still give the view model a handle.
            mainWindowVm.WindowHandle = new WindowInteropHelper(main).EnsureHandle();

            // In other display modes the window stays hidden but the message loop below still
            // runs.
            if (Command.Display == Display.Full || Command.Display == Display.Passive)
            {
                Engine.Log(LogLevel.Verbose, "Displaying a UI.");
                main.Show();
            }

            Engine.Detect();
            // Blocks here pumping messages until the dispatcher is shut down; everything below
            // runs only afterwards.
            Dispatcher.Run();

            var result = Result;
            // A Win32 error wrapped as an HRESULT keeps only its low 16 bits, e.g. 0x80070005
            // becomes 5; other values pass through unchanged.
            if ((result & 0xFFFF0000L) == 0x80070000)
            {
                result &= 0xFFFF;
            }

            Engine.Quit((int)result);
        }

        /// <summary>
        /// Runs before Run, so Command and Manifest are set by the time Run reads Command.Display.
        /// </summary>
        protected override void OnCreate(CreateEventArgs args)
        {
            base.OnCreate(args);

            this.Command = args.Command;
            this.Manifest = new BootstrapperApplicationData();
        }

        public void Plan(LaunchAction action)
        {
            // Recorded before the engine call so callbacks raised during planning can read it.
            this.PlannedAction = action;

            this.Engine.Plan(action);
        }

        public string GetPackageName(string packageId)
        {
            // Unknown ids fall back to the id itself, so callers always get a string.
            if (!this.Manifest.Bundle.Packages.TryGetValue(packageId, out IPackageInfo package))
            {
                return packageId;
            }

            return package.DisplayName;
        }

        public void Dispatch(Action action, bool blockUntilComplete = false)
        {
            // On the UI thread the action runs inline; from another thread Invoke waits until it
            // finishes. Without blocking, BeginInvoke queues it and returns at once.
            if (blockUntilComplete)
            {
                if (this.Dispatcher.CheckAccess())
                {
                    action();
                }
                else
                {
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, action);
                }
            }
            else
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, action);
            }
        }

        public void Schedule(Action action)
        {
            // Runs on the UI thread captured in Run; the task is discarded, so callers cannot
            // await it.
            _ = Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, this.GuiScheduler);
        }

        public void StartProcess(string path, string arguments = null)
        {
            Process process = new Process();
            try
            {
                process.StartInfo.FileName = path;
                // Shell execution with the open verb lets the path be a document or a URL as well
                // as a program; any failure is only logged, not rethrown.
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.Verb = "open";
                process.StartInfo.Arguments = arguments;
                process.Start();
            }
            catch
            {
                Engine.Log(LogLevel.Error, "Can not open application.");
            }
        }
    }
}
