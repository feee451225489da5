// Stand-in for the event arguments of WixToolset.BootstrapperApplicationApi, with which the installer engine calls
// back 041_SetupUI's bootstrapper application. That package is not served here; each class holds only the members 041
// reads or answers, filled in by this stand-in's engine (see BootstrapperApplication.cs). That engine finds no related
// bundle and meets no error, so it never makes DetectRelatedBundleEventArgs or ErrorEventArgs.
using System;

namespace WixToolset.BootstrapperApplicationApi
{
    public class CreateEventArgs : EventArgs
    {
        internal CreateEventArgs(IBootstrapperCommand command)
        {
            this.Command = command;
        }

        public IBootstrapperCommand Command { get; }
    }

    public class DetectBeginEventArgs : EventArgs
    {
        internal DetectBeginEventArgs(RegistrationType registrationType)
        {
            this.RegistrationType = registrationType;
        }

        public RegistrationType RegistrationType { get; }
    }

    public class DetectRelatedBundleEventArgs : EventArgs
    {
        private DetectRelatedBundleEventArgs()
        {
        }

        public string ProductCode { get; }

        public RelationType RelationType { get; }

        public bool PerMachine { get; }

        public string Version { get; }
    }

    public class DetectCompleteEventArgs : EventArgs
    {
        internal DetectCompleteEventArgs(int status)
        {
            this.Status = status;
        }

        public int Status { get; }
    }

    public class PlanPackageBeginEventArgs : EventArgs
    {
    }

    public class PlanCompleteEventArgs : EventArgs
    {
        internal PlanCompleteEventArgs(int status)
        {
            this.Status = status;
        }

        public int Status { get; }
    }

    public class ApplyBeginEventArgs : EventArgs
    {
        internal ApplyBeginEventArgs(int phaseCount)
        {
            this.PhaseCount = phaseCount;
        }

        /// <summary>
        /// Number of phases that report progress: caching and executing.
        /// </summary>
        public int PhaseCount { get; }
    }

    public class CacheAcquireBeginEventArgs : EventArgs
    {
    }

    public class CacheAcquireResolvingEventArgs : EventArgs
    {
        internal CacheAcquireResolvingEventArgs(string packageOrContainerId, CacheResolveOperation action)
        {
            this.PackageOrContainerId = packageOrContainerId;
            this.Action = action;
        }

        public string PackageOrContainerId { get; }

        public CacheResolveOperation Action { get; set; }
    }

    public class CacheAcquireProgressEventArgs : EventArgs
    {
        internal CacheAcquireProgressEventArgs(int overallPercentage)
        {
            this.OverallPercentage = overallPercentage;
        }

        public int OverallPercentage { get; }

        public bool Cancel { get; set; }
    }

    public class CacheAcquireCompleteEventArgs : EventArgs
    {
        internal CacheAcquireCompleteEventArgs(string packageOrContainerId, int status)
        {
            this.PackageOrContainerId = packageOrContainerId;
            this.Status = status;
        }

        public string PackageOrContainerId { get; }

        public int Status { get; }

        public BOOTSTRAPPER_CACHEACQUIRECOMPLETE_ACTION Action { get; set; }
    }

    public class ExecutePackageBeginEventArgs : EventArgs
    {
        internal ExecutePackageBeginEventArgs(string packageId, bool shouldExecute)
        {
            this.PackageId = packageId;
            this.ShouldExecute = shouldExecute;
        }

        public string PackageId { get; }

        public bool ShouldExecute { get; }
    }

    public class ExecuteProgressEventArgs : EventArgs
    {
        internal ExecuteProgressEventArgs(int overallPercentage)
        {
            this.OverallPercentage = overallPercentage;
        }

        public int OverallPercentage { get; }

        public bool Cancel { get; set; }
    }

    public class ExecutePackageCompleteEventArgs : EventArgs
    {
    }

    public class ErrorEventArgs : EventArgs
    {
        private ErrorEventArgs()
        {
        }

        public ErrorType ErrorType { get; }

        public int ErrorCode { get; }

        public string ErrorMessage { get; }

        public int UIHint { get; }

        public Result Result { get; set; }
    }

    public class ApplyCompleteEventArgs : EventArgs
    {
        internal ApplyCompleteEventArgs(int status)
        {
            this.Status = status;
        }

        public int Status { get; }
    }
}
