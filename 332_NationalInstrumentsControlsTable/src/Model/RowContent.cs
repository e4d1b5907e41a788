using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// The base class for the content property of a <see cref="SctRowViewModel"/>.
    /// </summary>
    public abstract class RowContent : IRowContent
    {
        /// <summary>
        /// Sets the value of the row based the exposed data.
        /// </summary>
        /// <param name="column">The column for which a value will be set.</param>
        /// <param name="newValue">The new value</param>
        /// <returns>
        /// <see langword="true"/> if the value was set; <see langword="false"/> if setting column value was not successful.
        /// </returns>
        public abstract bool SetValue(IDataColumn column, object newValue);

        /// <inheritdoc />
        public virtual IReadOnlyDictionary<IDataColumn, object> Values => null;

        /// <inheritdoc />
        public virtual IEnumerable<IMessage<IRowContent>> Messages => Enumerable.Empty<IMessage<IRowContent>>();

        /// <inheritdoc />
        public bool IsLocked { get; set; }

        /// <inheritdoc />
        public virtual bool IsSet(IDataColumn column)
        {
            // By default a row reports no column as set, none as editable, and no value. Values is
            // null rather than empty.
            return false;
        }

        /// <inheritdoc />
        public virtual bool IsEditable(IDataColumn column)
        {
            return false;
        }

        /// <inheritdoc />
        public virtual object GetValue(IDataColumn column)
        {
            return null;
        }

        /// <inheritdoc />
        public virtual object GetDefaultValue(IDataColumn column)
        {
            // The column must be non-null, since its DefaultValue is read directly.
            return column.DefaultValue;
        }

        /// <inheritdoc />
        public virtual IEnumerable<object> AvailableValues(IDataColumn column)
        {
            // An empty string sequence is returned as IEnumerable<object>, which interface
            // covariance allows.
            return Enumerable.Empty<string>();
        }
    }
}
