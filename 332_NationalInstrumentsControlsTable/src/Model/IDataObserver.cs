using System;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Exposes methods that allow objects to react to changes made to a specific data type.
    /// </summary>
    /// <typeparam name="T">Specifies a specific type of data.</typeparam>
    public interface IDataObserver<in T>
    {
        /// <summary>
        /// Notifies observers that the model was updated.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        void ModelPropertyChanged(string propertyName);

        /// <summary>
        /// Notifies observers that a specific property for a particular row changed.
        /// </summary>
        /// <param name="row">A particular row. </param>
        /// <param name="propertyName">Property name.</param>
        void RowPropertyChanged(T row, string propertyName);

        /// <summary>
        /// Notifies observers that a value for a particular row changed.
        /// </summary>
        /// <param name="row">Row.</param>
        /// <param name="index">Row index.</param>
        /// <param name="column">Column.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        void RowColumnValueChanged(T row, int index, IDataColumn column, object oldValue, object newValue);

        /// <summary>
        /// Notifies observers that rows were added.
        /// </summary>
        /// <param name="addedRows">Added rows.</param>
        /// <param name="indices">Indices.</param>
        void RowsAdded(T[] addedRows, int[] indices);

        /// <summary>
        /// Notifies observers that rows were removed.
        /// </summary>
        /// <param name="removedRows">Removed rows.</param>
        /// <param name="indices">Indices.</param>
        void RowsRemoved(T[] removedRows, int[] indices);

        /// <summary>
        /// Notifies observers that rows were sorted.
        /// </summary>
        /// <param name="rowRange">Range of rows that were sorted</param>
        void RowsSorted(DataRowRange rowRange);

        /// <summary>
        /// Notifies observers that group rows were added.
        /// </summary>
        void GroupRowsUpdated();

        /// <summary>
        /// Notifies observers that filtering changed for the specified rows.
        /// </summary>
        /// <param name="filtered">True is filtered, false otherwise.</param>
        /// <param name="rows">Rows</param>
        /// <param name="indices">Indices.</param>
        void RowsFiltered(bool filtered, T[] rows, int[] indices);

        /// <summary>
        /// Notifies observers that messages were added.
        /// </summary>
        /// <param name="messages"></param>
        void MessagesAdded(IMessage<T>[] messages);

        /// <summary>
        /// Notifies observers that messages were removed.
        /// </summary>
        /// <param name="messages"></param>
        void MessagesRemoved(IMessage<T>[] messages);
    }
}
