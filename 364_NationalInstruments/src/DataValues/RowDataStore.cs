using System;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// This is a raw data store that wraps a row or column of data in an circular 2D history buffer.  
    /// It is used to support infinite array in measurement dataviews, which only displays one 'time slice'.
    /// </summary>
    internal sealed class RowDataStore<TData> : RawDataStore<TData>,IHistoryDataStore
    {
        private readonly I2DHistoryBuffer<TData> _source;
        private readonly int _row;
        /// <summary>
        /// Always true, so the indexer reads the source as [index, row]; the other branch is never
        /// taken.
        /// </summary>
        private readonly bool _transposed = true;

        /// <summary>
        /// Creates a RowDataStore instance around the given history buffer.
        /// </summary>
        /// <param name="source">The source data.</param>
        /// <param name="row">The row of interest that will be presented as a 1D array</param>
        public RowDataStore(I2DHistoryBuffer<TData> source, int row)
        {
            _source = source;
            _row = row;
        }

        /// <summary>
        /// Returns the element at the given index.  Write will throw an exception because this buffer is stored as an immutable.
        /// </summary>
        public override TData this[int index]
        {
            get
            {
                int offset = index; 
                // No bounds check is made here; the index is passed straight to the source buffer.
                return _transposed ? _source[offset, _row] : _source[_row, offset];
            }
            set
            {
                // This RawDataStore wraps a read only object.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Total number of elements in this data store. It may not match the number of elements in the wrapped history buffer because the
        /// this view may smaller than the full data.
        /// </summary>
        public override int Size
        {
            get
            {
                if (_source == null)
                    return 0;

                // The smaller of count and capacity, so the view never reports more elements than
                // the buffer holds once it wraps.
                return Math.Min(_source.Count, _source.Capacity);
            }
        }

        /// <summary>
        /// Where IsVolatile is true the external state in which the storage elements reside can vary after stabilization and
        /// invalidate existing views into the data store. The containing UpdateStabilizedSignal is responsible for maintenance of a
        /// volatile data store and invalidating existing views after its value changes.
        /// </summary>
        public override bool IsVolatile
        {
            get
            {
                return false;
            }
        }      
        
        /// <summary>
        /// Informational optimization. Non-Null if this data store gets buffers from a BufferPool. On AddReference(),
        /// the buffer is reserved in the BufferPool. On last RemoveReference(), buffer is released back to the BufferPool.
        /// </summary>
        public override BufferPool BufferPool
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// AddReference is a promise that memory will be stable through the next call to RemoveReference or Dispose.
        /// This views into the data store can be created
        /// </summary>
        public override void AddReference()
        {
        }

        /// <summary>
        /// RemoveReference is a promise that a view will not be accessed after this call.
        /// </summary>
        public override void RemoveReference()
        {
        }

        /// <summary>
        /// Returns this data store; the wrapped read only data is not copied.
        /// </summary>
        public override RawDataStore<TData> Copy()
        {
            // Copy returns the same instance because writes always throw, so sharing cannot lead
            // to divergent changes.
            return this;
        }

        /// <summary>
        /// Call InvalidateDataStore if you have to modify MeasurementData after the signal has Stabilized.   This can leave view objects in a bad state,
        /// so Invalidate() will check that nobody is currently referencing this object.  If no one is referencing it, then the Invalidate() will
        /// also invalidate all the views so the client doesn't have to worry about it.
        /// </summary>
        public void InvalidateDataStore()
        {
            Invalidate();
        }

        /// <summary>
        /// You can override this method to change the behavior of the the Slice method.
        /// </summary>
        /// <param name="startIndex">starting index for view</param>
        /// <param name="length">length of view</param>
        /// <returns>a view of the given ranage (length has already been bounds checked)</returns>
        protected override RawDataStore<TData> SliceCore(int startIndex, int length)
        {
            // Slices are views over this store, so they read the live history buffer rather than a
            // snapshot.
            return base.SliceCore(startIndex, length);
        }
    }
}
