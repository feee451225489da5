/*
 * Edits the dimensions of the excavator held in CL_OBMENO_Pilot_Global.m_clTmpBagger and serves as
 * the data source for a dimensions form. Each command opens a keypad dialog seeded with the
 * current value and writes the result straight into that shared excavator, then calls Refresh so
 * bound fields re-read. Opening subscribes to the global OK and Cancel events of BrilaZa_Start and
 * takes a copy of the dimensions as Backup. Cancel puts a fresh copy of Backup back in place, and
 * Closing detaches both handlers. Opening must therefore run before any edit, or Cancel has
 * nothing to restore.
 */
namespace BrilaZa.Source.Configuration
{
    using obmeno.Geo.Machines;
    using System;

    using EvraRio;
    using BrilaZa.Source.Dialoge;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;
    using System.Windows.Forms;

    /// <summary>
    /// Because edits go into the shared excavator right away, other code that reads the same global
    /// sees the new values before OK or Cancel is pressed.
    /// </summary>
    public class BrilaZa_Config_BaggerabmessungenModel : BrilaZa_ViewmodelBase
    {
        // Backup to revert changes if needed.
        // Reverting to backup happens in function CancelButtonHandler()
        
        private bool isopen = false;

        public BrilaZa_Config_BaggerabmessungenModel()
        {
        }

        public CL_Excavator Bagger
        {
            // Each read fetches the global field again and nothing is cached, so if that field is
            // replaced elsewhere, this model edits the new object from then on.
            get { return CL_OBMENO_Pilot_Global.m_clTmpBagger; }
        }

        /// <summary>
        /// Set by Opening and read only by CancelButtonHandler. It stays null until Opening has run
        /// once, and in that case Cancel leaves the dimensions unchanged.
        /// </summary>
        public CL_ExcavatorDimensions Backup { get; internal set; }

