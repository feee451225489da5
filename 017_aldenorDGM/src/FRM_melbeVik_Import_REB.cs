using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace aldenor.DGM
{
  /// <summary>
  /// Import eines DGM im REB-Format: DA45 (Punkte, darf auch die DA58-Dreiecke enthalten), optional
  /// DA58 und DA49 (Bruchkanten). OK lädt in das übergebene DGM und speichert es auf Wunsch als .dg1
  /// unter dem Namen der DA45-Datei im Umgebungspfad.
  /// </summary>
  public class FRM_melbeVik_Import_REB : Form
  {
    private CL_melbeVik m_clDGM;
    private string m_csAktEnvPath;
    private bool m_bSaveToFile;

    private Label Lbl_DA45;
    private TextBox Edt_DA45;
    private Button But_DA45;
    private Label Lbl_DA58;
    private TextBox Edt_DA58;
    private Button But_DA58;
    private Label Lbl_DA49;
    private TextBox Edt_DA49;
    private Button But_DA49;
    private Button But_Ok;
    private Button But_Cancel;
    private IContainer components = null;

    public FRM_melbeVik_Import_REB(CL_melbeVik clDGM, string csAktEnvPath, bool bSaveToFile)
    {
      InitializeComponent();
      m_clDGM = clDGM;
      m_csAktEnvPath = csAktEnvPath;
      m_bSaveToFile = bSaveToFile;
    }

    /// <summary>
    /// REB-Datei mit den Punkten (DA45).
    /// </summary>
    public string REB_FileName
    {
      get { return Edt_DA45.Text.Trim(); }
      set { Edt_DA45.Text = value ?? string.Empty; }
    }

    private void Browse(TextBox clEdit)
    {
      using (OpenFileDialog clDlg = new OpenFileDialog())
      {
        clDlg.Filter = "REB-Dateien (*.dat;*.reb)|*.dat;*.reb|Alle Dateien (*.*)|*.*";
        clDlg.InitialDirectory = m_csAktEnvPath;
        if (clDlg.ShowDialog(this) == DialogResult.OK)
          clEdit.Text = clDlg.FileName;
      }
    }

    private void But_Ok_Click(object sender, EventArgs e)
    {
      if (!File.Exists(REB_FileName))
      {
        MessageBox.Show("Datei nicht gefunden: " + REB_FileName, Text);
        Edt_DA45.Focus();
        return;
      }
      m_clDGM.Clear();
      if (!m_clDGM.Load_REBfile(REB_FileName, Edt_DA49.Text.Trim(), Edt_DA58.Text.Trim()))
      {
        MessageBox.Show("Die REB-Daten konnten nicht gelesen werden: " + REB_FileName, Text);
        return;
      }
      m_clDGM.FileName_Pkt = Path.Combine(m_csAktEnvPath ?? string.Empty, Path.GetFileNameWithoutExtension(REB_FileName));
      if (m_bSaveToFile)
        m_clDGM.SaveDgmToFile();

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
      this.Lbl_DA45 = new Label();
      this.Edt_DA45 = new TextBox();
      this.But_DA45 = new Button();
      this.Lbl_DA58 = new Label();
      this.Edt_DA58 = new TextBox();
      this.But_DA58 = new Button();
      this.Lbl_DA49 = new Label();
      this.Edt_DA49 = new TextBox();
      this.But_DA49 = new Button();
      this.But_Ok = new Button();
      this.But_Cancel = new Button();
      this.SuspendLayout();
      int y = 14;
      foreach (var row in new[] { Tuple.Create(Lbl_DA45, Edt_DA45, But_DA45, "Punkte (DA45)", "DA45"),
                                  Tuple.Create(Lbl_DA58, Edt_DA58, But_DA58, "Dreiecke (DA58, optional)", "DA58"),
                                  Tuple.Create(Lbl_DA49, Edt_DA49, But_DA49, "Bruchkanten (DA49, optional)", "DA49") })
      {
        row.Item1.Location = new Point(12, y + 3);
        row.Item1.Size = new Size(170, 20);
        row.Item1.Text = row.Item4;
        row.Item2.Location = new Point(186, y);
        row.Item2.Name = "Edt_" + row.Item5;
        row.Item2.Size = new Size(250, 20);
        row.Item3.Location = new Point(442, y - 1);
        row.Item3.Name = "But_" + row.Item5;
        row.Item3.Size = new Size(30, 23);
        row.Item3.Text = "...";
        TextBox clEdit = row.Item2;
        row.Item3.Click += (s, a) => Browse(clEdit);
        this.Controls.Add(row.Item1);
        this.Controls.Add(row.Item2);
        this.Controls.Add(row.Item3);
        y += 30;
      }
      this.But_Ok.Location = new Point(316, y + 6);
      this.But_Ok.Name = "But_Ok";
      this.But_Ok.Size = new Size(75, 23);
      this.But_Ok.Text = "OK";
      this.But_Ok.Click += new EventHandler(this.But_Ok_Click);
      this.But_Cancel.Location = new Point(397, y + 6);
      this.But_Cancel.Name = "But_Cancel";
      this.But_Cancel.Size = new Size(75, 23);
      this.But_Cancel.Text = "Abbrechen";
      this.But_Cancel.Click += new EventHandler(this.But_Cancel_Click);
      this.Controls.Add(this.But_Ok);
      this.Controls.Add(this.But_Cancel);
      this.AcceptButton = this.But_Ok;
      this.CancelButton = this.But_Cancel;
      this.ClientSize = new Size(484, y + 42);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FRM_melbeVik_Import_REB";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Import REB";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
