using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace aldenor.DGM
{
  /// <summary>
  /// Format einer Koordinaten-Textdatei (CL_melbeVik_FileFormat): Datei, Symboltabelle,
  /// Trennzeichen, Kopfzeilen, Spalten, Symbole, Polylinien. Je Feld des Formats ein Eingabefeld;
  /// OK verlangt eine vorhandene Datei (beim Import) und eine gefundene Symboltabelle.
  /// </summary>
  public class FRM_melbeVik_DateiFormat : Form
  {
    // Field of CL_melbeVik_FileFormat and its label, in the order shown.
    private static readonly string[,] s_asFelder = {
      { "InputFileName", "Datei" }, { "SymbolTableFileName", "Symboltabelle" },
      { "UseDefaultFormat", "Standardformat" }, { "Separator", "Trennzeichen (leer = Leerzeichen/Tab)" },
      { "CountHeaderLines", "Kopfzeilen" }, { "WithFormFeed", "Kopfzeilen nach Seitenvorschub" },
      { "ColumnPointNo", "Spalte Punktnummer (0 = keine)" }, { "ColumnX", "Spalte X" }, { "ColumnY", "Spalte Y" },
      { "ColumnZ", "Spalte Z (0 = keine)" }, { "ColumnSymbol", "Spalte Symbol (0 = keine)" },
      { "ColumnPolyEnd", "Spalte Polylinienende (0 = keine)" }, { "Z_ValueUndef", "Z undefiniert" },
      { "DezimalPlaces", "Nachkommastellen" }, { "TransformPolarKoordinaten", "Polarkoordinaten umrechnen" },
      { "MittlMeridian", "Mittelmeridian" }, { "ShowSymbols", "Symbole zeichnen" },
      { "StdKzSymbol", "Standardsymbol" }, { "Massstab", "Maßstab" }, { "TextHeight", "Texthöhe" },
      { "Layer", "Layer" }, { "CreatePolyline", "Polylinien erzeugen" }, { "UseKzPolyEnd", "Polylinienende-Kennzeichen verwenden" },
      { "PatternPolyEnd", "Polylinienende-Kennzeichen" }, { "KzPolyEndWithKoordinates", "Kennzeichen mit Koordinaten" } };

    private CL_melbeVik_App m_clApp;
    private bool m_bExport;
    private CL_melbeVik_FileFormat m_clFormat = new CL_melbeVik_FileFormat();
    private List<Tuple<FieldInfo, Control>> m_liFelder = new List<Tuple<FieldInfo, Control>>();
    private Button But_Ok;
    private Button But_Cancel;
    private IContainer components = null;

    public FRM_melbeVik_DateiFormat(CL_melbeVik_App clApp, bool bExport)
      : this(clApp, bExport, string.Empty, string.Empty, null)
    {
    }

    /// <summary>
    /// Mit asNurFelder werden nur diese Felder angeboten, die übrigen behalten ihre Vorgabe.
    /// </summary>
    protected FRM_melbeVik_DateiFormat(CL_melbeVik_App clApp, bool bExport, string csFileName, string csSymbolTable, string[] asNurFelder)
    {
      m_clApp = clApp;
      m_bExport = bExport;
      m_clFormat.InputFileName = csFileName;
      m_clFormat.SymbolTableFileName = csSymbolTable;
      InitializeComponent(asNurFelder);
    }

    /// <summary>
    /// Das mit OK bestätigte Format.
    /// </summary>
    public CL_melbeVik_FileFormat SelectedFormat
    {
      get { return m_clFormat; }
    }

    private void Browse(TextBox clEdit, bool bSymbolTable)
    {
      using (FileDialog clDlg = m_bExport && !bSymbolTable ? (FileDialog)new SaveFileDialog() : new OpenFileDialog())
      {
        clDlg.Filter = bSymbolTable ? "Symboltabellen (*.syt)|*.syt|Alle Dateien (*.*)|*.*"
                                    : "Textdateien (*.txt;*.csv;*.dat)|*.txt;*.csv;*.dat|Alle Dateien (*.*)|*.*";
        clDlg.InitialDirectory = m_clApp.DefaultDataPath;
        if (clDlg.ShowDialog(this) == DialogResult.OK)
          clEdit.Text = clDlg.FileName;
      }
    }

    private void But_Ok_Click(object sender, EventArgs e)
    {
      CL_melbeVik_FileFormat clFormat = new CL_melbeVik_FileFormat();
      foreach (var clFeld in m_liFelder)
      {
        FieldInfo fi = clFeld.Item1;
        string csText = clFeld.Item2.Text.Trim();
        double d;
        if (fi.FieldType == typeof(bool)) fi.SetValue(clFormat, ((CheckBox)clFeld.Item2).Checked);
        else if (fi.FieldType == typeof(int)) fi.SetValue(clFormat, (int)((NumericUpDown)clFeld.Item2).Value);
        else if (fi.FieldType == typeof(char)) fi.SetValue(clFormat, csText.Length == 0 ? ' ' : csText[0]);
        else if (fi.FieldType == typeof(string)) fi.SetValue(clFormat, csText);
        else if (double.TryParse(csText, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) fi.SetValue(clFormat, d);
        else
        {
          MessageBox.Show("Bitte eine Zahl angeben (Dezimalpunkt).", Text);
          clFeld.Item2.Focus();
          return;
        }
      }
      if (!m_bExport && !File.Exists(clFormat.InputFileName))
      {
        MessageBox.Show("Datei nicht gefunden: " + clFormat.InputFileName, Text);
        return;
      }
      if (!clFormat.CheckSymbolFile(m_clApp, true, true))
      {
        MessageBox.Show("Symboltabelle nicht gefunden: " + clFormat.SymbolTableFileName, Text);
        return;
      }
      m_clFormat = clFormat;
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

    private void InitializeComponent(string[] asNurFelder)
    {
      this.But_Ok = new Button();
      this.But_Cancel = new Button();
      this.SuspendLayout();
      int y = 12;
      for (int i = 0; i < s_asFelder.GetLength(0); i++)
      {
        if (asNurFelder != null && Array.IndexOf(asNurFelder, s_asFelder[i, 0]) < 0) continue;
        FieldInfo fi = typeof(CL_melbeVik_FileFormat).GetField(s_asFelder[i, 0]);
        object oWert = fi.GetValue(m_clFormat);
        Control clEdit;
        if (fi.FieldType == typeof(bool))
          clEdit = new CheckBox { Checked = (bool)oWert, Text = s_asFelder[i, 1], Width = 400 };
        else if (fi.FieldType == typeof(int))
          clEdit = new NumericUpDown { Maximum = 999, Value = (int)oWert, Width = 70 };
        else
        {
          clEdit = new TextBox { Width = fi.FieldType == typeof(string) ? 250 : 120 };
          clEdit.Text = oWert is double ? ((double)oWert).ToString(CultureInfo.InvariantCulture) : Convert.ToString(oWert).Trim();
          if (fi.Name.EndsWith("FileName"))
          {
            Button clBut = new Button { Location = new Point(472, y - 1), Size = new Size(30, 23), Text = "..." };
            TextBox clText = (TextBox)clEdit;
            bool bSym = fi.Name == "SymbolTableFileName";
            clBut.Click += (s, a) => Browse(clText, bSym);
            this.Controls.Add(clBut);
          }
        }
        clEdit.Name = "Edt_" + fi.Name;
        if (fi.FieldType != typeof(bool))
          this.Controls.Add(new Label { Location = new Point(12, y + 3), Size = new Size(200, 20), Text = s_asFelder[i, 1] });
        clEdit.Location = new Point(fi.FieldType == typeof(bool) ? 12 : 216, y);
        this.Controls.Add(clEdit);
        m_liFelder.Add(Tuple.Create(fi, clEdit));
        y += 26;
      }
      this.But_Ok.Location = new Point(346, y + 6);
      this.But_Ok.Name = "But_Ok";
      this.But_Ok.Size = new Size(75, 23);
      this.But_Ok.Text = "OK";
      this.But_Ok.Click += new EventHandler(this.But_Ok_Click);
      this.But_Cancel.Location = new Point(427, y + 6);
      this.But_Cancel.Name = "But_Cancel";
      this.But_Cancel.Size = new Size(75, 23);
      this.But_Cancel.Text = "Abbrechen";
      this.But_Cancel.Click += new EventHandler(this.But_Cancel_Click);
      this.Controls.Add(this.But_Ok);
      this.Controls.Add(this.But_Cancel);
      this.AcceptButton = this.But_Ok;
      this.CancelButton = this.But_Cancel;
      this.ClientSize = new Size(514, y + 42);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = GetType().Name;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Dateiformat";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }

  /// <summary>
  /// Kurzform des Dateiformats: Datei, Symboltabelle, Layer, Symbole und Polylinien; Spalten
  /// Punktnummer X Y Z, durch Leerzeichen getrennt.
  /// </summary>
  public class FRM_melbeVik_DateiFormatKompakt : FRM_melbeVik_DateiFormat
  {
    public FRM_melbeVik_DateiFormatKompakt(CL_melbeVik_App clApp, bool bExport, string csFileName, string csSymbolTable)
      : base(clApp, bExport, csFileName, csSymbolTable,
             new[] { "InputFileName", "SymbolTableFileName", "Layer", "ShowSymbols", "StdKzSymbol", "Massstab", "TextHeight", "CreatePolyline" })
    {
    }
  }
}
