using System;
using System.IO;
using System.Runtime.InteropServices;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Represents a managed .NET memory buffer containing a sequence of FlattenedObjectBuffers.
    /// </summary>
    [Serializable]
    public sealed class ManagedFlattenedObjectBuffer : IEquatable<ManagedFlattenedObjectBuffer>, IDisposable
    {
        private Byte[]? _buffer;

        /// <summary>
        /// Create managed flattened buffer.
        /// </summary>
        /// <param name="stream">The stream whose contents up to its current position are copied.</param>
        public ManagedFlattenedObjectBuffer(MemoryStream stream)
        {
            // GetBuffer returns the whole backing array, which can be longer than the data. It
            // throws if the stream's buffer is not publicly visible.
            Byte[] sourceBuffer = stream.GetBuffer();
            // Position, not Length, sets the size. If 10 bytes were written and the stream was
            // then seeked to 4, only 4 bytes are kept.
            int count = (int) stream.Position;
            _buffer = new Byte[count];
            Array.Copy(sourceBuffer, _buffer, count);
        }

        /// <summary>
        /// Create managed flattened buffer from a native one (a copy of the bytes its handle holds; none for a null handle).
        /// </summary>
        /// <param name="nativeBuffer">The native buffer, as the compiler returns it.</param>
        /// <param name="nativeDataLibrary">The library that allocated the native handle.</param>
        public ManagedFlattenedObjectBuffer(NativeFlattenedObjectBuffer nativeBuffer, NativeDataLibrary nativeDataLibrary)
        {
            if (nativeBuffer.Value == IntPtr.Zero)
            {
                _buffer = new Byte[0];
                return;
            }
            _buffer = new Byte[(int)nativeDataLibrary.DSGetHandleSize(nativeBuffer.Value)];
            Marshal.Copy(Marshal.ReadIntPtr(nativeBuffer.Value), _buffer, 0, _buffer.Length);
        }

        /// <summary>
        /// Returns the buffer.
        /// </summary>
        public byte[] RawBytes()
        {
            return _buffer!;
        }

        /// <summary>
        /// Allocates a native flattened object buffer holding a copy of this buffer.
        /// </summary>
        /// <param name="nativeDataLibrary">The library used to allocate the native handle.</param>
        public NativeFlattenedObjectBuffer AllocateNativeFlattenedObjectBuffer(NativeDataLibrary nativeDataLibrary)
        {
            // Must not be called after Dispose, because _buffer is then null. An empty buffer
            // allocates no native handle and yields a default NativeFlattenedObjectBuffer.
            if (_buffer!.Length != 0)
            {
                IntPtr nativeHandle = nativeDataLibrary.DSNewHandle((UIntPtr)_buffer.Length);
                // The handle points to a slot holding the data pointer, so the copy goes to the
                // pointer read from it.
                IntPtr value = Marshal.ReadIntPtr(nativeHandle);
                Marshal.Copy(_buffer, 0, value, _buffer.Length);
                // The handle is passed on, not the inner data pointer.
                return new NativeFlattenedObjectBuffer(nativeHandle);
            }

            return new NativeFlattenedObjectBuffer();
        }

        #region Equality members

        /// <summary>
        /// Determines whether the buffer equals a specified object.
        /// </summary>
        /// <param name="other">A ManagedFlattenedObjectBuffer object to compare to the current object.</param>
        /// <returns>True if the two are equal; otherwise, False.</returns>
        public bool Equals(ManagedFlattenedObjectBuffer? other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Two disposed instances (both null) compare equal. Otherwise the contents are
            // compared byte by byte.
            return _buffer == other._buffer ||
                   ((_buffer != null && other._buffer != null) && _buffer.SequenceEqual(other._buffer));
        }

        /// <summary>
        /// Determines whether the input object equals this one.
        /// </summary>
        /// <param name="obj">The Object with which to compare the current object.</param>
        /// <returns>True if the two are equal; otherwise, False.</returns>
        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj.GetType() == GetType() && Equals((ManagedFlattenedObjectBuffer) obj);
        }

        /// <summary>
        /// Returns a hash code for all the members of this object.
        /// </summary>
        /// <returns>
        /// A hash code for the contents of the buffer.
        /// </returns>
        public override int GetHashCode()
        {
            // Equal contents give equal hashes, as Equals requires. Reordered bytes may collide,
            // which is allowed.
            return HashCodeHelper.CombineHashCodesOrderInvariant(0, RawBytes());
        }

        /// <summary>
        /// An Equals override.
        /// </summary>
        public static bool operator ==(ManagedFlattenedObjectBuffer? left, ManagedFlattenedObjectBuffer? right)
        {
            // The static object.Equals handles null on either side before calling the override.
            return Equals(left, right);
        }

        /// <summary>
        /// A NotEquals override.
        /// </summary>
        public static bool operator !=(ManagedFlattenedObjectBuffer? left, ManagedFlattenedObjectBuffer? right)
        {
            return !Equals(left, right);
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Disposes the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the managed copy is dropped. This instance owns no native memory.
                _buffer = null;
            }
        }

        #endregion
    }
}
