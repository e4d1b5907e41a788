using System.ComponentModel;
using System.Collections.ObjectModel;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// The base table row interface for <see cref="ITableViewModel"/>.
    /// </summary>
    public interface ITableRowViewModel : ICustomTypeDescriptor, ITreeItem<ITableRowViewModel>, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the parent view model for this row.
        /// </summary>
        ITableViewModel TableViewModel { get; }

        /// <summary>
        /// Gets whether or not the row is locked.
        /// </summary>
        bool IsLocked { get; }

        /// <summary>
        /// Gets or sets whether or not the row is selected.
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Gets the collection of messages bound to the row.
        /// </summary>
        ObservableCollection<MessageViewModel> Messages { get; }

        /// <summary>
        /// Gets whether or not the specified column value is set for the row.
        /// </summary>
        /// <param name="column">The column to check whether or not a value has been set.</param>
        /// <returns>A value indicating whether or not the cell value is set for the row.</returns>
        bool IsSet(IDataColumn column);

        /// <summary>
        /// Gets whether or not the specified column value is editable for the row.
        /// </summary>
        /// <param name="column">The column to check whether or not the cell is editable.</param>
        /// <returns>A value indicating whether or not the cell value is editable for the row.</returns>
        bool IsEditable(IDataColumn column);

        /// <summary>
        /// Gets the cell value for the row.
        /// </summary>
        /// <param name="column">The column to get the cell value from.</param>
        /// <returns>The cell value.</returns>
        object GetCellValue(IDataColumn column);

        /// <summary>
        /// Gets the cell default value for the row.
        /// </summary>
        /// <param name="column">The column to get the cell default value from.</param>
        /// <returns>The cell default value.</returns>
        object GetCellDefaultValue(IDataColumn column);

        /// <summary>
        /// Sets the cell value for the row.
        /// </summary>
        /// <param name="column">The column to set the cell value on.</param>
        /// <param name="value">The value to apply to the cell.</param>
        void SetCellValue(IDataColumn column, object value);

        /// <summary>
        /// Notifies the main table that the cell value has changed.
        /// </summary>
        /// <param name="column">The column to notify on.</param>
        void NotifyColumnValueChanged(IDataColumn column);

        /// <summary>
        /// Notifies the main table that the property has changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        void NotifyPropertyChanged(string propertyName);

        /// <summary>
        /// Gets the tooltip to display on hit test.
        /// </summary>
        /// <param name="column">Hit test column.</param>
        /// <returns>The column tooltip.</returns>
        object GetToolTip(IDataColumn column);
    }

    /// <summary>
    /// The typed table row interface for a <see cref="ITableViewModel"/>.
    /// </summary>
    /// <typeparam name="T">The underlying row content type.</typeparam>
    public interface ITableRowViewModel<T> : ITableRowViewModel
    {
        /// <summary>
        /// Gets the row content from the typed data model.
        /// </summary>
        T RowContent { get; }
    }

}
