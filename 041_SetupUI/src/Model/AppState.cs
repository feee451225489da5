namespace Setup.UI.Model
{
    public enum InstallationState
    {
        Detecting,
        Waiting,
        Applying,
        Applied,
        Failed
    }

    public enum DetectionState
    {
        Absent,
        Present
    }

    public enum UpgradeDetectionState
    {
        None,
        Older,
        Newer
    }

    /// <summary>
    /// State of the setup, shared by the view models and the engine callbacks. It starts in Detecting.
    /// </summary>
    public class AppState
    {
        public static AppState Current { get; } = new AppState();

        public InstallationState Installation { get; set; }

        /// <summary>
        /// The installation state before applying, restored when the engine reports a cancel.
        /// </summary>
        public InstallationState PreApply { get; set; }

        public DetectionState Detection { get; set; }

        public UpgradeDetectionState UpgradeDetection { get; set; }

        public bool Cancelled { get; set; }
    }
}
