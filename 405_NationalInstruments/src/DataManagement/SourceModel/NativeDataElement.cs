using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    // Written new (declared in no part): the data element that wraps a value of the running program (a probe's value,
    // a table selection, a dropped value). Its callers (288's table view model and capture commands, 278, 381, 351,
    // 238) hand it a delegate, a name, the source to record and the type; the value is read through the delegate each
    // time it is asked for, and the source is what capturing the element records as its origin.

    /// <summary>
    /// A data element over a native .NET value read through a delegate.
    /// </summary>
    public class NativeDataElement : IDataElement, ISourceMetadata
    {
        private readonly Func<object> _getValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeDataElement"/> class.
        /// </summary>
        /// <param name="getValue">Reads the current value.</param>
        /// <param name="name">The name of the element.</param>
        /// <param name="source">The source of the data (recorded when the element is captured).</param>
        /// <param name="dataType">The type of the value.</param>
        public NativeDataElement(Func<object> getValue, string name, string source, ValriTor dataType)
            : this(getValue, name, source, true, dataType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeDataElement"/> class whose value is valid or not
        /// (a dropped value that is only copied passes false).
        /// </summary>
        /// <param name="getValue">Reads the current value.</param>
        /// <param name="name">The name of the element.</param>
        /// <param name="source">The source of the data (recorded when the element is captured).</param>
        /// <param name="isValidValue">Whether the value is valid (<see cref="IsValidValue"/>).</param>
        /// <param name="dataType">The type of the value.</param>
        public NativeDataElement(Func<object> getValue, string name, string source, bool isValidValue, ValriTor dataType)
        {
            _getValue = getValue;
            Name = name;
            Source = source;
            IsValidValue = isValidValue;
            DataType = dataType;
        }

        /// <inheritdoc />
        public string Name { get; }

        /// <inheritdoc />
        public ValriTor DataType { get; }

        /// <inheritdoc />
        public object Value => _getValue();

        /// <inheritdoc />
        public bool IsValidValue { get; }

        /// <inheritdoc />
        public Task<object> GetValueAsync() => Task.FromResult(Value);

        /// <inheritdoc />
        public string Source { get; }

        /// <summary>Gets null: the value belongs to no document type.</summary>
        public string DocumentTypeIdentifier => null;

        /// <summary>
        /// Gives this element where it is a <typeparamref name="T"/>.
        /// </summary>
        public QueryResult<T> QueryService<T>() where T : class => new QueryResult<T>(this as T);
    }
}
