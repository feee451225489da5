/*
 * Drives a timed height-reference measurement inside a WPF panel. The target height is set in one
 * of three ways: typed on a numeric keypad, passed in with SetHeight, or taken from a selected
 * point with SetPoint. StartHöhenbezug is called first; the height is set next, and
 * MeasurementStart then starts a one-second WinForms timer. On each tick the timer advances the
 * progress bar and calls GetNewValue, so the host can push readings through MeasurementAdd into
 * RunningStdDev. When the period ends, MeasurementStop computes the mean and standard deviation,
 * shows the deviation from the target, and reports the outcome through DialogFinished or
 * HeightInputFinished.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using aldenor.Tools;
using Util;
using aldenor.Language;
using EvraRio;
using System.Windows.Forms.Integration;
using System.Linq;
using OBMENOMessageBoxen;

namespace QuanoRio
{
    /// <summary>
    /// Interaction logic for DialogPanelLocTabuMeasurement.xaml
    /// </summary>
    public partial class DialogPanelLocTabuMeasurement : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Used only while paused: a value added during a pause is kept, and the measurement
        /// resumes, only if the running standard deviation stays at or below 0.020 m; otherwise the
        /// value is removed again.
        /// </summary>
        const double LIMIT_STD_DEV = 0.020;

        /// <summary>
        /// MeasurementStop writes StdDev and Mean from RunningStdDev, and ClearValue resets them to
        /// 0.
        /// </summary>
        public double StdDev { get; set; }
        public double Mean { get; set; }
        /// <summary>
        /// Run length in seconds, which equals the number of timer ticks because the interval is
        /// 1000 ms.
        /// </summary>
        public int MeasurementPeriod { get; set; }
        public int HeightOfSize { set { this.Height = value; } }

        /// <summary>
        /// cancel is true only briefly, inside BUT_Cancel_Click and the Cancel branch of
        /// MeasurementStop, so a DialogFinished handler that reads Okay there sees false.
        /// </summary>
        public bool Okay { get { return !cancel; } }
        /// <summary>
        /// Parses the button text with the invariant culture, so it throws when no number is shown.
        /// </summary>
        public double HeightDesired { get { return Double.Parse(BUT_TxtHoehe.Content as string, cultInfo); } }
        public bool MeasurementRunning { get { return measurementRunning; } }
        public bool Delayed { get { return delayed; } }
        public bool DelayedInternal { get { return delayedInternal; } }

        // translation: exp == desired value
        public double VTranslation { get { return Mean - HeightDesired; } }

        /// <summary>
        /// Setter-only texts for the two bucket buttons, which are shown only in Navi mode outside
        /// a measurement.
        /// </summary>
        public string Set_Text_Loeffelspitze { set { this.txt_btn_LöffelSpitze.Text = value; } }
        public string Set_Text_Loeffelname { set { this.txt_btn_Löffel.Text = value; } }

        bool cancel = false;
        /// <summary>
        /// Invariant culture means a decimal point, and NumberStyles.Float allows a sign and an
        /// exponent but no thousands separators.
        /// </summary>
        System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;
        System.Globalization.NumberStyles NumForm = System.Globalization.NumberStyles.Float;

        /// <summary>
        /// The keypad form is reused only if it is neither null nor disposed, and each height click
        /// sets it back to null.
        /// </summary>
        TastaturNum frmNum = null;

        /// <summary>
        /// Static, so it is shared by every instance; the constructor holds it false until the
        /// controls exist, so a selection-changed event raised during loading returns early.
        /// </summary>
        static bool initialized = false;

        /// <summary>
        /// Host callbacks: DialogFinished reports the end of the dialog (true for OK), and
        /// HeightInputFinished reports whether a height is now shown.
        /// </summary>
        private DialogFinished_delegate dialogFinishedDelegate;
        public DialogFinished_delegate DialogFinished
        {
            get { return dialogFinishedDelegate; }
            set { dialogFinishedDelegate = value; }
        }

        private HeightInputFinished_delegate heightInputFinishedDelegate;
        public HeightInputFinished_delegate HeightInputFinished
        {
            get { return heightInputFinishedDelegate; }
            set { heightInputFinishedDelegate = value; }
        }

        /// <summary>
        /// Called on every timer tick so the host can supply a reading through MeasurementAdd.
        /// </summary>
        private GetNewValue_delegate getNewValueDelegate;
        public GetNewValue_delegate GetNewValue
        {
            get { return getNewValueDelegate; }
            set { getNewValueDelegate = value; }
        }

        /// <summary>
        /// Called when a point is to be chosen: in known-point mode and on Retry after an invalid
        /// point.
        /// </summary>
        private StartPointToSelect_delegate StartPointToSelectDelegate;
        public StartPointToSelect_delegate StartPointToSelect
        {
            get { return StartPointToSelectDelegate; }
            set { StartPointToSelectDelegate = value; }
        }

        private StopPointToSelect_delegate StopPointToSelectDelegate;
        public StopPointToSelect_delegate StopPointToSelect
        {
            get { return StopPointToSelectDelegate; }
            set { StopPointToSelectDelegate = value; }
        }

        /// <summary>
        /// Tells the host the current step: SelectPoint, DriveToPoint or Measurement.
        /// </summary>
        private Instruction_delegate InstructionDelegate;
        public Instruction_delegate Instruction
        {
            get { return InstructionDelegate; }
            set { InstructionDelegate = value; }
        }

        /// <summary>
        /// The bucket and bucket-side callbacks are only forwarded from the two bucket buttons.
        /// </summary>
        private ChangeBucket_delegate ChangeBucketDelegate;
        public ChangeBucket_delegate ChangeBucket
        {
            get { return ChangeBucketDelegate; }
            set { ChangeBucketDelegate = value; }
        }

        ChangeBucketSide_delegate ChangeBucketSideDelegate;
        public ChangeBucketSide_delegate ChangeBucketSide
        {
            get { return ChangeBucketSideDelegate; }
            set { ChangeBucketSideDelegate = value; }
        }

        /// <summary>
        /// Its Tick handler is attached in MeasurementStart and detached in MeasurementStop, so a
        /// repeated run does not subscribe twice.
        /// </summary>
        System.Windows.Forms.Timer timerMeasurement = new System.Windows.Forms.Timer();
        /// <summary>
        /// Static and used only for display; the progress bar value, not this counter, decides when
        /// the run ends.
        /// </summary>
        static double timeRemaining;
        /// <summary>
        /// Receives the same values as RunningStdDev, but the statistics are taken from
        /// RunningStdDev.
        /// </summary>
        List<double> measurements = new List<double>();
        bool measurementRunning = false;
        /// <summary>
        /// delayed is set by MeasurementDelay and cleared by MeasurementResume and MeasurementStop;
        /// while either flag is true, ticks are skipped.
        /// </summary>
        bool delayed = false;
        bool delayedInternal = false;
        /// <summary>
        /// Set by SetHeight and SetPoint, and reset only in the constructor; while it is true,
        /// MeasurementStop leaves the height button disabled.
        /// </summary>
        bool bHeihtSetFromExtern = false;

        //Navi oder nicht Navi
        bool m_bIsNavi = false;

        /// <summary>
        /// The progress bar is green while running and red while paused.
        /// </summary>
        System.Drawing.Color myGreenBrush = System.Drawing.Color.FromArgb(0xFF, 0x00, 0xb0, 0x50);
        System.Drawing.Color myRedBrush = System.Drawing.Color.Red;

        /// <summary>
        /// Hosted as the child of myProgressBar; MeasurementStart attaches it.
        /// </summary>
        NewProgressBar myNewPrBar = new NewProgressBar(); // aktuelle Progressbar 

        //Translation
        public bool Retry { get; set; }
        /// <summary>
        /// Filled by Translate from the language resources.
        /// </summary>
        String csRunning = String.Empty;
        String csPause = String.Empty;
        String csStop = String.Empty;
        String csAbweichung = String.Empty;
        String csGenauigkeit = String.Empty;
        String csVerbleibend = String.Empty;
        String csSek = String.Empty;
        String csHeightAsRequested = String.Empty;
        String csActionSucceded = String.Empty;
        String csMessung = String.Empty;
        eAldenorLanguage m_eLanguage = default(eAldenorLanguage);
        internal string csSprache = string.Empty;

        bool m_PointOK = false;
        /// <summary>
        /// m_clPoint holds a clone of the last accepted point, and doPointHeight is the target
        /// height used for the deviation doPointHeight - Mean.
        /// </summary>
        obmeno.PaL.CL_obmenoPoint m_clPoint = new obmeno.PaL.CL_obmenoPoint();
        double doPointHeight = 0;

        DialogHoehenbezugStart m_Auswahl = null;

        //Konstruktoren
        /// <summary>
        /// LBS
        /// </summary>
        /// <param name="eLanguage"></param>
        public DialogPanelLocTabuMeasurement( aldenor.Language.eAldenorLanguage eLanguage )
            : this( eLanguage, false )
        {

        }

        /// <summary>
        /// Navi
        /// </summary>
        /// <param name="eLanguage"></param>
        /// <param name="IsNavi"></param>
        public DialogPanelLocTabuMeasurement( eAldenorLanguage eLanguage, bool IsNavi )
        {
            // Cleared before InitializeComponent so that handlers fired during XAML loading return
            // early.
            initialized = false;
            InitializeComponent();
            // Merges the shared style template from the OBMENO-WPF assembly into this control's
            // resources.
            Uri myUri = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
            this.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = myUri });
            

            m_bIsNavi = IsNavi;

            initialized = true;
            m_eLanguage = eLanguage;
            // Must run before Translate, because Translate reads from the settings that
            // SetLanguage loads.
            Translation.SetLanguage(m_eLanguage);

            Translate();

            bHeihtSetFromExtern = false;

            // With a 1000 ms interval, each tick is one second and one step of the progress bar.
            timerMeasurement.Interval = 1000;
            // The default of 15 seconds matches the "1/4" entry, a quarter of a minute.
            this.MeasurementPeriod = 15;
            (this.COMBO_sec.SelectedItem as ComboBoxItem).Content = "1/4";
            this.LBL_Sec.Content = "( " + MeasurementPeriod + " " + csSek + " )";

            this.Mean = 0;
            this.StdDev = 0;

            // The measurement area starts collapsed and the percent text hidden until
            // MeasurementStart.
            CollapseGridRows();
            this.TXT_Percent.Visibility = Visibility.Hidden;
            this.BUT_TxtHoehe.Content = String.Empty;
        }

        /// <summary>
        /// Shows a modal choice between a known point and manual input, and returns false only when
        /// that dialog ends with DialogResult false.
        /// </summary>
        public bool StartHöhenbezug()
        {
            // Both inputs are disabled first and re-enabled below to suit the chosen action; any
            // other action leaves both disabled.
            BUT_TxtHoehe.Content = String.Empty;
            BUT_TxtHoehe.IsEnabled = false;
            COMBO_sec.IsEnabled = false;

            m_Auswahl = new DialogHoehenbezugStart(m_eLanguage);
            m_Auswahl.ShowDialog();

            if (m_Auswahl.DialogResult == false)
                return false;
            else
            {
                switch (m_Auswahl.m_eAktion)
                {
                    case DialogHoehenbezugStart.eAktion.BekannterPunkt:
                        // For a known point only the period can be changed, because the height
                        // comes from SetPoint.
                        COMBO_sec.IsEnabled = true;
                        break;

                    case DialogHoehenbezugStart.eAktion.Manuel:
                        BUT_TxtHoehe.IsEnabled = true;
                        COMBO_sec.IsEnabled = true;
                        break;
                }


                switch (m_Auswahl.m_eAktion)
                {
                    case DialogHoehenbezugStart.eAktion.BekannterPunkt:
                        // The host is told to select a point, and SetPoint is expected to supply
                        // it.
                        if (InstructionDelegate != null) InstructionDelegate(eInstruction.SelectPoint);
                        if (StartPointToSelectDelegate != null) StartPointToSelectDelegate();
                        return true;

                    case DialogHoehenbezugStart.eAktion.Manuel:
                        return true;
                }
                return true;
            }
        }

        /// <summary>
        /// Resets the statistics but keeps the target height, so Retry can start again without new
        /// input.
        /// </summary>
        private void ClearValue()
        {
            this.measurements.Clear();
            StdDev = 0;
            Mean = 0;
            RunningStdDev.Clear();
        }

        public void Clear()
        {
            ClearValue();
            CollapseGridRows();
        }

        #region Events/Handlers
        /// <summary>
        /// "1/4" gives 15 s and "1/2" gives 30 s; any other entry is read as whole minutes, so "2"
        /// gives 120 s, and the seconds label is hidden.
        /// </summary>
        private void COMBO_sec_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!initialized) return;

            var myCombo = (COMBO_sec.SelectedItem as ComboBoxItem).Content.ToString();

            if (myCombo == "1/4")
            {
                this.MeasurementPeriod = 15;
                this.LBL_Sec.Content = "( " + 15 + " " + csSek + " )";
                this.LBL_Sec.Visibility = Visibility.Visible;
            }
            else if (myCombo == "1/2")
            {
                this.MeasurementPeriod = 30;
                this.LBL_Sec.Content = "( " + 30 + " " + csSek + " )";
                this.LBL_Sec.Visibility = Visibility.Visible;
            }
            else
            {
                this.MeasurementPeriod = 60 * Int32.Parse((COMBO_sec.SelectedItem as ComboBoxItem).Content.ToString(), cultInfo);
                LBL_Sec.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// True when the height button shows any text.
        /// </summary>
        public bool AltitudeDefined { get { return !String.IsNullOrEmpty(BUT_TxtHoehe.Content.ToString()); } }

        public bool HeihtSetFromExtern { get { return bHeihtSetFromExtern; } }

        /// <summary>
        /// Returns false after an error box when no height is set. Otherwise it locks the inputs,
        /// resets the statistics, sizes the progress bar to MeasurementPeriod and starts the timer;
        /// heightNew becomes the control's height.
        /// </summary>
        public bool MeasurementStart(int heightNew)
        {
            if (BUT_TxtHoehe.Content == null || String.IsNullOrEmpty(BUT_TxtHoehe.Content.ToString()))
            {
                using (ObmenoMessageBox box = new ObmenoMessageBox(MsgTitle.MessageError, ButLayout.OkOnly, "\r\nBitte noch Höhe angeben!", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {                   
                    box.ShowDialog();
                    return false;
                }
            }
            else
            {
                BUT_TxtHoehe.IsEnabled = false;
                COMBO_sec.IsEnabled = false;

                HeightOfSize = heightNew;

                ExpandGridRows();
                ClearValue();
                measurements.Clear();
                RunningStdDev.Clear();
                Retry = false;

                LBL_MessungRunning.Content = csRunning;

                myNewPrBar.ForeColor = myGreenBrush;

                // The WinForms progress bar is placed in the host here, before its Maximum is set
                // through the host's Child.
                myProgressBar.Child = myNewPrBar;

                (myProgressBar.Child as System.Windows.Forms.ProgressBar).Maximum = MeasurementPeriod;

                timeRemaining = MeasurementPeriod;
                TXT_Percent.Visibility = Visibility.Visible;


                measurementRunning = true;
                // Detached again in MeasurementStop.
                timerMeasurement.Tick += m_t_Tick;
                timerMeasurement.Start();

                if (InstructionDelegate != null) InstructionDelegate(eInstruction.Measurement);
                return true;
            }
        }

        /// <summary>
        /// While paused, ticks return early, so neither the progress bar nor GetNewValue advances
        /// until MeasurementResume or an accepted value in MeasurementAdd.
        /// </summary>
        public void MeasurementDelay()
        {
            delayed = true;
            LBL_MessungRunning.Content = csPause;
            myNewPrBar.ForeColor = myRedBrush;
        }

        public void MeasurementResume()
        {
            delayed = false;
            LBL_MessungRunning.Content = csRunning;
            delayedInternal = false;
            myNewPrBar.ForeColor = myGreenBrush;
        }

        /// <summary>
        /// Reached when the progress bar fills in m_t_Tick, and from BUT_Cancel_Click with cancel
        /// set.
        /// </summary>
        public void MeasurementStop()
        {
            // The timer is stopped and unsubscribed first so that no later tick runs against the
            // finished state.
            timerMeasurement.Stop();
            timerMeasurement.Tick -= m_t_Tick;

            LBL_MessungRunning.Content = csStop;

            measurementRunning = false;
            // An externally set height stays locked; only a typed height can be edited again.
            if (bHeihtSetFromExtern == false)
                BUT_TxtHoehe.IsEnabled = true;

            COMBO_sec.IsEnabled = true;
            delayed = false;
            delayedInternal = false;

            this.TXT_Percent.Visibility = Visibility.Hidden;
            (myProgressBar.Child as System.Windows.Forms.ProgressBar).Value = (myProgressBar.Child as System.Windows.Forms.ProgressBar).Minimum;

            // Statistics are taken once, over all values pushed during the run.
            StdDev = RunningStdDev.StandardDeviation();		// "The standard deviation indicates how much the values of a list differ from the average."
            Mean = RunningStdDev.Mean();

            // A cancelled run shows no result box and passes Okay, which is false at that point,
            // to DialogFinished.
            if (!cancel)
            {
                string cs = string.Format(cultInfo, CL_aldenorString.DefLinesCrLf("||" + csActionSucceded + "|" + csHeightAsRequested + "|" + csAbweichung + ": {1:F2} m ||" + csGenauigkeit + ": {2:F3} m"), csMessung, doPointHeight - Mean, StdDev);

                // {0} receives csMessung, {1} the deviation with two decimals and {2} the standard
                // deviation with three; a target of 100.00 and a mean of 99.98 show 0.02 m.
                using (ObmenoMessageBox box = new ObmenoMessageBox(MsgTitle.MessageSuccess, ButLayout.RetryOkCancel, string.Format(cultInfo, CL_aldenorString.DefLinesCrLf("||" + csActionSucceded + "|" + csHeightAsRequested + "|" + csAbweichung + ": {1:F2} m ||" + csGenauigkeit + ": {2:F3} m"), csMessung, doPointHeight - Mean, StdDev), new System.Drawing.Point(0, 0), new System.Drawing.Size(800, 460), Translation.m_csLanguage))
                {
                    box.ShowDialog();

                    switch (box.DialogResult)
                    {
                        // Retry clears the values and reports that a height is still defined,
                        // without calling DialogFinished, so the host can start again.
                        case System.Windows.Forms.DialogResult.Retry:
                            Clear();
                            if (heightInputFinishedDelegate != null)
                                heightInputFinishedDelegate(!String.IsNullOrEmpty(BUT_TxtHoehe.Content.ToString()));// LBS
                            return;
                        case System.Windows.Forms.DialogResult.OK:
                            if (DialogFinished != null) DialogFinished(true);
                            break;
                        case System.Windows.Forms.DialogResult.Cancel:
                            // cancel is set around the callback so that Okay reads false inside
                            // it, and is then reset.
                            this.cancel = true;
                            if (DialogFinished != null) DialogFinished(false);
                            cancel = false;     // Reset variable 
                            break;
                    }
                }
            }
            else
            {
                if (DialogFinished != null) DialogFinished(this.Okay);
            }
        }

        /// <summary>
        /// Values are ignored unless a measurement is running. While running, each value is pushed;
        /// while paused, a value is kept and resumes the run only if the standard deviation stays
        /// within LIMIT_STD_DEV.
        /// </summary>
        public void MeasurementAdd(double val)
        {
            if ((!delayed && measurementRunning))
            {
                measurements.Add(val);
                RunningStdDev.Push(val);

                double currentStdDev = RunningStdDev.StandardDeviation();
            }

            if (delayed && measurementRunning)
            {
                measurements.Add(val);
                RunningStdDev.Push(val);
                double currentStdDev = RunningStdDev.StandardDeviation();

                // For example, a value that raises the standard deviation from 0.010 to 0.025 is
                // taken out again, and the pause continues.
                if (RunningStdDev.StandardDeviation() > LIMIT_STD_DEV)
                {
                    measurements.Remove(measurements.Last());
                    RunningStdDev.Pop(val);
                }
                else
                {
                    MeasurementResume();
                }
            }
        }

        /// <summary>
        /// Skipped before initialization and while paused. Each tick advances the bar by one and
        /// counts down the displayed seconds.
        /// </summary>
        void m_t_Tick(object sender, EventArgs e)
        {
            if (!initialized || delayed || delayedInternal) return;

            var percent = 100.0 * ((myProgressBar.Child as System.Windows.Forms.ProgressBar).Value) / MeasurementPeriod;

            (myProgressBar.Child as System.Windows.Forms.ProgressBar).Value++;  //Int32 Value.....
            timeRemaining--;

            // Shows the remaining seconds rounded to a whole number.
            TXT_Percent.Text = String.Format(csVerbleibend + ": {000:0} " + csSek, timeRemaining);
            // With a period of 15, the 15th tick brings Value to 15 and stops the run.
            if ((myProgressBar.Child as System.Windows.Forms.ProgressBar).Value >= MeasurementPeriod)
            {
                MeasurementStop();
            }
            // Also called on the tick that stopped the run; MeasurementAdd then ignores the value
            // because measurementRunning is false.
            if (GetNewValue != null) GetNewValue();                                       // bläst neue Laser Höhe in stack
        }
        #endregion

        /// <summary>
        /// Copies the button text into a WinForms TextBox for the keypad to edit, then reads it
        /// back after the keypad closes.
        /// </summary>
        private void BUT_TxtHoehe_Click(object sender, RoutedEventArgs e)
        {
            if (!initialized) return;

            System.Windows.Forms.TextBox txtBoxHeight = new System.Windows.Forms.TextBox();
            txtBoxHeight.Text = (sender as Button).Content == null ? String.Empty : (sender as Button).Content as string;
            if (frmNum == null || frmNum.IsDisposed)
            {
                frmNum = new TastaturNum(txtBoxHeight, true);
                frmNum.TopMost = true;
                // Modal, so the text is read only after input has finished.
                frmNum.ShowDialog();
            }

            // A decimal comma is read as a point; if parsing fails, the button is cleared, so
            // AltitudeDefined stays false for unparsable input.
            if (Double.TryParse(txtBoxHeight.Text.Replace(",", "."), NumForm, cultInfo, out doPointHeight))
                BUT_TxtHoehe.Content = string.Format(cultInfo, "{0:F2}", doPointHeight);
            else
                BUT_TxtHoehe.Content = String.Empty;

            // Reports whether a valid height is now shown.
            if (HeightInputFinished != null) HeightInputFinished(!String.IsNullOrEmpty(BUT_TxtHoehe.Content.ToString()));
            frmNum = null;
        }

        /// <summary>
        /// Hides the measurement row and the progress bar; in Navi mode the bucket row is shown at
        /// 75 instead.
        /// </summary>
        private void CollapseGridRows()
        {
            Row_Messung.Height = new GridLength(0);         // collapse (0) or <?x> expand
            myProgressBar.Visibility = Visibility.Hidden;   // progress bar +++

            if( m_bIsNavi )
                Grid_Loeffel.Height = new GridLength(75);
            else
                Grid_Loeffel.Height = new GridLength(0);
        }

        /// <summary>
        /// Shows the measurement row at 150 and, in Navi mode, hides the bucket row while
        /// measuring.
        /// </summary>
        private void ExpandGridRows()
        {
            Row_Messung.Height = new GridLength(150);       // collapse (0) or <?x> expand
            myProgressBar.Visibility = Visibility.Visible;   // progress bar
            if( m_bIsNavi )
                Grid_Loeffel.Height = new GridLength(0);
        }

        private void BUT_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // With cancel true, MeasurementStop skips the result box and reports false through
            // DialogFinished; cancel is reset afterwards.
            cancel = true;
            MeasurementStop();
            CollapseGridRows();
            cancel = false; // Reset variable 
        }

        /// <summary>
        /// Höhe für 'Punkt im Feld'-Messung.
        /// </summary>
        /// <param name="_dHeight">Soll-Höhe mit zwei Nachkommastellen.</param>
        public void SetHeight( double _dHeight )
        {
            // Sets the target for the deviation and locks the button so that MeasurementStop does
            // not unlock it.
            doPointHeight = _dHeight;
            BUT_TxtHoehe.Content = string.Format( cultInfo, "{0:F2}", doPointHeight );
            BUT_TxtHoehe.IsEnabled = false;
            bHeihtSetFromExtern = true;
        }

        /// <summary>
        /// Only a point whose attribute code is "Reference" is accepted. For an invalid point,
        /// Retry asks for a new point and Cancel ends the dialog with false; the method returns
        /// whether the point was accepted.
        /// </summary>
        public bool SetPoint(obmeno.PaL.CL_obmenoPoint obmenoPoint)
        {
            if ((obmenoPoint == null) || (obmenoPoint != null && obmenoPoint.Attributes.Code != "Reference"))
            {
                m_PointOK = false;
                using (ObmenoMessageBox box = new ObmenoMessageBox(MsgTitle.MessageError, ButLayout.ErrorCancelRetry, CL_aldenorString.DefLinesCrLf(Translation.Translate("Info_NichtGültig", "Fehler")), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), Translation.m_csLanguage))
                {
                    box.ShowDialog();
                    switch (box.DialogResult)
                    {
                        case System.Windows.Forms.DialogResult.Retry:
                            if (StartPointToSelect != null) StartPointToSelect();
                            break;
                        case System.Windows.Forms.DialogResult.Cancel:
                            dialogFinishedDelegate(false);
                            break;
                    }
                }       
            }
            else
            {
                m_PointOK = true;
                // A clone is stored, so the caller's point can change without affecting the stored
                // one.
                m_clPoint = obmenoPoint.Clone();
                // Z is formatted in the current culture and a comma is changed to a point, so
                // HeightDesired can parse it with the invariant culture.
                BUT_TxtHoehe.Content = (m_clPoint.obmenoPoint.Z.ToString().Replace(",", "."));
                doPointHeight = m_clPoint.obmenoPoint.Z;
                BUT_TxtHoehe.IsEnabled = false;
                bHeihtSetFromExtern = true;
            }

            // m_PointOK is reset for an invalid point, so only a valid point triggers the drive
            // instruction and HeightInputFinished.
            if (m_PointOK)
            {
                if (InstructionDelegate != null) InstructionDelegate(eInstruction.DriveToPoint);
                if (this.HeightInputFinished != null) HeightInputFinished(!String.IsNullOrEmpty(BUT_TxtHoehe.Content.ToString()));  // LBS
            }

            return m_PointOK;
        }

        /// <summary>
        /// Loads all texts once from the current language; a missing key shows the fallback, which
        /// for most keys is "Fehler".
        /// </summary>
        private void Translate()
        {
            //Title and Infobox
            TXT_Box_Info.Text = Translation.Translate("Höhe_eingeben", "Fehler");

            //Label messung
            LBL_height.Content = Translation.Translate("Höhe", "Fehler");
            TXT_Box_MsgTime.Text = Translation.Translate("MessdauerAuswählen", "Fehler");

            csRunning = Translation.Translate("INFO_MessungLäuft", "Fehler");
            csPause = Translation.Translate("INFO_MessungAngehalten", "Fehler");
            csStop = Translation.Translate("INFO_MessungBeendet", "Fehler");
            // This fallback has a {0} placeholder, which MeasurementStop fills with csMessung.
            csActionSucceded = Translation.Translate("INFO_ActionErfolgreichAbgeschlossen", "{0} erfolgreich abgeschlossen.");
            csMessung = Translation.Translate("Glossar_Messung", "Messung");
            csHeightAsRequested = Translation.Translate("INFO_gewünschteBezugshöhe", "Sie arbeiten jetzt mit der |gewünschten Bezugshöhe.");
            csAbweichung = Translation.Translate("AbweichungHöhenpunkt", "Fehler");
            csGenauigkeit = Translation.Translate("Glossar_Messgenauigkeit", "Fehler");
            csVerbleibend = Translation.Translate("Glossar_Verbleibend", "Fehler");
            csSek = Translation.Translate("Glossar_Sek", "Fehler");
        }

        //Löffelgröße, Messgenauigkeit einstellen.
        private void BTN_LöffelSpitze_Click(object sender, RoutedEventArgs e)
        {
            if( ChangeBucketSide != null) ChangeBucketSide();
        }

        private void BTN_Löffel_Click(object sender, RoutedEventArgs e)
        {
            if ( ChangeBucket != null ) ChangeBucket();
        }

        /// <summary>
        /// Replaces the translated info text that Translate set.
        /// </summary>
        public void Set_Info_Text(String Text)
        {
            this.TXT_Box_Info.Text = Text;
        }
    }
}
