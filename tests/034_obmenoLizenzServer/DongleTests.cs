using obmeno.LizenzServer.Model;
using Xunit;

namespace Tests.LizenzServer
{
    public class DongleTests
    {
        [Fact] // no SG-Lock attached: the dongle library answers "no lock found", so there is no dongle ID
        public void DongleID_OhneDongle_Null()
        {
            Assert.Null(LizenzServer_Model.Instance.Get_Dongle_ID());
        }
    }
}
