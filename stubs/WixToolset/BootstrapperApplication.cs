// Stand-in for BootstrapperApplication and ManagedBootstrapperApplication of WixToolset.BootstrapperApplicationApi.
// The installer engine hosts 041_SetupUI: it starts the bootstrapper application, calls it back while it detects,
// plans and applies the bundle, and ends when the application quits. Neither that package nor an engine is to be had
// here, so this plain stand-in drives the application the way the engine does, without installing anything: the
// application's Run goes on a UI thread of its own, Detect, Plan and Apply are carried out one after the other on
// the engine's thread (the one that called Run) and raise the application's events there, and Quit ends it. The
// machine it reports has nothing of the bundle installed and no related bundle; the bundle holds one package, whose
// caching and execution report full progress at once and do nothing else.
using System;
using System.Linq;
using System.Threading;

namespace WixToolset.BootstrapperApplicationApi
{
    public abstract class BootstrapperApplication
    {
        /// <summary>
        /// ERROR_INSTALL_USEREXIT as an HRESULT: the status when the application cancels.
        /// </summary>
        private const int UserExit = unchecked((int)0x80070642);

        protected IEngine engine;

        public event EventHandler<DetectBeginEventArgs> DetectBegin;
        public event EventHandler<DetectRelatedBundleEventArgs> DetectRelatedBundle;
        public event EventHandler<DetectCompleteEventArgs> DetectComplete;
        public event EventHandler<PlanPackageBeginEventArgs> PlanPackageBegin;
        public event EventHandler<PlanCompleteEventArgs> PlanComplete;
        public event EventHandler<ApplyBeginEventArgs> ApplyBegin;
        public event EventHandler<CacheAcquireBeginEventArgs> CacheAcquireBegin;
        public event EventHandler<CacheAcquireResolvingEventArgs> CacheAcquireResolving;
        public event EventHandler<CacheAcquireProgressEventArgs> CacheAcquireProgress;
        public event EventHandler<CacheAcquireCompleteEventArgs> CacheAcquireComplete;
        public event EventHandler<ExecutePackageBeginEventArgs> ExecutePackageBegin;
        public event EventHandler<ExecuteProgressEventArgs> ExecuteProgress;
        public event EventHandler<ExecutePackageCompleteEventArgs> ExecutePackageComplete;
        public event EventHandler<ErrorEventArgs> Error;
        public event EventHandler<ApplyCompleteEventArgs> ApplyComplete;

        /// <summary>
        /// The application's own work (its window and message loop); it ends with engine.Quit.
        /// </summary>
        protected abstract void Run();

        protected virtual void OnCreate(CreateEventArgs args)
        {
        }

        internal void Create(IEngine engine, IBootstrapperCommand command)
        {
            this.engine = engine;
            this.OnCreate(new CreateEventArgs(command));
        }

        internal Thread Start()
        {
            Thread uiThread = new Thread(this.Run) { Name = "UIThread" };
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            return uiThread;
        }

        internal void DoDetect()
        {
            this.DetectBegin?.Invoke(this, new DetectBeginEventArgs(RegistrationType.None));
            this.DetectComplete?.Invoke(this, new DetectCompleteEventArgs(0));
        }

        internal void DoPlan()
        {
            this.PlanPackageBegin?.Invoke(this, new PlanPackageBeginEventArgs());
            this.PlanComplete?.Invoke(this, new PlanCompleteEventArgs(0));
        }

        /// <summary>
        /// An uninstall removes without caching, a layout caches without executing. A Cancel set in a progress
        /// callback ends the apply with ERROR_INSTALL_USEREXIT. Nothing fails here, so no Error is raised and no
        /// retry of a download is asked for (the package resolves locally).
        /// </summary>
        internal int DoApply(LaunchAction action)
        {
            bool cache = action != LaunchAction.Uninstall;
            bool execute = action != LaunchAction.Layout;
            int status = 0;

            this.ApplyBegin?.Invoke(this, new ApplyBeginEventArgs((cache ? 1 : 0) + (execute ? 1 : 0)));

            if (cache)
            {
                this.CacheAcquireBegin?.Invoke(this, new CacheAcquireBeginEventArgs());
                this.CacheAcquireResolving?.Invoke(this, new CacheAcquireResolvingEventArgs(BundleInfo.PackageId, CacheResolveOperation.Local));
                CacheAcquireProgressEventArgs progress = new CacheAcquireProgressEventArgs(100);
                this.CacheAcquireProgress?.Invoke(this, progress);
                if (progress.Cancel)
                {
                    status = UserExit;
                }
                this.CacheAcquireComplete?.Invoke(this, new CacheAcquireCompleteEventArgs(BundleInfo.PackageId, status));
            }

            if (execute && status == 0)
            {
                this.ExecutePackageBegin?.Invoke(this, new ExecutePackageBeginEventArgs(BundleInfo.PackageId, true));
                ExecuteProgressEventArgs progress = new ExecuteProgressEventArgs(100);
                this.ExecuteProgress?.Invoke(this, progress);
                if (progress.Cancel)
                {
                    status = UserExit;
                }
                this.ExecutePackageComplete?.Invoke(this, new ExecutePackageCompleteEventArgs());
            }

            this.ApplyComplete?.Invoke(this, new ApplyCompleteEventArgs(status));
            return status;
        }
    }

    public static class ManagedBootstrapperApplication
    {
        /// <summary>
        /// Returns once the application has quit and its UI thread has ended. The command (display, action,
        /// NAME=value variables) is read from the process's command line, as the engine's is.
        /// </summary>
        public static void Run(BootstrapperApplication application)
        {
            BootstrapperCommand command = new BootstrapperCommand(Environment.GetCommandLineArgs().Skip(1));
            Engine engine = new Engine(application, command.Variables);

            application.Create(engine, command);
            Thread uiThread = application.Start();
            engine.Run();
            uiThread.Join();
        }
    }
}
