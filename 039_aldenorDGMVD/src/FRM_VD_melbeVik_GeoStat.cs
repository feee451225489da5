/*
 * Puts a tabbed dialog in front of one geostatistics object, m_clGeoStat, which the constructor
 * creates and every handler shares. The handlers read support and target point files into it and
 * show point counts, coordinate ranges, mean and standard deviation. They also let the user set,
 * estimate or optimize trend coefficients, edit the autocorrelation model of up to four
 * structures, run a 1D or 2D correlation estimation, and finally draw contour lines from a
 * computed file. Data flows in two directions: Get* methods parse control text into the object's
 * Parameter and Trend members, and Set* methods copy results back into the controls. Input changes
 * that affect the model call SetGeoStatus_CalculationOk(false), which marks a previous calculation
 * as stale. Picking a support point file enables the histogram, trend, target-file and calculation
 * buttons; running the calculation then enables the contour buttons.
 */
using System;
using System.Windows.Forms;

using aldenor.DGM_VD.Properties;

using aldenor.DGM;

using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;

namespace aldenor.DGM_VD
{
    public partial class FRM_VD_melbeVik_GeoStat : Form
    {
        /// <summary>
        /// Shared engine holding points, trend and model parameters; all tabs read and write
        /// through it.
        /// </summary>
        private CL_dorvoVioRAW_GeoStat m_clGeoStat;
        private CL_melbeVik_App           m_clDgmApp;

        /// <summary>
        /// Handed to the engine and to each contour loader so their results go into the same
        /// drawing document.
        /// </summary>
        private vdDocument        m_clVdDocument;

        /// <summary>
        /// Coefficient boxes indexed 0..9 so loops can pair m_EDT_A[i] with Trend.vA[i]; filled
        /// only after InitializeComponent has created the boxes.
        /// </summary>
        private TextBox[]         m_EDT_A;

        /// <summary>
        /// Zero-based index of the structure shown on the model tab; a structure radio button's tag
        /// 1..4 minus one.
        /// </summary>
        private int               m_nAktStruktur;

        /// <summary>
        /// Correlation method id 1..6 taken from the RB_Verfahren tags; values up to 2 count
        /// classes per axis, higher values use a square class grid in BUT_Calculate_Click.
        /// </summary>
        private int               m_nVerfahren;

        /// <summary>
        /// Copied from the estimation tab on each BUT_Calculate_Click before they are validated.
        /// </summary>
        private int               m_nAnzahlKlassen;
        private int               m_nMinAnzahl;

        private double            m_dKlassenBreite;
        private double            m_dCutOff;

        /// <summary>
        /// Snapshots of the three estimation checkboxes, refreshed on each calculation run.
        /// </summary>
        private bool              m_bCutOff = false;
        private bool              m_bTransform = false;
        private bool              m_bTrend = false;


        /// <summary>
        /// The engine must exist before InitializeComponent wires the handlers, because the Checked
        /// and Value assignments below raise events that write into m_clGeoStat.
        /// </summary>
        public FRM_VD_melbeVik_GeoStat(CL_melbeVik_App clDgmApp, vdDocument clVdDocument)
        {
            m_clVdDocument = clVdDocument;
            m_clDgmApp = clDgmApp;
            m_clGeoStat = new CL_dorvoVioRAW_GeoStat(clDgmApp, clVdDocument);

            InitializeComponent();

            // Ten slots, matching the ten terms a0..a9 of the cubic trend formula shown on the
            // trend tab.
            m_EDT_A = new TextBox[10];

            m_EDT_A[0] = EDT_A0;
            m_EDT_A[1] = EDT_A1;
            m_EDT_A[2] = EDT_A2;
            m_EDT_A[3] = EDT_A3;
            m_EDT_A[4] = EDT_A4;
            m_EDT_A[5] = EDT_A5;
            m_EDT_A[6] = EDT_A6;
            m_EDT_A[7] = EDT_A7;
            m_EDT_A[8] = EDT_A8;
            m_EDT_A[9] = EDT_A9;

            // A method value outside 1..3 leaves all three method buttons unchecked; checking one
            // raises its handler, which stores the value back and marks the calculation stale.
            switch (m_clGeoStat.Parameter.Verfahren)
            {
                case 1: RB_Estimate1.Checked = true; break;

                case 2: RB_Estimate2.Checked = true; break;

                case 3: RB_Estimate3.Checked = true; break;
            }

            // NumericUpDown accepts only 1..4 here, so a stored structure count outside that range
            // throws.
            NumUD_Anzahl.Value = m_clGeoStat.Parameter.CountStuctures;
            
            m_nAktStruktur = 0;

            m_nVerfahren = 1;

            // Shows structure 0 and recomputes the nugget label from the stored shares.
            SetDlgItemsModell();

            // Disabled until a support point file has been picked and, for the contour buttons, a
            // calculation has run.
            BUT_DrawHisto.Enabled    = false;
            BUT_DrawTrend.Enabled    = false;
            BUT_LoadSollData.Enabled = false;
            BUT_Calc.Enabled         = false;
            BUT_IsoPntSet.Enabled    = false;
            BUT_TriangRas.Enabled    = false;
            BUT_Grid.Enabled         = false;
        }



