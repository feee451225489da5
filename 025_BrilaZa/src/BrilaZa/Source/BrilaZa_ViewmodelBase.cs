/*
 * Base class for view models. Derived setters call SetField, which stores a value and raises
 * PropertyChanged only when the value actually changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BrilaZa.Source
{
    /// <summary>
    /// Viemodel-Basisklasse
    /// </summary>
    public class BrilaZa_ViewmodelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Compares values with the type's default equality comparer. The name must be passed
        /// explicitly because, unlike NotifyPropertyChanged, this method has no CallerMemberName
        /// default.
        /// </summary>
        protected void SetField<T>(ref T field, T value, string propertyName)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                NotifyPropertyChanged(propertyName);
            }
        }
    }
}
