using System;
using System.Buffers;
using System.Runtime.InteropServices;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Implementation of <see cref="MemoryManager{T}"/> that can pin a generic C# array
    /// </summary>
    /// <typeparam name="T">Blittable type. See https://docs.microsoft.com/en-us/dotnet/framework/interop/blittable-and-non-blittable-types</typeparam>
    public class ArrayMemoryManager<T> : MemoryManager<T>
    {
        private readonly Array _array;
        private GCHandle _handle;
        private readonly int _elementCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayMemoryManager{T}"/> class.
        /// </summary>
        /// <param name="arrray">The array.</param>
        public ArrayMemoryManager(Array arrray)
        {
            this._array = arrray;
            var arrayElementByteSize =
                System.Runtime.InteropServices.Marshal.SizeOf(ListHelper.GetElementType(arrray));
            // The count is in units of T, not source elements: 10 ints (40 bytes) viewed as bytes
            // gives 40, viewed as shorts gives 20.
            _elementCount = arrray.Length * arrayElementByteSize / Marshal.SizeOf<T>();
        }

        /// <summary>
        /// Gets a 'Span' representing a pinned copy of an array.
        /// A GCHandle(GCHandleType.Pinned) is created and removed with <see cref="Pin"/> and <see cref="Unpin"/>.
        /// </summary>
        /// <returns>A 'Span' representing a pinned array</returns>
        public override unsafe Span<T> GetSpan()
        {
            // Valid only after Pin; before that the handle is unallocated and there is no address
            // to wrap.
            return new Span<T>(_handle.AddrOfPinnedObject().ToPointer(), _elementCount);
        }

        /// <summary>
        /// Mark the copy of managed array as pinned, so that it can be accessed from an unmanaged code. See <see cref="MemoryHandle"/>.
        /// </summary>
        /// <param name="elementIndex">NA</param>
        /// <returns></returns>
        public override unsafe MemoryHandle Pin(int elementIndex = 0)
        {
            // Pinning happens at most once; repeated Pin calls share one handle and elementIndex
            // offsets the returned address.
            if (!_handle.IsAllocated)
            {
                _handle = System.Runtime.InteropServices.GCHandle.Alloc(_array, GCHandleType.Pinned);
            }

            return new MemoryHandle((byte*)_handle.AddrOfPinnedObject().ToPointer() + (long)elementIndex * Marshal.SizeOf<T>(), default, this);
        }

        /// <summary>
        /// Mark a copy of managed array as unpinned, so it can be moved by GC.
        /// </summary>
        public override void Unpin()
        {
            if (_handle.IsAllocated)
            {
                // A single Unpin releases the shared handle for every outstanding MemoryHandle.
                _handle.Free();
            }
        }

        /// <summary>Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Unpin();
            }
        }
    }
}
