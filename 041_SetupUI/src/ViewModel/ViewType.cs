namespace Setup.UI.ViewModel
	{
	/// <summary>
	/// The view MainWindow shows. License (the first) also shows while the engine detects.
	/// </summary>
	public enum ViewType
		{
		License,
		Progress,
		Error,
		Finish
		}
	}
