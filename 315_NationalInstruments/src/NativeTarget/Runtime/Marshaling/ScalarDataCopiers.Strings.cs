using System;
using System.Text;
using Google.FlatBuffers;
using NationalInstruments.PackedData;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    /// <summary>
    /// The string copiers of <see cref="ScalarDataCopiers"/>: a string is stored as a handle to a block that holds a
    /// 32-bit byte count and then that many UTF-8 bytes (the error database reads its texts with the reader too).
    /// </summary>
    internal static partial class ScalarDataCopiers
    {
        /// <summary>
        /// Reads the native string whose handle is stored at <paramref name="buffer"/>. The handle points at a block
        /// that holds a 32-bit byte count and then that many UTF-8 bytes; a null handle or block reads as an empty string.
        /// </summary>
        public static unsafe string ReadString(void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            var handle = *(IntPtr*)buffer;
            if (handle == IntPtr.Zero)
            {
                return string.Empty;
            }

            var block = *(byte**)handle;
            if (block == null)
            {
                return string.Empty;
            }

            return Encoding.UTF8.GetString(block + sizeof(int), *(int*)block);
        }

        /// <summary>
        /// Writes the managed string <paramref name="data"/> (null writes an empty string) to the handle at <paramref name="buffer"/>.
        /// </summary>
        public static unsafe void WriteString(NativeMarshal marshaler, void* buffer, object data)
        {
            WriteStringFromPackedString(marshaler, buffer, Encoding.UTF8.GetBytes((string)data ?? string.Empty));
        }

        /// <summary>
        /// Writes UTF-8 bytes to the handle at <paramref name="buffer"/>: a null handle is allocated, another one resized.
        /// </summary>
        public static unsafe void WriteStringFromPackedString(NativeMarshal marshaler, void* buffer, Span<byte> utf8String)
        {
            var handle = (IntPtr*)buffer;
            var size = (UIntPtr)(uint)(SizeOfStringLengthField + utf8String.Length);
            if (*handle == IntPtr.Zero)
            {
                *handle = marshaler.InteropLibrary.DSNewHandle(size);
            }
            else
            {
                marshaler.InteropLibrary.DSSetHandleSize(*handle, size);
            }

            var block = *(byte**)*handle;
            *(int*)block = utf8String.Length;
            utf8String.CopyTo(new Span<byte>(block + SizeOfStringLengthField, utf8String.Length));
        }

        /// <summary>
        /// Packs the string whose handle is at <paramref name="buffer"/>: as a packed string table, or as a bare string
        /// that a cluster stores in its field.
        /// </summary>
        internal static unsafe PackedDataOffset PackString(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            var stringOffset = builder.CreateString(ReadString(buffer, currentData, dataUpdateState));
            return new PackedDataOffset(alwaysPackAsTable ? PackedStringValue.CreatePackedStringValue(builder, stringOffset).Value : stringOffset.Value);
        }
    }
}
