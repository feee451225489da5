/*
 * A modal WinForms dialog that edits a raster grid net in place, so every successful parse writes
 * straight into the caller's object. SetDlgItems copies the net into the text boxes and
 * GetDlgItems parses them back, replaces unusable steps and scale, and then recomputes the net's
 * elements. The pick, rotate, move and stretch buttons first commit the typed values. They then
 * hide the dialog and let the user work in the VectorDraw document, read the resulting corners
 * back from a temporary border polyline or a picked point, and refresh the boxes. OK commits once
 * more and stores the colour flag; Cancel only closes, so values committed earlier stay in the
 * net.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

using aldenor.GEO;
using aldenor.DGM;
using Ga = VectorDraw.Geometry;
using VdGeo = VectorDraw.Geometry;

namespace aldenor.DGM_VD
{
/// <summary>
/// Dialog that edits a aldenorGridNet passed in by the caller. It works directly on that object
/// rather than on a copy.
/// </summary>
internal class Frm_melbeVik_DefineRaster : Form
{
  /// <summary>
  /// Application object from the loader; OK writes the checkbox state back into its m_bShowMitFarbe
  /// flag.
  /// </summary>
  private aldenor.DGM.CL_melbeVik_App m_clApp;
  /// <summary>
  /// Loader that gives access to the VectorDraw document, which is used for prompts, point picking
  /// and the temporary border polyline.
  /// </summary>
  private VectorDrawDgmLoader m_clDgm;
  /// <summary>
  /// The grid net being edited; it is the caller's object, and GetDlgItems and the transform
  /// handlers write into it directly.
  /// </summary>
  private aldenor.GEO.aldenorGridNet m_clGridNet;
  /// <summary>
  /// When false, the colour checkbox and colour-scale button are hidden, and OK leaves the
  /// application flag untouched.
  /// </summary>
  private bool m_bShowColorScale;

  private System.Windows.Forms.Button But_Help;
  private System.Windows.Forms.Button But_Cancel;
  private System.Windows.Forms.Button But_Ok;
  private System.Windows.Forms.GroupBox GrpB_PktUL;
  private System.Windows.Forms.GroupBox GrpB_PktOR;
  private System.Windows.Forms.TextBox EDT_Z_UL;
  private System.Windows.Forms.TextBox EDT_HW_UL;
  private System.Windows.Forms.TextBox EDT_RW_UL;
  private System.Windows.Forms.Label label3;
  private System.Windows.Forms.Label label2;
  private System.Windows.Forms.Label label1;
  private System.Windows.Forms.Button BUT_PickUL;
  private System.Windows.Forms.Button BUT_PickOR;
  private System.Windows.Forms.TextBox EDT_HW_OR;
  private System.Windows.Forms.TextBox EDT_RW_OR;
  private System.Windows.Forms.Label label4;
  private System.Windows.Forms.Label label5;
  private System.Windows.Forms.TextBox EDT_Rotation;
  private System.Windows.Forms.TextBox EDT_StepH;
  private System.Windows.Forms.TextBox EDT_StepR;
  private System.Windows.Forms.Label label6;
  private System.Windows.Forms.Label label7;
  private System.Windows.Forms.Label label8;
  private System.Windows.Forms.TextBox EDT_NullZ;
  private System.Windows.Forms.TextBox EDT_FactorZ;
  private System.Windows.Forms.Label label9;
  private System.Windows.Forms.Label label10;
  private System.Windows.Forms.Label label11;
  private Label LBL_CountPnt;
  private Button BUT_Rotation;
  private Button BUT_Move;
  private Button BUT_Stretch;
  private Button BUT_ColorScale;
  private CheckBox Chkb_ShowNetColored;
  /// <summary>
  /// Erforderliche Designervariable.
  /// </summary>
  private System.ComponentModel.IContainer components = null;
  //------------------------------------------------------------------
  /// <summary>
  /// Konstruktor 'Frm_melbeVik_DefineRaster'
  /// </summary>
  public Frm_melbeVik_DefineRaster(VectorDrawDgmLoader clDgm, aldenor.GEO.aldenorGridNet clGridNet,
    bool bShowNullZ, bool bShowScaleZ, bool bShowColorScale)
  {
    // Wird für die Windows Form-Designerunterstützung benötigt
    InitializeComponent();

    m_clDgm = clDgm;
    m_clApp = clDgm.Application;
    m_clGridNet = clGridNet;
    m_bShowColorScale = bShowColorScale;

    EDT_FactorZ.Visible = bShowScaleZ;
    // Only the text boxes are hidden, not their labels, and GetDlgItems still parses hidden boxes;
    // they keep parsing because SetDlgItems always fills them.
    EDT_NullZ.Visible = bShowNullZ;
    EDT_FactorZ.Visible = bShowScaleZ;

    Chkb_ShowNetColored.Visible = bShowColorScale;
    BUT_ColorScale.Visible = bShowColorScale;
    // Checkbox starts from the application-wide flag; its CheckedChanged handler drives the
    // enabled state of the colour-scale button.
    Chkb_ShowNetColored.Checked = m_clApp.m_bShowMitFarbe;

    // Fill every box from the grid net before the dialog is first shown.
    SetDlgItems();
  }
//------------------------------------------------------------------
private void SetDlgItems()
{
// Point count is the product of the two counts as the net currently holds them, e.g. 10 by 8 gives
// 80.
int iCount = m_clGridNet.Count_RX * m_clGridNet.Count_HY;

  // Values are shown with two decimals in the current culture. A picked 1234.5678 is rounded to
  // 1234.568 by GetPoint, shown as "1234.57", and written back as 1234.57 by the next GetDlgItems.
  EDT_RW_UL.Text = m_clGridNet.Point_BottomLeft.X.ToString("F2");
  EDT_HW_UL.Text = m_clGridNet.Point_BottomLeft.Y.ToString("F2");
  EDT_Z_UL.Text = m_clGridNet.Point_BottomLeft.Z.ToString("F2");

  // Top-right has no Z box, so its Z is never set from text here.
  EDT_RW_OR.Text = m_clGridNet.Point_TopRight.X.ToString("F2");
  EDT_HW_OR.Text = m_clGridNet.Point_TopRight.Y.ToString("F2");

  EDT_StepR.Text = m_clGridNet.Step_RX.ToString("F2");
  EDT_StepH.Text = m_clGridNet.Step_HY.ToString("F2");

  EDT_Rotation.Text = m_clGridNet.Rotation.ToString("F2");
  EDT_FactorZ.Text = m_clGridNet.ScaleZ.ToString("F2");
  EDT_NullZ.Text = m_clGridNet.NullValue.ToString("F2");

  LBL_CountPnt.Text = iCount.ToString();

} //SetDlgItems
//------------------------------------------------------------------
private bool GetDlgItems()
{
  // Tracks the box currently being parsed so ShowInputError can put focus on it.
  TextBox edtTBox = EDT_RW_UL;
  double dValue=0.0;

// Fields are parsed in a fixed order and each is written immediately. On the first failure the
// method stops, so earlier fields are already stored and ElementeErmitteln is not called.
bool bRc = double.TryParse(EDT_RW_UL.Text.Trim(), out dValue);
    if (bRc == false) return ShowInputError(edtTBox);
  m_clGridNet.Point_BottomLeft.X = dValue;

  edtTBox = EDT_HW_UL;
  bRc = double.TryParse(EDT_HW_UL.Text.Trim(), out dValue);
    if (bRc == false) return ShowInputError(edtTBox);
  m_clGridNet.Point_BottomLeft.Y = dValue;

  edtTBox = EDT_Z_UL;
  bRc = double.TryParse(EDT_Z_UL.Text.Trim(), out dValue);
    if (bRc == false) return ShowInputError(edtTBox);
  m_clGridNet.Point_BottomLeft.Z = dValue;


  edtTBox = EDT_RW_OR;
  bRc = double.TryParse(EDT_RW_OR.Text.Trim(), out dValue);
    if (bRc == false) return ShowInputError(edtTBox);
  m_clGridNet.Point_TopRight.X = dValue;

  edtTBox = EDT_HW_OR;
  bRc = double.TryParse(EDT_HW_OR.Text.Trim(), out dValue);
    if (bRc == false) return ShowInputError(edtTBox);
  m_clGridNet.Point_TopRight.Y = dValue;

  edtTBox = EDT_StepR;
  bRc = double.TryParse(EDT_StepR.Text.Trim(), out dValue);
    if (bRc == false) return ShowInputError(edtTBox);
  m_clGridNet.Step_RX = dValue;
    // A zero or negative step becomes 25, e.g. "-5" is stored as 25 and later shown as "25.00".
    if (m_clGridNet.Step_RX <= 0) m_clGridNet.Step_RX = 25;

  edtTBox = EDT_StepH;
  bRc = double.TryParse(EDT_StepH.Text.Trim(), out dValue);
    if (bRc == false) return ShowInputError(edtTBox);
  m_clGridNet.Step_HY = dValue;
    if (m_clGridNet.Step_HY <= 0) m_clGridNet.Step_HY = 25;

  edtTBox = EDT_Rotation;
  bRc = double.TryParse(EDT_Rotation.Text.Trim(), out dValue);
    if (bRc == false) return ShowInputError(edtTBox);
  m_clGridNet.Rotation = dValue;

  edtTBox = EDT_FactorZ;
  bRc = double.TryParse(EDT_FactorZ.Text.Trim(), out dValue);
    if (bRc == false) return ShowInputError(edtTBox);
  m_clGridNet.ScaleZ = dValue;
    // Only exactly zero is replaced by 1.0; negative factors are kept.
    if (m_clGridNet.ScaleZ == 0) m_clGridNet.ScaleZ = 1.0;

  edtTBox = EDT_NullZ;
  bRc = double.TryParse(EDT_NullZ.Text.Trim(), out dValue);
    if (bRc == false) return ShowInputError(edtTBox);
  m_clGridNet.NullValue = dValue;

  // Derived elements are recomputed only after all ten fields were parsed and stored.
  m_clGridNet.ElementeErmitteln();
  return true;

}//GetDlgItems
//------------------------------------------------------------------
private bool ShowInputError(TextBox edtTBox)
{
  // Returns false so callers can write "return ShowInputError(box)" and abort in one step.
  MessageBox.Show(Properties.dorvoVioRes.IDS_DGMLIB_34180, Properties.dorvoVioRes.IDS_DGM_30100);
  edtTBox.Focus();
  return false;
}//ShowInputError
#region Main Dialog Behavior
//-------------------------------------------------------------------
private void HideMe(string strPrompt)
{
  // Owner must be set, i.e. the dialog must be shown with an owner, or this line fails. The prompt
  // appears in the document's command line while the dialog is hidden.
  this.Hide();
  this.Owner.BringToFront();
  m_clDgm.m_clVdDocument.Prompt(strPrompt);
} // HideMe
//------------------------------------------------------------------
private void ShowMe()
{
  // Re-shows the dialog after the drawing interaction.
  this.Show();
} // ShowMe
#endregion

#region DialogButtons
//------------------------------------------------------------------
//
private void But_Ok_Click(object sender, System.EventArgs e)
{
// On bad input the dialog stays open, with focus on the offending box.
bool bRc =  GetDlgItems();
  if (bRc == false) return ;

  // The flag is copied only when the colour options are visible.
  if (m_bShowColorScale) m_clApp.m_bShowMitFarbe = Chkb_ShowNetColored.Checked;

  this.DialogResult = DialogResult.OK;
  Close();
} // But_Ok_Click
//------------------------------------------------------------------
//
private void But_Cancel_Click(object sender, System.EventArgs e)
{
  // No values are restored; anything committed by leaving a box, picking or transforming remains
  // in the grid net.
  this.DialogResult = DialogResult.Cancel;
  Close() ;
} // But_Cancel_Click
//------------------------------------------------------------------
//
private void But_Help_Click(object sender, System.EventArgs e)
{
  // Opens the application's help file at its table of contents.
  System.Windows.Forms.Help.ShowHelp(this, CL_melbeVik_App.HelpFile,
    HelpNavigator.TableOfContents) ;
} // But_Help_Click
#endregion

#region DialogItems

/// <summary>
/// Fragt einen Punkt vom Benutzer ab.
/// </summary>
/// <returns></returns>
private VdGeo.gPoint GetPoint()
{
  VdGeo.gPoint vdPoint = null;
  // Waits for the user to click a point; the prompt is cleared afterwards, whatever the outcome.
  StatusCode vdStatus = m_clDgm.m_clVdDocument.ActionUtility.getUserPoint(out vdPoint);
  m_clDgm.m_clVdDocument.Prompt(null);
  if (vdStatus == StatusCode.Success)
  { // den UserPoint auf Weltkoordinaten uebertragen
    // The picked point is in user coordinates and is transformed in place to world coordinates. It
    // is then rounded to three decimals, e.g. 100.12349 becomes 100.123.
    VectorDraw.Geometry.Matrix vdMatrix = m_clDgm.m_clVdDocument.User2WorldMatrix;
    vdMatrix.Transform(vdPoint);
    vdPoint.x = Math.Round(vdPoint.x, 3);
    vdPoint.y = Math.Round(vdPoint.y, 3);
    vdPoint.z = Math.Round(vdPoint.z, 3);
   }
  return vdPoint;
}// GetPoint
//------------------------------------------------------------------
//
private void BUT_PickUL_Click(object sender, System.EventArgs e)
{
// Commits the typed values first, so edits are not lost when SetDlgItems refreshes all boxes after
// the pick.
bool bRc = GetDlgItems();
  if (bRc == false) return ;

  HideMe(Properties.dorvoVioRes.IDS_DGM_32285);
  VdGeo.gPoint vdPoint = GetPoint( );
  ShowMe();

  // A null point is taken as no pick, and the grid net stays unchanged.
  if (vdPoint != null)
  {
  m_clGridNet.Point_BottomLeft.Set(vdPoint.x, vdPoint.y, vdPoint.z);
  m_clGridNet.ElementeErmitteln();
  SetDlgItems();
  }
} // BUT_PickUL_Click
//------------------------------------------------------------------
//
private void BUT_PickOR_Click(object sender, System.EventArgs e)
{
bool bRc = GetDlgItems();
  if (bRc == false) return ;

  HideMe(Properties.dorvoVioRes.IDS_DGM_32286);
  VdGeo.gPoint vdPoint = GetPoint( );
  ShowMe();
  if (vdPoint != null)
  {
  // Unlike bottom-left, the picked top-right always gets Z 0.
  m_clGridNet.Point_TopRight.Set(vdPoint.x, vdPoint.y, 0.0);
  m_clGridNet.ElementeErmitteln();
  SetDlgItems();
  }
} // BUT_PickOR_Click
//------------------------------------------------------------------
//
private void EDT_Items_Leave(object sender, System.EventArgs e)
{
// Shared by most edit boxes. On valid input it redisplays normalised values, e.g. a step of 0
// comes back as "25.00". The Z, null-value and scale boxes have no Leave handler and are only read
// by the other actions.
bool bRc = GetDlgItems();
  if (bRc == false) return ;

  SetDlgItems();
} // EDT_Items_Leave
//------------------------------------------------------------------
//
private void Chkb_ShowNetColored_CheckedChanged(object sender, System.EventArgs e)
{
  // The colour-scale button is usable only while colour display is checked.
  BUT_ColorScale.Enabled = Chkb_ShowNetColored.Checked;
} // Chkb_ShowNetColored_CheckedChanged
//-------------------------------------------------------------------
private void BUT_ColorScale_Click(object sender, EventArgs e)
{
  // Opens the isoline dialog restricted to the colour scale, modal with this form as owner.
  Frm_melbeVik_Isolinien frmDgmDefIsolinie = new Frm_melbeVik_Isolinien(m_clDgm,
    E_melbeVik_DlgColor.onlyColorScale);
  frmDgmDefIsolinie.ShowDialog(this) ;

}//BUT_ColorScale_Click
//-------------------------------------------------------------------
//
private void BUT_Rotation_Click(object sender, EventArgs e)
{
  // The border is drawn from the committed values, so invalid input aborts before anything is
  // drawn.
  if (GetDlgItems() == false) return ;
// Basispunkt an UL
VdGeo.gPoint vdBasisP = new VdGeo.gPoint(m_clGridNet.Point_BottomLeft.X, m_clGridNet.Point_BottomLeft.Y,
  m_clGridNet.Point_BottomLeft.Z);
  // Grenze anzeigen und drehen
  m_clDgm.DrawGridBorder(m_clGridNet);
// DrawGridBorder adds the border polyline, and the selection grabs the last added object; nothing
// may be added to the document in between.
vdSelection vdSel = m_clDgm.m_clVdDocument.Selections.Add("LastObject");
  vdSel.Select(VectorDraw.Render.RenderSelect.SelectingMode.LastObject, null);
  HideMe(Properties.dorvoVioRes.IDS_DGM_32287);
// Rotates the border about the bottom-left corner, with the angle taken from the user.
bool bRc = m_clDgm.m_clVdDocument.CommandAction.CmdRotate(vdSel, vdBasisP, "USER");
  ShowMe();
  if (bRc == true)
  {
  // Vertex 2 of the rotated border supplies the new top-right; bottom-left stays fixed as the
  // rotation base.
  vdPolyline vdPline = (vdPolyline)vdSel[0];
  Vertex vdVx = vdPline.VertexList[2];
  // neue Werte übernehmen
  m_clGridNet.Point_TopRight.X = vdVx.x;
  m_clGridNet.Point_TopRight.Y = vdVx.y;
       vdVx = vdPline.VertexList[3];
     // Richtungswinkel
   Point3D vdPointRu = new Point3D(vdVx.x, vdVx.y, 0.0);
   // Rotation becomes the direction angle from bottom-left to vertex 3 of the rotated border,
   // computed by aldenorGeo.Richtungswinkel.
   m_clGridNet.Rotation = aldenorGeo.Richtungswinkel(m_clGridNet.Point_BottomLeft, vdPointRu);
// dass etwas passiert ist wohl klar, also Anzeige setzen
  SetDlgItems();
  }
   // The temporary border is erased and its selection removed, whether or not the command
   // succeeded.
   m_clDgm.m_clVdDocument.CommandAction.CmdErase(vdSel);
   m_clDgm.m_clVdDocument.Selections.RemoveItem(vdSel);
   m_clDgm.m_clVdDocument.Redraw(true);

}//BUT_Rotation_Click
//-------------------------------------------------------------------
//
private void BUT_Move_Click(object sender, EventArgs e)
{
  if (GetDlgItems() == false) return ;
// Basispunkt an UL
VdGeo.gPoint vdBasisP = new VdGeo.gPoint(m_clGridNet.Point_BottomLeft.X, m_clGridNet.Point_BottomLeft.Y,
  m_clGridNet.Point_BottomLeft.Z);
  // Grenze anzeigen und moven
  m_clDgm.DrawGridBorder(m_clGridNet);
vdSelection vdSel = m_clDgm.m_clVdDocument.Selections.Add("LastObject");
  vdSel.Select(VectorDraw.Render.RenderSelect.SelectingMode.LastObject, null);
  HideMe(Properties.dorvoVioRes.IDS_DGM_32287);
// Moves the border, starting at the bottom-left corner as the base point.
bool bRc = m_clDgm.m_clVdDocument.CommandAction.CmdMove(vdSel, vdBasisP, "USER");
  ShowMe();
  if (bRc == true)
  {
  vdPolyline vdPline = (vdPolyline)vdSel[0];
  // Vertex 0 gives the new bottom-left X and Y; Z keeps its old value.
  Vertex vdVx = vdPline.VertexList[0];
  m_clGridNet.Point_BottomLeft.X = vdVx.x;
  m_clGridNet.Point_BottomLeft.Y = vdVx.y;
  // OR überarbeiten
  m_clGridNet.PunktKoordinaten(m_clGridNet.Point_TopRight, m_clGridNet.Count_RX, m_clGridNet.Count_HY);
// dass etwas passiert ist wohl klar, also Anzeige setzen
  SetDlgItems();
  }
   m_clDgm.m_clVdDocument.CommandAction.CmdErase(vdSel);
   m_clDgm.m_clVdDocument.Selections.RemoveItem(vdSel);
   m_clDgm.m_clVdDocument.Redraw(true);

}//BUT_Move_Click
//-------------------------------------------------------------------
//
private void BUT_Stretch_Click(object sender, EventArgs e)
{
  if (GetDlgItems() == false) return ;
VdGeo.gPoint vdPointBL = new VdGeo.gPoint(m_clGridNet.Point_BottomLeft.X,
  m_clGridNet.Point_BottomLeft.Y, m_clGridNet.Point_BottomLeft.Z);
VdGeo.gPoint vdPointTR = new VdGeo.gPoint(m_clGridNet.Point_TopRight.X,
  m_clGridNet.Point_TopRight.Y, m_clGridNet.Point_TopRight.Z);
  // Grenze anzeigen und Stretchen
  m_clDgm.DrawGridBorder(m_clGridNet);
vdSelection vdSel = m_clDgm.m_clVdDocument.Selections.Add("LastObject");
  vdSel.Select(VectorDraw.Render.RenderSelect.SelectingMode.LastObject, null);
  HideMe(Properties.dorvoVioRes.IDS_DGM_32287);
  // Scales the border about the top-right corner first, then runs an interactive stretch, with all
  // inputs from the user.
  m_clDgm.m_clVdDocument.CommandAction.CmdScale(vdSel, vdPointTR, "USER");
  m_clDgm.m_clVdDocument.CommandAction.CmdStretch(vdSel, "USER", "USER", "USER", "USER");
  ShowMe();
  // Neither command result is checked; vertices 0 and 2 are read back in every case as the new
  // bottom-left and top-right.
  vdPolyline vdPline = (vdPolyline)vdSel[0];
  Vertex vdVx = vdPline.VertexList[0];
  m_clGridNet.Point_BottomLeft.X = vdVx.x;
  m_clGridNet.Point_BottomLeft.Y = vdVx.y;
  vdVx = vdPline.VertexList[2];
  m_clGridNet.Point_TopRight.X = vdVx.x;
  m_clGridNet.Point_TopRight.Y = vdVx.y;
   m_clDgm.m_clVdDocument.CommandAction.CmdErase(vdSel);
   m_clDgm.m_clVdDocument.Selections.RemoveItem(vdSel);
   // The grid net's derived elements are recomputed only when GetDlgItems next runs, e.g. on OK or
   // when leaving a box; the same holds after rotate and move.
   m_clDgm.m_clVdDocument.Redraw(true);
// dass etwas passiert ist wohl klar, also Anzeige setzen
  SetDlgItems();

}//BUT_Stretch_Click
#endregion
//-------------------------------------------------------------------
/// <summary>
/// Die verwendeten Ressourcen bereinigen.
/// </summary>
/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
protected override void Dispose( bool disposing )
{
// Disposes designer components only when called from Dispose(), not from the finalizer.
if (disposing) 
{
    if (components != null) 
	{
      components.Dispose();
	}
}
base.Dispose( disposing );
}

#region Vom Windows Form-Designer generierter Code
//-------------------------------------------------------------------
private void InitializeComponent()
{
  But_Help = new Button();
  But_Cancel = new Button();
  But_Ok = new Button();
  GrpB_PktUL = new GroupBox();
  EDT_Z_UL = new TextBox();
  EDT_HW_UL = new TextBox();
  EDT_RW_UL = new TextBox();
  label3 = new Label();
  label2 = new Label();
  label1 = new Label();
  BUT_PickUL = new Button();
  GrpB_PktOR = new GroupBox();
  EDT_HW_OR = new TextBox();
  EDT_RW_OR = new TextBox();
  label4 = new Label();
  label5 = new Label();
  BUT_PickOR = new Button();
  EDT_Rotation = new TextBox();
  EDT_StepH = new TextBox();
  EDT_StepR = new TextBox();
  label6 = new Label();
  label7 = new Label();
  label8 = new Label();
  EDT_NullZ = new TextBox();
  EDT_FactorZ = new TextBox();
  label9 = new Label();
  label10 = new Label();
  label11 = new Label();
  LBL_CountPnt = new Label();
  BUT_Rotation = new Button();
  BUT_Move = new Button();
  BUT_Stretch = new Button();
  BUT_ColorScale = new Button();
  Chkb_ShowNetColored = new CheckBox();
  GrpB_PktUL.SuspendLayout();
  GrpB_PktOR.SuspendLayout();
  SuspendLayout();
  // 
  // But_Help
  // 
  But_Help.Location = new Point(409, 307);
  But_Help.Name = "But_Help";
  But_Help.Size = new Size(75, 23);
  But_Help.TabIndex = 17;
  But_Help.Text = "Hilfe";
  But_Help.UseVisualStyleBackColor = true;
  But_Help.Click += new EventHandler(But_Help_Click);
  // 
  // But_Cancel
  // 
  But_Cancel.Location = new Point(326, 307);
  But_Cancel.Name = "But_Cancel";
  But_Cancel.Size = new Size(75, 23);
  But_Cancel.TabIndex = 16;
  But_Cancel.Text = "Abbrechen";
  But_Cancel.UseVisualStyleBackColor = true;
  But_Cancel.Click += new EventHandler(But_Cancel_Click);
  // 
  // But_Ok
  // 
  But_Ok.Location = new Point(240, 307);
  But_Ok.Name = "But_Ok";
  But_Ok.Size = new Size(75, 23);
  But_Ok.TabIndex = 15;
  But_Ok.Text = "OK";
  But_Ok.UseVisualStyleBackColor = true;
  But_Ok.Click += new EventHandler(But_Ok_Click);
  // 
  // GrpB_PktUL
  // 
  GrpB_PktUL.Controls.Add(EDT_Z_UL);
  GrpB_PktUL.Controls.Add(EDT_HW_UL);
  GrpB_PktUL.Controls.Add(EDT_RW_UL);
  GrpB_PktUL.Controls.Add(label3);
  GrpB_PktUL.Controls.Add(label2);
  GrpB_PktUL.Controls.Add(label1);
  GrpB_PktUL.Controls.Add(BUT_PickUL);
  GrpB_PktUL.Location = new Point(12, 12);
  GrpB_PktUL.Name = "GrpB_PktUL";
  GrpB_PktUL.Size = new Size(222, 147);
  GrpB_PktUL.TabIndex = 0;
  GrpB_PktUL.TabStop = false;
  GrpB_PktUL.Text = "Punkt unten links";
  // 
  // EDT_Z_UL
  // 
  EDT_Z_UL.Location = new Point(119, 111);
  EDT_Z_UL.Name = "EDT_Z_UL";
  EDT_Z_UL.Size = new Size(85, 20);
  EDT_Z_UL.TabIndex = 6;
  // 
  // EDT_HW_UL
  // 
  EDT_HW_UL.Location = new Point(119, 86);
  EDT_HW_UL.Name = "EDT_HW_UL";
  EDT_HW_UL.Size = new Size(85, 20);
  EDT_HW_UL.TabIndex = 4;
  EDT_HW_UL.Leave += new EventHandler(EDT_Items_Leave);
  // 
  // EDT_RW_UL
  // 
  EDT_RW_UL.Location = new Point(119, 62);
  EDT_RW_UL.Name = "EDT_RW_UL";
  EDT_RW_UL.Size = new Size(85, 20);
  EDT_RW_UL.TabIndex = 2;
  EDT_RW_UL.Leave += new EventHandler(EDT_Items_Leave);
  // 
  // label3
  // 
  label3.AutoSize = true;
  label3.Location = new Point(17, 114);
  label3.Name = "label3";
  label3.Size = new Size(72, 13);
  label3.TabIndex = 5;
  label3.Text = "Höhe NN [m]:";
  // 
  // label2
  // 
  label2.AutoSize = true;
  label2.Location = new Point(17, 89);
  label2.Name = "label2";
  label2.Size = new Size(73, 13);
  label2.TabIndex = 3;
  label2.Text = "Hochwert [m]:";
  // 
  // label1
  // 
  label1.AutoSize = true;
  label1.Location = new Point(17, 65);
  label1.Name = "label1";
  label1.Size = new Size (81, 13);
  label1.TabIndex = 1;
  label1.Text = "Rechtswert [m]:";
  // 
  // BUT_PickUL
  // 
  BUT_PickUL.Location = new Point(28, 28);
  BUT_PickUL.Name = "BUT_PickUL";
  BUT_PickUL.Size = new Size(166, 23);
  BUT_PickUL.TabIndex = 0;
  BUT_PickUL.Text = "Picken ...";
  BUT_PickUL.UseVisualStyleBackColor = true;
  BUT_PickUL.Click += new EventHandler(BUT_PickUL_Click);
  // 
  // GrpB_PktOR
  // 
  GrpB_PktOR.Controls.Add(EDT_HW_OR);
  GrpB_PktOR.Controls.Add(EDT_RW_OR);
  GrpB_PktOR.Controls.Add(label4);
  GrpB_PktOR.Controls.Add(label5);
  GrpB_PktOR.Controls.Add(BUT_PickOR);
  GrpB_PktOR.Location = new Point(262, 12);
  GrpB_PktOR.Name = "GrpB_PktOR";
  GrpB_PktOR.Size = new Size(222, 147);
  GrpB_PktOR.TabIndex = 1;
  GrpB_PktOR.TabStop = false;
  GrpB_PktOR.Text = "Punkt oben rechts";
  // 
  // EDT_HW_OR
  // 
  EDT_HW_OR.Location = new Point(115, 86);
  EDT_HW_OR.Name = "EDT_HW_OR";
  EDT_HW_OR.Size = new Size(85, 20);
  EDT_HW_OR.TabIndex = 4;
  EDT_HW_OR.Leave += new EventHandler(EDT_Items_Leave);
  // 
  // EDT_RW_OR
  // 
  EDT_RW_OR.Location = new Point(115, 60);
  EDT_RW_OR.Name = "EDT_RW_OR";
  EDT_RW_OR.Size = new Size(85, 20);
  EDT_RW_OR.TabIndex = 2;
  EDT_RW_OR.Leave += new EventHandler(EDT_Items_Leave);
  // 
  // label4
  // 
  label4.AutoSize = true;
  label4.Location = new Point(13, 89);
  label4.Name = "label4";
  label4.Size = new Size(73, 13);
  label4.TabIndex = 3;
  label4.Text = "Hochwert [m]:";
  // 
  // label5
  // 
  label5.AutoSize = true;
  label5.Location = new Point(13, 65);
  label5.Name = "label5";
  label5.Size = new Size(81, 13);
  label5.TabIndex = 1;
  label5.Text = "Rechtswert [m]:";
  // 
  // BUT_PickOR
  // 
  BUT_PickOR.Location = new Point(27, 28);
  BUT_PickOR.Name = "BUT_PickOR";
  BUT_PickOR.Size = new Size(166, 23);
  BUT_PickOR.TabIndex = 0;
  BUT_PickOR.Text = "Picken ...";
  BUT_PickOR.UseVisualStyleBackColor = true;
  BUT_PickOR.Click += new EventHandler(BUT_PickOR_Click);
  // 
  // EDT_Rotation
  // 
  EDT_Rotation.Location = new Point(131, 226);
  EDT_Rotation.Name = "EDT_Rotation";
  EDT_Rotation.Size = new Size(82, 20);
  EDT_Rotation.TabIndex = 7;
  EDT_Rotation.Leave += new EventHandler(EDT_Items_Leave);
  // 
  // EDT_StepH
  // 
  EDT_StepH.Location = new Point(131, 201);
  EDT_StepH.Name = "EDT_StepH";
  EDT_StepH.Size = new Size(82, 20);
  EDT_StepH.TabIndex = 5;
  EDT_StepH.Leave += new EventHandler(EDT_Items_Leave);
  // 
  // EDT_StepR
  // 
  EDT_StepR.Location = new Point(131, 177);
  EDT_StepR.Name = "EDT_StepR";
  EDT_StepR.Size = new Size(82, 20);
  EDT_StepR.TabIndex = 3;
  EDT_StepR.Leave += new EventHandler(EDT_Items_Leave);
  // 
  // label6
  // 
  label6.AutoSize = true;
  label6.Location = new Point(26, 229);
  label6.Name = "label6";
  label6.Size = new Size(80, 13);
  label6.TabIndex = 6;
  label6.Text = "Richtung [gon]:";
  // 
  // label7
  // 
  label7.AutoSize = true;
  label7.Location = new Point(26, 204);
  label7.Name = "label7";
  label7.Size = new Size(99, 13);
  label7.TabIndex = 4;
  label7.Text = "Schrittweite (H) [m]:";
  // 
  // label8
  // 
  label8.AutoSize = true;
  label8.Location = new Point(26, 180);
  label8.Name = "label8";
  label8.Size = new Size(99, 13);
  label8.TabIndex = 2;
  label8.Text = "Schrittweite (R) [m]:";
  // 
  // EDT_NullZ
  // 
  EDT_NullZ.Location = new Point(380, 198);
  EDT_NullZ.Name = "EDT_NullZ";
  EDT_NullZ.Size = new Size(82, 20);
  EDT_NullZ.TabIndex = 11;
  // 
  // EDT_FactorZ
  // 
  EDT_FactorZ.Location = new Point(380, 174);
  EDT_FactorZ.Name = "EDT_FactorZ";
  EDT_FactorZ.Size = new Size(82, 20);
  EDT_FactorZ.TabIndex = 9;
  // 
  // label9
  // 
  label9.AutoSize = true;
  label9.Location = new Point(275, 226);
  label9.Name = "label9";
  label9.Size = new Size(79, 13);
  label9.TabIndex = 18;
  label9.Text = "Anzahl Punkte:";
  // 
  // label10
  // 
  label10.AutoSize = true;
  label10.Location = new Point(275, 201);
  label10.Name = "label10";
  label10.Size = new Size(64, 13);
  label10.TabIndex = 10;
  label10.Text = "Nullwert (Z):";
  // 
  // label11
  // 
  label11.AutoSize = true;
  label11.Location = new Point(275, 177);
  label11.Name = "label11";
  label11.Size = new Size(69, 13);
  label11.TabIndex = 8;
  label11.Text = "Überhöhung:";
  // 
  // LBL_CountPnt
  // 
  LBL_CountPnt.AutoSize = true;
  LBL_CountPnt.Location = new Point(377, 226);
  LBL_CountPnt.Name = "LBL_CountPnt";
  LBL_CountPnt.Size = new Size(41, 13);
  LBL_CountPnt.TabIndex = 19;
  LBL_CountPnt.Text = "label12";
  // 
  // BUT_Rotation
  // 
  BUT_Rotation.Location = new Point(12, 265);
  BUT_Rotation.Name = "BUT_Rotation";
  BUT_Rotation.Size = new Size(111, 23);
  BUT_Rotation.TabIndex = 12;
  BUT_Rotation.Text = "Drehen";
  BUT_Rotation.UseVisualStyleBackColor = true;
  BUT_Rotation.Click += new EventHandler(BUT_Rotation_Click);
  // 
  // BUT_Move
  // 
  BUT_Move.Location = new Point(131, 265);
  BUT_Move.Name = "BUT_Move";
  BUT_Move.Size = new Size(111, 23);
  BUT_Move.TabIndex = 13;
  BUT_Move.Text = "Schieben";
  BUT_Move.UseVisualStyleBackColor = true;
  BUT_Move.Click += new EventHandler(BUT_Move_Click);
  // 
  // BUT_Stretch
  // 
  BUT_Stretch.Location = new Point(248, 265);
  BUT_Stretch.Name = "BUT_Stretch";
  BUT_Stretch.Size = new Size(111, 23);
  BUT_Stretch.TabIndex = 14;
  BUT_Stretch.Text = "Ziehen";
  BUT_Stretch.UseVisualStyleBackColor = true;
  BUT_Stretch.Click += new EventHandler(BUT_Stretch_Click);
  // 
  // BUT_ColorScale
  // 
  BUT_ColorScale.Location = new Point(373, 265);
  BUT_ColorScale.Name = "BUT_ColorScale";
  BUT_ColorScale.Size = new Size(111, 23);
  BUT_ColorScale.TabIndex = 20;
  BUT_ColorScale.Text = "Farbskalierung";
  BUT_ColorScale.UseVisualStyleBackColor = true;
  BUT_ColorScale.Click += new EventHandler(BUT_ColorScale_Click);
  // 
  // Chkb_ShowNetColored
  // 
  Chkb_ShowNetColored.AutoSize = true;
  Chkb_ShowNetColored.Location = new Point(373, 242);
  Chkb_ShowNetColored.Name = "Chkb_ShowNetColored";
  Chkb_ShowNetColored.Size = new Size(107, 17);
  Chkb_ShowNetColored.TabIndex = 21;
  Chkb_ShowNetColored.Text = "farblich abgestuft";
  Chkb_ShowNetColored.UseVisualStyleBackColor = true;
  Chkb_ShowNetColored.CheckedChanged += new EventHandler(Chkb_ShowNetColored_CheckedChanged);
  // 
  // Frm_melbeVik_DefineRaster
  // 
  AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
  AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
  ClientSize = new System.Drawing.Size(499, 343) ;
  ControlBox = false;
  Controls.Add(Chkb_ShowNetColored);
  Controls.Add(BUT_ColorScale);
  Controls.Add(BUT_Stretch);
  Controls.Add(BUT_Move);
  Controls.Add(BUT_Rotation);
  Controls.Add(LBL_CountPnt);
  Controls.Add(EDT_NullZ);
  Controls.Add(EDT_FactorZ);
  Controls.Add(this.label9);
  Controls.Add(this.label10);
  Controls.Add(this.label11);
  Controls.Add(this.EDT_Rotation);
  Controls.Add(this.EDT_StepH);
  Controls.Add(this.EDT_StepR);
  Controls.Add(this.label6);
  Controls.Add(this.label7);
  Controls.Add(this.label8);
  Controls.Add(this.GrpB_PktOR);
  Controls.Add(this.GrpB_PktUL);
  Controls.Add(this.But_Help);
  Controls.Add(this.But_Cancel);
  Controls.Add(this.But_Ok);
  this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
  this.Name = "Frm_melbeVik_DefineRaster";
  this.Text = "melbeVik - Raster definieren";
  this.GrpB_PktUL.ResumeLayout(false);
  this.GrpB_PktUL.PerformLayout();
  this.GrpB_PktOR.ResumeLayout(false);
  this.GrpB_PktOR.PerformLayout();
  ResumeLayout(false);
  PerformLayout();
}
#endregion
}//Frm_melbeVik_DefineRaster
}//aldenor.DGM_VD
