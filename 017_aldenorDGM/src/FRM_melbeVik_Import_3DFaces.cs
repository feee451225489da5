using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace aldenor.DGM
{
  /// <summary>
  /// Auswahl des Layers, dessen 3D-Flächen das DGM bilden, und des DGM-Namens. OK setzt den
  /// Dateinamen des DGM im Umgebungspfad.
  /// </summary>
  public class FRM_melbeVik_Import_3DFaces : Form
  {
    private CL_melbeVik m_clDGM;
    private string m_csAktEnvPath;

    private Label Lbl_Layer;
    private ListBox LB_Layer;
    private Label Lbl_Name;
    private TextBox Edt_Name;
    private Button But_Ok;
    private Button But_Cancel;
    private IContainer components = null;

    public FRM_melbeVik_Import_3DFaces(CL_melbeVik clDGM, string csAktEnvPath, List<string> csLayerNames)
    {
      InitializeComponent();
      m_clDGM = clDGM;
      m_csAktEnvPath = csAktEnvPath;
      foreach (string csLayer in csLayerNames)
        LB_Layer.Items.Add(csLayer);
      if (LB_Layer.Items.Count > 0)
        LB_Layer.SelectedIndex = 0;
      Edt_Name.Text = string.IsNullOrEmpty(clDGM.BaseName) && LB_Layer.Items.Count > 0 ? csLayerNames[0] : clDGM.BaseName;
    }

    /// <summary>
    /// Gewählter Layer.
    /// </summary>
    public string SelectedLayer
    {
      get { return LB_Layer.SelectedItem as string ?? string.Empty; }
    }

    private void But_Ok_Click(object sender, EventArgs e)
    {
      string csName = Edt_Name.Text.Trim();
      if (LB_Layer.SelectedIndex < 0 || csName.Length == 0 || csName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
      {
        MessageBox.Show("Bitte einen Layer und einen gültigen DGM-Namen angeben.", Text);
        return;
      }
      m_clDGM.FileName_Pkt = Path.Combine(m_csAktEnvPath ?? string.Empty, csName);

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
      this.Lbl_Layer = new Label();
      this.LB_Layer = new ListBox();
      this.Lbl_Name = new Label();
      this.Edt_Name = new TextBox();
      this.But_Ok = new Button();
      this.But_Cancel = new Button();
      this.SuspendLayout();
      this.Lbl_Layer.Location = new Point(12, 12);
      this.Lbl_Layer.Size = new Size(250, 20);
      this.Lbl_Layer.Text = "Layer mit den 3D-Flächen";
      this.LB_Layer.Location = new Point(12, 34);
      this.LB_Layer.Name = "LB_Layer";
      this.LB_Layer.Size = new Size(250, 108);
      this.Lbl_Name.Location = new Point(12, 152);
      this.Lbl_Name.Size = new Size(80, 20);
      this.Lbl_Name.Text = "DGM-Name";
      this.Edt_Name.Location = new Point(96, 149);
      this.Edt_Name.Name = "Edt_Name";
      this.Edt_Name.Size = new Size(166, 20);
      this.But_Ok.Location = new Point(106, 182);
      this.But_Ok.Name = "But_Ok";
      this.But_Ok.Size = new Size(75, 23);
      this.But_Ok.Text = "OK";
      this.But_Ok.Click += new EventHandler(this.But_Ok_Click);
      this.But_Cancel.Location = new Point(187, 182);
      this.But_Cancel.Name = "But_Cancel";
      this.But_Cancel.Size = new Size(75, 23);
      this.But_Cancel.Text = "Abbrechen";
      this.But_Cancel.Click += new EventHandler(this.But_Cancel_Click);
      this.Controls.Add(this.Lbl_Layer);
      this.Controls.Add(this.LB_Layer);
      this.Controls.Add(this.Lbl_Name);
      this.Controls.Add(this.Edt_Name);
      this.Controls.Add(this.But_Ok);
      this.Controls.Add(this.But_Cancel);
      this.AcceptButton = this.But_Ok;
      this.CancelButton = this.But_Cancel;
      this.ClientSize = new Size(274, 217);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FRM_melbeVik_Import_3DFaces";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Import 3D-Flächen";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
