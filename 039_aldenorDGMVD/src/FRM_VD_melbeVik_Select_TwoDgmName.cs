/*
 * Modal dialog that lets the user pick two DGMs, each from a drop-down list of names, from a file
 * button with a text box, or both, depending on the eSelectDGM mode. The first constructor is for
 * choosing from the drawing, with optional "save as" buttons, and leaves loading off. The second
 * takes the mode, file dialog title, command name and error-file flag and turns loading on, so
 * choosing a name in the first list loads that DGM from the drawing at once. Each DGM has its own
 * name, loader and loaded flag, written by the event handlers. The caller reads them through the
 * properties after ShowDialog returns; OK copies both list texts into the names first.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using aldenor.DGM;
using aldenor.DGM_VD.Properties;
using eSelectDGM = aldenor.DGM_VD.FRM_VD_melbeVik_Select_DgmName.eSelectDGM;

namespace aldenor.DGM_VD
{
  #region FRM_VD_melbeVik_Select_TwoDgmName
  /// <summary>  
  /// Dialog zur Auswahl oder Laden eines DGMs(aldenor-DGM-Modell)
  /// </summary>  
  /// <remarks>  
  ///   
  /// Datum     : 07.02.2000
  /// 
  /// </remarks>
  public partial class FRM_VD_melbeVik_Select_TwoDgmName : System.Windows.Forms.Form
  {
    #region private Felder

    /// <summary>  
    /// Ausgewählte DGM Name1
    /// </summary>  
    private string m_csDGM1name = string.Empty;

    /// <summary>  
    /// Ausgewählte DGM Name2
    /// </summary>  
    private string m_csDGM2name = string.Empty;

    /// <summary>  
    /// Ausgewählte DGM1
    /// </summary>  
    private VectorDrawDgmLoader m_clDgm1 = null;

    /// <summary>  
    /// Ausgewählte DGM2
    /// </summary>  
    private VectorDrawDgmLoader m_clDgm2 = null;

    /// <summary>  
    /// Aktuelles Environment-Verzeichnis
    /// </summary>  
    private string m_csAktEnvPath = string.Empty;

    /// <summary>  
    /// Titel des FileDialogs
    /// </summary>  
    private string m_csTitelFileDialog = dorvoVioRes.IDS_DGM_30900;

    /// <summary>  
    /// Command Name.
    /// </summary>  
    private string m_csCmdName = "CMD Null";

    /// <summary>  
    /// Beim TOL laden auch die Err Datei laden 
    /// </summary>  
    private bool m_bOpenErrDatei = false;

    /// <summary>  
    /// DGM auswählen(...FromDrawing) oder vom Filesystem laden (...WithFilename)
    /// </summary>  
    private eSelectDGM m_eSelectDGM = eSelectDGM.OnlyFromDrawing;

    /// <summary>  
    /// Soll laden aus der TOL gestattet sein
    /// </summary>  
    private bool m_bLoadDGM = false;
    /// <summary>
    /// Loaded flags set by the list handler or the file button handler. They are never reset when
    /// the dialog closes, so they reflect the last load attempt.
    /// </summary>
    private bool m_bDgm1Geladen = false;
    private bool m_bDgm2Geladen = false;
    #endregion
    #region public Konstruktoren

    /// <summary>  
    /// Konstruktor FRM_VD_melbeVik_Select_TwoDgmName
    /// </summary>  
    /// <param name="clDgm1">DGM 1 für TIN-Modell</param>  
    /// <param name="clDgm2">DGM 2 für TIN-Modell</param>  
    /// <param name="csAktEnvPath">Aktuelles Environment</param>  
    /// <param name="csDGMs">Liste der DGMs</param>  
    /// <param name="bWithSaveAs">DGM auch unter einem Dateinamen sichern</param>  
    public FRM_VD_melbeVik_Select_TwoDgmName(VectorDrawDgmLoader clDgm1, VectorDrawDgmLoader clDgm2, string csAktEnvPath, List<string> csDGMs,
                                           bool bWithSaveAs)
    {
      // This must come first, because every later line uses controls that InitializeComponent
      // creates.
      this.InitializeComponent();
      this.m_clDgm1 = clDgm1;
      this.m_clDgm2 = clDgm2;
      this.m_csAktEnvPath = csAktEnvPath;
      this.m_eSelectDGM = bWithSaveAs == false ? eSelectDGM.OnlyFromDrawing :
                                                 eSelectDGM.OnlyFromDrawingWithSaveAs;
      // With loading off, the SelectedIndexChanged raised by the preselection below returns at
      // once, so no DGM is loaded here. The names are only taken from the lists when OK is
      // pressed.
      m_bLoadDGM = false;
      for (int i = 0; i < csDGMs.Count; i++)
      {
        this.CB_DGMs_1.Items.Add(csDGMs[i]);
        this.CB_DGMs_2.Items.Add(csDGMs[i]);
      }
      // Only the first list gets a preselection. An empty list leaves both boxes unselected.
      if (csDGMs.Count > 0)
        this.CB_DGMs_1.SelectedItem = this.CB_DGMs_1.Items[0];

      // If bWithSaveAs is false, the mode is OnlyFromDrawing and the file buttons and text boxes
      // are hidden. If it is true, they show as "sichern als..." buttons, which BUT_DGM_1_Click
      // handles in its save-as case.
      this.BUT_DGM_1.Visible = m_eSelectDGM != eSelectDGM.OnlyFromDrawing;
      this.EDT_DGM_1.Visible = m_eSelectDGM != eSelectDGM.OnlyFromDrawing;
      this.BUT_DGM_1.Text = "sichern als...";

      this.BUT_DGM_2.Visible = m_eSelectDGM != eSelectDGM.OnlyFromDrawing;
      this.EDT_DGM_2.Visible = m_eSelectDGM != eSelectDGM.OnlyFromDrawing;
      this.BUT_DGM_2.Text = "sichern als...";
    }

    public FRM_VD_melbeVik_Select_TwoDgmName(VectorDrawDgmLoader clDgm1, VectorDrawDgmLoader clDgm2, string csAktEnvPath, List<string> csDGMs,
                                           eSelectDGM _eSelectDGM, string csTitelFileDialog, string csCmdName,
                                           bool bOpenErrDatei)
    {
      this.InitializeComponent();
      this.m_clDgm1 = clDgm1;
      this.m_clDgm2 = clDgm2;
      this.m_csAktEnvPath = csAktEnvPath;
      this.m_eSelectDGM = _eSelectDGM;
      // This is set before the lists are filled. Setting SelectedItem on CB_DGMs_1 further down
      // raises CB_DGMs_1_SelectedIndexChanged, which needs loading on and m_clDgm1 assigned so it
      // can load the first DGM at once.
      m_bLoadDGM = true;
      this.m_csTitelFileDialog = csTitelFileDialog;
      this.m_csCmdName = csCmdName;
      this.m_bOpenErrDatei = bOpenErrDatei;
      this.BUT_DGM_1.Text = "Laden dg1-Dateien...";

      // In these two modes all eight list and file controls are hidden, leaving only OK, Cancel
      // and Help. SelectedFilename1 and SelectedFilename2 then return empty.
      if (m_eSelectDGM == eSelectDGM.OnlyFromDrawingWithSaveAs ||
        m_eSelectDGM == eSelectDGM.OnlyDg3)
      {
        LBL_DGM_1.Visible = false;
        CB_DGMs_1.Visible = false;
        BUT_DGM_1.Visible = false;
        EDT_DGM_1.Visible = false;

        LBL_DGM_2.Visible = false;
        CB_DGMs_2.Visible = false;
        BUT_DGM_2.Visible = false;
        EDT_DGM_2.Visible = false;
      }
      else
      {
        // With no names, the lists and labels are disabled but stay visible unless the mode is
        // OnlyDg1, so the file buttons remain usable.
        if (csDGMs == null || csDGMs.Count == 0)
        {
          CB_DGMs_1.Enabled = false;
          LBL_DGM_1.Enabled = false;
          CB_DGMs_2.Enabled = false;
          LBL_DGM_2.Enabled = false;
        }
        else
        {
          for (int i = 0; i < csDGMs.Count; i++)
          {
            CB_DGMs_1.Items.Add(csDGMs[i]);
            CB_DGMs_2.Items.Add(csDGMs[i]);
          }
          if (csDGMs.Count > 0)
            CB_DGMs_1.SelectedItem = CB_DGMs_1.Items[0];
          // The second list starts on the second name, so the two boxes begin on different DGMs.
          // For example, ["A","B","C"] gives A in box 1 and B in box 2. A single name leaves box 2
          // unselected.
          if (csDGMs.Count > 1)
            CB_DGMs_2.SelectedItem = CB_DGMs_2.Items[1];
        }
        // The mode decides which controls show: OnlyDg1 hides the lists, OnlyFromDrawing hides the
        // file controls, and FromDrawingOrDg1 shows both.
        LBL_DGM_1.Visible = m_eSelectDGM != eSelectDGM.OnlyDg1;
        CB_DGMs_1.Visible = m_eSelectDGM != eSelectDGM.OnlyDg1;

        LBL_DGM_2.Visible = m_eSelectDGM != eSelectDGM.OnlyDg1;
        CB_DGMs_2.Visible = m_eSelectDGM != eSelectDGM.OnlyDg1;

        BUT_DGM_1.Visible = m_eSelectDGM != eSelectDGM.OnlyFromDrawing;
        EDT_DGM_1.Visible = m_eSelectDGM != eSelectDGM.OnlyFromDrawing;

        BUT_DGM_2.Visible = m_eSelectDGM != eSelectDGM.OnlyFromDrawing;
        EDT_DGM_2.Visible = m_eSelectDGM != eSelectDGM.OnlyFromDrawing;
      }
    }

    #endregion
    #region public Eigenschaften

    /// <summary>  
    /// Ausgewählte DGM1.
    /// </summary>  
    public string SelectedDGM_1
    {
      get
      {
        return m_csDGM1name;
      }
    }
    /// <summary>  
    /// Ausgewählte DGM2.
    /// </summary>  
    public string SelectedDGM_2
    {
      get
      {
        return m_csDGM2name;
      }
    }

    public bool DGM1geladen
    {
      get
      {
        return this.m_bDgm1Geladen;
      }
    }
    public bool DGM2geladen
    {
      get
      {
        return this.m_bDgm2Geladen;
      }
    }
    /// <summary>  
    /// Ausgewählter Dateiname 1
    /// </summary>  
    public string SelectedFilename1
    {
      get
      {
        // The trimmed text is only returned in FromDrawingOrDg1; for example " gelaende.dg1 "
        // becomes "gelaende.dg1". Every other mode yields an empty string, even if a file name was
        // entered.
        if (m_eSelectDGM == eSelectDGM.FromDrawingOrDg1)
          return EDT_DGM_1.Text.Trim();
        else
          return string.Empty;
      }
    }
    public string SelectedFilename2
    {
      get
      {
        if (m_eSelectDGM == eSelectDGM.FromDrawingOrDg1)
          return EDT_DGM_2.Text.Trim();
        else
          return string.Empty;
      }
    }
    #endregion
    #region Event Handlers

    /// <summary>  
    /// Ereignisbehandlungsroutine für das SelectedIndexChanged-Ereignis.
    /// </summary>  
    /// <param name="sender">Verursacher</param>  
    /// <param name="e">EventArgs</param>  
    private void CB_DGMs_1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // In the first constructor's mode, selection changes must not load anything, so the handler
      // stops here.
      if (!this.m_bLoadDGM)
        return;
      this.m_csDGM1name = this.CB_DGMs_1.Text;
      // A successful load by name turns the label green and sets the flag. The text box colour is
      // reset either way, so a green mark left by an earlier file load does not remain.
      if (m_clDgm1.Load_TotalgtcDgmByNameFromDrawing(m_csDGM1name))
      {
        this.LBL_DGM_1.ForeColor = System.Drawing.Color.Green;
        this.EDT_DGM_1.ForeColor = System.Drawing.SystemColors.WindowText;
        this.m_bDgm1Geladen = true;
      }
      else
      {
        this.LBL_DGM_1.ForeColor = System.Drawing.SystemColors.WindowText;
        this.EDT_DGM_1.ForeColor = System.Drawing.SystemColors.WindowText;
        this.m_bDgm1Geladen = false;
      }
    }
    private void CB_DGMs_2_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (!this.m_bLoadDGM)
        return;
      this.m_csDGM2name = this.CB_DGMs_2.Text;
      if (m_clDgm2.Load_TotalgtcDgmByNameFromDrawing(m_csDGM2name))
      {
        this.LBL_DGM_2.ForeColor = System.Drawing.Color.Green;
        this.EDT_DGM_2.ForeColor = System.Drawing.SystemColors.WindowText;
        this.m_bDgm2Geladen = true;
      }
      else
      {
        this.LBL_DGM_2.ForeColor = System.Drawing.SystemColors.WindowText;
        this.EDT_DGM_2.ForeColor = System.Drawing.SystemColors.WindowText;
        this.m_bDgm2Geladen = false;
      }
    }
    /// <summary>  
    /// Ereignisbehandlungsroutine für das Click-Ereignis.
    /// </summary>  
    /// <param name="sender">Verursacher</param>  
    /// <param name="e">EventArgs</param>  
    private void BUT_Ok_Click(object sender, System.EventArgs e)
    {
      // The names are taken from the list texts at OK time and overwrite any value set by the
      // selection handler. The loaded flags are not recomputed here.
      this.m_csDGM1name = this.CB_DGMs_1.Text;
      this.m_csDGM2name = this.CB_DGMs_2.Text;
      this.DialogResult = DialogResult.OK;
      Close();
    }
    /// <summary>  
    /// Ereignisbehandlungsroutine für das Click-Ereignis.
    /// </summary>  
    /// <param name="sender">Verursacher</param>  
    /// <param name="e">EventArgs</param>  
    private void BUT_Cancel_Click(object sender, System.EventArgs e)
    {
      // Cancel leaves the name fields as they were, so in load mode SelectedDGM_1 may already hold
      // the name chosen in the list.
      this.DialogResult = DialogResult.Cancel;
      Close();
    }
    /// <summary>  
    /// Ereignisbehandlungsroutine für das Click-Ereignis.
    /// </summary>  
    /// <param name="sender">Verursacher</param>  
    /// <param name="e">EventArgs</param>  
    private void BUT_Help_Click(object sender, System.EventArgs e)
    {
      // Opens the help topic given by the resource string in the application help file.
      System.Windows.Forms.Help.ShowHelp(this,
        CL_melbeVik_App.HelpFile, HelpNavigator.Topic, dorvoVioRes.HELP_Import3DFace);
    }
    /// <summary>  
    /// Ereignisbehandlungsroutine für das Click-Ereignis auf Button1.
    /// </summary>  
    /// <param name="sender">Verursacher</param>  
    /// <param name="e">EventArgs</param>  
    private void BUT_DGM_1_Click(object sender, System.EventArgs e)
    {
      // Modes not listed here do nothing, and in those modes the button is hidden anyway.
      switch (this.m_eSelectDGM)
      {
        // This case is only reachable through the first constructor with bWithSaveAs true, because
        // the second constructor hides this button in this mode. It asks only for an output file
        // name: nothing is loaded and the loaded flag is not changed. If the query fails, the text
        // box keeps its old text.
        case eSelectDGM.OnlyFromDrawingWithSaveAs:
          if (m_clDgm1.QueryDateinameForOutput(dorvoVioRes.IDS_DGM_30951,
                m_csAktEnvPath))
            this.EDT_DGM_1.Text = m_clDgm1.FileName_Dg1;
          break;
        case eSelectDGM.OnlyDg1:
        case eSelectDGM.FromDrawingOrDg1:
          // On success the DGM counts as loaded from the file: its name goes into the text box,
          // the text box turns green and the label colour is reset. On failure the flag is cleared
          // but the text box keeps its text.
          if (m_clDgm1.QueryAndLoad(m_csTitelFileDialog, m_csAktEnvPath,
                m_csCmdName, m_bOpenErrDatei, false))
          {
            m_bDgm1Geladen = true;
            this.EDT_DGM_1.Text = m_clDgm1.FileName_Dg1;
            this.EDT_DGM_1.ForeColor = System.Drawing.Color.Green;
            this.LBL_DGM_1.ForeColor = System.Drawing.SystemColors.WindowText;
          }
          else
          {
            m_bDgm1Geladen = false;
            this.LBL_DGM_1.ForeColor = System.Drawing.SystemColors.WindowText;
          }
          break;
      }
    }
    /// <summary>
    /// Same steps as BUT_DGM_1_Click, but for the second DGM, using m_clDgm2, EDT_DGM_2, LBL_DGM_2
    /// and m_bDgm2Geladen.
    /// </summary>
    private void BUT_DGM_2_Click(object sender, System.EventArgs e)
    {
      switch (this.m_eSelectDGM)
      {
        case eSelectDGM.OnlyFromDrawingWithSaveAs:
          if (m_clDgm2.QueryDateinameForOutput(dorvoVioRes.IDS_DGM_30951,
                m_csAktEnvPath))
            this.EDT_DGM_2.Text = m_clDgm2.FileName_Dg1;
          break;
        case eSelectDGM.OnlyDg1:
        case eSelectDGM.FromDrawingOrDg1:
          if (m_clDgm2.QueryAndLoad(m_csTitelFileDialog, m_csAktEnvPath,
                m_csCmdName, m_bOpenErrDatei, false))
          {
            m_bDgm2Geladen = true;
            this.EDT_DGM_2.Text = m_clDgm2.FileName_Dg1;
            this.EDT_DGM_2.ForeColor = System.Drawing.Color.Green;
            this.LBL_DGM_2.ForeColor = System.Drawing.SystemColors.WindowText;
          }
          else
          {
            m_bDgm2Geladen = false;
            this.LBL_DGM_2.ForeColor = System.Drawing.SystemColors.WindowText;
          }
          break;
      }
    }

    #endregion
  } // Ende class FRM_VD_melbeVik_Select_TwoDgmName
  #endregion // FRM_VD_melbeVik_Select_TwoDgmName
}
