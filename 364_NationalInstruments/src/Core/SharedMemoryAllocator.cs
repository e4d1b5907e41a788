using System;
using Google.FlatBuffers;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The memory that packed data (<see cref="NIPackedDataAdaptor.PackDataIntoSharedMemory"/>) is built in. A flat
    /// buffer is built from its end towards its start, so the memory grows at the front, keeping what was built at
    /// the end.
    /// </summary>
    public class SharedMemoryAllocator : ByteBufferAllocator, IDisposable
    {
        private const int InitialSize = 1024;

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedMemoryAllocator"/> class.
        /// </summary>
        public SharedMemoryAllocator()
        {
            Buffer = new byte[InitialSize];
            Length = InitialSize;
        }

        private SharedMemoryBuffer _sharedMemory;

        /// <summary>
        /// The memory id (<see cref="SharedMemoryBuffer.MemoryId"/>) under which another process, such as the embedded
        /// browser, reads what was built: the built bytes are copied into a new shared block, which stays until the
        /// next call.
        /// </summary>
        public string MemoryId
        {
            get
            {
                _sharedMemory?.Dispose();
                _sharedMemory = new SharedMemoryBuffer(nameof(SharedMemoryAllocator), string.Empty);
                _sharedMemory.Allocate(Length);
                new Span<byte>(Buffer, 0, Length).CopyTo(_sharedMemory.Buffer);
                return _sharedMemory.MemoryId;
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Releases the shared memory that <see cref="MemoryId"/> last handed out.
        /// </summary>
        public void Dispose()
        {
            _sharedMemory?.Dispose();
            _sharedMemory = null;
        }

        public override void GrowFront(int newSize)
        {
            if (newSize < Length)
            {
                throw new ArgumentOutOfRangeException(nameof(newSize), "The memory cannot shrink.");
            }
            var newBuffer = new byte[newSize];
            System.Buffer.BlockCopy(Buffer, 0, newBuffer, newSize - Length, Length);
            Buffer = newBuffer;
            Length = newSize;
        }
    }
}
