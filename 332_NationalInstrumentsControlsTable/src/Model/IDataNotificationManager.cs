namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Exposes methods to manage notification with <see cref="IDataObserver{T}"/>s.
    /// </summary>
    public interface IDataNotificationManager
    {
        /// <summary>
        /// Calls <see cref="IDataObserver{T}.ModelPropertyChanged(string)"/> on each of the observers.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        void NotifyPropertyChanged(string propertyName);

        /// <summary>
        /// Calls <see cref="IDataObserver{T}.RowsSorted"/> on each of the observers.
        /// </summary>
        /// <param name="rowRange"></param>
        void NotifyRowsSorted(DataRowRange rowRange);
    }

  /// <summary>
  /// Exposes methods to manage notification with <see cref="IDataObserver{T}"/> objects.
  /// </summary>
  /// <typeparam name="T">Specifies a specific type of data.</typeparam>
  public interface IDataNotificationManager<T> : IDataNotificationManager
  {
    /// <summary>
    /// Adds the specified observer to the collection.
    /// </summary>
    /// <param name="observer">Observer.</param>
    void AddObserver(IDataObserver<T> observer);

    /// <summary>
    /// Removes the specified observer.
    /// </summary>
    /// <param name="observer">Observer.</param>
    void RemoveObserver(IDataObserver<T> observer);

    /// <summary>
    /// Calls <see cref="IDataObserver{T}.RowPropertyChanged"/> on each observer.
    /// </summary>
    /// <param name="row">A particular row. </param>
    /// <param name="propertyName">Property name.</param>
    void NotifyRowPropertyChanged(T row, string propertyName);

    /// <summary>
    /// Calls <see cref="IDataObserver{T}.RowColumnValueChanged"/> on each observer.
    /// </summary>
    /// <param name="row">Row.</param>
    /// <param name="index">Row index.</param>
    /// <param name="column">Column.</param>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    void NotifyRowColumnValueChanged(T row, int index, IDataColumn column, object oldValue, object newValue);

    /// <summary>
    /// Calls <see cref="IDataObserver{T}.RowsAdded"/> on each observer.
    /// </summary>
    /// <param name="rows">Rows added.</param>
    /// <param name="indices">Indices.</param>
    void NotifyRowsAdded(T[] rows, int[] indices);

    /// <summary>
    /// Calls <see cref="IDataObserver{T}.RowsRemoved"/> on each observer.
    /// </summary>
    /// <param name="rows">Rows removed.</param>
    /// <param name="indices">Indices.</param>
    void NotifyRowsRemoved(T[] rows, int[] indices);

    /// <summary>
    /// Calls <see cref="IDataObserver{T}.RowsFiltered"/> on each observer.
    /// </summary>
    /// <param name="filtered">Whether the rows are being filtered.</param>
    /// <param name="rows">Rows being filtered.</param>
    /// <param name="indices">Indices.</param>
    void NotifyRowsFiltered(bool filtered, T[] rows, int[] indices);

        /// <summary>
        /// Calls <see cref="IDataObserver{T}.MessagesAdded"/> on each of the observers.
        /// </summary>
        /// <param name="messages"></param>
        void NotifyMessagesAdded(IMessage<T>[] messages);

        /// <summary>
        /// Calls <see cref="IDataObserver{T}.MessagesRemoved"/> on each of the observers.
        /// </summary>
        /// <param name="messages"></param>
        void NotifyMessagesRemoved(IMessage<T>[] messages);
    }
}
