using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents a block of memory of a fixed number of bytes.
    /// </summary>
    [Serializable]
    public sealed class PooledByteArray : IDisposable
    {
        private byte[] _bytes;
        private int _length;

        /// <summary>
        /// Allocates a new instance of <see cref="PooledByteArray"/> of the specified length of byte.
        /// </summary>
        /// <param name="length">The length of memory to allocate.</param>
        public PooledByteArray(int length)
        {
            // A zero length gives an empty array. A negative length throws OverflowException here.
            _bytes = new byte[length];
            _length = length;
        }

        ~PooledByteArray()
        {
            Dispose(false);
        }

        /// <summary> The bytes data. </summary>
        /// <returns>The raw bytes.</returns>
        public byte[] GetBytes()
        {
            // Returns the internal array itself, not a copy, so writes through it change this
            // instance.
            return _bytes;
        }

        /// <summary>
        /// The length of the memory, in bytes.
        /// </summary>
        public int Length
        {
            get
            {
                return _length;
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or
        /// resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppresses the finalizer so Dispose(false) does not run later for an object that is
            // already disposed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the resources used by this object, if this is called from Dispose().
        /// </summary>
        public void Dispose(bool disposing)
        {
        }
    }
}
