/*
 * Shows a modal dialog that edits one CL_melbeVik_BoeschParameter set for one of the
 * melbeVik_DlgParamBoeschung modes and hands the edited set back through BoeschParameter. The
 * constructor works on clParameter.Clone(), adapts label texts and visibility to the mode and
 * fills the controls from the parameters. Leaving the Neigung or angle box converts one value into
 * the other so both stay in step. OK runs GetDlgItems, which parses and range-checks the boxes
 * into the parameter object and only then closes with DialogResult.OK. The colour controls use the
 * document's palette to keep the index box and the button colour matched.
 */
using System;
using System.Windows.Forms;
using aldenor.DGM;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Dialogs;
using aldenor.GEO;

namespace aldenor.DGM_VD
{
    public partial class Frm_melbeVik_Boeschung : Form
    {
        #region Felder
        /// <summary>
        /// Object the dialog edits; it comes from clParameter.Clone() and is returned by
        /// BoeschParameter. It also holds values written by the Leave handlers and by a GetDlgItems
        /// call that later failed.
        /// </summary>
        private CL_melbeVik_BoeschParameter m_clParameter = null;
        /// <summary>
        /// Mode chosen by the caller; it decides label texts, hidden controls, which range check
        /// applies to EDT_WinkelBreite, the help topic and whether the Leave handlers convert.
        /// </summary>
        private melbeVik_DlgParamBoeschung m_eDlgType;
        /// <summary>
        /// True while ChkB_Neigung is ticked; EDT_Neigung is then editable and EDT_WinkelBreite
        /// locked, otherwise the reverse.
        /// </summary>
        private Boolean m_bDoNeigung;
        /// <summary>
        /// Supplies the palette that turns colour indices into button colours.
        /// </summary>
        private vdDocument m_clVdDocument;
        #endregion

        #region Konstruktoren
        /// <summary>
        /// InitializeComponent must run first because every later line touches designer controls.
        /// NUD_PointDist accepts only 0 to 1000 and NUD_Color only 0 to 256, so an m_dStep or
        /// m_nFarbe outside those ranges makes the Value assignments throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Frm_melbeVik_Boeschung(vdDocument clVdDocument, CL_melbeVik_BoeschParameter clParameter, melbeVik_DlgParamBoeschung eDlgType)
        {                   
            this.InitializeComponent();
            m_clVdDocument = clVdDocument;
            m_clParameter = clParameter.Clone();
            m_eDlgType = eDlgType;
            m_bDoNeigung = false ;
            // The checkbox already starts unchecked, so this assignment raises no CheckedChanged;
            // the two Enabled lines below set the initial lock state directly instead.
            this.ChkB_Neigung.Checked = m_bDoNeigung;
                
            this.EDT_Neigung.Enabled = m_bDoNeigung;
            this.EDT_WinkelBreite.Enabled = !m_bDoNeigung;
                
            // Each mode hides the controls it does not use and loads its label texts from
            // resources; a mode without a case keeps the designer layout.
            switch (m_eDlgType)
            {
                case melbeVik_DlgParamBoeschung.BoeschungFuss:
                    this.ChkB_Neigung.Text = Properties.dorvoVioRes.IDS_DLG_31453;
                    this.LBL_Winkel_Breite.Text = Properties.dorvoVioRes.IDS_DLG_31454;
                    this.LBL_Niveau.Text = Properties.dorvoVioRes.IDS_DLG_31456;
                    this.LBL_Step.Text = Properties.dorvoVioRes.IDS_DLG_31458;
                    break;
                case melbeVik_DlgParamBoeschung.BreiteFuss:
                    this.LBL_Niveau.Visible = false;
                    this.EDT_Niveau.Visible = false;
                    this.ChkB_Downwards.Visible = false;
                    this.ChkB_Neigung.Text = Properties.dorvoVioRes.IDS_DLG_31453;
                    this.LBL_Winkel_Breite.Text = Properties.dorvoVioRes.IDS_DLG_31454;
                    this.LBL_Step.Text = Properties.dorvoVioRes.IDS_DLG_31458;
                    break;
                case melbeVik_DlgParamBoeschung.BreiteNiveau:
                    this.ChkB_Neigung.Visible = false;
                    this.EDT_Neigung.Visible = false;
                    this.ChkB_Downwards.Visible = false;
                    this.LBL_Winkel_Breite.Text = Properties.dorvoVioRes.IDS_DLG_31455;
                    this.LBL_Niveau.Text = Properties.dorvoVioRes.IDS_DLG_31457;
                    this.LBL_Step.Text = Properties.dorvoVioRes.IDS_DLG_31458;
                    break;
                case melbeVik_DlgParamBoeschung.NeigungNiveau:
                    this.LBL_Step.Visible = false;
                    this.NUD_PointDist.Visible = false;
                    this.ChkB_Links.Visible = false;
                    this.ChkB_DrawHelpLines.Visible = false;
                    this.ChkB_DrawTempPoly.Visible = false;
                    this.ChkB_Neigung.Text = Properties.dorvoVioRes.IDS_DLG_31453;
                    this.LBL_Winkel_Breite.Text = Properties.dorvoVioRes.IDS_DLG_31454;
                    this.LBL_Niveau.Text = Properties.dorvoVioRes.IDS_DLG_31456;
                    break;
                default:
                    break;
            }

            // Values are written with fixed decimals in the current culture, which GetDlgItems
            // parses back with the same culture. The middle box holds the width in BreiteNiveau
            // mode and the angle in every other mode.
            this.EDT_Neigung.Text = m_clParameter.Neigung.ToString("F3");
            if (m_eDlgType == melbeVik_DlgParamBoeschung.BreiteNiveau)
                this.EDT_WinkelBreite.Text = m_clParameter.m_dBreite.ToString("F3");
            else
                this.EDT_WinkelBreite.Text = m_clParameter.WinkelGon.ToString("F3");

            this.EDT_Niveau.Text = m_clParameter.m_dNiveau.ToString("F2");
            this.NUD_PointDist.Value = (decimal)m_clParameter.m_dStep;
            this.ChkB_Links.Checked = m_clParameter.m_bDoLinksVomPolygon;
            this.ChkB_Downwards.Checked = m_clParameter.m_bAbwaerts;
            this.ChkB_DrawHelpLines.Checked = m_clParameter.m_bPlotHilfslinien;
            this.ChkB_DrawTempPoly.Checked = m_clParameter.m_bPlotPolygon;
            this.EDT_Layer.Text = m_clParameter.m_csLayer;
            this.NUD_Color.Value =(decimal) m_clParameter.m_nFarbe;
        }
        #endregion

