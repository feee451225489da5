using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Input;

namespace obmeno.Util
{
    /// <summary>
    /// Viewmodel-Basisklasse
    /// </summary>
    public class OBMENO_ViewmodelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void SetField<T>(ref T field, T value, string propertyName)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                NotifyPropertyChanged(propertyName);
            }
        }
    }

    /// <summary>
    /// ICommand that delegates to the given actions; without a predicate it can always execute.
    /// </summary>
    public class OBMENO_RelayCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;

        public OBMENO_RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        public OBMENO_RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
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

    /// <summary>
    /// Object that reports property changes.
    /// </summary>
    public class OBMENO_ObservableObjekt : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// ObservableCollection that may be changed from any thread: its change events are raised on
    /// the thread (synchronization context) that created it, e.g. the UI thread of a bound list.
    /// </summary>
    public class OBMENO_AsyncObservableCollection<T> : ObservableCollection<T>
    {
        private readonly SynchronizationContext m_synchronizationContext = SynchronizationContext.Current;

        public OBMENO_AsyncObservableCollection()
        {
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (m_synchronizationContext == null || SynchronizationContext.Current == m_synchronizationContext)
                base.OnCollectionChanged(e);
            else
                m_synchronizationContext.Send(_ => base.OnCollectionChanged(e), null);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (m_synchronizationContext == null || SynchronizationContext.Current == m_synchronizationContext)
                base.OnPropertyChanged(e);
            else
                m_synchronizationContext.Send(_ => base.OnPropertyChanged(e), null);
        }
    }

    /// <summary>
    /// OBMENO_AsyncObservableCollection that holds at most one item per key: adding an item whose
    /// key is already present leaves the collection unchanged.
    /// </summary>
    public class OBMENO_AsyncObservableCollection<T, TKey> : OBMENO_AsyncObservableCollection<T>
    {
        private readonly Func<T, TKey> m_keySelector;

        public OBMENO_AsyncObservableCollection(Func<T, TKey> keySelector)
        {
            m_keySelector = keySelector;
        }

        protected override void InsertItem(int index, T item)
        {
            TKey key = m_keySelector(item);
            if (Items.Any(x => EqualityComparer<TKey>.Default.Equals(m_keySelector(x), key)))
                return;
            base.InsertItem(index, item);
        }
    }
}