        /// <summary>
        /// Mirrors engine results onto both the statistics tab and the trend tab, formatting
        /// numbers with three decimals.
        /// </summary>
        private void SetDlgItems()
        {
            EDT_MidZ.Text          = m_clGeoStat.Medium.ToString("F3");
            EDT_StdAbwZ.Text       = m_clGeoStat.StdDeviation.ToString("F3");

            EDT_MidZ_2.Text        = m_clGeoStat.Medium.ToString("F3");
            EDT_StdAbwZ_2.Text     = m_clGeoStat.StdDeviation.ToString("F3");

            EDT_Alpha.Text         = m_clGeoStat.Trend.Alpha.ToString("F3");

            // Checking a trend button that was not already checked raises RB_Trend_CheckedChanged,
            // which re-estimates the trend; an order outside 0..3 changes no button.
            switch (m_clGeoStat.Trend.Ordnung)
            {
                case 0: RB_NoTrend.Checked = true;  RB_NoTrend_1.Checked = true;  break;

                case 1: RB_Linear.Checked = true;  RB_Linear_1.Checked = true;  break;

                case 2: RB_Quadratic.Checked = true;  RB_Quadratic_1.Checked = true;  break;

                case 3: RB_Cubic.Checked = true; RB_Cubic_1.Checked = true;    break;
            }

            // The trend-reduced mean and deviation are only meaningful when a trend exists and its
            // order is above 0; otherwise all four fields are cleared.
            if (m_clGeoStat.Trend_Exist() && (m_clGeoStat.Trend.Ordnung > 0))
            {
                EDT_MidZTrend.Text     = m_clGeoStat.MediumTrend.ToString("F3");
                EDT_StdAbwZTrend.Text  = m_clGeoStat.StdDeviationTrend.ToString("F3");

                EDT_MidZTrend_2.Text = m_clGeoStat.MediumTrend.ToString("F3");
                EDT_StdAbwZTrend_2.Text = m_clGeoStat.StdDeviationTrend.ToString("F3");               
            }
            else
            {
                EDT_MidZTrend.Text = ""; EDT_StdAbwZTrend.Text = "";
                EDT_MidZTrend_2.Text = ""; EDT_StdAbwZTrend_2.Text = "";
            }
            
            // Requires Trend.vA to hold at least ten values; the default ToString uses the current
            // culture, matching the TryParse calls used to read these boxes back.
            for (int i = 0; i < 10; i++) m_EDT_A[i].Text = m_clGeoStat.Trend.vA[i].ToString();
        }

        /// <summary>
        /// Opens the dialog in the application's default data folder, prefilled with the previous
        /// support point file; cancelling leaves the engine and the controls unchanged.
        /// </summary>
        private void BUT_LoadInput_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpFiDi = new OpenFileDialog();

            OpFiDi.Title = dorvoVioRes.IDS_DGM_30901;
            OpFiDi.Multiselect = false;
            OpFiDi.AddExtension = true;
            OpFiDi.DefaultExt = dorvoVioRes.IDS_EXT_31007;
            OpFiDi.Filter = dorvoVioRes.IDS_EXT_31008;
            OpFiDi.InitialDirectory = m_clDgmApp.DefaultDataPath;
            OpFiDi.FileName = m_clGeoStat.FileName_Pkt;

            if (OpFiDi.ShowDialog() != DialogResult.OK) return;

            m_clGeoStat.FileName_Pkt = OpFiDi.FileName;

