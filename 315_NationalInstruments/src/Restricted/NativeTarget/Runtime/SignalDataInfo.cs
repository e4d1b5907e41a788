using System;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
	/// <summary>
	/// Three native pointers: the signal id, the data, and the data's type descriptor. Equality
	/// compares the pointer values, never the data they point to.
	/// </summary>
	public struct SignalDataInfo : IEquatable<SignalDataInfo>
	{
		private readonly IntPtr _signalId;

		private readonly IntPtr _dataPointer;

		private readonly NationalInstruments.NativeTarget.Runtime.TdrPointer _dataTdr;

		/// <summary>
		/// Decodes the UTF-8 id on each call.
		/// </summary>
		public string MarshalSignalId() => NationalInstruments.NativeTarget.Runtime.Utf8Marshaler.NativeToString(_signalId);

		/// <summary>
		/// Gets the signal id pointer.
		/// </summary>
		public IntPtr SignalIdPointer => _signalId;

		/// <summary>
		/// Gets a pointer to the native data of the signal.
		/// </summary>
		public IntPtr DataPointer => _dataPointer;

		/// <summary>
		/// Gets the type descriptor reference for <see cref="DataPointer"/>.
		/// </summary>
		public NationalInstruments.NativeTarget.Runtime.TdrPointer DataTdr => _dataTdr;

		public static bool operator ==(SignalDataInfo left, SignalDataInfo right)
		{
			// Compared by address: the same id text at two addresses is unequal.
			if (left._signalId == right._signalId && left._dataPointer == right._dataPointer)
			{
				return left._dataTdr == right._dataTdr;
			}
			return false;
		}

		public static bool operator !=(SignalDataInfo left, SignalDataInfo right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Compares two objects. An object is equal to another if they are the same type and contain the same data.
		/// </summary>
		/// <param name="obj">The <see cref="T:System.Object"/> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="T:System.Object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
		public override bool Equals(object? obj)
		{
			if (obj is SignalDataInfo other)
			{
				return Equals(other);
			}
			return false;
		}

		/// <summary>
		/// Generates the hash code for this object.
		/// </summary>
		/// <returns>A 32 bit signed integer that is the hash code for this object.</returns>
		public override int GetHashCode()
		{
			// Uses the same fields as ==, so equal values hash alike. Values swapped between
			// fields give the same XOR, which only causes collisions.
			return _signalId.GetHashCode() ^ _dataPointer.GetHashCode() ^ _dataTdr.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:NationalInstruments.Restricted.NativeTarget.Runtime.SignalDataInfo"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="T:NationalInstruments.Restricted.NativeTarget.Runtime.SignalDataInfo"/> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="T:NationalInstruments.Restricted.NativeTarget.Runtime.SignalDataInfo"/> is equal to this instance; otherwise, <c>false</c>.</returns>
		public bool Equals(SignalDataInfo other)
		{
			// The comparison lives in ==. Making == call Equals would recurse without end.
			return this == other;
		}
	}
}
