using System;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// This method is used to specify a reference to a method in a specific DFIR build specification (e.g. compile without blocking diagrams).
	/// </summary>
	public struct SignatureDependencyWithStatus : IEquatable<SignatureDependencyWithStatus>
	{
		/// <summary>
		/// Equality uses both fields, the hash only the signature dependency.
		/// </summary>
		private readonly SignatureDependency _signatureDependency;
		private readonly DependencyStatus _dependencyStatus;

		/// <summary> Constructor</summary>
		public SignatureDependencyWithStatus(SignatureDependency signatureDependency, DependencyStatus dependencyStatus)
		{
			_signatureDependency = signatureDependency;
			_dependencyStatus = dependencyStatus;
		}

		/// <summary>
		/// The name and build spec associated with this dependency entry.
		/// </summary>
		public SignatureDependency SignatureDependency
		{
			get { return _signatureDependency; }
		}

		/// <summary>
		/// The status of this dependency
		/// </summary>
		public DependencyStatus DependencyStatus
		{
			get { return _dependencyStatus; }
		}

		#region Equality Members
		/// <summary>
		/// IEquatable's Equals
		/// </summary>
		/// <param name="other">other Object</param>
		/// <returns>True if this object is the same as the other, false if the argument is of the same dynamic type but it does not equal this</returns>
		public bool Equals(SignatureDependencyWithStatus other)
		{
			// The dependency is compared first and the status only when the dependencies match, so
			// one dependency with two different statuses gives two unequal values.
			if (this.SignatureDependency.Equals(other.SignatureDependency))
				return DependencyStatus.Equals(other.DependencyStatus);
			return false;
		}

		/// <summary>
		/// Object specific version of Equals, where the dynamic type is checked.
		/// </summary>
		/// <param name="obj">The object to check against for equality</param>
		/// <returns>True if the dynamic type is the same and then fields are the same.  Otherwise it returns false.</returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			// Only a boxed value of this exact struct type can match; null and other types give
			// false.
			return obj is SignatureDependencyWithStatus && Equals((SignatureDependencyWithStatus)obj);
		}

		/// <summary>
		/// The Hash code for this object type
		/// </summary>
		/// <returns>Hash code computed based on fields</returns>
		public override int GetHashCode()
		{
			// Values that differ only in status share this hash code; Equals still tells them
			// apart.
			return SignatureDependency.GetHashCode();
		}

		/// <summary>
		/// Operator that tests for equality between two objects
		/// </summary>
		/// <param name="left">Object #1</param>
		/// <param name="right">Object #2</param>
		/// <returns>True if the fields are the same</returns>
		public static bool operator ==(SignatureDependencyWithStatus left, SignatureDependencyWithStatus right)
		{
			return left.Equals(right);
		}
		/// <summary>
		/// Operator that tests whether two objects are not equal
		/// </summary>
		/// <param name="left">Object #1</param>
		/// <param name="right">Object #2</param>
		/// <returns>True if the fields are different</returns>
		public static bool operator !=(SignatureDependencyWithStatus left, SignatureDependencyWithStatus right)
		{
			return !left.Equals(right);
		}
		#endregion
	}
}
