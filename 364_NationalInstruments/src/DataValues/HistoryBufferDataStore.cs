/*
 * Exposes an IHistoryBuffer as a read-only RawDataStore: reads go straight to the source, so the
 * store always shows the source's current rows. Writes throw, reference counting does nothing and
 * Copy returns the same instance, because the store holds no data of its own.
 */
using System;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Provides a RawDataStore on top of an IHistoryBuffer. 
    /// Allocation of RawDataStores can be expensive so users should care to re-use this store.
    /// </summary>
    internal sealed class HistoryBufferDataStore<TData> : RawDataStore<TData>, IHistoryDataStore
    {
        private readonly IHistoryBuffer<TData> _source;

        public HistoryBufferDataStore(IHistoryBuffer<TData> source)
        {
            _source = source;
        }

        public override TData this[int index]
        {
            get { return _source[index]; }
            set { throw new NotSupportedException(); }
        }

        public override int Size
        {
            // A null source yields size 0; otherwise the size is the source's Count of kept items.
            get { return ((IHistoryBuffer)_source)?.Count ?? 0; }
        }

        public override bool IsVolatile
        {
            get { return false; }
        }

        public override BufferPool BufferPool
        {
            get { return null; }
        }

        public override void AddReference()
        {
        }

        public override void RemoveReference()
        {
        }

        public override RawDataStore<TData> Copy()
        {
            return this;
        }

        /// <summary>
        /// Lets the owner of the history buffer signal, through the base class's Invalidate, that
        /// the source's contents have changed.
        /// </summary>
        public void InvalidateDataStore()
        {
            Invalidate();
        }

        protected override RawDataStore<TData> SliceCore(int startIndex, int length)
        {
            return base.SliceCore(startIndex, length);
        }
    }
}
