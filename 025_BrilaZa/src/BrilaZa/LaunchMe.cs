using System.Threading;

namespace BrilaZa
{
    /// <summary>
    /// Single-instance guard: the first instance holds a named mutex for its whole lifetime, every
    /// later start finds it taken and may not run.
    /// </summary>
    internal static class LaunchMe
    {
        private static Mutex m_clMutex = null;

        internal static bool CanRun()
        {
            if (m_clMutex != null)
                return true;

            bool bCreatedNew;
            Mutex clMutex = new Mutex(true, "OBMENO-GEO_NAVI", out bCreatedNew);
            if (!bCreatedNew)
            {
                clMutex.Dispose();
                return false;
            }
            m_clMutex = clMutex;
            return true;
        }
    }
}
