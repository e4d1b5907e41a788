using System;

using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// An implementation of RawDataStore that will fetch its values from an index buffer and add an offset.
    /// </summary>
    /// <typeparam name="TData">The data type of the resulting buffer.</typeparam>
    /// <typeparam name="TOffset">The data type of the offset</typeparam>
    internal sealed class OffsettingBufferStore<TData, TOffset> : RawDataStore<TOffset>
    {
        private readonly IOpAddition<TOffset, TData> _ops;

        public OffsettingBufferStore(IBuffer indexBuffer, TOffset offset,
            IOpAddition<TOffset, TData> ops)
        {
            // The cast throws if the index buffer does not hold TData values.
            IndexBuffer = (Buffer<TData>)indexBuffer;
            Offset = offset;
            _ops = ops;
        }

        private Buffer<TData> IndexBuffer { get; }

        private TOffset Offset { get; }

        public override int Size
        {
            // The store has no storage of its own. Its size follows the index buffer.
            get { return IndexBuffer.Size; }
        }

        /// <summary>
        /// Nothing is held here that needs counting. The index buffer's lifetime is not managed by
        /// this store.
        /// </summary>
        public override void AddReference()
        {
        }

        public override void RemoveReference()
        {
        }

        /// <summary>
        /// Copies share the index buffer, so values read through either one follow it.
        /// </summary>
        public override RawDataStore<TOffset> Copy()
        {
            // Since we don't copy element by element, we need to return the same store we read from.
            return this;
        }

        public override TOffset this[int index]
        {
            // Computed on every read as Offset plus the index value. For example, offset 10.0 and
            // index value 2.5 give 12.5.
            get { return _ops.Add(Offset, IndexBuffer[index]); }
            // The store is read-only; writes always throw.
            set { throw new NotSupportedException(); }
        }

        public override BufferPool BufferPool
        {
            get { return OffsettingBufferPool.Default; }
        }
    }
}
