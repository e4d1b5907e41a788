using System;
using Google.FlatBuffers;

namespace NationalInstruments.Core.FlatBuffers
{
    /// <summary>
    /// Lets a FlatBuffers byte buffer read packed data held in a span. The served runtime's allocator on .NET Framework
    /// works over an array, so the bytes of the span are copied into one; the buffer cannot grow.
    /// </summary>
    public sealed class SpanAllocator : ByteBufferAllocator, IDisposable
    {
        /// <summary>
        /// Creates an allocator over a copy of the bytes of <paramref name="span"/>.
        /// </summary>
        public SpanAllocator(Span<byte> span)
        {
            Buffer = span.ToArray();
            Length = Buffer.Length;
        }

        /// <summary>
        /// The bytes of a span are fixed in size: growing is not supported.
        /// </summary>
        public override void GrowFront(int newSize)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Callers scope the allocator in a using block; the bytes are a managed copy that the buffers read from it
        /// keep using, so nothing is released.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