        public double BoomLength
        {
            get
            {
                // A missing Boom segment reads as 0, so the form cannot tell a missing segment
                // from one whose length is 0.
                if (Bagger.Dimensions.Boom.BoomSegments.ContainsKey(eSegmentTyp.Boom))
                    return Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Boom];
                else
                    return 0;
            }
            set
            {
                if (Bagger.Dimensions.Boom.BoomSegments.ContainsKey(eSegmentTyp.Boom))
                {
                    // Notifies only on a real change, so writing back the same value raises no
                    // PropertyChanged.
                    if (Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Boom] != value)
                    {
                        Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Boom] = value;
                        NotifyPropertyChanged("BoomLength");
                    }
                }
                else
                {
                    // With no existing entry, the segment is created through the indexer and the
                    // change is always announced, even when the value is 0.
                    Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Boom] = value;
                    NotifyPropertyChanged("BoomLength");
                }
            }
        }

        public double AdjustBoomLength
        {
            get
            {
                // Same lookup as BoomLength, but for the AdjustableBoom segment. A missing entry
                // reads as 0.
                if (Bagger.Dimensions.Boom.BoomSegments.ContainsKey(eSegmentTyp.AdjustableBoom))
                    return Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.AdjustableBoom];
                else
                    return 0;
            }
            set
            {
                // Same update rule as BoomLength: an existing entry notifies only on change, and a
                // new entry always notifies.
                if (Bagger.Dimensions.Boom.BoomSegments.ContainsKey(eSegmentTyp.AdjustableBoom))
                {
                    if (Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.AdjustableBoom] != value)
                    {
                        Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.AdjustableBoom] = value;
                        NotifyPropertyChanged("AdjustBoomLength");
                    }
                }
                else
                {
                    Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.AdjustableBoom] = value;
                    NotifyPropertyChanged("AdjustBoomLength");
                }
            }
        }

        public double StickLength
        {
            get
            {
                // Same lookup as BoomLength, but for the Stick segment. The label for this value
                // is Text_Ausleger3.
                if (Bagger.Dimensions.Boom.BoomSegments.ContainsKey(eSegmentTyp.Stick))
                    return Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Stick];
                else
                    return 0;
            }
            set
            {
                // Same update rule as the other two segment setters, under the name StickLength.
                if (Bagger.Dimensions.Boom.BoomSegments.ContainsKey(eSegmentTyp.Stick))
                {
                    if (Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Stick] != value)
                    {
                        Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Stick] = value;
                        NotifyPropertyChanged("StickLength");
                    }
                }
                else
                {
                    Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Stick] = value;
                    NotifyPropertyChanged("StickLength");
                }
            }
        }


        /// <summary>
        /// Each label calls App.Translate with a key and a default text on every read, and nothing
        /// is stored here. A binding refresh therefore translates again.
        /// </summary>
        public string Text_Name
        {
            get { return App.Translate("Abmessungen_Name", "Maschinenname"); }
        }
        public string Text_Breite
        {
            get { return App.Translate("Abmessungen_Breite", "Maschinenbreite (m)"); }
        }
        public string Text_Laenge
        {
            get { return App.Translate("Abmessungen_Laenge", "Maschinenlänge (m)"); }
        }
        public string Text_UnterwagenHoehe
        {
            get { return App.Translate("Abmessungen_UnterwagenHoehe", "Unterwagenhöhe (m)"); }
        }
        public string Text_OberwagenHoehe
        {
            get { return App.Translate("Abmessungen_OberwagenHoehe", "Oberwagenhöhe (m)"); }
        }
        public string Text_Ausleger1
        {
            get { return App.Translate("Abmessungen_Ausleger1", "1. Auslegerlänge (m)"); }
        }
        public string Text_Ausleger2
        {
            get { return App.Translate("Abmessungen_Ausleger2", "2. Auslegerlänge (m)"); }
        }
        public string Text_Ausleger3
        {
            get { return App.Translate("Abmessungen_Ausleger3", "3. Auslegerlänge (m)"); }
        }

        public string Text_Schnellwechsler
        {
            get { return App.Translate("Abmessungen_Schnellwechsler", "Schnellwechsler"); }
        }
        public string Text_A
        {
            get { return App.Translate("Abmessungen_A", "A:"); }
        }
        public string Text_B
        {
            get { return App.Translate("Abmessungen_B", "B:"); }
        }
        public string Text_C
        {
            get { return App.Translate("Abmessungen_C", "C:"); }
        }
        public string Text_D
        {
            get { return App.Translate("Abmessungen_D", "D:"); }
        }

        public string Text_Hauptantenne
        {
            get { return App.Translate("Abmessungen_Hauptantenne", "Position Hauptantenne"); }
        }
        public string Text_X
        {
            get { return App.Translate("Abmessungen_X", "X:"); }
        }
        public string Text_Y
        {
            get { return App.Translate("Abmessungen_Y", "Y:"); }
        }
        public string Text_Z
        {
            get { return App.Translate("Abmessungen_Z", "Z:"); }
        }
        public string Text_Winkeloffset
        {
            get { return App.Translate("Abmessungen_Winkeloffset", "Winkeloffset (°)"); }
        }

        public string Text_Auslegerbolzen
        {
            get { return App.Translate("Abmessungen_Auslegerbolzen", "Position Auslegerbolzen"); }
        }

        // --- Funktionen zur Eingabe der Werte ---
        private void InputString(string referenz)
        {
            // A Windows Forms TextBox holds the text that the TastaturNum dialog edits. It is
            // never shown, and it is read again once the dialog closes.
            System.Windows.Forms.TextBox textbox = new System.Windows.Forms.TextBox();
            textbox.Text = referenz;
            // The using block disposes the dialog once its result and text have been read.
            using (TastaturNum tastatur = new TastaturNum(textbox, false))
            {
                // Dialog anzeigen
                tastatur.ShowDialog();
                if (tastatur.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // An empty or whitespace-only entry is ignored even when OK is pressed.
                    if (!string.IsNullOrWhiteSpace(textbox.Text))
                    {
                        referenz = textbox.Text;
                    }
                }
            }
        }


        /// <summary>
        /// The two true flags go to GetDouble unchanged. Every caller assigns the returned number
        /// straight back, so whatever GetDouble returns, including on a cancelled keypad, becomes
        /// the new value.
        /// </summary>
        private double InputDouble(double referenz)
        {
            return Source.Dialoge.OBMENO_Number_Keyboard.GetDouble(referenz, true, true);
        }

        /// <summary>
        /// Each read of a command property builds a new relay command. The command parameter is
        /// ignored, and the same pattern holds for every command below.
        /// </summary>
        public ICommand NameCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.Name_Execute()); }
        }

        public ICommand BreiteCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.Breite_Execute()); }
        }

        public ICommand LaengeCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.Laenge_Execute()); }
        }
        public ICommand HoeheCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.Hoehe_Execute()); }
        }

        public ICommand OberwagenHoeheCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.OberwagenHoehe_Execute()); }
        }

        public ICommand Ausleger1Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Ausleger1_Execute()); }
        }

        public ICommand Ausleger2Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Ausleger2_Execute()); }
        }

        public ICommand Ausleger3Command
        {
            get { return new BrilaZa_RelayCommand(param => this.Ausleger3_Execute()); }
        }

        public ICommand WinkelCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.Winkel_Execute()); }
        }

        public ICommand SchnellwechselACommand
        {
            get { return new BrilaZa_RelayCommand(param => this.SchnellwechselA_Execute()); }
        }

        public ICommand SchnellwechselBCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.SchnellwechselB_Execute()); }
        }
        public ICommand SchnellwechselCCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.SchnellwechselC_Execute()); }
        }

        public ICommand SchnellwechselDCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.SchnellwechselD_Execute()); }
        }

        public ICommand AntenneXCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.AntenneX_Execute()); }
        }

        public ICommand AntenneYCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.AntenneY_Execute()); }
        }
        public ICommand AntenneZCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.AntenneZ_Execute()); }
        }

        public ICommand BolzenXCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.BolzenX_Execute()); }
        }

        public ICommand BolzenYCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.BolzenY_Execute()); }
        }
        public ICommand BolzenZCommand
        {
            get { return new BrilaZa_RelayCommand(param => this.BolzenZ_Execute()); }
        }

        private void Name_Execute()
        {
            InputString(this.Bagger.Name);
        }

        private void Breite_Execute()
        {
            // The under-carriage width is copied to the upper carriage, so both parts always have
            // the same width after this edit. For example, entering 2.5 sets both widths to 2.5.
            Bagger.Dimensions.UnderCarriage.Width = InputDouble(Bagger.Dimensions.UnderCarriage.Width);
            Bagger.Dimensions.UpperCarriage.Width = Bagger.Dimensions.UnderCarriage.Width;
            this.Refresh();
        }

        private void Laenge_Execute()
        {
            // Like width, the length entered for the under carriage is mirrored to the upper
            // carriage.
            Bagger.Dimensions.UnderCarriage.Length = InputDouble(Bagger.Dimensions.UnderCarriage.Length);
            Bagger.Dimensions.UpperCarriage.Length = Bagger.Dimensions.UnderCarriage.Length;
            this.Refresh();
        }

        private void Ausleger1_Execute()
        {
            // Adds a 0 entry when the Boom segment is missing, so the next line can read a
            // starting value for the keypad. A new boom therefore starts the dialog at 0.
            if (!Bagger.Dimensions.Boom.BoomSegments.ContainsKey(eSegmentTyp.Boom))
                Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Boom] = 0;

            // This writes into the dictionary directly and bypasses the BoomLength setter and its
            // notification. Refresh on the next line makes the form re-read the value instead.
            Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Boom] = InputDouble(Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Boom]);
            this.Refresh();
        }

        private void Ausleger2_Execute()
        {
            // Same seeding as Ausleger1_Execute, but for the AdjustableBoom segment, which
            // BoomLength's neighbour AdjustBoomLength exposes.
            if (!Bagger.Dimensions.Boom.BoomSegments.ContainsKey(eSegmentTyp.AdjustableBoom))
                Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.AdjustableBoom] = 0;

            Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.AdjustableBoom] = InputDouble(Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.AdjustableBoom]);
            this.Refresh();
        }

        private void Ausleger3_Execute()
        {
            // Same seeding for the Stick segment, which is shown through StickLength.
            if (!Bagger.Dimensions.Boom.BoomSegments.ContainsKey(eSegmentTyp.Stick))
                Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Stick] = 0;

            Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Stick] = InputDouble(Bagger.Dimensions.Boom.BoomSegments[eSegmentTyp.Stick]);
            this.Refresh();
        }

        private void OberwagenHoehe_Execute()
        {
            // Unlike width and length, upper-carriage height is edited on its own and does not
            // mirror the under carriage.
            Bagger.Dimensions.UpperCarriage.Height = InputDouble(Bagger.Dimensions.UpperCarriage.Height);
            this.Refresh();
        }

        private void Hoehe_Execute()
        {
            // Edits the under-carriage height only, and the upper carriage keeps its own height.
            Bagger.Dimensions.UnderCarriage.Height = InputDouble(Bagger.Dimensions.UnderCarriage.Height);
            this.Refresh();
        }

        private void SchnellwechselA_Execute()
        {
            // The four quick-hitch measures A to D are each edited in a separate handler with the
            // same keypad flow.
            Bagger.Dimensions.QuickHitch.Dimension_A = InputDouble(Bagger.Dimensions.QuickHitch.Dimension_A);
            this.Refresh();
        }

        private void SchnellwechselB_Execute()
        {
            Bagger.Dimensions.QuickHitch.Dimension_B = InputDouble(Bagger.Dimensions.QuickHitch.Dimension_B);
            this.Refresh();
        }

        private void SchnellwechselC_Execute()
        {
            Bagger.Dimensions.QuickHitch.Dimension_C = InputDouble(Bagger.Dimensions.QuickHitch.Dimension_C);
            this.Refresh();
        }

        private void SchnellwechselD_Execute()
        {
            Bagger.Dimensions.QuickHitch.Dimension_D = InputDouble(Bagger.Dimensions.QuickHitch.Dimension_D);
            this.Refresh();
        }

        private void Winkel_Execute()
        {
            // Its label, Text_Winkeloffset, gives this offset in degrees.
            Bagger.Dimensions.Offset_Boom_GNSS = InputDouble(Bagger.Dimensions.Offset_Boom_GNSS);
            this.Refresh();
        }

        private void AntenneX_Execute()
        {
            // X, Y and Z of the main antenna position are edited separately, each followed by a
            // full refresh.
            Bagger.Dimensions.Pos_GNSS.X = InputDouble(Bagger.Dimensions.Pos_GNSS.X);
            this.Refresh();
        }

        private void AntenneY_Execute()
        {
            Bagger.Dimensions.Pos_GNSS.Y = InputDouble(Bagger.Dimensions.Pos_GNSS.Y);
            this.Refresh();
        }

        private void AntenneZ_Execute()
        {
            Bagger.Dimensions.Pos_GNSS.Z = InputDouble(Bagger.Dimensions.Pos_GNSS.Z);
            this.Refresh();
        }

        private void BolzenX_Execute()
        {
            // Position of the boom bolt, edited per axis in the same way as the antenna.
            Bagger.Dimensions.Pos_BoomBolt.X = InputDouble(Bagger.Dimensions.Pos_BoomBolt.X);
            this.Refresh();
        }

        private void BolzenY_Execute()
        {
            Bagger.Dimensions.Pos_BoomBolt.Y = InputDouble(Bagger.Dimensions.Pos_BoomBolt.Y);
            this.Refresh();
        }

        private void BolzenZ_Execute()
        {
            Bagger.Dimensions.Pos_BoomBolt.Z = InputDouble(Bagger.Dimensions.Pos_BoomBolt.Z);
            this.Refresh();
        }

        /// <summary>
        /// Left empty because edits are already written into the shared excavator, so accepting
        /// needs no copy step.
        /// </summary>
        private void OKButtonHandler(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs when the global cancel event fires while this model is open.
        /// </summary>
        private void CancelButtonHandler(object sender, EventArgs e)
        {
            // Beim Schließen des Dialogs soll wieder die Einstellung aus dem backup
            // geholt werden.
            if (Bagger != null)
            {
                // A null Backup means Opening never ran, and the current dimensions are then kept.
                if (Backup != null)
                {
                    // wir erstellen eine neue Instanz - nicht die Referenz ändern
                    Bagger.Dimensions = new CL_ExcavatorDimensions(Backup);
                }
            }
        }

        // --- destructor / constructor basierte Funktionen
        public void Closing()
        {
            // The flag makes Closing safe to call twice. Only the first call after Opening removes
            // the handlers.
            if (!isopen)
                return;

            isopen = false;

            // Removing the handlers stops later OK or Cancel presses from reaching a closed form,
            // and lets the static events release this instance.
            BrilaZa_Start.start_btn_cancel -= CancelButtonHandler;
            BrilaZa_Start.start_btn_ok -= OKButtonHandler;
        }

        public void Opening()
        {
            // Guards against double subscription, which would run each handler twice per press.
            if (isopen)
                return;

            isopen = true;

            // The handlers are attached before the backup is taken. Each new Opening after a
            // Closing replaces Backup with the dimensions as they are at that moment.
            BrilaZa_Start.start_btn_cancel += CancelButtonHandler;
            BrilaZa_Start.start_btn_ok += OKButtonHandler;

            // Erstelle Backup, damit man die Einstellungen bei Abbruch zurück stellen kann.
            Backup = new CL_ExcavatorDimensions(Bagger.Dimensions);
        }

        /// <summary>
        /// Called after every keypad edit so the form re-reads the changed values.
        /// </summary>
        public void Refresh()
        {
            NotifyPropertyChanged("Bagger");
            // An empty property name, by the INotifyPropertyChanged convention used in WPF
            // bindings, tells listeners that every property may have changed. This covers the
            // segment values written without their setters.
            NotifyPropertyChanged(string.Empty);
        }
    }
}
