using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using Xunit;

namespace NationalInstruments.NativeTarget.Runtime.Tests
{
    /// <summary>
    /// Flattened object buffers and the UTF-8 string marshalers, the managed halves of what crosses to the runtime.
    /// </summary>
    public class BufferAndStringTests
    {
        private static ManagedFlattenedObjectBuffer BufferOf(byte[] bytes, int position)
        {
            var stream = new MemoryStream();
            stream.Write(bytes, 0, bytes.Length);
            stream.Position = position;
            return new ManagedFlattenedObjectBuffer(stream);
        }

        [Fact]
        public void FlattenedBufferKeepsTheBytesUpToTheStreamPosition()
        {
            var buffer = BufferOf(new byte[] { 1, 2, 3, 4, 5 }, 3);

            Assert.Equal(new byte[] { 1, 2, 3 }, buffer.RawBytes());
        }

        [Fact]
        public void FlattenedBuffersAreEqualByContent()
        {
            var first = BufferOf(new byte[] { 7, 8, 9 }, 3);
            var same = BufferOf(new byte[] { 7, 8, 9, 10 }, 3);
            var other = BufferOf(new byte[] { 7, 8, 10 }, 3);

            Assert.True(first == same);
            Assert.Equal(first.GetHashCode(), same.GetHashCode());
            Assert.True(first != other);
            Assert.False(first.Equals(null));
        }

        [Fact]
        public void AnEmptyFlattenedBufferNeedsNoNativeHandle()
        {
            var empty = BufferOf(new byte[] { 1 }, 0);

            Assert.Equal(default(NativeFlattenedObjectBuffer), empty.AllocateNativeFlattenedObjectBuffer(null));
            Assert.Equal(IntPtr.Zero, empty.AllocateNativeFlattenedObjectBuffer(null).Value);
        }

        [Fact]
        public void Utf8StringsRoundTripThroughNativeMemory()
        {
            var marshaler = Utf8Marshaler.GetInstance(string.Empty);
            const string text = "Grüße, 温度 ✓";
            var native = marshaler.MarshalManagedToNative(text);
            try
            {
                Assert.Equal(text, marshaler.MarshalNativeToManaged(native));
                Assert.Equal(0, Marshal.ReadByte(native, Encoding.UTF8.GetByteCount(text)));
                // An explicit length reads that many bytes: "Grü" is four bytes.
                Assert.Equal("Grü", Utf8Marshaler.NativeToString(native, 4));
            }
            finally
            {
                marshaler.CleanUpNativeData(native);
            }

            Assert.Equal(IntPtr.Zero, marshaler.MarshalManagedToNative(null));
            Assert.Null(Utf8Marshaler.NativeToString(IntPtr.Zero));
        }

        [Fact]
        public void LengthPrefixedStringHandlesAreRead()
        {
            var marshaler = Utf8LStrHandleMarshaler.GetInstance(string.Empty);
            var bytes = Encoding.UTF8.GetBytes("µs délai");
            // A handle points at a block: a 32-bit byte count, then the bytes, with no terminator.
            var block = Marshal.AllocHGlobal(sizeof(int) + bytes.Length);
            var handle = Marshal.AllocHGlobal(IntPtr.Size);
            try
            {
                Marshal.WriteInt32(block, bytes.Length);
                Marshal.Copy(bytes, 0, block + sizeof(int), bytes.Length);
                Marshal.WriteIntPtr(handle, block);
                Assert.Equal("µs délai", marshaler.MarshalNativeToManaged(handle));

                // The copiers read the same layout from the buffer that holds the handle.
                Assert.Equal("µs délai", ReadStringCopier(handle));

                Marshal.WriteIntPtr(handle, IntPtr.Zero);
                Assert.Equal(string.Empty, marshaler.MarshalNativeToManaged(handle));
                Assert.Equal(string.Empty, ReadStringCopier(handle));
                Assert.Null(marshaler.MarshalNativeToManaged(IntPtr.Zero));
            }
            finally
            {
                Marshal.FreeHGlobal(handle);
                Marshal.FreeHGlobal(block);
            }
        }

        private static unsafe string ReadStringCopier(IntPtr handle)
        {
            // The copier is internal to the part: reached by reflection and handed out as the marshaler does, as a
            // BufferToDataCopier, with a pointer to the handle as its buffer.
            var copiers = typeof(NcgLibrary).Assembly.GetType("NationalInstruments.NativeTarget.Runtime.Marshaling.ScalarDataCopiers", true);
            var read = (BufferToDataCopier)Delegate.CreateDelegate(typeof(BufferToDataCopier),
                copiers.GetMethod("ReadString", new[] { typeof(void*), typeof(object), typeof(NativeDataUpdateState) }));
            var slot = Marshal.AllocHGlobal(IntPtr.Size);
            try
            {
                Marshal.WriteIntPtr(slot, handle);
                return (string)read(slot.ToPointer(), null, null);
            }
            finally
            {
                Marshal.FreeHGlobal(slot);
            }
        }

        [Fact]
        public void NativeAllocationsReportTheMissingRuntime()
        {
            // String handles are allocated by the runtime's memory manager: without a loaded runtime the call says so.
            var marshaler = Utf8LStrHandleMarshaler.GetInstance(string.Empty);
            var notLoaded = Assert.Throws<InvalidOperationException>(() => marshaler.MarshalManagedToNative("x"));
            Assert.Contains("not loaded", notLoaded.Message);
            // So does looking up the text of a runtime error code.
            Assert.Throws<InvalidOperationException>(() => ErrorDatabase.GetDescriptionOrDefault(1, "unknown"));

            // Loading it looks for the runtime library beside the assembly, and names where it looked.
            var missing = Assert.Throws<FileNotFoundException>(() => NcgLibrary.GetRuntimeLibraryPath(NcgLibraryKind.Execution));
            Assert.Contains("Missing NCG dependencies", missing.Message);
            Assert.Throws<FileNotFoundException>(() => new NcgLibrary(NcgLibraryKind.Execution, "en-US"));
        }
    }
}
