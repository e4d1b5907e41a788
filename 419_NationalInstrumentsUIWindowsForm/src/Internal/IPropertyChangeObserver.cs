/*
 * Defines a contract for receiving property-change notifications and for refreshing on demand.
 */
using System.ComponentModel;

namespace NationalInstruments.UI.WindowsForms.Internal
{
    internal interface IPropertyChangeObserver
    {
        void HandlePropertyChanged(PropertyChangedEventArgs e);

        void Refresh();

    }
}
