using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using obmeno.PaLSelection;
using obmeno.Util;
using Xunit;

namespace Tests.PaLSelection028
{
    /// <summary>
    /// Last-used symbol history of the pickers (CL_LastSymbol). The pickers themselves are WPF; the
    /// history they keep is plain data. The Geo file path (C:\obmeno-pilot-data\OBMENO-Geo\...) is
    /// pointed at a temp folder for the test.
    /// </summary>
    public class LastSymbolTests : IDisposable
    {
        private readonly FieldInfo m_Pfad = typeof(CL_LastSymbol).GetField("m_csDefaultFilePath_Geo", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly string m_csAlt;
        private readonly string m_csOrdner = Path.Combine(Path.GetTempPath(), "palsel_" + Guid.NewGuid().ToString("N"));
        private readonly string m_csDatei;

        public LastSymbolTests()
        {
            Directory.CreateDirectory(m_csOrdner);
            m_csDatei = Path.Combine(m_csOrdner, "LastSymbols.xml");
            m_csAlt = (string)m_Pfad.GetValue(null);
            m_Pfad.SetValue(null, m_csDatei);
        }

        public void Dispose()
        {
            m_Pfad.SetValue(null, m_csAlt);
            Directory.Delete(m_csOrdner, true);
        }

        /// <summary>The history stack the pickers push onto (internal to the part).</summary>
        private static BoundedStack<string> Stapel(CL_ChronikSymbols chronik)
        {
            return (BoundedStack<string>)typeof(CL_ChronikSymbols).GetField("Symbol", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chronik);
        }

        [Fact]
        public void Verlauf_HaeltDieNeuestenNeun_GespeichertUndGelesen()
        {
            // A file from an earlier run with ten line symbols, newest first.
            CL_LastSymbol alt = new CL_LastSymbol();
            for (int i = 10; i >= 1; i--)
                alt.LineSymbol.LiSymbol.Add("Dot" + i.ToString("D2"));
            alt.PointSymbol.LiSymbol.Add("Ring03");
            using (StreamWriter w = new StreamWriter(m_csDatei))
                new XmlSerializer(typeof(CL_LastSymbol)).Serialize(w, alt);

            string csMeldung = "x";
            CL_LastSymbol geladen = CL_LastSymbol.DeserializeXML(m_csDatei, ref csMeldung);
            Assert.Equal("", csMeldung);
            // Only nine fit: the oldest (Dot01) is dropped, the order stays newest first.
            Assert.Equal(Enumerable.Range(2, 9).Reverse().Select(i => "Dot" + i.ToString("D2")), Stapel(geladen.LineSymbol));
            Assert.Equal(new[] { "Ring03" }, Stapel(geladen.PointSymbol));

            // A pick of a new symbol pushes it on top (as the picker's click does) and saves.
            Stapel(geladen.LineSymbol).PushHard("Hidden04");
            Assert.True(geladen.SerializeXML(eProgramm.Geo, ref csMeldung));

            CL_LastSymbol wieder = CL_LastSymbol.DeserializeXML(m_csDatei, ref csMeldung);
            Assert.Equal(new[] { "Hidden04" }.Concat(Enumerable.Range(3, 8).Reverse().Select(i => "Dot" + i.ToString("D2"))), Stapel(wieder.LineSymbol));
            Assert.Equal(new[] { "Ring03" }, Stapel(wieder.PointSymbol));
        }

        [Fact]
        public void OhneDateiLeer_OhneProgrammpfadNurImSpeicher()
        {
            string csMeldung = "x";
            CL_LastSymbol leer = CL_LastSymbol.DeserializeXML(m_csDatei, ref csMeldung);
            Assert.Empty(Stapel(leer.LineSymbol));
            Assert.Equal("", csMeldung);

            // 025's line picker runs as BrilaZa: no file of its own, the history stays in memory.
            Stapel(leer.LineSymbol).PushHard("Continous01");
            Assert.False(leer.SerializeXML(eProgramm.BrilaZa, ref csMeldung));
            Assert.False(File.Exists(m_csDatei));

            // A damaged file gives an empty history and a message.
            File.WriteAllText(m_csDatei, "<CL_LastSymbol><LineSymbol>");
            CL_LastSymbol kaputt = CL_LastSymbol.DeserializeXML(m_csDatei, ref csMeldung);
            Assert.Empty(Stapel(kaputt.LineSymbol));
            Assert.StartsWith("UserConfig is empty", csMeldung);
        }
    }
}
