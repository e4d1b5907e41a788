using System;

namespace NationalInstruments.NativeTarget.Runtime
{
	/// <summary>
	/// Represents data for a single native context stack entry
	/// </summary>
	public struct CallStackEntryData : IEquatable<CallStackEntryData>
	{
		/// <summary>
		/// Data supplied by the native stub to identify callers. The content of this data is opaque to the native runtime.
		/// </summary>
		public IntPtr CallerIdentifier { get; set; }

		/// <summary>
		/// Name of the corresponding VI as a null-terminated UTF8 string pointer.
		/// </summary>
		public IntPtr VIName { get; set; }

		/// <summary>
		/// Clone number for corresponding VI as an index starting with zero for the primary instance.
		/// </summary>
		public int CloneNumber { get; set; }

		/// <summary>
		/// VIName is a pointer, so entries with the same name at different addresses are unequal.
		/// </summary>
		public bool Equals(CallStackEntryData other)
		{
			return Equals(CallerIdentifier, other.CallerIdentifier) &&
				   Equals(VIName, other.VIName) &&
				   (CloneNumber == other.CloneNumber);
		}

		public override bool Equals(object? obj)
		{
			if (obj == null)
			{
				return false;
			}

			return obj is CallStackEntryData data && Equals(data);
		}

		public static bool operator ==(CallStackEntryData left, CallStackEntryData right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(CallStackEntryData left, CallStackEntryData right)
		{
			return !left.Equals(right);
		}
	}
}
