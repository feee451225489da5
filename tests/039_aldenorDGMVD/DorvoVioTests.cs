using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.VDRAW;
using MiviTro.Professional.Components;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;
using VectorDraw.Geometry;
using Xunit;

namespace Tests.DgmVD039
{
  /// <summary>
  /// Die Befehle von CL_dorvoVio, wie das Beispielprogramm examples/039_DgmHost sie aufruft: die
  /// Antworten an der Befehlszeile stehen in der Warteschlange, die Dialoge werden bedient.
  /// </summary>
  public class DorvoVioTests : IDisposable
  {
    private readonly string m_csDir = Path.Combine(Path.GetTempPath(), "dorvo_" + Guid.NewGuid().ToString("N"));
    private readonly vdDocument m_clDoc = new vdDocumentComponent(null).Document;
    private readonly StringBuilder m_sbPrompt = new StringBuilder();
    private readonly CL_dorvoVio m_clCmd;

    public DorvoVioTests()
    {
      Directory.CreateDirectory(m_csDir);
      m_clDoc.OnPrompt += t => m_sbPrompt.Append(t ?? "\n");
      m_clCmd = new CL_dorvoVio(m_clDoc, false);
    }

    public void Dispose() { try { Directory.Delete(m_csDir, true); } catch { } }

    /// <summary>Ebene z = 100 + 0.1 x + 0.2 y (0..20) als .dg1, in die Zeichnung geladen.</summary>
    private string Gelaende(string csName)
    {
      string csDg1 = DgmVdTests.Dg1(m_csDir, csName);
      CL_dorvoVioRAW clDgm = new CL_dorvoVioRAW(new CL_melbeVik_App(), m_clDoc);
      Assert.True(clDgm.LoadKomplett(csDg1, false));
      clDgm.Draw();
      return csDg1;
    }

    private vdFigure Linie(params double[] adXyz)
    {
      PolyLine3D clPoly = new PolyLine3D();
      for (int i = 0; i < adXyz.Length; i += 3) clPoly.Add(new Point3D(adXyz[i], adXyz[i + 1], adXyz[i + 2]));
      return (vdFigure)m_clDoc.FindFromHandle(CL_aldenorVDRAW.CreatePolyline3D(m_clDoc, clPoly, "0", 7, null), typeof(vdFigure));
    }

    private static IEnumerable<Control> Alle(Control c) { foreach (Control x in c.Controls) { yield return x; foreach (Control y in Alle(x)) yield return y; } }

    private static readonly Action<Form> Ok = f => ((IButtonControl)f.AcceptButton ?? Alle(f).OfType<Button>().First(b => b.Name.ToLower() == "but_ok")).PerformClick();

    private static Action<Form> Knopf(string csText) { return f => Alle(f).OfType<Button>().First(b => b.Text == csText).PerformClick(); }

    /// <summary>Dateidialog: Dateiname eintragen und bestätigen.</summary>
    private static Action<Form> Datei(string csDatei)
    {
      return f => { Alle(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = csDatei; Ok(f); };
    }

    /// <summary>
    /// Führt den Befehl auf einem STA-Faden aus; jeder Schritt bedient das nächste Fenster, das
    /// aufgeht (Dialog, Dateidialog, Meldung).
    /// </summary>
    private void Befehl(Action actBefehl, params Action<Form>[] aSchritte)
    {
      Exception clFehler = null;
      int n = 0;
      Thread clFaden = new Thread(() =>
      {
        Form clLetztes = null;
        System.Windows.Forms.Timer clTimer = new System.Windows.Forms.Timer { Interval = 100 };
        clTimer.Tick += (s, e) =>
        {
          Form clOben = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
          if (clOben == null || clOben == clLetztes) return;
          clLetztes = clOben;
          try { if (n < aSchritte.Length) aSchritte[n++](clOben); else clOben.Close(); }
          catch (Exception ex) { clFehler = ex; clOben.Close(); }
        };
        clTimer.Start();
        try { actBefehl(); } catch (Exception ex) { clFehler = clFehler ?? ex; }
        clTimer.Dispose();
      });
      clFaden.SetApartmentState(ApartmentState.STA);
      clFaden.Start();
      Assert.True(clFaden.Join(60000), "Befehl hängt bei Schritt " + n);
      if (clFehler != null) throw new Exception("Schritt " + n, clFehler);
      Assert.Equal(aSchritte.Length, n);
    }

    [Fact]
    public void Volumen_UndFlaechen_GegenHandwert()
    {
      Gelaende("Gelaende");
      // mittlere Höhe 103 über 20 x 20: 400 m² * (103 - 100) = 1200 m³
      Befehl(m_clCmd.CMD_melbeVik_Volumen, Ok, f => { Alle(f).First(c => c.Name == "Edt_Hoehe").Text = "100"; Ok(f); });
      Befehl(m_clCmd.CMD_melbeVik_Flaechen, Ok);
      string csAusgabe = m_sbPrompt.ToString();
      Assert.Contains(1200.0.ToString("F3"), csAusgabe);
      Assert.Contains(400.0.ToString("F3"), csAusgabe);
    }
  }
}
