using System.Reflection;
using obmeno.Util;
using Xunit;
using ZenlaTo;

namespace Tests.ZenlaTo
{
    public class KomponentenFilterTests
    {
        [Fact] // the change log's component list takes a part's assembly named after its numbered folder (042_obmeno)
        public void Aufnehmen_NummerierterTeil_WirdGelistet()
        {
            MethodInfo Aufnehmen = typeof(FRM_ChangeLog).Assembly.GetType("ZenlaTo.Util").GetMethod("Aufnehmen", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.True((bool)Aufnehmen.Invoke(null, new object[] { typeof(Cl_XmlSerDeser<object>).Assembly.GetName().Name }));
        }
    }
}