            // BvMuS runs only after a successful read; the count and the min/max of R, H and Z
            // come from the engine once it has run.
            if (m_clGeoStat.PunkteLesen())
            {
                m_clGeoStat.BvMuS();

                EDT_CountInput.Text = m_clGeoStat.CountPoints.ToString();

                EDT_MinR.Text = m_clGeoStat.R_min.ToString("F3");
                EDT_MinH.Text = m_clGeoStat.H_min.ToString("F3");
                EDT_MinZ.Text = m_clGeoStat.Z_min.ToString("F3");

                EDT_MaxR.Text = m_clGeoStat.R_max.ToString("F3");
                EDT_MaxH.Text = m_clGeoStat.H_max.ToString("F3");
                EDT_MaxZ.Text = m_clGeoStat.Z_max.ToString("F3");

                SetDlgItems();
            }

            // Enabled once any file has been picked, independent of the read's result.
            BUT_DrawHisto.Enabled    = true;
            BUT_DrawTrend.Enabled    = true;
            BUT_LoadSollData.Enabled = true;
            BUT_Calc.Enabled         = true;
        }

        /// <summary>
        /// Chooses the target point file; its name is reused later to locate the .clc file that the
        /// contour buttons load.
        /// </summary>
        private void BUT_LoadSollData_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpFiDi = new OpenFileDialog();

            OpFiDi.Title = dorvoVioRes.IDS_DGM_30917;
            OpFiDi.Multiselect = false;
            OpFiDi.AddExtension = true;
            OpFiDi.DefaultExt = dorvoVioRes.IDS_EXT_31007;
            OpFiDi.Filter = dorvoVioRes.IDS_EXT_31008;
            OpFiDi.InitialDirectory = m_clDgmApp.DefaultDataPath;
            OpFiDi.FileName = m_clGeoStat.FileName_GesPkt;

            if (OpFiDi.ShowDialog() != DialogResult.OK) return;

            m_clGeoStat.FileName_GesPkt = OpFiDi.FileName;

            m_clGeoStat.GesPunkteLesen();

