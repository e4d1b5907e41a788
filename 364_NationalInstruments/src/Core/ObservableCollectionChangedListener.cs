using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Calls an action whenever a collection changes, for as long as the listener itself is alive.
    /// The collection holds the listener only weakly, so dropping the listener ends the listening.
    /// </summary>
    public sealed class ObservableCollectionChangedListener
    {
        private readonly Action _changed;

        public ObservableCollectionChangedListener(INotifyPropertyChanged collection, Action changed)
        {
            _changed = changed;
            var weakListener = new WeakReference<ObservableCollectionChangedListener>(this);
            var notifyCollection = collection as INotifyCollectionChanged;
            if (notifyCollection != null)
            {
                NotifyCollectionChangedEventHandler handler = null;
                handler = (sender, e) =>
                {
                    if (weakListener.TryGetTarget(out var listener))
                    {
                        listener._changed();
                    }
                    else
                    {
                        notifyCollection.CollectionChanged -= handler;
                    }
                };
                notifyCollection.CollectionChanged += handler;
            }
            else
            {
                PropertyChangedEventHandler handler = null;
                handler = (sender, e) =>
                {
                    if (weakListener.TryGetTarget(out var listener))
                    {
                        listener._changed();
                    }
                    else
                    {
                        collection.PropertyChanged -= handler;
                    }
                };
                collection.PropertyChanged += handler;
            }
        }
    }
}
