using NationalInstruments.Controls.Tables.Model;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq.Expressions;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Represents a collection of row view models and provides a way to be notified when rows are added or removed.
    /// </summary>
    public interface ISctRowViewModelCollection : IList, ITypedList, INotifyCollectionChanged
    {
        /// <summary>
        /// Notifies the backing store of the collection that rows were added.
        /// </summary>
        /// <param name="indices">The indices of the rows that were added.</param>
        void OnRowsAdded(int[] indices);

        /// <summary>
        /// Notifies the backing store that rows were removed.
        /// </summary>
        /// <param name="indices">The indices of the rows that were removed.</param>
        void OnRowsRemoved(int[] indices);

        /// <summary>
        /// Clears all rows, with the option to not notify the backing store.
        /// </summary>
        /// <param name="notify">If true, the backing store is notified of the rows being removed.</param>
        void Clear(bool notify);

        /// <summary>
        /// An event that is raised when a value changes for a row/column.
        /// </summary>
        event EventHandler<RowColumnValueChangedEventArgs>? RowColumnValueChanged;

        /// <summary>
        /// Notifies backing subscribers that the value in a row/column has changed.
        /// </summary>
        /// <param name="rowViewModel">The row that has changed.</param>
        /// <param name="column">The column that has changed.</param>
        void NotifyRowColumnValueChanged(SctRowViewModel rowViewModel, IDataColumn column);

        /// <summary>
        /// Sends an INotifyCollectionChanged.Reset to any listeners.
        /// </summary>
        void NotifyCollectionReset();
    }
}
