using BrilaZa.Source;
using System.Windows;
using System.Windows.Input;

namespace Setup.UI.ViewModel.MessageBoxes
	{
	/// <summary>
	/// Message, caption and answer of one of the setup's message boxes. Each button's command takes the box's
	/// window, keeps the answer and closes it; a box closed otherwise answers None.
	/// </summary>
	public class MessageBoxesVM : Setup_ViewmodelBase
		{
		public MessageBoxesVM(string message, string caption)
			{
			Message = message;
			Caption = caption;
			}

		public string Message { get; }

		public string Caption { get; }

		public MessageBoxResult Result { get; private set; } = MessageBoxResult.None;

		public ICommand OkCommand
			{
			get
				{
				return new Setup_RelayCommand(param => { Answer(MessageBoxResult.OK, (Window)param); });
				}
			}

		public ICommand CancelCommand
			{
			get
				{
				return new Setup_RelayCommand(param => { Answer(MessageBoxResult.Cancel, (Window)param); });
				}
			}

		public ICommand YesCommand
			{
			get
				{
				return new Setup_RelayCommand(param => { Answer(MessageBoxResult.Yes, (Window)param); });
				}
			}

		public ICommand NoCommand
			{
			get
				{
				return new Setup_RelayCommand(param => { Answer(MessageBoxResult.No, (Window)param); });
				}
			}

		private void Answer(MessageBoxResult result, Window window)
			{
			Result = result;
			window.Close();
			}
		}
	}
