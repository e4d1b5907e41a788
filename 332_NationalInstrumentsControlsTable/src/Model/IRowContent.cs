using System.Collections.Generic;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Defines a contract for the <see cref="SctRowViewModel.Content"/> property of <see cref="SctRowViewModel"/>.
    /// </summary>
    public interface IRowContent
    {
        /// <summary>
        /// Gets a dictionary that associates <see cref="IDataColumn"/> to column values for each column in this <see cref="IRowContent"/>.
        /// </summary>
        IReadOnlyDictionary<IDataColumn, object> Values { get; }

        /// <summary>
        /// Gets the accumulated messages from this data row.
        /// </summary>
        IEnumerable<IMessage<IRowContent>> Messages { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IRowContent"/> is locked (ie. once locked it
        /// can no longer change values.)
        /// </summary>
        /// <returns>A value indicating whether this <see cref="IRowContent"/> is locked (ie. once locked it
        /// can no longer change values.)</returns>
        bool IsLocked { get; set; }

        /// <summary>
        /// Indicates whether the specified column is set.
        /// </summary>
        bool IsSet(IDataColumn column);

        /// <summary>
        /// Indicates whether the specified column is editable.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <returns>True if the column is editable, otherwise False.</returns>
        bool IsEditable(IDataColumn column);

        /// <summary>
        /// Gets the value with the given <see cref="IDataColumn"/> in <see cref="IReadOnlyDictionary{IDataColumn, object}"/>.
        /// This may return the default value if the column has not been set.
        /// </summary>
        /// <returns>The value with the given <see cref="IDataColumn"/> in <see cref="IRowContent.Values"/>.</returns>
        object GetValue(IDataColumn column);

        /// <summary>
        /// Gets the default value for the specified column.
        /// </summary>
        object GetDefaultValue(IDataColumn column);

        /// <summary>
        /// Gets the available values for a specified column.
        /// </summary>
        IEnumerable<object> AvailableValues(IDataColumn column);

        /// <summary>
        /// Sets the value of the row based the exposed data.
        /// </summary>
        /// <param name="column">The column for which a value will be set.</param>
        /// <param name="newValue">The new value</param>
        /// <returns>
        /// <see langword="true"/> if the value was set; <see langword="false"/> if setting column value was not successful.
        /// </returns>
        bool SetValue(IDataColumn column, object newValue);
    }
}
