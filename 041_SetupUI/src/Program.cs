/*
 * Process entry point: hands a new BootstrapperApp to the WiX managed host.
 */
using WixToolset.BootstrapperApplicationApi;

namespace Setup.UI
{
    internal class Program
    {
        private static int Main()
        {
            ManagedBootstrapperApplication.Run(new BootstrapperApp());

            return 0;
        }
    }
}
