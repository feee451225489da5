using System;
using System.Windows.Input;

namespace BrilaZa.Source
{
    /// <summary>
    /// ICommand that delegates to the given actions. Without a predicate, the command can always
    /// execute.
    /// </summary>
    public class Setup_RelayCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;

        public Setup_RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        public Setup_RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // Hooked to CommandManager.RequerySuggested, so WPF re-queries CanExecute on input
            // changes without a manual raise.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null ? true : canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
