using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace aldenor.DGM
{
  /// <summary>
  /// Import eines DGM aus einer LandXML-Datei: die Datei und eine ihrer Oberflächen (Surface) werden
  /// gewählt. OK lädt in das übergebene DGM und speichert es auf Wunsch als .dg1 unter dem Namen der
  /// Datei im Umgebungspfad.
  /// </summary>
  public class FRM_melbeVik_Import_LandXML : Form
  {
    private CL_melbeVik m_clDGM;
    private string m_csAktEnvPath;
    private bool m_bSaveToFile;

    private Label Lbl_File;
    private TextBox Edt_File;
    private Button But_File;
    private Label Lbl_Surface;
    private ComboBox CB_Surface;
    private Button But_Ok;
    private Button But_Cancel;
    private IContainer components = null;

    public FRM_melbeVik_Import_LandXML(CL_melbeVik clDGM, string csAktEnvPath, bool bSaveToFile)
    {
      InitializeComponent();
      m_clDGM = clDGM;
      m_csAktEnvPath = csAktEnvPath;
      m_bSaveToFile = bSaveToFile;
    }

    /// <summary>
    /// LandXML-Datei; beim Setzen werden ihre Oberflächen zur Auswahl gelesen.
    /// </summary>
    public string LandXML_FileName
    {
      get { return Edt_File.Text.Trim(); }
      set { Edt_File.Text = value ?? string.Empty; }
    }

    /// <summary>
    /// Index der gewählten Oberfläche.
    /// </summary>
    public int SurfaceIndex
    {
      get { return Math.Max(0, CB_Surface.SelectedIndex); }
    }

    private void Edt_File_TextChanged(object sender, EventArgs e)
    {
      CB_Surface.Items.Clear();
      if (File.Exists(LandXML_FileName))
      {
        try
        {
          XmlDocument clDoc = new XmlDocument();
          clDoc.XmlResolver = null;
          clDoc.Load(LandXML_FileName);
          // Load_LandXML zählt die Oberflächen über ihre Punktlisten (Pnts).
          XmlNodeList clPnts = clDoc.GetElementsByTagName("Pnts");
          for (int i = 0; i < clPnts.Count; i++)
          {
            XmlNode clSurface = clPnts[i].ParentNode?.ParentNode;
            string csName = clSurface?.Attributes?["name"]?.Value;
            CB_Surface.Items.Add(string.IsNullOrEmpty(csName) ? (i + 1).ToString() : csName);
          }
        }
        catch (XmlException)
        {
        }
      }
      if (CB_Surface.Items.Count > 0)
        CB_Surface.SelectedIndex = 0;
    }

    private void But_File_Click(object sender, EventArgs e)
    {
      using (OpenFileDialog clDlg = new OpenFileDialog())
      {
        clDlg.Filter = "LandXML-Dateien (*.xml)|*.xml|Alle Dateien (*.*)|*.*";
        clDlg.InitialDirectory = m_csAktEnvPath;
        if (clDlg.ShowDialog(this) == DialogResult.OK)
          LandXML_FileName = clDlg.FileName;
      }
    }

    private void But_Ok_Click(object sender, EventArgs e)
    {
      if (CB_Surface.Items.Count == 0)
      {
        MessageBox.Show("Keine Oberfläche gefunden: " + LandXML_FileName, Text);
        Edt_File.Focus();
        return;
      }
      m_clDGM.Clear();
      if (!m_clDGM.Load_LandXML(LandXML_FileName, SurfaceIndex))
      {
        MessageBox.Show("Die LandXML-Daten konnten nicht gelesen werden: " + LandXML_FileName, Text);
        return;
      }
      m_clDGM.FileName_Pkt = Path.Combine(m_csAktEnvPath ?? string.Empty, Path.GetFileNameWithoutExtension(LandXML_FileName));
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
      this.Lbl_File = new Label();
      this.Edt_File = new TextBox();
      this.But_File = new Button();
      this.Lbl_Surface = new Label();
      this.CB_Surface = new ComboBox();
      this.But_Ok = new Button();
      this.But_Cancel = new Button();
      this.SuspendLayout();
      this.Lbl_File.Location = new Point(12, 17);
      this.Lbl_File.Size = new Size(90, 20);
      this.Lbl_File.Text = "Datei";
      this.Edt_File.Location = new Point(106, 14);
      this.Edt_File.Name = "Edt_File";
      this.Edt_File.Size = new Size(300, 20);
      this.Edt_File.TextChanged += new EventHandler(this.Edt_File_TextChanged);
      this.But_File.Location = new Point(412, 13);
      this.But_File.Name = "But_File";
      this.But_File.Size = new Size(30, 23);
      this.But_File.Text = "...";
      this.But_File.Click += new EventHandler(this.But_File_Click);
      this.Lbl_Surface.Location = new Point(12, 47);
      this.Lbl_Surface.Size = new Size(90, 20);
      this.Lbl_Surface.Text = "Oberfläche";
      this.CB_Surface.DropDownStyle = ComboBoxStyle.DropDownList;
      this.CB_Surface.Location = new Point(106, 44);
      this.CB_Surface.Name = "CB_Surface";
      this.CB_Surface.Size = new Size(300, 21);
      this.But_Ok.Location = new Point(286, 80);
      this.But_Ok.Name = "But_Ok";
      this.But_Ok.Size = new Size(75, 23);
      this.But_Ok.Text = "OK";
      this.But_Ok.Click += new EventHandler(this.But_Ok_Click);
      this.But_Cancel.Location = new Point(367, 80);
      this.But_Cancel.Name = "But_Cancel";
      this.But_Cancel.Size = new Size(75, 23);
      this.But_Cancel.Text = "Abbrechen";
      this.But_Cancel.Click += new EventHandler(this.But_Cancel_Click);
      this.Controls.Add(this.Lbl_File);
      this.Controls.Add(this.Edt_File);
      this.Controls.Add(this.But_File);
      this.Controls.Add(this.Lbl_Surface);
      this.Controls.Add(this.CB_Surface);
      this.Controls.Add(this.But_Ok);
      this.Controls.Add(this.But_Cancel);
      this.AcceptButton = this.But_Ok;
      this.CancelButton = this.But_Cancel;
      this.ClientSize = new Size(454, 115);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FRM_melbeVik_Import_LandXML";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Import LandXML";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
