using BrilaZa.Source;
using Setup.UI.Model;
using WixToolset.BootstrapperApplicationApi;

namespace Setup.UI.ViewModel
	{
	/// <summary>
	/// Progress of the apply for the progress view. Each progress callback also hands a cancel by the user on to the
	/// engine.
	/// </summary>
	public class ProgressVM : Setup_ViewmodelBase
		{
		private readonly BootstrapperApp _bootstrapper;

		private int _phaseCount = 1;

		private int _cacheProgress;

		private int _executeProgress;

		public ProgressVM(BootstrapperApp bootstrapper)
			{
			_bootstrapper = bootstrapper;
			_bootstrapper.ApplyBegin += this.OnApplyBegin;
			_bootstrapper.CacheAcquireProgress += this.OnCacheAcquireProgress;
			_bootstrapper.ExecutePackageBegin += this.OnExecutePackageBegin;
			_bootstrapper.ExecuteProgress += this.OnExecuteProgress;
			}

		/// <summary>
		/// Overall progress in percent over all phases of the apply.
		/// </summary>
		public int Progress
			{
			get { return _Progress; }
			set { if (_Progress != value) { _Progress = value; NotifyPropertyChanged("Progress"); }; }
			}
		private int _Progress;

		/// <summary>
		/// Name of the package being executed.
		/// </summary>
		public string Package
			{
			get { return _Package; }
			set { if (_Package != value) { _Package = value; NotifyPropertyChanged("Package"); }; }
			}
		private string _Package;

		private void OnApplyBegin(object sender, ApplyBeginEventArgs e)
			{
			lock (this)
				{
				_phaseCount = e.PhaseCount;
				_cacheProgress = 0;
				_executeProgress = 0;
				Progress = 0;
				}
			}

		private void OnCacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
			{
			lock (this)
				{
				_cacheProgress = e.OverallPercentage;
				Progress = (_cacheProgress + _executeProgress) / _phaseCount;
				e.Cancel = AppState.Current.Cancelled;
				}
			}

		private void OnExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
			{
			Package = _bootstrapper.GetPackageName(e.PackageId);
			}

		private void OnExecuteProgress(object sender, ExecuteProgressEventArgs e)
			{
			lock (this)
				{
				_executeProgress = e.OverallPercentage;
				Progress = (_cacheProgress + _executeProgress) / _phaseCount;
				e.Cancel = AppState.Current.Cancelled;
				}
			}
		}
	}
