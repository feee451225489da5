using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace aldenor.DGM
{
  /// <summary>
  /// Parameter der Interpolation einer Polylinie im DGM: Punkte ergänzen (Schnittpunkte mit dem
  /// DGM oder im Abstand der Schrittweite), Art der Höhen (Gelände, eigene Höhen aufdoppeln oder
  /// abtragen mit Faktor), Höhe für nicht interpolierbare Punkte (außerhalb des Höhenbereichs des
  /// DGM) und ob die Original-Polylinie gelöscht wird.
  /// </summary>
  public class FRM_melbeVik_InterpolPolygon : Form
  {
    private CL_melbeVik_Parameter_InterPolPoly m_clParameter;
    private double m_dZmin, m_dZmax;

    private Label Lbl_Bereich;
    private Label Lbl_Step, Lbl_Scale, Lbl_Zundef;
    private TextBox Edt_Step, Edt_Scale, Edt_Zundef;
    private GroupBox GrpB_Punkte, GrpB_Hoehen;
    private RadioButton[] RB_Punkte, RB_Hoehen;
    private CheckBox ChkB_DelOrg;
    private Button But_Ok;
    private Button But_Cancel;
    private IContainer components = null;

    public FRM_melbeVik_InterpolPolygon(CL_melbeVik_App clApp, double dZmin, double dZmax, CL_melbeVik_Parameter_InterPolPoly clParameter)
    {
      InitializeComponent();
      m_dZmin = dZmin;
      m_dZmax = dZmax;
      m_clParameter = clParameter;
      Lbl_Bereich.Text = string.Format(CultureInfo.InvariantCulture, "Höhen des DGM: {0:F3} bis {1:F3}", dZmin, dZmax);
      Edt_Step.Text = clParameter.m_dStep.ToString(CultureInfo.InvariantCulture);
      Edt_Scale.Text = clParameter.m_dScale.ToString(CultureInfo.InvariantCulture);
      Edt_Zundef.Text = clParameter.m_dZundef.ToString(CultureInfo.InvariantCulture);
      RB_Punkte[(int)clParameter.m_eExtendPoints].Checked = true;
      RB_Hoehen[(int)clParameter.m_eInterpolieren].Checked = true;
      ChkB_DelOrg.Checked = clParameter.m_bDeleteOrgPoly;
    }

    /// <summary>
    /// Die mit OK bestätigten Parameter (ein neues Objekt; die übergebenen bleiben unverändert).
    /// </summary>
    public CL_melbeVik_Parameter_InterPolPoly InterpolationsParameter
    {
      get { return m_clParameter; }
    }

    private void But_Ok_Click(object sender, EventArgs e)
    {
      CultureInfo ci = CultureInfo.InvariantCulture;
      CL_melbeVik_Parameter_InterPolPoly clPar = new CL_melbeVik_Parameter_InterPolPoly();
      if (!double.TryParse(Edt_Step.Text.Trim(), NumberStyles.Float, ci, out clPar.m_dStep)
          || !double.TryParse(Edt_Scale.Text.Trim(), NumberStyles.Float, ci, out clPar.m_dScale)
          || !double.TryParse(Edt_Zundef.Text.Trim(), NumberStyles.Float, ci, out clPar.m_dZundef))
      {
        MessageBox.Show("Bitte Zahlen angeben (Dezimalpunkt).", Text);
        return;
      }
      clPar.m_eExtendPoints = (eExtendProfilePoly)Array.FindIndex(RB_Punkte, r => r.Checked);
      clPar.m_eInterpolieren = (eInterpolieren)Array.FindIndex(RB_Hoehen, r => r.Checked);
      clPar.m_bDeleteOrgPoly = ChkB_DelOrg.Checked;
      if (clPar.m_eExtendPoints == eExtendProfilePoly.Auffuellen && clPar.m_dStep <= 0.0)
      {
        MessageBox.Show("Die Schrittweite muss größer als 0 sein.", Text);
        Edt_Step.Focus();
        return;
      }
      // The height of points that cannot be interpolated must not be a height of the model.
      if (clPar.m_dZundef >= m_dZmin && clPar.m_dZundef <= m_dZmax)
      {
        MessageBox.Show("Die Höhe für nicht interpolierbare Punkte muss außerhalb der Höhen des DGM liegen.", Text);
        Edt_Zundef.Focus();
        return;
      }
      m_clParameter = clPar;
      DialogResult = DialogResult.OK;
      Close();
    }

    private void But_Cancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private static RadioButton[] Radios(GroupBox clGroup, params string[] asText)
    {
      RadioButton[] aRB = new RadioButton[asText.Length];
      for (int i = 0; i < asText.Length; i++)
      {
        aRB[i] = new RadioButton();
        aRB[i].Location = new Point(10, 20 + i * 24);
        aRB[i].Size = new Size(380, 20);
        aRB[i].Text = asText[i];
        clGroup.Controls.Add(aRB[i]);
      }
      return aRB;
    }

    private void InitializeComponent()
    {
      this.Lbl_Bereich = new Label();
      this.Lbl_Step = new Label();
      this.Lbl_Scale = new Label();
      this.Lbl_Zundef = new Label();
      this.Edt_Step = new TextBox();
      this.Edt_Scale = new TextBox();
      this.Edt_Zundef = new TextBox();
      this.GrpB_Punkte = new GroupBox();
      this.GrpB_Hoehen = new GroupBox();
      this.ChkB_DelOrg = new CheckBox();
      this.But_Ok = new Button();
      this.But_Cancel = new Button();
      this.SuspendLayout();
      this.Lbl_Bereich.Location = new Point(12, 12);
      this.Lbl_Bereich.Size = new Size(400, 20);
      int y = 40;
      foreach (var row in new[] { Tuple.Create(Lbl_Step, Edt_Step, "Schrittweite"),
                                  Tuple.Create(Lbl_Scale, Edt_Scale, "Faktor eigene Höhen"),
                                  Tuple.Create(Lbl_Zundef, Edt_Zundef, "Höhe nicht interpolierbar") })
      {
        row.Item1.Location = new Point(12, y + 3);
        row.Item1.Size = new Size(170, 20);
        row.Item1.Text = row.Item3;
        row.Item2.Location = new Point(186, y);
        row.Item2.Size = new Size(120, 20);
        this.Controls.Add(row.Item1);
        this.Controls.Add(row.Item2);
        y += 28;
      }
      this.GrpB_Punkte.Location = new Point(12, y);
      this.GrpB_Punkte.Size = new Size(400, 96);
      this.GrpB_Punkte.Text = "Punkte";
      this.RB_Punkte = Radios(GrpB_Punkte, "keine ergänzen", "Schnittpunkte mit dem DGM ergänzen", "im Abstand der Schrittweite auffüllen");
      this.GrpB_Hoehen.Location = new Point(12, y + 104);
      this.GrpB_Hoehen.Size = new Size(400, 96);
      this.GrpB_Hoehen.Text = "Höhen";
      this.RB_Hoehen = Radios(GrpB_Hoehen, "Geländehöhen", "eigene Höhen + Gelände × Faktor (aufdoppeln)", "eigene Höhen − Gelände × Faktor (abtragen)");
      this.ChkB_DelOrg.Location = new Point(12, y + 208);
      this.ChkB_DelOrg.Size = new Size(300, 20);
      this.ChkB_DelOrg.Text = "Original-Polylinie löschen";
      y += 240;
      this.But_Ok.Location = new Point(256, y);
      this.But_Ok.Name = "But_Ok";
      this.But_Ok.Size = new Size(75, 23);
      this.But_Ok.Text = "OK";
      this.But_Ok.Click += new EventHandler(this.But_Ok_Click);
      this.But_Cancel.Location = new Point(337, y);
      this.But_Cancel.Name = "But_Cancel";
      this.But_Cancel.Size = new Size(75, 23);
      this.But_Cancel.Text = "Abbrechen";
      this.But_Cancel.Click += new EventHandler(this.But_Cancel_Click);
      this.Controls.AddRange(new Control[] { Lbl_Bereich, GrpB_Punkte, GrpB_Hoehen, ChkB_DelOrg, But_Ok, But_Cancel });
      this.AcceptButton = this.But_Ok;
      this.CancelButton = this.But_Cancel;
      this.ClientSize = new Size(424, y + 35);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FRM_melbeVik_InterpolPolygon";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Polylinie interpolieren";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
