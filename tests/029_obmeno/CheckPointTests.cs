using System;
using System.IO;
using aldenor.GEO;
using obmeno;
using obmeno.PaL;
using obmeno.Util;
using Xunit;

namespace Tests.CheckPoint029
{
    /// <summary>
    /// Daily check at a fixed point: the site's CheckPoints.xml as OBMENO_CheckPoint_Dialog keeps it.
    /// The dialog is WPF and can't be built here; its decision reads the entry at MaxKey of this file
    /// (a check is due when MaxKey is 0 or that entry's PC_Time is before today). The file names its own path
    /// (FullFileName), which is where AddAndSave writes after the dialog has read it.
    /// </summary>
    public class CheckPointTests : IDisposable
    {
        private readonly string m_csBaustelle = Path.Combine(Path.GetTempPath(), "checkpoint_" + Guid.NewGuid().ToString("N"));

        public CheckPointTests()
        {
            Directory.CreateDirectory(m_csBaustelle);
        }

        public void Dispose()
        {
            Directory.Delete(m_csBaustelle, true);
        }

        [Fact]
        public void Pruefung_GespeichertMitDatum_HeuteNichtWirdVermerkt()
        {
            string csDatei = Path.Combine(m_csBaustelle, "CheckPoints.xml");

            // No file yet: the dialog writes an empty one; nothing was checked, a check is due.
            CL_obmenoCheckPoints neu = new CL_obmenoCheckPoints(csDatei);
            neu.Save();
            CL_obmenoCheckPoints gelesen = Cl_XmlSerDeser<CL_obmenoCheckPoints>.DeserializeXMLFile(csDatei);
            Assert.Equal(0, gelesen.CheckPoints.MaxKey);

            // Yesterday's accepted measurement at FP1 (deviation measured minus reference).
            CL_obmenoCheckPoint messung = new CL_obmenoCheckPoint
            {
                ReferencePoint = new Point3D(100.0, 200.0, 50.0),
                MeassurPoint = new CL_obmenoPoint(new Point3D(100.03, 199.98, 50.01)),
                ReferencePointID = "FP1",
                dX = 0.03, dY = -0.02, dZ = 0.01,
                PC_Time = DateTime.Now.AddDays(-1),
                IsMeasure = true
            };
            gelesen.AddAndSave(messung);

            gelesen = Cl_XmlSerDeser<CL_obmenoCheckPoints>.DeserializeXMLFile(csDatei);
            Assert.Equal(1, gelesen.CheckPoints.MaxKey);
            CL_obmenoCheckPoint e1 = gelesen.CheckPoints.GetValue(1);
            Assert.True(e1.IsMeasure);
            Assert.Equal("FP1", e1.ReferencePointID);
            Assert.Equal(0.03, e1.dX, 9);
            Assert.Equal(-0.02, e1.dY, 9);
            Assert.Equal(0.01, e1.dZ, 9);
            Assert.Equal(100.03, e1.MeassurPoint.obmenoPoint.X, 9);
            Assert.Equal(200.0, e1.ReferencePoint.Y, 9);
            // The latest entry (MaxKey) is yesterday's: the dialog shows again today.
            Assert.Equal(DateTime.Now.AddDays(-1).Date, e1.PC_Time.Date);

            // "Heute nicht": an unmeasured entry of today, saved into the file the container names.
            gelesen.AddAndSave(new CL_obmenoCheckPoint { PC_Time = DateTime.Now, IsMeasure = false });

            gelesen = Cl_XmlSerDeser<CL_obmenoCheckPoints>.DeserializeXMLFile(csDatei);
            Assert.Equal(2, gelesen.CheckPoints.MaxKey);
            Assert.Equal(2, gelesen.CheckPoints.CheckPointEntries.Count);
            CL_obmenoCheckPoint e2 = gelesen.CheckPoints.GetValue(2);
            Assert.False(e2.IsMeasure);
            Assert.Equal(99.9, e2.dX);
            // The latest entry is today's: the dialog stays away until tomorrow.
            Assert.Equal(DateTime.Now.Date, e2.PC_Time.Date);
            Assert.Equal("FP1", gelesen.CheckPoints.GetValue(1).ReferencePointID);
        }
    }
}
