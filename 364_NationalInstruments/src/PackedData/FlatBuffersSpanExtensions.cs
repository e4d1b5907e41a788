using System;
using System.Runtime.InteropServices;
using Google.FlatBuffers;

namespace NationalInstruments.PackedData
{
    /// <summary>
    /// The span members of the FlatBuffers runtime that the packed-data tables call. The served package builds them only
    /// for .NET 6 and later; on .NET Framework they are given here over the package's array members.
    /// </summary>
    public static class FlatBuffersSpanExtensions
    {
        /// <summary>
        /// Gets a span over the elements of a vector field, without copying; an absent field gives an empty span.
        /// </summary>
        public static Span<T> __vector_as_span<T>(this Table table, int offset, int elementSize) where T : struct
        {
            int o = table.__offset(offset);
            if (o == 0)
            {
                return Span<T>.Empty;
            }
            int position = table.__vector(o);
            int length = table.__vector_len(o);
            return MemoryMarshal.Cast<byte, T>(table.bb.ToSpan(position, length * elementSize));
        }

        /// <summary>
        /// Gets a span over bytes of the buffer, without copying.
        /// </summary>
        public static Span<byte> ToSpan(this ByteBuffer buffer, int position, int length)
        {
            var segment = buffer.ToArraySegment(position, length);
            return new Span<byte>(segment.Array, segment.Offset, segment.Count);
        }

        /// <summary>
        /// Puts the values into the buffer being built, as the package's array form does.
        /// </summary>
        public static void Put<T>(this FlatBufferBuilder builder, Span<T> values) where T : struct
        {
            builder.Put(values.ToArray());
        }

        /// <summary>
        /// Adds the values to the buffer being built, as the package's array form does.
        /// </summary>
        public static void Add<T>(this FlatBufferBuilder builder, Span<T> values) where T : struct
        {
            builder.Add(values.ToArray());
        }
    }
}
