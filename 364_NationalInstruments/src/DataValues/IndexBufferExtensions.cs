using System.Linq;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Builds the index buffers that go with the data buffer of an array: each holds, per element in row-major
    /// order, that element's index along one dimension, and is marked as an index buffer.
    /// </summary>
    internal static class IndexBufferExtensions
    {
        /// <summary>
        /// Gets the indices 0 to <paramref name="length"/> - 1 of a one-dimensional array.
        /// </summary>
        public static Buffer<int> Create1DIndexBuffer(this int length)
        {
            return CreateIndexBuffer(Enumerable.Range(0, length).ToArray());
        }

        /// <summary>
        /// Gets the row index of each element of a <paramref name="rows"/> by <paramref name="columns"/> array.
        /// </summary>
        public static Buffer<int> Create2DRowIndexBuffer(this int rows, int columns)
        {
            return CreateIndexBuffer(Enumerable.Range(0, rows * columns).Select(i => i / columns).ToArray());
        }

        /// <summary>
        /// Gets the column index of each element of a <paramref name="rows"/> by <paramref name="columns"/> array.
        /// </summary>
        public static Buffer<int> Create2DColumnIndexBuffer(this int rows, int columns)
        {
            return CreateIndexBuffer(Enumerable.Range(0, rows * columns).Select(i => i % columns).ToArray());
        }

        private static Buffer<int> CreateIndexBuffer(int[] indices)
        {
            var buffer = BufferPool.Default.GetBuffer(indices, Unit.None);
            buffer.Traits.Add(IndexBufferTrait.Instance);
            return buffer;
        }
    }
}