            // New target points make any earlier calculation stale.
            m_clGeoStat.SetGeoStatus_CalculationOk(false);
        }

        private void BUT_Calc_Click(object sender, EventArgs e)
        {
            // Model edits are parsed first; an invalid field aborts before Calculate runs, so the
            // stored model always passed parsing.
            if (!GetDlgItemsModell()) return;

            m_clGeoStat.Calculate(true);

            BUT_IsoPntSet.Enabled = true;
            BUT_TriangRas.Enabled = true;
            BUT_Grid.Enabled      = true;
        }



        /// <summary>
        /// Parses the error-probability box with the current culture; on failure it focuses the
        /// box, shows a message and leaves Trend.Alpha unchanged.
        /// </summary>
        private bool GetAlpha()
        {
            double d;

            if (!double.TryParse(EDT_Alpha.Text, out d))
            {
                EDT_Alpha.Focus();

                MessageBox.Show(dorvoVioRes.IDS_DLG_31588, dorvoVioRes.IDS_DGM_30100);

                return false;
            }
            else
            {
                m_clGeoStat.Trend.Alpha = d;

                return true;
            }
        }

        /// <summary>
        /// After a successful trend load, Trend_BvMuS recomputes the trend-reduced statistics
        /// before they are displayed.
        /// </summary>
        private void BUT_Load_Click(object sender, EventArgs e)
        {
            if (m_clGeoStat.Trend_Load())
            {
                m_clGeoStat.Trend_BvMuS();

                SetDlgItems();
            }
        }

        /// <summary>
        /// Shared by the estimate button and the trend-order radio buttons; nothing is recomputed
        /// when alpha does not parse or the estimation reports failure.
        /// </summary>
        private void Estimate_Trend()
        {
            if (!GetAlpha()) return;

            if (m_clGeoStat.Trend_Sch())
            {
                m_clGeoStat.Trend_BvMuS();

                SetDlgItems();
            }
        }

        private void BUT_Estimate_Click(object sender, EventArgs e)
        {
            Estimate_Trend();
        }

        /// <summary>
        /// On failure only a message is shown and the displayed values stay as they were.
        /// </summary>
        private void BUT_Optimize_Click(object sender, EventArgs e)
        {
            if (!GetAlpha()) return;

            if (!m_clGeoStat.Trend_Opti()) 
                MessageBox.Show(dorvoVioRes.IDS_DLG_31589, dorvoVioRes.IDS_DGM_30100);
            else
                SetDlgItems();
        }

        /// <summary>
        /// Coefficients are stored one by one in the order a0..a9, so a bad entry stops midway: if
        /// a4 does not parse, vA[0..3] already hold the new values and vA[4..9] keep their old
        /// ones.
        /// </summary>
        private void BUT_GetInput_Click(object sender, EventArgs e)
        {
            if (!GetAlpha()) return;

            double d;

            for (int i = 0; i < 10; i++)
            {
                if (!double.TryParse(m_EDT_A[i].Text, out d))
                {
                    m_EDT_A[i].Focus();

                    MessageBox.Show(dorvoVioRes.IDS_DLG_31588, dorvoVioRes.IDS_DGM_30100);

                    return;
                }

                m_clGeoStat.Trend.vA[i] = d;
            }
        }

        /// <summary>
        /// Starts from order 0 and lets each checked button raise it, so the single checked button
        /// decides; the disabled copy on the statistics tab mirrors the choice.
        /// </summary>
        private void RB_Trend_CheckedChanged(object sender, EventArgs e)
        {
            m_clGeoStat.Trend.Ordnung = 0; RB_NoTrend_1.Checked = true;

            if (RB_Linear.Checked)    { m_clGeoStat.Trend.Ordnung = 1; RB_Linear_1.Checked = true; }
            if (RB_Quadratic.Checked) { m_clGeoStat.Trend.Ordnung = 2; RB_Quadratic_1.Checked = true; }
            if (RB_Cubic.Checked)     { m_clGeoStat.Trend.Ordnung = 3; RB_Cubic_1.Checked = true; }

            Estimate_Trend();
        }



        /// <summary>
        /// Loads the current structure's function id, share, maximum and minimum range and
        /// direction, plus the shared search radius, into the model tab.
        /// </summary>
        private void SetDlgItemsModell()
        {
            switch (m_clGeoStat.Parameter.AutoKorrFunctions[m_nAktStruktur])
            {
                case 1: RB_AutoKorr1.Checked = true; break;

                case 2: RB_AutoKorr2.Checked = true; break;

                case 3: RB_AutoKorr3.Checked = true; break;

                case 4: RB_AutoKorr4.Checked = true; break;
            }

            EDT_Anteil.Text  = m_clGeoStat.Parameter.AutoKorrAnteile[m_nAktStruktur].ToString();
            EDT_RWmax.Text   = m_clGeoStat.Parameter.ReichweitenMax[m_nAktStruktur].ToString();
            EDT_RWmin.Text   = m_clGeoStat.Parameter.ReichweitenMin[m_nAktStruktur].ToString();
            EDT_Richtung.Text = m_clGeoStat.Parameter.Richtungen[m_nAktStruktur].ToString();

            EDT_Radius.Text  = m_clGeoStat.Parameter.Radius.ToString();

            // Slots from CountStuctures up to index 3 are reset to function 4 with all values
            // zero; with four structures the loop does not run.
            for (int i = m_clGeoStat.Parameter.CountStuctures; i < 4; i++)
            {
                m_clGeoStat.Parameter.AutoKorrFunctions[i] = 4;
                m_clGeoStat.Parameter.AutoKorrAnteile[i] = 0;
                m_clGeoStat.Parameter.ReichweitenMax[i] = 0;
                m_clGeoStat.Parameter.ReichweitenMin[i] = 0;
                m_clGeoStat.Parameter.Richtungen[i] = 0;
            }

            // The nugget is whatever percentage the used structures leave over; for example two
            // structures with shares 60 and 25 give 100 - 60 - 25 = 15.000.
            double dNugget = 100;

            for (int i = 0; i < m_clGeoStat.Parameter.CountStuctures; i++) 
                dNugget -= m_clGeoStat.Parameter.AutoKorrAnteile[i];

            Lbl_Nugget.Text = dNugget.ToString("F3");
            
            // Only the first CountStuctures structure buttons can be selected.
            RB_Struktur1.Enabled = m_clGeoStat.Parameter.CountStuctures >= 1;
            RB_Struktur2.Enabled = m_clGeoStat.Parameter.CountStuctures >= 2;
            RB_Struktur3.Enabled = m_clGeoStat.Parameter.CountStuctures >= 3;
            RB_Struktur4.Enabled = m_clGeoStat.Parameter.CountStuctures >= 4;
        }

        /// <summary>
        /// Parses direction, share, maximum range, minimum range and radius in that order into the
        /// current structure; the first bad field focuses itself and returns false, leaving the
        /// earlier fields already stored.
        /// </summary>
        private bool GetDlgItemsModell()
        {
            bool       bRet = false;
            double     d = 0;

            if (!double.TryParse(EDT_Richtung.Text, out d))
            {
                EDT_Richtung.Focus();
                MessageBox.Show(dorvoVioRes.IDS_DGMLIB_34180, dorvoVioRes.IDS_DGM_30100);
                return false;
            }
            else if ((d < 0) || (d >= 200.0))
            {
                EDT_Richtung.Focus();
                MessageBox.Show(dorvoVioRes.IDS_DLG_31590, dorvoVioRes.IDS_DGM_30100);
                return false;
            }
            else
            {
                // bRet collects whether any stored value actually changed, so re-saving identical
                // values keeps a valid calculation.
                bRet |= (m_clGeoStat.Parameter.Richtungen[m_nAktStruktur] != d);
                m_clGeoStat.Parameter.Richtungen[m_nAktStruktur] = d;
            }



            if (!double.TryParse(EDT_Anteil.Text, out d))
            {
                EDT_Anteil.Focus();
                MessageBox.Show(dorvoVioRes.IDS_DGMLIB_34180, dorvoVioRes.IDS_DGM_30100);
                return false;
            }
            else
            {
                bRet |= (m_clGeoStat.Parameter.AutoKorrAnteile[m_nAktStruktur] != d);
                m_clGeoStat.Parameter.AutoKorrAnteile[m_nAktStruktur] = d;
            }


            if (!double.TryParse(EDT_RWmax.Text, out d))
            {
                EDT_RWmax.Focus();
                MessageBox.Show(dorvoVioRes.IDS_DGMLIB_34180, dorvoVioRes.IDS_DGM_30100);
                return false;
            }
            else
            {
                bRet |= (m_clGeoStat.Parameter.ReichweitenMax[m_nAktStruktur] != d);
                m_clGeoStat.Parameter.ReichweitenMax[m_nAktStruktur] = d;
            }


            if (!double.TryParse(EDT_RWmin.Text, out d))
            {
                EDT_RWmin.Focus();
                MessageBox.Show(dorvoVioRes.IDS_DGMLIB_34180, dorvoVioRes.IDS_DGM_30100);
                return false;
            }
            else
            {
                bRet |= (m_clGeoStat.Parameter.ReichweitenMin[m_nAktStruktur] != d);
                m_clGeoStat.Parameter.ReichweitenMin[m_nAktStruktur] = d;
            }

            if (!double.TryParse(EDT_Radius.Text, out d))
            {
                EDT_Radius.Focus();
                MessageBox.Show(dorvoVioRes.IDS_DGMLIB_34180, dorvoVioRes.IDS_DGM_30100);
                return false;
            }
            else
            {
                bRet |= (m_clGeoStat.Parameter.Radius != d);
                m_clGeoStat.Parameter.Radius = d;
            }

            // The autocorrelation function id is not handled here; RB_AutoKorr_CheckedChanged
            // stores it directly.
            if (bRet) m_clGeoStat.SetGeoStatus_CalculationOk(false);

            return true;
        }

        /// <summary>
        /// The new count is stored before the current edits are saved, then the view returns to
        /// structure 0; lowering the count zeroes the dropped slots in SetDlgItemsModell.
        /// </summary>
        private void NumUD_Anzahl_ValueChanged(object sender, EventArgs e)
        {
            m_clGeoStat.Parameter.CountStuctures = (int)NumUD_Anzahl.Value;

            GetDlgItemsModell();
            
            m_nAktStruktur = 0;

            SetDlgItemsModell();
        }

        /// <summary>
        /// Only the newly checked button acts, so the event raised for the unchecked one does not
        /// overwrite the method.
        /// </summary>
        private void RB_Estimate1_CheckedChanged(object sender, EventArgs e)
        {
            if (RB_Estimate1.Checked)
            {
                m_clGeoStat.Parameter.Verfahren = 1;

                m_clGeoStat.SetGeoStatus_CalculationOk(false);
            }
        }

        private void RB_Estimate2_CheckedChanged(object sender, EventArgs e)
        {
            if (RB_Estimate2.Checked)
            {
                m_clGeoStat.Parameter.Verfahren = 2;

                m_clGeoStat.SetGeoStatus_CalculationOk(false);
            }
        }

        private void RB_Estimate3_CheckedChanged(object sender, EventArgs e)
        {
            if (RB_Estimate3.Checked)
            {
                m_clGeoStat.Parameter.Verfahren = 3;

                m_clGeoStat.SetGeoStatus_CalculationOk(false);
            }
        }

        /// <summary>
        /// The edits are saved before the index changes, so they land in the structure that was
        /// shown; the sender's tag 1..4 becomes index 0..3.
        /// </summary>
        private void RB_Struktur_CheckedChanged(object sender, EventArgs e)
        {
            GetDlgItemsModell();

            RadioButton rb = (RadioButton)sender;

            m_nAktStruktur = int.Parse(rb.Tag.ToString()) - 1;

            SetDlgItemsModell();
        }

        /// <summary>
        /// Stores the sender's tag 1..4 as the function id of the current structure;
        /// SetDlgItemsModell also raises this when it checks a button.
        /// </summary>
        private void RB_AutoKorr_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            m_clGeoStat.Parameter.AutoKorrFunctions[m_nAktStruktur] = int.Parse(rb.Tag.ToString());

            m_clGeoStat.SetGeoStatus_CalculationOk(false);
        }

        
        
        /// <summary>
        /// Validates the estimation inputs, converts the requested class count for the chosen
        /// method and passes everything to GEO_Korr.
        /// </summary>
        private void BUT_Calculate_Click(object sender, EventArgs e)
        {
            m_bCutOff = ChkB_CutOff.Checked;
            m_bTransform = ChkB_Transf.Checked;
            m_bTrend = ChkB_Trend.Checked;

            m_nAnzahlKlassen = (int)EDT_AnzKlassen.Value;
            m_nMinAnzahl = (int)EDT_AnzMin.Value;


            int    nAnzKl;
            double d;

            if (!double.TryParse(EDT_KlassenBreite.Text, out d))
            {
                EDT_KlassenBreite.Focus();
                MessageBox.Show(dorvoVioRes.IDS_DGMLIB_34180, dorvoVioRes.IDS_DGM_30100);
                return;
            }
            else
            {
                m_dKlassenBreite = d;
            }

            if (!double.TryParse(EDT_CutOff.Text, out d))
            {
                EDT_CutOff.Focus();
                MessageBox.Show(dorvoVioRes.IDS_DGMLIB_34180, dorvoVioRes.IDS_DGM_30100);
                return;
            }
            else
            {
                m_dCutOff = d;
            }

            // For the 2D methods the class count is treated as a square grid of odd side length,
            // and nAnzKl is the number of classes from the centre outward: 25 gives (sqrt(25) - 1)
            // / 2 + 1 = 3.
            if (m_nVerfahren <= 2)
                nAnzKl = m_nAnzahlKlassen;
            else
                nAnzKl = (int)((Math.Sqrt((double)m_nAnzahlKlassen) - 1) / 2.0) + 1;

            if ((m_nVerfahren <= 2) && (nAnzKl < 2))
            {
                MessageBox.Show(dorvoVioRes.IDS_DLG_31609, dorvoVioRes.IDS_DGM_30100);

                return;
            }
            else if ((m_nVerfahren > 2) && ((m_nAnzahlKlassen != (2 * nAnzKl - 1) * (2 * nAnzKl - 1)) || (m_nAnzahlKlassen < 9)))
            {
                MessageBox.Show(dorvoVioRes.IDS_DLG_31610, dorvoVioRes.IDS_DGM_30100);

                return;
            }

            if (m_nMinAnzahl < 2)
            {
                MessageBox.Show(dorvoVioRes.IDS_DLG_31611, dorvoVioRes.IDS_DGM_30100);

                return;
            }

            if (m_dKlassenBreite <= 0)
            {
                MessageBox.Show(dorvoVioRes.IDS_DLG_31612, dorvoVioRes.IDS_DGM_30100);

                return;
            }

            // A correlation estimation needs support points, so the support point file must have
            // been read first.
            if (m_clGeoStat.CountPoints <= 0)
            {
                MessageBox.Show(dorvoVioRes.IDS_DLG_31613, dorvoVioRes.IDS_DGM_30100);

                return;
            }

            // A negative result from GEO_Korr is reported as failure; the calculation status is
            // reset in either case.
            if (m_clGeoStat.GEO_Korr(m_nVerfahren, m_bTrend, m_bTransform, m_bCutOff, nAnzKl, m_nMinAnzahl, m_dKlassenBreite, m_dCutOff) < 0)
            {
                MessageBox.Show(dorvoVioRes.IDS_DLG_31614, dorvoVioRes.IDS_DGM_30100);
            }

            m_clGeoStat.SetGeoStatus_CalculationOk(false);
        }
        
        
        
        /// <summary>
        /// Stores the sender's tag 1..6 as the method id used by the next estimation run.
        /// </summary>
        private void RB_Verfahren_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            m_nVerfahren = int.Parse(rb.Tag.ToString());

            m_clGeoStat.SetGeoStatus_CalculationOk(false);
        }

        private void TabCtrl_GeoStat_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// The points come from the .clc file next to the target file, for example "pts.txt"
        /// becomes "pts.clc"; if loading fails, the method returns before the form is hidden.
        /// </summary>
        private void BUT_IsoPntSet_Click(object sender, EventArgs e)
        {
            VectorDrawDgmLoader clVdraw = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);

            string strClc = System.IO.Path.ChangeExtension(m_clGeoStat.FileName_GesPkt, @".clc");
            clVdraw.FileName_Pkt = strClc;

            if (!clVdraw.LoadData()) return;

            // The form is hidden while the contour dialogs run and shown again at the end, whether
            // or not triangulation succeeded.
            this.Hide();

            if (clVdraw.Triangulation(""))
            {
                Frm_melbeVik_Isolinien frmIsolinien = new Frm_melbeVik_Isolinien(clVdraw, E_melbeVik_DlgColor.ShowBoth);

                DialogResult dlgRes = DialogResult.OK;

                // Each pass shows the isoline dialog, asks about deleting the contour layer
                // (Cancel ends the loop), creates the contour lines and asks whether to draw
                // another set.
                do
                {
                    if (frmIsolinien.ShowDialog() != DialogResult.OK) break;

                    dlgRes = clVdraw.Dlg_DelIsoLayer();

                    if (dlgRes == DialogResult.Cancel) break;

                    clVdraw.CreateContourLines();

                    dlgRes = MessageBox.Show(dorvoVioRes.IDS_DGM_32460, dorvoVioRes.IDS_DGM_30102, MessageBoxButtons.YesNo);

                } while (dlgRes == DialogResult.Yes);
            }

            this.Show();
        }

        /// <summary>
        /// Same load, triangulate and contour loop as BUT_IsoPntSet_Click, reading the same .clc
        /// file.
        /// </summary>
        private void BUT_TriangRas_Click(object sender, EventArgs e)
        {
            VectorDrawDgmLoader clVdraw = new VectorDrawDgmLoader(m_clDgmApp, m_clVdDocument);

            string strClc = System.IO.Path.ChangeExtension(m_clGeoStat.FileName_GesPkt, @".clc");
            clVdraw.FileName_Pkt = strClc;

            if (!clVdraw.LoadData()) return;

            this.Hide();

            if (clVdraw.Triangulation(""))
            {
                Frm_melbeVik_Isolinien frmIsolinien = new Frm_melbeVik_Isolinien(clVdraw, E_melbeVik_DlgColor.ShowBoth);

                DialogResult dlgRes = DialogResult.OK;

                do
                {
                    if (frmIsolinien.ShowDialog() != DialogResult.OK) break;

                    dlgRes = clVdraw.Dlg_DelIsoLayer();

                    if (dlgRes == DialogResult.Cancel) break;

                    clVdraw.CreateContourLines();

                    dlgRes = MessageBox.Show(dorvoVioRes.IDS_DGM_32460, dorvoVioRes.IDS_DGM_30102, MessageBoxButtons.YesNo);

                } while (dlgRes == DialogResult.Yes);
            }

            this.Show();
        }

        private void BUT_Grid_Click(object sender, EventArgs e)
        {

        }
    }
}
