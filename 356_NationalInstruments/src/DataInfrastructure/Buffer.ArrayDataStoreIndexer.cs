namespace NationalInstruments.DataInfrastructure
{
    public sealed partial class Buffer<TData>
    {
        /// <summary>
        /// Supports array-like provisions for data stores with one underlying array.
        /// </summary>
        public struct ArrayDataStoreIndexer
        {
            readonly Buffer<TData> _buffer;
            readonly int _size;

            internal ArrayDataStoreIndexer(Buffer<TData> parent)
            {
                _buffer = parent;
                _size = parent.Size;
            }

            /// <summary>
            /// Gets the data value at the specified index in this indexer.
            /// </summary>
            /// <param name="index">The index of the data you wish to retrieve.</param>
            /// <value>The data value at the given index.</value>
            public TData this[int index]
            {
                get
                {
                    // The modulo lets an offset store wrap around its array, e.g. length 8, offset
                    // 6 and index 3 read element 1.
                    return _buffer._arrayForIndexer![(index + _buffer._offset) % _buffer._arrayForIndexer!.Length];
                }
            }

            /// <summary>
            /// Gets the size (number of elements) of this indexer.
            /// </summary>
            /// <value>
            /// The size.
            /// </value>
            public int Size => _size;

            /// <summary>
            /// Returns a <see cref="System.String"/> that represents this instance.
            /// </summary>
            /// <returns>
            /// Returns a <see cref="System.String"/> that represents this instance.
            /// </returns>
            public override string ToString()
            {
                string databufferString = _buffer.ToString();
                // The type name is inserted before the first colon, e.g.
                // "Buffer.ArrayDataStoreIndexer: Size=10".
                int offset = databufferString.IndexOf(":", System.StringComparison.Ordinal);
                string indexerDebugString = databufferString.Insert(offset, "." + GetType().Name);
                return indexerDebugString;
            }
        }
    }
}
