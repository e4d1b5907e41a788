using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// A data element that holds its value in memory, with the metadata it was given.
    /// </summary>
    public class DataElement : IDataElement
    {
        private readonly IQueryService _metadata;

        /// <summary>
        /// Creates a data element with no metadata.
        /// </summary>
        /// <param name="dataType">The type of data (as ValriTor).</param>
        /// <param name="name">The name of the element.</param>
        /// <param name="value">The actual data.</param>
        public DataElement(ValriTor dataType, string name, object value)
            : this(dataType, name, value, null)
        {
        }

        /// <summary>
        /// Creates a data element.
        /// </summary>
        /// <param name="dataType">The type of data (as ValriTor).</param>
        /// <param name="name">The name of the element.</param>
        /// <param name="value">The actual data.</param>
        /// <param name="metadata">Metadata describing the element (source, timing, control, ...), or null.</param>
        public DataElement(ValriTor dataType, string name, object value, IQueryService metadata)
        {
            DataType = dataType;
            Name = name;
            Value = value;
            _metadata = metadata;
        }

        /// <inheritdoc />
        public string Name { get; }

        /// <inheritdoc />
        public ValriTor DataType { get; }

        /// <inheritdoc />
        public object Value { get; }

        /// <inheritdoc />
        public bool IsValidValue => true;

        /// <inheritdoc />
        public Task<object> GetValueAsync() => Task.FromResult(Value);

        /// <summary>
        /// Gives this element where it is a <typeparamref name="T"/>, then what its metadata holds of <typeparamref name="T"/>.
        /// </summary>
        public QueryResult<T> QueryService<T>() where T : class
        {
            var result = new QueryResult<T>(this as T);
            return _metadata == null ? result : result.AppendedWith(_metadata.QueryService<T>());
        }
    }
}
