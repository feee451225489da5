using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace aldenor.DGM
{
  /// <summary>
  /// Bezugshöhe der Volumenberechnung eines DGM; zeigt dessen Namen und Höhenbereich, vorbelegt
  /// ist die kleinste Höhe.
  /// </summary>
  public class Frm_melbeVik_Volumen : Form
  {
    private Label Lbl_Dgm;
    private Label Lbl_Hoehe;
    private TextBox Edt_Hoehe;
    private Button But_Ok;
    private Button But_Cancel;
    private IContainer components = null;

    public Frm_melbeVik_Volumen(CL_melbeVik clDGM)
    {
      InitializeComponent();
      Lbl_Dgm.Text = string.Format(CultureInfo.InvariantCulture, "DGM: {0}   Höhen: {1:F3} bis {2:F3}", clDGM.BaseName, clDGM.Z_min, clDGM.Z_max);
      Edt_Hoehe.Text = clDGM.Z_min.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Bezugshöhe, über der das Volumen berechnet wird.
    /// </summary>
    public double ReferenzHoehe { get; private set; }

    private void But_Ok_Click(object sender, EventArgs e)
    {
      double d;
      if (!double.TryParse(Edt_Hoehe.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
      {
        MessageBox.Show("Bitte eine Zahl als Bezugshöhe angeben.", Text);
        Edt_Hoehe.Focus();
        return;
      }
      ReferenzHoehe = d;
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

    private void InitializeComponent()
    {
      this.Lbl_Dgm = new Label();
      this.Lbl_Hoehe = new Label();
      this.Edt_Hoehe = new TextBox();
      this.But_Ok = new Button();
      this.But_Cancel = new Button();
      this.SuspendLayout();
      this.Lbl_Dgm.Location = new Point(12, 14);
      this.Lbl_Dgm.Size = new Size(330, 20);
      this.Lbl_Hoehe.Location = new Point(12, 45);
      this.Lbl_Hoehe.Size = new Size(120, 20);
      this.Lbl_Hoehe.Text = "Bezugshöhe";
      this.Edt_Hoehe.Location = new Point(140, 42);
      this.Edt_Hoehe.Name = "Edt_Hoehe";
      this.Edt_Hoehe.Size = new Size(120, 20);
      this.But_Ok.Location = new Point(186, 76);
      this.But_Ok.Name = "But_Ok";
      this.But_Ok.Size = new Size(75, 23);
      this.But_Ok.Text = "OK";
      this.But_Ok.Click += new EventHandler(this.But_Ok_Click);
      this.But_Cancel.Location = new Point(267, 76);
      this.But_Cancel.Name = "But_Cancel";
      this.But_Cancel.Size = new Size(75, 23);
      this.But_Cancel.Text = "Abbrechen";
      this.But_Cancel.Click += new EventHandler(this.But_Cancel_Click);
      this.Controls.AddRange(new Control[] { Lbl_Dgm, Lbl_Hoehe, Edt_Hoehe, But_Ok, But_Cancel });
      this.AcceptButton = this.But_Ok;
      this.CancelButton = this.But_Cancel;
      this.ClientSize = new Size(354, 111);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Frm_melbeVik_Volumen";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Volumen";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
