using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace NationalInstruments.RemoteConfiguration.Wpf
{
    /// <summary>
    /// An object that tells its observers when a property changes.
    /// </summary>
    public interface IObservable
    {
        void RaisePropertyChanged(string propertyName);
    }

    public static class ObservableExtensions
    {
        /// <summary>
        /// Stores <paramref name="value"/> in <paramref name="field"/> and raises the property's change when it differs;
        /// returns whether it changed.
        /// </summary>
        public static bool SetPropertyValue<T>(this IObservable observable, ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            observable.RaisePropertyChanged(propertyName);
            return true;
        }
    }
}
