using System;
using System.ComponentModel;

namespace Almeto.Mvvm
{
    /// <summary>
    /// Base class of the view models: its setters store and announce their values through
    /// PropertyNotifier.
    /// </summary>
    public abstract class PropertyNotificationObject
        : INotifyPropertyChanged
    {
        #region Constructors
        protected PropertyNotificationObject()
        {
            // The notifier gets the private raise method as its callback, so setters that go
            // through PropertyNotifier announce changes as this object.
            PropertyNotifier = new PropertyNotifier(RaisePropertyChanged);
        }
        #endregion

        #region Properties
        public PropertyNotifier PropertyNotifier { get; private set; }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(String propertyName)
        {
            // The handler is copied to a local first, so an unsubscribe on another thread after
            // the null check cannot leave a null call.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
