using System;
using NationalInstruments.Core;

namespace NationalInstruments.DynamicProperties
{
	/// <summary>
	/// Contains data about the oldest version of a parsable a namespace is compatible with.
	/// </summary>
	public struct ParsableNamespaceVersionCompatibility : IEquatable<ParsableNamespaceVersionCompatibility>
	{
		/// <summary>
		/// Constructs a ParsableNamespaceVersionCompatibility instance.
		/// </summary>
		/// <param name="namespaceName">The namespace name</param>
		/// <param name="oldestCompatibleVersion">The oldest version of a parsable the namespace is compatible with. </param>
		public ParsableNamespaceVersionCompatibility(string namespaceName, Version oldestCompatibleVersion)
			: this()
		{
			NamespaceName = namespaceName;
			OldestCompatibleVersion = oldestCompatibleVersion;
		}

		/// <summary>
		/// The namespace name,
		/// </summary>
		public string NamespaceName { get; }

		/// <summary>
		/// The oldest incremental version of a parsable the namespace is compatible with.
		/// </summary>
		public Version OldestCompatibleVersion { get; }

		#region IEquatable impl

		/// <inheritdoc cref="IEquatable{T}.Equals(T)" />
		public bool Equals(ParsableNamespaceVersionCompatibility other)
		{
			// Delegates to the == operator, so Equals and == always agree.
			return this == other;
		}

		/// <summary>
		/// Returns a value indicating whether this instance is equal to a specified object.
		/// </summary>
		/// <param name="obj"> An object to compare with this instance. </param>
		/// <returns>true if obj is a  value that is equal to this instance; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			// Boxed values of any other type, and null, are never equal to this struct.
			if (!(obj is ParsableNamespaceVersionCompatibility))
				return false;
			var value = (ParsableNamespaceVersionCompatibility)obj;
			return Equals(value);
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		public override int GetHashCode()
		{
			// A default-constructed instance has null members, so this throws
			// NullReferenceException for it.
			return HashCodeHelper.CombineHashCodes(
				NamespaceName.GetHashCode(),
				OldestCompatibleVersion.GetHashCode()
			);
		}

		/// <summary>
		/// Compares two <see cref="ParsableNamespaceVersionCompatibility"/> instances for equality
		/// </summary>
		/// <param name="lhs">The object on the left hand side of the comparison</param>
		/// <param name="rhs">The object on the right hand side of the comparison</param>
		/// <returns>
		///		Returns true if the textual representation of the two values match.
		///		Since this is only comparing identity rather than state, this means the Identity properties must match.
		/// </returns>
		public static bool operator ==(ParsableNamespaceVersionCompatibility lhs, ParsableNamespaceVersionCompatibility rhs)
		{
			// Version equality is by value through Version's == operator, and namespace names
			// compare ordinally, so two instances with equal fields are equal.
			return lhs.NamespaceName == rhs.NamespaceName && lhs.OldestCompatibleVersion == rhs.OldestCompatibleVersion;
		}

		/// <summary>
		/// Compares two <see cref="ParsableNamespaceVersionCompatibility"/> instances for inequality
		/// </summary>
		/// <param name="lhs">The object on the left hand side of the comparison</param>
		/// <param name="rhs">The object on the right hand side of the comparison</param>
		/// <returns>
		///		Returns true if the textual representation of the two values do not match.
		///		Since this is only comparing identity rather than state, this means the Identity properties must not match.
		/// </returns>
		public static bool operator !=(ParsableNamespaceVersionCompatibility lhs, ParsableNamespaceVersionCompatibility rhs)
		{
			return !(lhs == rhs);
		}

		#endregion
	}
}
