using System;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Notifies listeners before a collection changes.
    /// </summary>
    public interface INotifyCollectionChanging
    {
        /// <summary>Occurs before the collection changes.</summary>
        event EventHandler<NotifyCollectionChangingEventArgs> CollectionChanging;
    }
}
