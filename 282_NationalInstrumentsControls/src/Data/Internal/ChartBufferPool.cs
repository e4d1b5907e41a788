using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Data.Internal
{
    /// <summary>
    /// Defines a class responsible for pooling buffers associated with the <see cref="ChartDataStore{T}"/>.
    /// </summary>
    internal class ChartBufferPool : BufferPool
    {
        /// <summary>
        /// Stores a static BufferPool for this class
        /// </summary>
        public static readonly ChartBufferPool Instance = new ChartBufferPool();

        /// <summary>
        /// The constructor is private, so Instance is the only pool of this type.
        /// </summary>
        private ChartBufferPool()
        {
        }

        /// <summary>
        /// Creates a buffer from the <see cref="ChartDataStore{T}"/> along with its associated units and pool.
        /// </summary>
        /// <typeparam name="TData">The data type stored in the data store.</typeparam>
        /// <param name="dataStore">The core <see cref="ChartDataStore{TData}"/> that stores the data for the buffer.</param>
        /// <param name="unit">The <see cref="Unit"/> that applies to the data in the data store.</param>
        /// <returns>A buffer with the data store attached to it.</returns>
        public static Buffer<TData> CreateChartBuffer<TData>(ChartDataStore<TData> dataStore, Unit unit)
        {
            // Every chart buffer comes from the one shared pool. The store passed in becomes the
            // buffer's backing data.
            return Instance.CreateBuffer(dataStore, unit);
        }
    }
}