        #region Grundeigenschaften
        /// <summary>
        /// liefert die Parameter
        /// </summary>
        public CL_melbeVik_BoeschParameter BoeschParameter
        {
            // Returns the edited object; the caller reads it after DialogResult.OK, since
            // conversions made while the dialog was open also land in it.
            get
            {
                return m_clParameter;
            }
        }
        #endregion 
        #region Member
        /// <summary>
        /// Checks the boxes in a fixed order (Neigung, then angle or width, then level) and stores
        /// each value as soon as it passes, so a later failure leaves the earlier ones already
        /// changed. On a failure it shows the shared error message, focuses the offending box and
        /// returns false.
        /// </summary>
        private Boolean GetDlgItems()
        {
            TextBox clTxtB_Error = this.EDT_Neigung;
            Double dValue = 0.0;
                                
            // EDT_Neigung is parsed in every mode, also when hidden in BreiteNiveau, where it
            // still holds the text written by the constructor.
            if (!Double.TryParse(this.EDT_Neigung.Text.Trim(), out dValue))
            {
                MessageBox.Show(Properties.dorvoVioRes.IDS_DGMLIB_34180, Properties.dorvoVioRes.IDS_DGM_30100);
                clTxtB_Error.Focus();
                return false;
            }

            m_clParameter.Neigung = dValue;

            clTxtB_Error = this.EDT_WinkelBreite;

            if (!Double.TryParse(this.EDT_WinkelBreite.Text.Trim(), out dValue))
            {
                MessageBox.Show(Properties.dorvoVioRes.IDS_DGMLIB_34180, Properties.dorvoVioRes.IDS_DGM_30100);
                clTxtB_Error.Focus();
                return false;
            }
            if (this.m_eDlgType == melbeVik_DlgParamBoeschung.BreiteNiveau)
            {
                // A width must be strictly positive: 0 or -1.5 is rejected, 0.001 passes.
                if (dValue <= 0.0)
                {
                    MessageBox.Show(Properties.dorvoVioRes.IDS_DGMLIB_34180, Properties.dorvoVioRes.IDS_DGM_30100);
                    clTxtB_Error.Focus();
                    return false;
                }
                else
                    m_clParameter.m_dBreite = dValue;
            }
            else
            {
                // An angle must lie in the half-open range from 0 to 100: 99.999 passes, 100
                // fails.
                if (dValue < 0 || dValue >= 100)
                {
                    MessageBox.Show(Properties.dorvoVioRes.IDS_DGMLIB_34180, Properties.dorvoVioRes.IDS_DGM_30100);
                    clTxtB_Error.Focus();
                    return false;
                }
                else
                    m_clParameter.WinkelGon = dValue;
            }

            clTxtB_Error = this.EDT_Niveau;

            if (!Double.TryParse(this.EDT_Niveau.Text.Trim(), out dValue))
            {
                MessageBox.Show(Properties.dorvoVioRes.IDS_DGMLIB_34180, Properties.dorvoVioRes.IDS_DGM_30100);
                clTxtB_Error.Focus();
                return false;
            }
            else
                m_clParameter.m_dNiveau = dValue;

           
            // The remaining controls cannot hold unparsable text, so they are copied without
            // checks.
            m_clParameter.m_dStep = (Double)this.NUD_PointDist.Value;
            m_clParameter.m_bDoLinksVomPolygon = this.ChkB_Links.Checked;
            m_clParameter.m_bAbwaerts = this.ChkB_Downwards.Checked;
            m_clParameter.m_bPlotHilfslinien = this.ChkB_DrawHelpLines.Checked;
            m_clParameter.m_bPlotPolygon = this.ChkB_DrawTempPoly.Checked;
            m_clParameter.m_csLayer = EDT_Layer.Text.Trim();
            m_clParameter.m_nFarbe =(Int32) this.NUD_Color.Value;
 

            if(this.m_eDlgType == melbeVik_DlgParamBoeschung.NeigungNiveau &&  m_clParameter.m_dStep < 0  )
            {
                MessageBox.Show(Properties.dorvoVioRes.IDS_DGMLIB_34180, Properties.dorvoVioRes.IDS_DGM_30100);
                NUD_PointDist.Focus();
                return false;
            }
            
            return true;
        }
        #endregion

