/*
 * Identifies a running executable by name, clone number, LV context and owning component name, all
 * held as managed values. Equals and IsCloneOf compare both names ordinally and ignoring case.
 * GetHashCode hashes them with the same ordinal case-insensitive comparer, so ids that differ only
 * in letter case are equal and hash alike. This keeps them consistent as dictionary or set keys.
 */
namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
	[System.Diagnostics.DebuggerDisplay("{Name}:{CloneNumber}")]
	public struct NativeExecutableRuntimeId : System.IEquatable<NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId>
	{
		private readonly string _name;

		private readonly int _cloneNumber;

		private readonly NationalInstruments.NativeTarget.Runtime.NativeLVContext _context;

		/// <summary>
		/// Uses clone number 0, the value for which IsClone is false.
		/// </summary>
		public NativeExecutableRuntimeId(string runtimeName, NationalInstruments.NativeTarget.Runtime.NativeLVContext context, string compiledOwningComponentRuntimeName)
			: this(runtimeName, 0, context, compiledOwningComponentRuntimeName)
		{
		}

		public NativeExecutableRuntimeId(string runtimeName, int cloneNumber, NationalInstruments.NativeTarget.Runtime.NativeLVContext context, string compiledOwningComponentRuntimeName)
		{
			NationalInstruments.Verifier.VerifyArgumentIsNotNull(runtimeName, "runtimeName");
			_name = runtimeName;
			_cloneNumber = cloneNumber;
			_context = context;
			// A null component name is stored as empty, so a null name and an empty name later
			// compare equal through NameEquals.
			CompiledOwningComponentRuntimeName = compiledOwningComponentRuntimeName ?? string.Empty;
		}

		public string Name => _name;

		public string CompiledOwningComponentRuntimeName { get; }

		public int CloneNumber => _cloneNumber;

		public bool IsClone => CloneNumber > 0;

		/// <summary>
		/// True only when this id is a clone (clone number above zero) with the same name, context
		/// and component as other, and the two clone numbers differ. For example, X:2 checked
		/// against X:0 gives true, but X:0 checked against X:2 gives false, because only this
		/// side's IsClone is tested.
		/// </summary>
		public bool IsCloneOf(NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId other)
		{
			if (NameEquals(_name, other._name) && _context == other._context && NameEquals(CompiledOwningComponentRuntimeName, other.CompiledOwningComponentRuntimeName) && IsClone)
			{
				return _cloneNumber != other._cloneNumber;
			}
			return false;
		}

		public override string ToString()
		{
			return $"{Name}:{CloneNumber}";
		}

		public bool Equals(NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId other)
		{
			if (NameEquals(_name, other._name) && _cloneNumber == other._cloneNumber && _context.Equals(other._context))
			{
				return NameEquals(CompiledOwningComponentRuntimeName, other.CompiledOwningComponentRuntimeName);
			}
			return false;
		}

		public override bool Equals(object? obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (obj is NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId other)
			{
				return Equals(other);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return NationalInstruments.Core.HashCodeHelper.CombineHashCodes(
				NationalInstruments.Core.HashCodeHelper.CombineHashCodes(
					NationalInstruments.Core.HashCodeHelper.CombineHashCodes(CalculateHashCodeForStringCaseInsensitive(_name), _cloneNumber),
					_context.GetHashCode()),
				CalculateHashCodeForStringCaseInsensitive(CompiledOwningComponentRuntimeName));
		}

		public static bool operator ==(NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId left, NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId left, NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId right)
		{
			return !left.Equals(right);
		}

		/// <summary>
		/// Maps null to empty before hashing, so a default struct, whose name fields are null, can
		/// still be hashed without throwing.
		/// </summary>
		private int CalculateHashCodeForStringCaseInsensitive(string? stringToProcess)
		{
			return System.StringComparer.OrdinalIgnoreCase.GetHashCode(stringToProcess ?? string.Empty);
		}

		private static bool NameEquals(string? name, string? other)
		{
			return string.Equals(name, other, System.StringComparison.OrdinalIgnoreCase);
		}
	}
}
