using System;
using Google.FlatBuffers;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Writes byte vectors into a FlatBuffers message from spans and from the bytes an allocator holds.
    /// </summary>
    public static class FlatBufferBuilderExtensions
    {
        /// <summary>
        /// Writes <paramref name="data"/> as a byte vector.
        /// </summary>
        public static VectorOffset CreateByteVector(this FlatBufferBuilder builder, Span<byte> data)
        {
            builder.StartVector(1, data.Length, 1);
            for (int i = data.Length - 1; i >= 0; i--)
            {
                builder.AddByte(data[i]);
            }
            return builder.EndVector();
        }

        /// <summary>
        /// Writes <paramref name="count"/> bytes that <paramref name="allocator"/> holds from <paramref name="start"/> on as a byte vector.
        /// </summary>
        public static VectorOffset CreateByteVector(this FlatBufferBuilder builder, ByteBufferAllocator allocator, int start, int count)
        {
            return builder.CreateByteVector(new Span<byte>(allocator.Buffer, start, count));
        }
    }
}
