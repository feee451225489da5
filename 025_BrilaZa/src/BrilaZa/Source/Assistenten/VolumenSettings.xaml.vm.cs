/*
 * Viewmodel of the volume settings panel: it exposes the fields of a volume settings object for
 * binding, writes every change straight into that object and raises CompletedEvent with Completed
 * true. Changes to the switches and step widths report at once, while text height changes, from
 * the up and down buttons or the number keyboard, are debounced by a timer so only the last of
 * quick changes is reported. Init must run before binding to the real settings; until then a
 * default settings object is edited. Cancel reports false but leaves changes already written in
 * place.
 */
using System;
using System.Windows;
using System.Windows.Input;
using BrilaZa.Source.Dialoge;
using static BrilaZa.Source.Assistenten.BrilaZa_Assistenten_Utility;
using System.Windows.Threading;
using MideZo.Data;

namespace BrilaZa.Source.Assistenten
{
    public class BrilaZa_Assistenten_VolumenSettingsVM : BrilaZa_ViewmodelBase
    {
        /// <summary>
        /// The timer is static, so all instances share one debounce; its Tick raises the event on
        /// the instance that last started it.
        /// </summary>
        private static DispatcherTimer dispatcherTimer;

        private MideZo.Data.VolumenSettings _volumenSettings = new MideZo.Data.VolumenSettings();
        #region Constructor

        public BrilaZa_Assistenten_VolumenSettingsVM()
        { }

        ~BrilaZa_Assistenten_VolumenSettingsVM()
        {
        }

        public void Init(MideZo.Data.VolumenSettings volumenSettings)
        {
            _volumenSettings = volumenSettings;
        }

        /// <summary>
        /// Every setter below compares first, so setting an unchanged value raises neither
        /// PropertyChanged nor a completion.
        /// </summary>
        public bool? ExEmDiff
        {
            get => _volumenSettings.ExEmDiff;
            set
            {
                if (_volumenSettings.ExEmDiff != value)
                {
                    _volumenSettings.ExEmDiff = value;
                    NotifyPropertyChanged(nameof(ExEmDiff));
                    this.OnCompleted(new CompletedEventArgs() { Completed = true });
                }
            }
        }
        #endregion

        #region Binding

        public bool RasterActive
        {
            get => _volumenSettings.RasterActive;
            set
            {
                if (_volumenSettings.RasterActive != value)
                {
                    _volumenSettings.RasterActive = value;
                    NotifyPropertyChanged(nameof(RasterActive));
                    this.OnCompleted(new CompletedEventArgs() { Completed = true });
                }
            }
        }

        public double ResWidth
        {
            get => _volumenSettings.ResWidth;
            set
            {
                if (value != _volumenSettings.ResWidth)
                {
                    _volumenSettings.ResWidth = value;
                    NotifyPropertyChanged(nameof(ResWidth));
                    this.OnCompleted(new CompletedEventArgs() { Completed = true });
                }

            }
        }

        public double ResHeight
        {
            get => _volumenSettings.ResHeight;
            set
            {
                if (value != _volumenSettings.ResHeight)
                {
                    _volumenSettings.ResHeight = value;
                    NotifyPropertyChanged(nameof(ResHeight));
                    this.OnCompleted(new CompletedEventArgs() { Completed = true });
                }
            }
        }

        /// <summary>
        /// Requery makes the down command re-check its lower limit; the completion then waits for
        /// the timer instead of being raised here.
        /// </summary>
        public double TextHeight
        {
            get => _volumenSettings.TextHeight;
            set
            {
                if (value != _volumenSettings.TextHeight)
                {
                    _volumenSettings.TextHeight = value;
                    NotifyPropertyChanged(nameof(TextHeight));
                    System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                    
                    StartTimer();
                }
            }
        }


        #endregion

        #region Uebersetzungen
        public string Text_AufAbtrag
        {
            get
            {
                return App.Translate("Volumen_AufAbtrag", "Auf- / Abtrag");
            }
        }
        public string Text_Auftrag
        {
            get
            {
                return App.Translate("Volumen_Auftrag", "Auftrag");
            }
        }
        public string Text_Abtrag
        {
            get
            {
                return App.Translate("Volumen_Abtrag", "Abtrag");
            }
        }
        public string Text_Raster
        {
            get
            {
                return App.Translate("Volumen_Raster", "Raster");
            }
        }
        public string Text_SchrittweiteR
        {
            get
            {
                return App.Translate("Volumen_SchrittweiteR", "Schrittweite R (m)");
            }
        }

        public string Text_SchrittweiteH
        {
            get
            {
                return App.Translate("Volumen_SchrittweiteH", "Schrittweite H (m)");
            }
        }

        public string Text_Textgroesse
        {
            get
            {
                return App.Translate("Volumen_Textgroesse", "Textgröße");
            }
        }


        #endregion

        #region Befehle

