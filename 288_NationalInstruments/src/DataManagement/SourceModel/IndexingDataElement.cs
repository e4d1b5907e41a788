using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// A wrapper class for an IDataElement source used to create one whose value is
    /// an element of a group of IIndexableDataMetadata or an element of a 2D array of numeric data.
    /// </summary>
    public class IndexingDataElement : IDataElement, IQueryService
    {
        /// <summary>
        /// The wrapped source. Queries are forwarded to it, except for IIndexableDataMetadata.
        /// </summary>
        private readonly IDataElement _indexableData;
        private readonly Array _arrayData;
        private readonly bool _indexableDataIs2DNumericArray;

        /// <summary>
        /// Constructs an IndexingDataElement object.
        /// </summary>
        /// <param name="name">The name of the data element.</param>
        /// <param name="indexableData">The data element source that the IndexingDataElement will wrap.</param>
        /// <param name="index">An enumeration of the dimensional index values used to access an element of a group of data elements or a 2D array.</param>
        public IndexingDataElement(string name, IDataElement indexableData, IEnumerable<int> index)
        {
            _indexableData = indexableData;
            Name = name;
            Index = index;
            // Starts as the element type of the wrapped data. In the 2D numeric case it is widened
            // below so that one whole row is exposed as an array.
            DataType = _indexableData.DataType.GetElementType();
            _arrayData = _indexableData.Value as Array;
            // Only a rank-2 array with a numeric element type takes the row-copy path. Any other
            // shape is indexed element by element.
            _indexableDataIs2DNumericArray = _arrayData != null &&
                                             _arrayData.Rank == 2 &&
                                             DataType.IsNumeric();
            if (_indexableDataIs2DNumericArray)
            {
                DataType = DataType.MakeArray();
            }
        }

        /// <summary>
        /// Gets the name of the element.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets a value representing the data type.
        /// </summary>
        public ValriTor DataType { get; }

        /// <summary>
        /// Gets an index into a group of data elements or 2D array of numeric data.
        /// </summary>
        public IEnumerable<int> Index { get; }

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>() where T : class
        {
            // For combined globals and selective chart routing, we need to remove the ability to selectively route on
            // the wrapped data elements as result of them implementing IIndexableDataMetadata. Omit IIndexableDataMetadata here
            // so we only route on the data elements that we support.
            if (typeof(T) == typeof(IIndexableDataMetadata))
            {
                // An empty result hides IIndexableDataMetadata, so routing does not treat this single
                // element as something that can be indexed again.
                return new QueryResult<T>();
            }
            else
            {
                return _indexableData.QueryService<T>();
            }
        }

        #region IDataElement interface

        /// <inheritdoc />
        public Task<object> GetValueAsync()
        {
            return Task.FromResult(Value);
        }

        /// <inheritdoc/>
        public bool IsValidValue => true;

        /// <inheritdoc />
        public object Value
        {
            get
            {
                if (_indexableDataIs2DNumericArray)
                {
                    // Buffer.BlockCopy works in bytes, so elementSize must be the byte size of one
                    // element. Only the first index value is used, as the row number. For example,
                    // doubles at 8 bytes with 10 columns give rowSize 80, and Index 3 gives offset
                    // 240.
                    var elementSize = PFTypes.SizeOfNumericType(_indexableData.DataType.GetElementType());
                    var itemCount = _arrayData.GetLength(dimension: 1);
                    var rowSize = itemCount * elementSize;
                    var offset = rowSize * Index.First();
                    // A new array is built on every read, so callers get a row copy that is
                    // detached from the source array.
                    var returnArray = Array.CreateInstance(_arrayData.GetElementType(), itemCount);
                    Buffer.BlockCopy(_arrayData, offset, returnArray, dstOffset: 0, rowSize);
                    return returnArray;
                }
                else
                {
                    // Every index value is used as one dimension, so the count must match the
                    // array rank. The result is null when the wrapped value is not an array.
                    return _arrayData?.GetValue(Index.ToArray());
                }
            }
        }

        /// <inheritdoc/>
        public IDataElement ParentDataElement => _indexableData;

        #endregion
    }
}
