using NationalInstruments.Restricted.Core.DataValues;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Has a private constructor, so Instance is the only instance.
    /// </summary>
    internal class HistoryBufferPool : BufferPool
    {
        private HistoryBufferPool() {}

        public static readonly HistoryBufferPool Instance = new HistoryBufferPool();

        /// <summary>
        /// Exposes a data store as a type specific buffer.
        /// </summary>
        /// <param name="dataStore">RawDataStore to expose as a buffer of composite type</param>
        /// <param name="unit">Unit applied to data buffer</param>
        /// <typeparam name="TData">Buffer type</typeparam>
        /// <returns>Buffer wrapping data store</returns>
        public static Buffer<TData> CreateHistoryBuffer<TData>(RawDataStore<TData> dataStore, Unit unit)
        {
            // Wraps the data store as a typed buffer through the shared pool, tagging it with the
            // given unit.
            return Instance.CreateBuffer<TData>(dataStore, unit);
        }
    }
}