        #region Events
        /// <summary>
        /// Closes with OK only after GetDlgItems succeeds; on failure the dialog stays open with
        /// the error box focused.
        /// </summary>
        private void BUT_Ok_Click(object sender, EventArgs e)
        {
            if (!GetDlgItems())
                return;
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        private void BUT_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// Opens the help topic that matches the current mode; a mode without a case opens nothing.
        /// </summary>
        private void BUT_Help_Click(object sender, EventArgs e)
        {
            switch (m_eDlgType)
            {
                case melbeVik_DlgParamBoeschung.BoeschungFuss:
                    Help.ShowHelp(this, CL_melbeVik_App.HelpFile, HelpNavigator.Topic, Properties.dorvoVioRes.IDH_HLP_33509);

                    break;
                case melbeVik_DlgParamBoeschung.BreiteFuss:
                    Help.ShowHelp(this, CL_melbeVik_App.HelpFile, HelpNavigator.Topic, Properties.dorvoVioRes.IDH_HLP_33510);

                    break;
                case melbeVik_DlgParamBoeschung.NeigungNiveau:
                    Help.ShowHelp(this, CL_melbeVik_App.HelpFile, HelpNavigator.Topic, Properties.dorvoVioRes.IDH_HLP_33511);

                    break;
                case melbeVik_DlgParamBoeschung.BreiteNiveau:
                    Help.ShowHelp(this, CL_melbeVik_App.HelpFile, HelpNavigator.Topic, Properties.dorvoVioRes.IDH_HLP_33512);

                    break;
            }
        }
        #endregion

        #region Minifunktionen
        /// <summary>
        /// Opens the VectorDraw colour picker, seeded with the document palette and the button's
        /// current colour. On OK the picked index goes into the number box, whose ValueChanged
        /// handler recolours the button, and the button colour is then set once more from the
        /// picker; on cancel nothing changes.
        /// </summary>
        private void SelectColor(Button BUT_Color, NumericUpDown NUD_Color)
        {
            vdColor clColor = new vdColor();
            clColor.Palette = m_clVdDocument.Palette;
            clColor.SystemColor = BUT_Color.BackColor;

            frmColor dlgColor = new frmColor(clColor);
            dlgColor.ShowDialog(this);

            if (dlgColor.DialogResult == DialogResult.OK)
            {
                NUD_Color.Value = (Decimal)clColor.ColorIndex;
                BUT_Color.BackColor = clColor.SystemColor;
            }
            Int16 nValue = (Int16)NUD_Color.Value;

        }
        /// <summary>
        /// Looks up the colour for the index in the document palette and paints the button with it,
        /// so the button follows every change of NUD_Color.
        /// </summary>
        private void NUD_ColorChanged(Button BUT_Color, NumericUpDown NUD_Color)
        {
            Int16 nValue = (Int16)NUD_Color.Value;

            vdColor clColor = new vdColor();
            clColor.Palette = m_clVdDocument.Palette;
            clColor.ColorIndex =(Int16) nValue ;
            BUT_Color.BackColor = clColor.SystemColor;
        }
        private void BUT_Color_Click(object sender, EventArgs e)
        {
            SelectColor(this.BUT_Color, this.NUD_Color);
        }
        private void NUD_Color_ValueChanged(object sender, EventArgs e)
        {
            NUD_ColorChanged(this.BUT_Color, this.NUD_Color);
        }
        /// <summary>
        /// A disabled box cannot take focus, so this handler runs only while the Neigung box is
        /// editable. It stores the value and derives WinkelGon as atan(1/Neigung) scaled by
        /// aldenorGeo.Rho; for example a Neigung of 1 gives atan(1) = π/4 radians before scaling.
        /// In NeigungNiveau mode no conversion happens.
        /// </summary>
        private void EDT_Neigung_Leave(object sender, EventArgs e)
        {
            if (this.m_eDlgType == melbeVik_DlgParamBoeschung.NeigungNiveau)// nicht änderbar in diese Richtung
                return;
            else
            {
                TextBox clTxtB_Error = this.EDT_Neigung;
                Double dValue = 0.0;

                if (!Double.TryParse(this.EDT_Neigung.Text.Trim(), out dValue))
                {
                    MessageBox.Show(Properties.dorvoVioRes.IDS_DGMLIB_34180, Properties.dorvoVioRes.IDS_DGM_30100);
                    clTxtB_Error.Focus();
                }
                else
                {
                    m_clParameter.Neigung = dValue;
                    if (!(m_clParameter.Neigung == 0.0))
                    {
                        double dRadian = Math.Atan(1.0 / m_clParameter.Neigung);
                        m_clParameter.WinkelGon = dRadian * aldenorGeo.Rho;
                        this.EDT_WinkelBreite.Text = m_clParameter.WinkelGon.ToString("F3");
                    }
                    else
                    {//Sonderfall Neigung geht gegen unendlich
                        // A Neigung of 0 gives no angle through 1/Neigung, so the Neigung is
                        // recomputed from the stored angle and written back, replacing the typed
                        // 0.
                        double dRadian = m_clParameter.WinkelGon / aldenorGeo.Rho;
                        m_clParameter.Neigung = 1.0 / Math.Tan(dRadian);
                        this.EDT_Neigung.Text = m_clParameter.Neigung.ToString("F3");
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors EDT_Neigung_Leave: it stores the angle and derives Neigung as
        /// 1/tan(WinkelGon/Rho). It is skipped in NeigungNiveau and in BreiteNiveau, where the box
        /// holds a width instead of an angle.
        /// </summary>
        private void EDT_Winkel_Leave(object sender, EventArgs e)
        {
            if (this.m_eDlgType == melbeVik_DlgParamBoeschung.NeigungNiveau || this.m_eDlgType == melbeVik_DlgParamBoeschung.BreiteNiveau)// nicht änderbar in diese Richtung
                return;
            else
            {
                TextBox clTxtB_Error = this.EDT_WinkelBreite;
                Double dValue = 0.0;

                if (!Double.TryParse(this.EDT_WinkelBreite.Text.Trim(), out dValue))
                {
                    MessageBox.Show(Properties.dorvoVioRes.IDS_DGMLIB_34180, Properties.dorvoVioRes.IDS_DGM_30100);
                    clTxtB_Error.Focus();
                }
                else
                {
                    m_clParameter.WinkelGon = dValue;
                    if (!(m_clParameter.WinkelGon == 0.0))
                    {
                        double dRadian = m_clParameter.WinkelGon / aldenorGeo.Rho;
                        m_clParameter.Neigung = 1.0 / Math.Tan(dRadian);
                        this.EDT_Neigung.Text = m_clParameter.Neigung.ToString("F3");
                    }
                    else
                    {
                        // An angle of 0 has no finite cotangent, so the angle is recomputed from
                        // the current Neigung and written back.
                        double dRadian = Math.Atan(1.0 / m_clParameter.Neigung);
                        m_clParameter.WinkelGon = dRadian * aldenorGeo.Rho;
                        this.EDT_WinkelBreite.Text = m_clParameter.WinkelGon.ToString("F3");
                    }
                }
            }
        }
        /// <summary>
        /// Switches which of the two boxes is editable; the locked box changes only through the
        /// Leave conversions of the other one.
        /// </summary>
        private void ChkB_Neigung_CheckedChanged(object sender, EventArgs e)
        {
            m_bDoNeigung = ChkB_Neigung.Checked;

            this.EDT_Neigung.Enabled = m_bDoNeigung;
            this.EDT_WinkelBreite.Enabled = !m_bDoNeigung;
        }
        #endregion



    }

}
