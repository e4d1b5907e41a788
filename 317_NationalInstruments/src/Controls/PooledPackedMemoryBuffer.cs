using NationalInstruments.Core;
using NationalInstruments.Core.FlatBuffers;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls
{
    /// <summary> Wrapper class to help with memory management from .NET</summary>
    public class PooledPackedMemoryBuffer
    {
        /// <summary>
        /// The pool is shared process-wide and is unbounded; every returned buffer is kept.
        /// </summary>
        private static readonly Queue<PooledPackedMemoryBuffer> _cachedBuffers = new Queue<PooledPackedMemoryBuffer>();
        private static readonly object _cacheLock = new object();

        /// <summary>
        /// Request to use a cached buffer.
        /// </summary>
        public static PooledPackedMemoryBuffer CheckoutBuffer()
        {
            lock (_cacheLock)
            {
                if (_cachedBuffers.Count == 0)
                    return new PooledPackedMemoryBuffer();
                return _cachedBuffers.Dequeue();
            }
        }

        /// <summary>
        /// Request to cache a buffer for reuse.
        /// </summary>
        public static void ReturnBuffer(PooledPackedMemoryBuffer buffer)
        {
            lock (_cacheLock)
            {
                Log.Assert(677049164, buffer != null, "Invalid buffer");
                // Only the allocator is reused; the buffer and builder are made again on next use.
                buffer._updateBuffer = null;  // Do not recycle.  Causes issues with LabVIEW not copying the buffer properly
                buffer._updateBuilder = null;
                _cachedBuffers.Enqueue(buffer);
            }
        }

        private SharedMemoryAllocator _allocator;
        private Google.FlatBuffers.ByteBuffer _updateBuffer;
        private Google.FlatBuffers.FlatBufferBuilder _updateBuilder;

        /// <summary>
        /// Access the buffer allocator with memory management support
        /// </summary>
        public SharedMemoryAllocator Allocator => _allocator ?? (_allocator = new SharedMemoryAllocator());

        /// <summary>
        /// Access the buffer
        /// </summary>
        public Google.FlatBuffers.ByteBuffer UpdateBuffer => _updateBuffer ?? (_updateBuffer = new Google.FlatBuffers.ByteBuffer(Allocator, 0));

        /// <summary>
        /// Access the buffer builder
        /// </summary>
        public Google.FlatBuffers.FlatBufferBuilder UpdateBuilder => _updateBuilder ?? (_updateBuilder = new Google.FlatBuffers.FlatBufferBuilder(UpdateBuffer));
    }

}
