using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NationalInstruments.Restricted.RemoteConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf
{
    /// <summary>
    /// The base for all view models.
    /// </summary>
    public class ViewModel : Disposable, IObservable, INotifyPropertyChanged
    {
        /// <summary>
        /// The event raised when a property is changed. Derived view models
        /// can use the RaisePropertyChanged to cause this event to be raised
        /// when properties are changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event with the given property name.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            // The handler is read once, so having no subscribers is harmless. An empty or null
            // name tells bindings that all properties changed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