        public ICommand TextHeightUpCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => TextHeightUpCommand_Execute());
            }
        }

        public ICommand TextHeightDownCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => TextHeightDownCommand_Execute(), param => TextHeightDownCommand_CanExecute());
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => CancelCommand_Execute());
            }
        }

        public ICommand OkCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => OkCommand_Execute());
            }
        }

        public ICommand ResWidthCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => ResWidthCommand_Execute());
            }
        }

        public ICommand ResHeightCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => ResHeightCommand_Execute());
            }
        }

        public ICommand TextHeightCommand
        {
            get
            {
                return new BrilaZa_RelayCommand(param => TextHeightCommand_Execute());
            }
        }

        /// <summary>
        /// AlignTextHeight first snaps an off-grid value to the next multiple of 0.05, so 0.12
        /// becomes 0.15; only an aligned value such as 0.25 steps by 0.05 to 0.3, rounded to two
        /// decimals against drift.
        /// </summary>
        private void TextHeightUpCommand_Execute()
        {
            if (!AlignTextHeight(true)) this.TextHeight = Math.Round(this.TextHeight + 0.05, 2);
        }

        /// <summary>
        /// Disables the down button at 0.05 and below, so stepping down from an aligned value stops
        /// at 0.05.
        /// </summary>
        private bool TextHeightDownCommand_CanExecute()
        {
            return (this.TextHeight > 0.05);
        }

        /// <summary>
        /// Off-grid values snap down, so 0.12 becomes 0.1; aligned values drop by 0.05.
        /// </summary>
        private void TextHeightDownCommand_Execute()
        {
            if (!AlignTextHeight(false)) this.TextHeight = Math.Round(this.TextHeight - 0.05, 2);
        }

        /// <summary>
        /// Reports no completion but does not undo values the setters have already written.
        /// </summary>
        private void CancelCommand_Execute()
        {
            this.OnCompleted(new CompletedEventArgs() { Completed = false });
        }

        /// <summary>
        /// Writes the current property values into the settings again and reports completion.
        /// </summary>
        private void OkCommand_Execute()
        {
            _volumenSettings.ExEmDiff = this.ExEmDiff;
            _volumenSettings.RasterActive = this.RasterActive;
            _volumenSettings.ResWidth = this.ResWidth;
            _volumenSettings.ResHeight = this.ResHeight;
            _volumenSettings.TextHeight = this.TextHeight;
            this.OnCompleted(new CompletedEventArgs() { Completed = true });

        }

        /// <summary>
        /// Opens the number keyboard starting at the current width; the setter reports only if the
        /// returned value differs.
        /// </summary>
        private void ResWidthCommand_Execute()
        {
            this.ResWidth = OBMENO_Number_Keyboard.GetDouble(this.ResWidth, false, true);
        }

        private void ResHeightCommand_Execute()
        {
            this.ResHeight = OBMENO_Number_Keyboard.GetDouble(this.ResHeight, false, true);
        }

        private void TextHeightCommand_Execute()
        {
            this.TextHeight = OBMENO_Number_Keyboard.GetDouble(this.TextHeight, false, true);
        }
        #endregion Befehle

        #region Events

        public event EventHandler<CompletedEventArgs> CompletedEvent;
        /// <summary>
        /// Volumen subscribes the volume viewmodel's SettingsVM_CompletedEvent to this event in its
        /// Loaded handler.
        /// </summary>
        protected virtual void OnCompleted(CompletedEventArgs e)
        {
            CompletedEvent?.Invoke(this, e);
        }

        #endregion Events

        #region Methoden

        /// <summary>
        /// Multiplies by 20 to count steps of 0.05; a whole count means the value is already
        /// aligned and the caller should step instead, otherwise it rounds up or down to the
        /// neighbouring multiple and returns true. Example: 0.12 gives 2.4, so up sets 3/20 = 0.15
        /// and down 2/20 = 0.1.
        /// </summary>
        private bool AlignTextHeight(bool up)
        {
            double iHJ = this.TextHeight * 20;
            if (iHJ % 1 == 0) return false;
            if (up) this.TextHeight = Math.Ceiling(iHJ) / 20;
            else this.TextHeight = Math.Floor(iHJ) / 20;
            return true;
        }

        /// <summary>
        /// The first call creates the timer with a 500 ms interval and subscribes that instance's
        /// TimerFinished; later calls stop and restart it, so each change within 500 ms postpones
        /// the event. Three quick changes 200 ms apart give one completion 500 ms after the last.
        /// Tag records which instance the tick reports on.
        /// </summary>
        private void StartTimer()
        {
            if (dispatcherTimer == null)
            {
                dispatcherTimer = new DispatcherTimer();
                dispatcherTimer.Tick += TimerFinished;
                dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            }
            else dispatcherTimer.Stop();
            dispatcherTimer.Tag = this;
            dispatcherTimer.Start();
        }

        /// <summary>
        /// Reports on the instance in Tag, not on this one, then stops the timer so each start
        /// yields one tick.
        /// </summary>
        private void TimerFinished(object sender, EventArgs e)
        {
            ((BrilaZa_Assistenten_VolumenSettingsVM)dispatcherTimer.Tag).OnCompleted(new CompletedEventArgs() { Completed = true });
            dispatcherTimer.Stop();
        }
        #endregion Methoden
    }
}
