using System;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// This method is used to specify a reference to a method in a specific DFIR build specification (e.g. compile without blocking diagrams).
	/// </summary>
	public struct SignatureDependencyEntry : IEquatable<SignatureDependencyEntry>
	{
		/// <summary>
		/// All three fields take part in both equality and the hash.
		/// </summary>
		private readonly SpecAndQName _specAndQName;
		private readonly CompileSignature _compileSignature;
		private readonly DependencyStatus _dependencyStatus;

		/// <summary> Constructor</summary>
		public SignatureDependencyEntry(SpecAndQName specAndQName, CompileSignature compileSignature, DependencyStatus dependencyStatus)
		{
			_specAndQName = specAndQName;
			_compileSignature = compileSignature;
			_dependencyStatus = dependencyStatus;
		}

		/// <summary>
		/// The name and build spec associated with this dependency entry.
		/// </summary>
		public SpecAndQName SpecAndQName
		{
			get { return _specAndQName; }
		}

		/// <summary>
		/// The signature of this dependency
		/// </summary>
		public CompileSignature CompileSignature
		{
			get { return _compileSignature; }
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
		public bool Equals(SignatureDependencyEntry other)
		{
			// Status is checked only after name and signature match. The static object.Equals
			// handles a null signature: two nulls match, one null does not, otherwise the
			// signature's own Equals decides.
			if (SpecAndQName.Equals(other.SpecAndQName)
			   && Equals(CompileSignature, other.CompileSignature))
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
			return obj is SignatureDependencyEntry && Equals((SignatureDependencyEntry)obj);
		}

		/// <summary>
		/// The Hash code for this object type
		/// </summary>
		/// <returns>Hash code computed based on fields</returns>
		public override int GetHashCode()
		{
			// Multiply by 397 then XOR; unchecked lets the product wrap instead of throwing on
			// overflow.
			unchecked
			{
				int result = SpecAndQName.GetHashCode();
				// A null signature contributes 0. Example with field hashes 1, 2 and 3: (1 * 397)
				// ^ 2 = 399, then (399 * 397) ^ 3 = 158403 ^ 3 = 158400.
				result = (result * 397) ^ (CompileSignature != null ? CompileSignature.GetHashCode() : 0);
				result = (result * 397) ^ (DependencyStatus.GetHashCode());
				return result;
			}
		}

		/// <summary>
		/// Operator that tests for equality between two objects
		/// </summary>
		/// <param name="left">Object #1</param>
		/// <param name="right">Object #2</param>
		/// <returns>True if the fields are the same</returns>
		public static bool operator ==(SignatureDependencyEntry left, SignatureDependencyEntry right)
		{
			return left.Equals(right);
		}
		/// <summary>
		/// Operator that tests whether two objects are not equal
		/// </summary>
		/// <param name="left">Object #1</param>
		/// <param name="right">Object #2</param>
		/// <returns>True if the fields are different</returns>
		public static bool operator !=(SignatureDependencyEntry left, SignatureDependencyEntry right)
		{
			return !left.Equals(right);
		}
		#endregion
	}
}
