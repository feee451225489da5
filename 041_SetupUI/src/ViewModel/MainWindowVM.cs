/*
 * Drives the installer window of a WiX bootstrapper application. It subscribes to the engine's
 * detect, plan, cache, execute, error and apply events, keeps the shared AppState.Current up to
 * date, and turns that state into localized titles, messages and the page to show. User commands
 * set the view and call _bootstrapper.Plan. OnPlanComplete then starts Engine.Apply with
 * WindowHandle, and OnApplyComplete switches to the finish page or closes the window. Detection
 * has to finish first, because CanInstall, CanRepair and CanUninstall read the states it sets.
 */
using BrilaZa.Source;
using OBMENO_LanguageManager;
using Setup.UI.Model;
using Setup.UI.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using WixToolset.BootstrapperApplicationApi;

namespace Setup.UI.ViewModel
	{
	/// <summary>
	/// The view model bound by the installer window. Installation state is read from
	/// AppState.Current rather than held here, so getters such as StateTitle and Applied reflect it
	/// at the moment they are read.
	/// </summary>
	public class MainWindowVM : Setup_ViewmodelBase
		{
		/// <summary>
		/// Raised by Close, Launch and the scheduled callbacks in OnApplyComplete to ask the window
		/// to close; this class never closes the window itself.
		/// </summary>
		public event EventHandler CloseRequested;

		private readonly BootstrapperApp _bootstrapper;

		/// <summary>
		/// Time at which the latest cache acquisition began, set anew for each package or
		/// container.
		/// </summary>
		private DateTime _cachePackageStart;

		/// <summary>
		/// Start time of the package being executed, or DateTime.MinValue when the engine skips it
		/// or after it completes.
		/// </summary>
		private DateTime _executePackageStart;

		/// <summary>
		/// Counts retries per package or container id. An id is entered only when its payload is
		/// resolved by download, so OnCacheAcquireComplete never retries other items. The
		/// dictionary is cleared at each ApplyBegin.
		/// </summary>
		private readonly Dictionary<string, int> _downloadRetries = new Dictionary<string, int>();

		#region Constructors

		/// <summary>
		/// Only the other constructor wires the bootstrapper. With this one, _bootstrapper,
		/// ObmenoLanguage and ProgressVm stay null.
		/// </summary>
		public MainWindowVM()
			{
			Name = "OBMENO-Geo Installer";
			Version = "Version 1.0.0.0";
			}

		public MainWindowVM(BootstrapperApp bootstrapper)
			{
			_bootstrapper = bootstrapper;
			// ObmenoLanguage must be set before Version, which reads a text from it.
			ObmenoLanguage = _bootstrapper.ObmenoLanguage;
			Name = _bootstrapper.Engine.GetVariableVersion("WixBundleName");
			Version = ObmenoLanguage.GetText(TextId.VERSION) + " " + _bootstrapper.Engine.GetVariableVersion("WixBundleVersion");
			// Handlers are attached before ProgressVm is created, and nothing in this class
			// detaches them.
			RegisterToBootstrapperApp();
			this.ProgressVm = new ProgressVM(bootstrapper);
			}

		#endregion

		#region Properties

		/// <summary>
		/// Passed to Engine.Apply as the parent window handle in OnPlanComplete, so it must be set
		/// before a plan completes.
		/// </summary>
		public IntPtr WindowHandle { get; set; }

		public string Name
			{
			get { return _Name; }
			set { if (_Name != value) { _Name = value; NotifyPropertyChanged("Name"); }; }
			}
		private string _Name;

		public string Version
			{
			get { return _Version; }
			set { if (_Version != value) { _Version = value; NotifyPropertyChanged("Version"); }; }
			}
		private string _Version;

		/// <summary>
		/// Assigned only by the bootstrapper constructor; every text lookup below goes through it.
		/// </summary>
		public ObmenoLanguageManager ObmenoLanguage { get; }

		/// <summary>
		/// Selects the page the window shows. It is set by SetLanguage, by the install, repair and
		/// uninstall handlers, and by the scheduled callbacks of OnDetectComplete and
		/// OnApplyComplete.
		/// </summary>
		public ViewType ActualView
			{
			get { return _ActualView; }
			set
				{
				if (_ActualView != value)
					{
					_ActualView = value;
					NotifyPropertyChanged("ActualView");
					}
				}
			}
		private ViewType _ActualView;

		public FlowDocument LicenseTerms
			{
			get { return _LicenseTerms; }
			set { if (_LicenseTerms != value) { _LicenseTerms = value; NotifyPropertyChanged("LicenseTerms"); }; }
			}
		private FlowDocument _LicenseTerms;

		/// <summary>
		/// Written to the engine as the InstallDemoData variable when Install runs, as "True" or
		/// "False" through the invariant culture.
		/// </summary>
		public bool DemoData
			{
			get { return _DemoData; }
			set
				{
				if (_DemoData != value)
					{
					_DemoData = value;
					NotifyPropertyChanged("DemoData");
					}
				}
			}
		private bool _DemoData;

		public bool Applied { get { return AppState.Current.Installation == InstallationState.Applied; } }

		public ProgressVM ProgressVm { get; }

		/// <summary>
		/// While detecting or waiting, an installed bundle takes priority over a newer related one.
		/// If neither applies, the switch breaks and the starting title is returned. While
		/// applying, after applying and on failure, the title follows PlannedAction, and for a
		/// failure a cancellation is checked first. Other actions, such as Layout, fall back to the
		/// applying title.
		/// </summary>
		public string StateTitle
			{
			get
				{
				switch (AppState.Current.Installation)
					{
					case InstallationState.Detecting:
					case InstallationState.Waiting:
						if (AppState.Current.Detection == DetectionState.Present)
							{
							return ObmenoLanguage.GetText(TextId.STATE_TITLE_APP_ALREADY_INSTALLED);
							}
						else if (AppState.Current.UpgradeDetection == UpgradeDetectionState.Newer)
							{
							// Name fills the {0} placeholder of the localized text.
							return string.Format(ObmenoLanguage.GetText(TextId.STATE_TITLE_NEWER_VERSION_INSTALLED), Name);
							}
						break;

					case InstallationState.Applying:
						switch (_bootstrapper.PlannedAction)
							{
							case LaunchAction.Install:
								return ObmenoLanguage.GetText(TextId.STATE_TITLE_APPLYING_INSTALL);

							case LaunchAction.Repair:
								return ObmenoLanguage.GetText(TextId.STATE_TITLE_APPLYING_REPAIR);

							case LaunchAction.Uninstall:
								return ObmenoLanguage.GetText(TextId.STATE_TITLE_APPLYING_UNINSTALL);

							default:
								return ObmenoLanguage.GetText(TextId.STATE_TITLE_APPLYING);
							}

					case InstallationState.Applied:
						switch (_bootstrapper.PlannedAction)
							{
							case LaunchAction.Install:
								return ObmenoLanguage.GetText(TextId.STATE_TITLE_APPLIED_INSTALL);

							case LaunchAction.Repair:
								return ObmenoLanguage.GetText(TextId.STATE_TITLE_APPLIED_REPAIR);

							case LaunchAction.Uninstall:
								return ObmenoLanguage.GetText(TextId.STATE_TITLE_APPLIED_UNINSTALL);

							default:
								return ObmenoLanguage.GetText(TextId.STATE_TITLE_APPLYING);
							}

					case InstallationState.Failed:
						if (AppState.Current.Cancelled)
							{
							return ObmenoLanguage.GetText(TextId.STATE_TITLE_CANCELLED);
							}

						switch (_bootstrapper.PlannedAction)
							{
							case LaunchAction.Install:
								return ObmenoLanguage.GetText(TextId.STATE_TITLE_FAILED_INSTALL);

							case LaunchAction.Repair:
								return ObmenoLanguage.GetText(TextId.STATE_TITLE_FAILED_REPAIR);

							case LaunchAction.Uninstall:
								return ObmenoLanguage.GetText(TextId.STATE_TITLE_FAILED_UNINSTALL);

							default:
								return ObmenoLanguage.GetText(TextId.STATE_TITLE_APPLYING);
							}
					}
				// Reached for any state not matched above, including Detecting or Waiting with
				// nothing installed and no newer bundle.
				return ObmenoLanguage.GetText(TextId.STATE_TITLE_STARTING);
				}
			}

		/// <summary>
		/// Only Applied and Failed have their own messages, each filling {0} with the WixBundleName
		/// string variable; any other state yields the starting title text.
		/// </summary>
		public string StateMessage
			{
			get
				{
				switch (AppState.Current.Installation)
					{
					case InstallationState.Applied:
						switch (_bootstrapper.PlannedAction)
							{
							case LaunchAction.Install:
								return string.Format(ObmenoLanguage.GetText(TextId.STATE_MESSAGE_APPLIED_INSTALL), _bootstrapper.Engine.GetVariableString("WixBundleName"));

							case LaunchAction.Repair:
								return string.Format(ObmenoLanguage.GetText(TextId.STATE_MESSAGE_APPLIED_REPAIR), _bootstrapper.Engine.GetVariableString("WixBundleName"));

							case LaunchAction.Uninstall:
								return string.Format(ObmenoLanguage.GetText(TextId.STATE_MESSAGE_APPLIED_UNINSTALL), _bootstrapper.Engine.GetVariableString("WixBundleName"));

							default:
								return ObmenoLanguage.GetText(TextId.STATE_TITLE_APPLYING);
							}

					case InstallationState.Failed:
						switch (_bootstrapper.PlannedAction)
							{
							case LaunchAction.Install:
								return string.Format(ObmenoLanguage.GetText(TextId.STATE_MESSAGE_FAILED_INSTALL), _bootstrapper.Engine.GetVariableString("WixBundleName"));

							case LaunchAction.Repair:
								return string.Format(ObmenoLanguage.GetText(TextId.STATE_MESSAGE_FAILED_REPAIR), _bootstrapper.Engine.GetVariableString("WixBundleName"));

							case LaunchAction.Uninstall:
								return string.Format(ObmenoLanguage.GetText(TextId.STATE_MESSAGE_FAILED_UNINSTALL), _bootstrapper.Engine.GetVariableString("WixBundleName"));

							default:
								return ObmenoLanguage.GetText(TextId.STATE_TITLE_APPLYING);
							}
					}
				return ObmenoLanguage.GetText(TextId.STATE_TITLE_STARTING);
				}
			}

		/// <summary>
		/// Set to true by Install; nothing in this class sets it back to false.
		/// </summary>
		public bool CanStart
			{
			get
				{
				return _CanStart;
				}
			set
				{
				if (_CanStart != value)
					{
					_CanStart = value;
					NotifyPropertyChanged("CanStart");
					}
				}
			}
		private bool _CanStart;

		#endregion

		#region Commands

		/// <summary>
		/// Each read creates a new relay command. The parameter must be a Language value, because
		/// SetLanguage casts it.
		/// </summary>
		public ICommand SetLanguageCommand
			{
			get
				{
				return new Setup_RelayCommand(param => { SetLanguage(param); });
				}
			}

		/// <summary>
		/// Unlike CanLounch_Command, this command has no can-execute check.
		/// </summary>
		public ICommand LaunchCommand
			{
			get
				{
				return new Setup_RelayCommand(param => { Launch(); });
				}
			}

		/// <summary>
		/// Switches the static current language and the UI culture, then shows the license page
		/// with the RTF license for that language. LicenseTerms gets a new FlowDocument each time,
		/// so bindings always see a change. A parameter that is not a Language throws
		/// InvalidCastException at the cast.
		/// </summary>
		private void SetLanguage(object language)
			{
			ObmenoLanguageManager.CurrentLanguage = (Language)language;
			// GetCultureInfo throws if the name returned by Tools.GetWindowsLanguage is not a
			// known culture.
			CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo(Tools.GetWindowsLanguage((Language)language));
			ActualView = ViewType.License;
			var flowDocument = new FlowDocument();
			var range = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);
			// The range spans the whole new, empty document, so loading the RTF stream fills the
			// document with the license text.
			range.Load(GetLicence((Language)language), DataFormats.Rtf);
			LicenseTerms = flowDocument;
			}

		public ICommand InstallCommand
			{
			get
				{
				return new Setup_RelayCommand(
					param => { Install(); },
					param => { return CanInstall(); });
				}
			}

		/// <summary>
		/// Install is offered only when detection found no registration of this bundle, no newer
		/// related bundle was seen, and detection has finished (Waiting). An older related bundle
		/// does not block it.
		/// </summary>
		private bool CanInstall()
			{
			return AppState.Current.Detection == DetectionState.Absent
				&& AppState.Current.UpgradeDetection != UpgradeDetectionState.Newer
				&& AppState.Current.Installation == InstallationState.Waiting;
			}

		private void Install()
			{
			// The flag is stored before Plan so the plan sees it; the last argument false stores
			// the value as plain text rather than a formatted string.
			_bootstrapper.Engine.SetVariableString("InstallDemoData", DemoData.ToString(CultureInfo.InvariantCulture), false);
			CanStart = true;
			ActualView = ViewType.Progress;
			// This only plans; applying starts in OnPlanComplete once the plan succeeds.
			_bootstrapper.Plan(LaunchAction.Install);
			}

		public ICommand RepairCommand
			{
			get
				{
				return new Setup_RelayCommand(
					param => { Repair(); },
					param => { return CanRepair(); });
				}
			}

		/// <summary>
		/// Repair and uninstall need only a detected registration, and they do not check the
		/// installation state.
		/// </summary>
		private bool CanRepair()
			{
			return AppState.Current.Detection == DetectionState.Present;
			}

		private void Repair()
			{
			ActualView = ViewType.Progress;
			_bootstrapper.Plan(LaunchAction.Repair);
			}

		public ICommand UninstallCommand
			{
			get
				{
				return new Setup_RelayCommand(
					param => { Uninstall(); },
					param => { return CanUninstall(); });
				}
			}

		private bool CanUninstall()
			{
			return AppState.Current.Detection == DetectionState.Present;
			}

		private void Uninstall()
			{
			ActualView = ViewType.Progress;
			_bootstrapper.Plan(LaunchAction.Uninstall);
			}

		public ICommand CancelCommand
			{
			get
				{
				return new Setup_RelayCommand(
					param => { Cancel(); },
					param => { return CanCancel(); });
				}
			}

		/// <summary>
		/// Cancel stays available until a cancel has been confirmed.
		/// </summary>
		private bool CanCancel()
			{
			return !AppState.Current.Cancelled;
			}

		public ICommand ClosingCommand
			{
			get
				{
				// The parameter must be the window's CancelEventArgs; Closing sets its Cancel to
				// keep the window open.
				return new Setup_RelayCommand(param => { Closing((CancelEventArgs)param); });
				}
			}

		public ICommand ClosedCommand
			{
			get
				{
				return new Setup_RelayCommand(param => { Closed(); });
				}
			}

		/// <summary>
		/// Only sets AppState.Current.Cancelled and does not call the engine. Within this class the
		/// flag is read by CanCancel, StateTitle, Closing, OnExecuteError and OnApplyComplete. In
		/// display modes other than Full, the flag is set without asking.
		/// </summary>
		private void Cancel()
			{
			// With the full UI, ask the user before cancelling.
			if (Display.Full == _bootstrapper.Command.Display)
				{
				// Cancelled is true only for a Yes answer; a No answer sets it to false.
				AppState.Current.Cancelled = MessageBoxResult.Yes == ObmenoMessageManager.ShowObmenoMessageBox(ObmenoLanguage.GetText(TextId.CANCEL_MESSAGE),
					ObmenoLanguage.GetText(TextId.CANCEL_CAPTION), EObmenoMessageBoxButton.YesNo, EObmenoMessageBoxImage.Warning);
				}
			else
				{
				AppState.Current.Cancelled = true;
				}
			}

		public ICommand CloseCommand
			{
			get
				{
				return new Setup_RelayCommand(param => { Close(); });
				}
			}

		private void Close()
			{
			CloseRequested(this, EventArgs.Empty);
			}

		/// <summary>
		/// Outside Applying, the window closes without a prompt.
		/// </summary>
		private void Closing(CancelEventArgs e)
			{
			// If applying, try to cancel first.
			if (InstallationState.Applying == AppState.Current.Installation)
				{
				this.Cancel();

				// Keep the window open if the user did not cancel.
				if (!AppState.Current.Cancelled)
					{
					e.Cancel = true;
					}
				}
			}

		private void Closed()
			{
			// End the dispatcher to allow the bootstrapper application to shutdown.
			_bootstrapper.Dispatcher.InvokeShutdown();
			}

		/// <summary>
		/// Enabled only after a successful apply whose planned action was not uninstall, for
		/// example after an install or repair.
		/// </summary>
		public ICommand CanLounch_Command
			{
			get
				{
				return new Setup_RelayCommand(
					param => { Launch(); },
					param => { return CanLaunch(); });
				}
			}

		private bool CanLaunch()
			{
			return Applied && _bootstrapper.PlannedAction != LaunchAction.Uninstall;
			}

		private void Launch()
			{
			// LaunchTarget is passed through FormatString so that embedded variable references are
			// resolved before StartProcess runs; the window is then asked to close.
			_bootstrapper.StartProcess(_bootstrapper.Engine.FormatString(_bootstrapper.Engine.GetVariableString("LaunchTarget")), "OBMENO-GEO");
			CloseRequested(this, EventArgs.Empty);
			}

		#endregion Commands

		#region Bootstrapper Events

		/// <summary>
		/// This is the only place the handlers below are attached. The parameterless constructor
		/// skips it, so an instance made that way receives no engine events.
		/// </summary>
		private void RegisterToBootstrapperApp()
			{
			_bootstrapper.DetectBegin += this.OnDetectBegin;
			_bootstrapper.DetectRelatedBundle += this.OnDetectedRelatedBundle;
			_bootstrapper.DetectComplete += this.OnDetectComplete;
			_bootstrapper.PlanPackageBegin += this.OnPlanPackageBegin;
			_bootstrapper.PlanComplete += this.OnPlanComplete;
			_bootstrapper.ApplyBegin += this.OnApplyBegin;
			_bootstrapper.CacheAcquireBegin += this.OnCacheAcquireBegin;
			_bootstrapper.CacheAcquireResolving += this.OnCacheAcquireResolving;
			_bootstrapper.CacheAcquireComplete += this.OnCacheAcquireComplete;
			_bootstrapper.ExecutePackageBegin += this.OnExecutePackageBegin;
			_bootstrapper.ExecutePackageComplete += this.OnExecutePackageComplete;
			_bootstrapper.Error += this.OnExecuteError;
			_bootstrapper.ApplyComplete += this.OnApplyComplete;
			}

		/// <summary>
		/// Returns a new stream over the embedded RTF resource for the language. Any language
		/// without its own resource gets the English one.
		/// </summary>
		private MemoryStream GetLicence(Language language)
			{
			switch (language)
				{
				case Language.GERMAN:
					return new MemoryStream(Setup.UI.Properties.Resources.BRILAZA_Lizenzvereinbarung_20250804_DE);

				case Language.ENGLISH:
					return new MemoryStream(Setup.UI.Properties.Resources.BRILAZA_Lizenzvereinbarung_20250804_EN);

				case Language.FRENCH:
					return new MemoryStream(Setup.UI.Properties.Resources.BRILAZA_Lizenzvereinbarung_20250804_FR);

				case Language.POLISH:
					return new MemoryStream(Setup.UI.Properties.Resources.BRILAZA_Lizenzvereinbarung_20250804_PL);

				case Language.CZECH:
					return new MemoryStream(Setup.UI.Properties.Resources.BRILAZA_Lizenzvereinbarung_20250804_CS);

				case Language.ITALIAN:
					return new MemoryStream(Setup.UI.Properties.Resources.BRILAZA_Lizenzvereinbarung_20250804_IT);

				default:
					return new MemoryStream(Setup.UI.Properties.Resources.BRILAZA_Lizenzvereinbarung_20250804_EN);

				}

			}

		/// <summary>
		/// A Full registration of this bundle counts as Present; any other registration type counts
		/// as Absent.
		/// </summary>
		private void OnDetectBegin(object sender, DetectBeginEventArgs e)
			{
			AppState.Current.Detection = RegistrationType.Full == e.RegistrationType ? DetectionState.Present : DetectionState.Absent;
			}

		/// <summary>
		/// Only upgrade relations change UpgradeDetection. When this bundle's version is higher
		/// than the related one, the state becomes Older, but only from None, so an earlier Newer
		/// is never overwritten. An equal or higher related version sets Newer. For example, this
		/// bundle at 2.0 with a related 1.5 gives Older, while a related 2.0 gives Newer.
		/// </summary>
		private void OnDetectedRelatedBundle(object sender, DetectRelatedBundleEventArgs e)
			{
			if (RelationType.Upgrade == e.RelationType)
				{
				if (0 < _bootstrapper.Engine.CompareVersions(_bootstrapper.Engine.GetVariableVersion("WixBundleVersion"), e.Version))
					{
					// Downgrade detected
					if (UpgradeDetectionState.None == AppState.Current.UpgradeDetection)
						{
						AppState.Current.UpgradeDetection = UpgradeDetectionState.Older;
						}
					}
				else
					{
					// Upgrade detected
					AppState.Current.UpgradeDetection = UpgradeDetectionState.Newer;
					}
				}
			// Every related bundle, of any relation type, is added to the manifest's package list
			// once, keyed by its code.
			if (!_bootstrapper.Manifest.Bundle.Packages.ContainsKey(e.ProductCode))
				{
				_bootstrapper.Manifest.Bundle.AddRelatedBundleAsPackage(e.ProductCode, e.RelationType, e.PerMachine, e.Version);
				}
			}

		/// <summary>
		/// Marks detection as finished and decides whether to plan without the user. An uninstall
		/// request that is not a resume from suspend is planned even if detection failed. After a
		/// successful detection, a Layout request, or any request in a display mode other than
		/// Full, is planned at once. A failed detection sets Failed. Otherwise the user starts the
		/// run through the commands.
		/// </summary>
		private void OnDetectComplete(object sender, DetectCompleteEventArgs e)
			{
			AppState.Current.Installation = InstallationState.Waiting;

			if (_bootstrapper.Command.Action == LaunchAction.Uninstall && _bootstrapper.Command.Resume != ResumeType.Suspend)
				{
				_bootstrapper.Engine.Log(LogLevel.Verbose, "Invoking automatic plan for uninstall");
				_bootstrapper.Plan(LaunchAction.Uninstall);
				}
			else if (Hresult.Succeeded(e.Status))
				{
				if (_bootstrapper.Command.Action == LaunchAction.Layout)
					{
					_bootstrapper.Plan(_bootstrapper.Command.Action);
					}
				else if (Display.Full != _bootstrapper.Command.Display)
					{
					_bootstrapper.Engine.Log(LogLevel.Verbose, "Invoking automatic plan for non-interactive mode.");
					_bootstrapper.Plan(_bootstrapper.Command.Action);
					}
				}
			else
				{
				AppState.Current.Installation = InstallationState.Failed;
				}

			// This runs in every branch, including after an automatic plan. An existing
			// registration or a newer bundle shows the error page; otherwise the license page is
			// shown.
			_bootstrapper.Schedule(() => ActualView = (AppState.Current.Detection == DetectionState.Present || AppState.Current.UpgradeDetection == UpgradeDetectionState.Newer) ? ViewType.Error : ViewType.License);
			}

		private void OnPlanPackageBegin(object sender, PlanPackageBeginEventArgs e)
			{
			}

		/// <summary>
		/// PreApply keeps the earlier state so that OnExecuteError can restore it after a user
		/// cancel, and OnApplyComplete can then tell that nothing was applied.
		/// </summary>
		private void OnPlanComplete(object sender, PlanCompleteEventArgs e)
			{
			if (Hresult.Succeeded(e.Status))
				{
				// Remember the state before applying.
				AppState.Current.PreApply = AppState.Current.Installation;

				// Set state and start applying.
				AppState.Current.Installation = InstallationState.Applying;
				_bootstrapper.Engine.Apply(this.WindowHandle);
				}
			else
				{
				// On a failed plan Apply is not called, and only the state changes here.
				AppState.Current.Installation = InstallationState.Failed;
				}
			}

		private void OnApplyBegin(object sender, ApplyBeginEventArgs e)
			{
			// Reset retry counts on a new apply.
			this._downloadRetries.Clear();
			}

		private void OnCacheAcquireBegin(object sender, CacheAcquireBeginEventArgs e)
			{
			// Records when the latest cache acquisition began.
			_cachePackageStart = DateTime.Now;
			}

		private void OnCacheAcquireResolving(object sender, CacheAcquireResolvingEventArgs e)
			{
			// Start a retry count for each downloaded package or container.
			if (CacheResolveOperation.Download == e.Action)
				{
				if (!this._downloadRetries.ContainsKey(e.PackageOrContainerId))
					{
					this._downloadRetries.Add(e.PackageOrContainerId, 0);
					}
				}
			}

		/// <summary>
		/// A failed acquisition (negative status) of a downloaded item is retried at most three
		/// times. The counter goes 0, 1, 2, 3 across failures, and once it reaches 3 the condition
		/// fails and the engine's default action stands. The listed errors still raise the counter
		/// but keep the default action.
		/// </summary>
		private void OnCacheAcquireComplete(object sender, CacheAcquireCompleteEventArgs e)
			{
			int retry;
			if (e.Status < 0 && this._downloadRetries.TryGetValue(e.PackageOrContainerId, out retry) && retry < 3)
				{
				this._downloadRetries[e.PackageOrContainerId] = retry + 1;

				// These errors are not retried.
				switch (e.Status)
					{
					case unchecked((int)0x80070002): // ERROR_FILE_NOT_FOUND
					case unchecked((int)0x80070642): // ERROR_INSTALL_USEREXIT
					case unchecked((int)0x80072EE7): // ERROR_INTERNET_NAME_NOT_RESOLVED
						break;

					default:
						e.Action = BOOTSTRAPPER_CACHEACQUIRECOMPLETE_ACTION.Retry;
						break;
					}
				}
			}

		private void OnExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
			{
			// Packages the engine will not execute are marked with MinValue.
			_executePackageStart = e.ShouldExecute ? DateTime.Now : DateTime.MinValue;
			}

		private void OnExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
			{
			// After an executed package completes, the start time is reset to MinValue.
			if (DateTime.MinValue < _executePackageStart)
				{
				_executePackageStart = DateTime.MinValue;
				}
			}

		/// <summary>
		/// Decides how the engine handles an error; the lock on this instance keeps concurrent
		/// error callbacks from interleaving. Outside a cancel, error 1223 during applying restores
		/// PreApply and leaves e.Result unchanged. In Full display mode, HTTP server or proxy
		/// authentication errors get TryAgain, and other errors are shown in a message box. In
		/// other display modes the engine's default result stands.
		/// </summary>
		private void OnExecuteError(object sender, WixToolset.BootstrapperApplicationApi.ErrorEventArgs e)
			{
			lock (this)
				{
				if (!AppState.Current.Cancelled)
					{
					if (AppState.Current.Installation == InstallationState.Applying && 1223 == e.ErrorCode)
						{
						// ERROR_CANCELLED: return to the state before applying.
						AppState.Current.Installation = AppState.Current.PreApply;
						return;
						}

					// If we're in a mode to display our own errors, then do so or ignore the error.
					if (Display.Full == _bootstrapper.Command.Display)
						{
						if (ErrorType.HttpServerAuthentication == e.ErrorType || ErrorType.HttpProxyAuthentication == e.ErrorType)
							{
							// Authentication errors are answered with a new attempt.
							e.Result = Result.TryAgain;
							}
						else
							{
							EObmenoMessageBoxButton messageBoxButton = EObmenoMessageBoxButton.Ok;
							// Low-nibble values 0, 1, 3 and 4 select Ok, OkCancel, YesNoCancel and
							// YesNo; any other value keeps Ok.
							switch (e.UIHint & 0xF)
								{
								case 0:
									messageBoxButton = EObmenoMessageBoxButton.Ok;
									break;
								case 1:
									messageBoxButton = EObmenoMessageBoxButton.OkCancel;
									break;
								case 3:
									messageBoxButton = EObmenoMessageBoxButton.YesNoCancel;
									break;
								case 4:
									messageBoxButton = EObmenoMessageBoxButton.YesNo;
									break;
								}

							// Show message box synchronously since we need the user's response.
							MessageBoxResult result = MessageBoxResult.None;
							// The caption is Name and Version joined by a space, and the
							// dispatched call writes result before the check below reads it.
							_bootstrapper.Dispatch(() => result = ObmenoMessageManager.ShowObmenoMessageBox(e.ErrorMessage,
							Name + " " + Version, messageBoxButton, EObmenoMessageBoxImage.Error), true);

							// If we got a result, then supply it.
							if ((e.UIHint & 0xF) == (int)messageBoxButton)
								{
								// The choice is passed back only when the low nibble equals the
								// numeric value of the chosen button set, and the MessageBoxResult
								// is cast to the engine's Result by its numeric value.
								e.Result = (Result)result;
								}
							}
						}
					}
				else // Assume any error when cancelled is because of the user cancel.
					{
					// If we are cancelling, then return cancel to any error to get out fast.
					e.Result = Result.Cancel;
					}
				}
			}

		/// <summary>
		/// Stores the apply status as the bootstrapper's result, then updates the state and the
		/// view, then decides whether to close. If the state still equals PreApply, as it does
		/// after OnExecuteError restores it on a user cancel, the state and the view are left
		/// unchanged.
		/// </summary>
		private void OnApplyComplete(object sender, ApplyCompleteEventArgs e)
			{
			_bootstrapper.Result = e.Status;

			if (AppState.Current.Installation != AppState.Current.PreApply)
				{
				// Set the state to applied or failed.
				AppState.Current.Installation = Hresult.Succeeded(e.Status) ? InstallationState.Applied : InstallationState.Failed;
				_bootstrapper.Schedule(() => ActualView = ViewType.Finish);
				}

			// Without the full UI, close automatically.
			if (Display.Full != _bootstrapper.Command.Display)
				{
				// Passive mode closes through CloseRequested; the other non-Full modes shut the
				// dispatcher down directly.
				if (Display.Passive == _bootstrapper.Command.Display)
					{
					_bootstrapper.Engine.Log(LogLevel.Verbose, "Automatically closing the window for non-interactive install");
					_bootstrapper.Schedule(() => CloseRequested(this, EventArgs.Empty));
					}
				else
					{
					_bootstrapper.Dispatcher.InvokeShutdown();
					}
				}
			else if (Hresult.Succeeded(e.Status) && LaunchAction.UpdateReplace == _bootstrapper.PlannedAction)
				{
				// If Setup successfully updated, then close the window so that user can't run it again.
				_bootstrapper.Engine.Log(LogLevel.Verbose, "Automatically closing the window since update successful.");
				_bootstrapper.Schedule(() => CloseRequested(this, EventArgs.Empty));
				}
			else if (AppState.Current.Cancelled)
				{
				// After a confirmed cancel in Full mode, the window also closes, whatever the
				// status.
				_bootstrapper.Schedule(() => CloseRequested(this, EventArgs.Empty));
				}
			}

		#endregion Bootstrapper Events
		}
	}
