using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Almeto.Mvvm
{
    /// <summary>
    /// Stores a property's new value and raises PropertyChanged for it, only when the value changes.
    /// </summary>
    public class PropertyNotifier
    {
        #region Fields
        private readonly Action<String> _raisePropertyChanged;
        #endregion

        #region Constructors
        public PropertyNotifier(Action<String> raisePropertyChanged)
        {
            _raisePropertyChanged = raisePropertyChanged;
        }
        #endregion

        #region Methods
        public void SetAndRaiseIfNecessary<T>(ref T field, T value, [CallerMemberName] String propertyName = null)
        {
            SetAndRaiseIfNecessary(ref field, value, null, propertyName);
        }

        /// <summary>
        /// When the value differs from the field, stores it, raises PropertyChanged with the name of
        /// the calling property and then calls onChanged with the old and the new value.
        /// </summary>
        public void SetAndRaiseIfNecessary<T>(ref T field, T value, Action<T, T> onChanged, [CallerMemberName] String propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;

            var oldValue = field;
            field = value;
            _raisePropertyChanged(propertyName);
            if (onChanged != null)
                onChanged(oldValue, value);
        }
        #endregion
    }
}
