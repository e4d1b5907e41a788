/*
 * Holds an executable's identity in native form: a pointer to a UTF-8 name, a clone number and an
 * LV context. Name and ToManagedRuntimeId decode the pointer into a managed string on every call,
 * while equality and hashing use the raw pointer value. Two instances therefore match only when
 * they point at the same name buffer, even if another buffer holds the same text.
 */
namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
	[System.Diagnostics.DebuggerDisplay("NativeExecutableId: Name={Name}, CloneNumber={CloneNumber}")]
	public struct MarshallableExecutableRuntimeId : System.IEquatable<NationalInstruments.Restricted.NativeTarget.Runtime.MarshallableExecutableRuntimeId>
	{
		private readonly System.IntPtr _name;

		private readonly int _cloneNumber;

		private readonly NationalInstruments.NativeTarget.Runtime.NativeLVContext _context;

		/// <summary>
		/// Decodes the name once and uses it twice: as the managed id's name, and as the input from
		/// which RuntimeNameHelper derives the owning component's name.
		/// </summary>
		public NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId ToManagedRuntimeId()
		{
			string name = NationalInstruments.NativeTarget.Runtime.Utf8Marshaler.NativeToString(_name);
			string componentNameFromRuntimeString = NationalInstruments.ExecutionFramework.RuntimeNameHelper.GetComponentNameFromRuntimeString(name);
			return new NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId(name, _cloneNumber, _context, componentNameFromRuntimeString);
		}

		public string Name => NationalInstruments.NativeTarget.Runtime.Utf8Marshaler.NativeToString(_name);

		public int CloneNumber => _cloneNumber;

		public NationalInstruments.NativeTarget.Runtime.NativeLVContext NativeLVContext => _context;

		public bool Equals(NationalInstruments.Restricted.NativeTarget.Runtime.MarshallableExecutableRuntimeId other)
		{
			// Compares name pointers by address, not by their text; the context is compared only
			// after both name and clone number agree.
			if (other._name == _name && other._cloneNumber == _cloneNumber)
			{
				return other._context == _context;
			}
			return false;
		}

		public override bool Equals(object? obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (obj is NationalInstruments.Restricted.NativeTarget.Runtime.MarshallableExecutableRuntimeId other)
			{
				return Equals(other);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return NationalInstruments.Core.HashCodeHelper.CombineHashCodes(NationalInstruments.Core.HashCodeHelper.CombineHashCodes(_name.GetHashCode(), _cloneNumber), _context.GetHashCode());
		}

		public static bool operator ==(NationalInstruments.Restricted.NativeTarget.Runtime.MarshallableExecutableRuntimeId left, NationalInstruments.Restricted.NativeTarget.Runtime.MarshallableExecutableRuntimeId right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(NationalInstruments.Restricted.NativeTarget.Runtime.MarshallableExecutableRuntimeId left, NationalInstruments.Restricted.NativeTarget.Runtime.MarshallableExecutableRuntimeId right)
		{
			return !left.Equals(right);
		}
	}
}
