using System;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
	/// <summary>
	/// Represents a handle to a native flattened object buffer.
	/// </summary>
	public struct NativeFlattenedObjectBuffer : IEquatable<NativeFlattenedObjectBuffer>
	{
		/// <summary>
		/// Equality and hashing depend only on the handle value. A default instance holds a zero
		/// handle, and only this assembly can build one with another value.
		/// </summary>
		public IntPtr Value => _handle;

		private IntPtr _handle;

		internal NativeFlattenedObjectBuffer(IntPtr handle)
		{
			_handle = handle;
		}

		/// <summary>
		/// Frees the native handle through the library that allocated it; a null handle is left alone.
		/// </summary>
		public void DisposeHandle(NationalInstruments.NativeTarget.Runtime.NativeDataLibrary nativeDataLibrary)
		{
			if (_handle != IntPtr.Zero)
			{
				nativeDataLibrary.DSDisposeHandle(_handle);
				_handle = IntPtr.Zero;
			}
		}

		public bool Equals(NativeFlattenedObjectBuffer other)
		{
			return Value == other.Value;
		}

		public static bool operator ==(NativeFlattenedObjectBuffer left, NativeFlattenedObjectBuffer right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(NativeFlattenedObjectBuffer left, NativeFlattenedObjectBuffer right)
		{
			return !(left == right);
		}

		public override bool Equals(object? obj)
		{
			return obj != null && obj is NativeFlattenedObjectBuffer pair && Equals(pair);
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}
	}
}
