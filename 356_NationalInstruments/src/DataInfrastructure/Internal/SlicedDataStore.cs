/*
 * Exposes a window of length elements, starting at startIndex, of a parent RawDataStore, and
 * shifts every index by startIndex. Writability, volatility, the buffer pool and reference
 * counting all forward to the parent. Writes through the slice therefore change the parent's data,
 * and reference counts taken on the slice land on the parent.
 */
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// A fully-mutable slice of another store.
    /// </summary>
    /// <typeparam name="TData">The underlying data type of the store.</typeparam>
    internal sealed class SlicedDataStore<TData> : RawDataStore<TData>
    {
        private readonly RawDataStore<TData> dataStore;
        private readonly int startIndex;
        private readonly int length;

        public SlicedDataStore(RawDataStore<TData> dataStore, int startIndex, int length)
            : base(dataStore)
        {
            this.dataStore = dataStore;
            this.startIndex = startIndex;
            this.length = length;
            // Adds one reference to the parent at construction, because AddReference forwards to
            // it.
            AddReference();
        }

        public override int Size
        {
            get { return length; }
        }

        public override bool IsWritable
        {
            get { return dataStore.IsWritable; }
        }

        public override bool IsVolatile
        {
            get { return dataStore.IsVolatile; }
        }

        public override BufferPool BufferPool
        {
            get { return dataStore.BufferPool; }
        }

        public override TData this[int index]
        {
            get
            {
                // Bounds are checked against the slice, not the parent. For example, with
                // startIndex 4 and length 3, index 2 reads parent element 6 and index 3 throws.
                if (index < 0 || index >= length)
                {
                    throw ExceptionBuilder.ArgumentOutOfRange("index");
                }
                return dataStore[startIndex + index];
            }
            set
            {
                if (index < 0 || index >= length)
                {
                    throw ExceptionBuilder.ArgumentOutOfRange("index");
                }
                dataStore[startIndex + index] = value;
            }
        }

        public override void AddReference()
        {
            dataStore.AddReference();
        }

        public override void RemoveReference()
        {
            dataStore.RemoveReference();
        }

        public override RawDataStore<TData> Copy()
        {
            // Copies the whole parent, then wraps the copy with the same start and length.
            return new SlicedDataStore<TData>(dataStore.Copy(), startIndex, length);
        }

        protected override RawDataStore<TData> SliceCore(int startIndex, int length)
        {
            // Slices the parent directly instead of nesting slices. For example, a sub-slice at 3
            // of a slice that starts at 10 becomes a parent slice at 13.
            return dataStore.Slice(this.startIndex + startIndex, length);
        }

        protected override TData[] GetUnderlyingArrayForIndexer(out int offset)
        {
            int dataStoreOffset;
            TData[] dataStoreArray = dataStore.TryGetUnderlyingArrayForIndexer(out dataStoreOffset);
            // Adds the slice start to the parent offset. For example, start 6 and parent offset 5
            // give offset 11. The offset is -1 when the parent exposes no array.
            offset = (dataStoreArray == null) ? -1 : startIndex + dataStoreOffset;
            return dataStoreArray;
        }
    }
}
