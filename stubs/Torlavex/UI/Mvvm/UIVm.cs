// Stand-in for the maker's library (Torlavex.UI.Mvvm): the view-model base and its property marker.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Torlavex.UI.Mvvm
{
    public abstract class UIVm : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Stores the value; returns false when it was already equal.</summary>
        protected bool SetValue<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>Marks a property whose changes are announced.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ObservableObjectAttribute : Attribute
    {
    }
}
