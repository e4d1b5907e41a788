using System;
using System.Collections;
using System.Collections.Specialized;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Represents table rows.
    /// </summary>
    public interface ITableRowViewModelCollection : IList, ICollection, INotifyCollectionChanged, System.ComponentModel.ITypedList
    {
        /// <summary>
        /// Notifies the collection's listeners a set of rows have been added to the collection.
        /// </summary>
        /// <param name="rows"> The added rows. </param>
        /// <param name="indices"> The indices at which the items were added. </param>
        /// <remarks>
        /// Generally, the OnRowsAdded method is invoked to indicate the rows' indices have been
        /// normalized and sent to the collection as a group. Do not use
        /// INotifyCollectionChanged.CollectionChanged notifications since row added notifications
        /// are transient.
        /// The indices and rows lists should be the same length.
        /// </remarks>
        void OnRowsAdded(TableRowViewModel[] rows, int[] indices);

        /// <summary>
        /// Notifies the collection the specified set of rows have been removed from the collection.
        /// </summary>
        /// <param name="rows"> An list of the removed rows. </param>
        /// <param name="indices"> The indices at which the items were removed. </param>
        /// <remarks>
        /// Generally, the OnRowsRemoved method is invoked to indicate the rows' indices have been
        /// normalized and sent to the collection as a group. Do not use
        /// INotifyCollectionChanged.CollectionChanged notifications since row removed notifications
        /// are transient.
        /// The indices and rows lists should be the same length.
        /// </remarks>
        void OnRowsRemoved(TableRowViewModel[] rows, int[] indices);

        /// <summary>
        /// Removes all rows from the collection.
        /// </summary>
        /// <param name="notify">
        /// Indicates whether collection listeners should be notified that the rows have been
        /// cleared.
        /// </param>
        void Clear(bool notify);

        /// <summary>
        /// Indicates a value of a row's columns have changed.
        /// </summary>
        event EventHandler<RowColumnValueChangedEventArgs> RowColumnValueChanged;

        /// <summary>
        /// Notifies the collection that column values changed.
        /// </summary>
        /// <param name="rowViewModel">The changed rowViewModel.</param>
        /// <param name="column">The changed column.</param>
        void NotifyRowColumnValueChanged(TableRowViewModel rowViewModel, IDataColumn column);

        /// <summary>
        /// Notifies the collection that things are different.
        /// </summary>
        void NotifyCollectionReset();
    }
    /// <summary>
    /// Defines constants used in TableRowViewModel.
    /// </summary>
    public static class TableRowViewModelConstants
    {
        /// <summary>
        /// The name of the Children property.
        /// </summary>
        internal const string ChildrenPropertyName = "Children";

        /// <summary>
        /// The name of the AreChildrenCollapsed property.
        /// </summary>
        internal const string AreChildrenCollapsedPropertyName = "AreChildrenCollapsed";

        /// <summary> The name of the Messages property. </summary>
        internal const string MessagesPropertyName = "Messages";
    }
}
