/*
 * Passes data model change notifications to registered IDataObserver instances held through weak
 * references, so registering does not keep an observer alive. Each Notify method wraps its
 * observer call in a delegate, which NotifyObservers runs on each live observer that GetAlive
 * yields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Restricted.SCT.Model
{
    internal sealed class DataNotificationManager<T> : IDataNotificationManager<T>
    {
        private readonly List<WeakReference> _observers;

        public DataNotificationManager()
        {
            _observers = new List<WeakReference>();
        }

        /// <summary>
        /// Duplicate registrations are ignored by comparing each weak reference's Target with the
        /// observer.
        /// </summary>
        public void AddObserver(IDataObserver<T> observer)
        {
            if (!IsObserver(observer))
            {
                _observers.Add(new WeakReference(observer));
            }
        }

        public void RemoveObserver(IDataObserver<T> observer)
        {
            // The predicate also matches references whose Target is null, so removing one observer
            // also drops entries for collected observers.
            _observers.RemoveWhere(o => o.Target == null || o.Target == observer);
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            NotifyObservers(observer => observer.ModelPropertyChanged(propertyName));
        }

        public void NotifyRowPropertyChanged(T row, string propertyName)
        {
            NotifyObservers(observer => observer.RowPropertyChanged(row, propertyName));
        }

        public void NotifyRowColumnValueChanged(T row, int index, IDataColumn column, object oldValue, object newValue)
        {
            NotifyObservers(observer => observer.RowColumnValueChanged(row, index, column, oldValue, newValue));
        }

        public void NotifyRowsAdded(T[] rows, int[] indices)
        {
            NotifyObservers(observer => observer.RowsAdded(rows, indices));
        }

        public void NotifyRowsRemoved(T[] rows, int[] indices)
        {
            NotifyObservers(observer => observer.RowsRemoved(rows, indices));
        }

        public void NotifyRowsFiltered(bool filtered, T[] rows, int[] indices)
        {
            NotifyObservers(observer => observer.RowsFiltered(filtered, rows, indices));
        }

        public void NotifyMessagesAdded(IMessage<T>[] messages)
        {
            NotifyObservers(observer => observer.MessagesAdded(messages));
        }

        public void NotifyMessagesRemoved(IMessage<T>[] messages)
        {
            NotifyObservers(observer => observer.MessagesRemoved(messages));
        }

        public void NotifyRowsSorted(DataRowRange rowRange)
        {
            NotifyObservers(observer => observer.RowsSorted(rowRange));
        }

        public void NotifyGroupRowsUpdated()
        {
            NotifyObservers(observer => observer.GroupRowsUpdated());
        }

        /// <summary>
        /// Observers are called synchronously, one after another, on the calling thread.
        /// </summary>
        private void NotifyObservers(Action<IDataObserver<T>> notification)
        {
            foreach (var observer in GetObservers())
            {
                notification(observer);
            }
        }

        private IEnumerable<IDataObserver<T>> GetObservers()
        {
            return _observers.GetAlive<IDataObserver<T>>();
        }

        private bool IsObserver(IDataObserver<T> observer)
        {
            // Target is typed as object, so == here compares references.
            return _observers.Any(o => o.Target == observer);
        }
    }
}
