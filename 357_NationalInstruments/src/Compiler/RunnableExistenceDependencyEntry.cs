using System;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// This method is used to specify a reference to a method in a specific DFIR build specification (e.g. compile without blocking diagrams).
	/// </summary>
	public struct RunnableExistenceDependencyEntry : IEquatable<RunnableExistenceDependencyEntry>
	{
		/// <summary>
		/// Only the dependency and the status are stored; name and build spec are read through the
		/// dependency.
		/// </summary>
		private readonly RunnableExistenceDependency _runnableExistenceDependency;
		private readonly DependencyStatus _dependencyStatus;

		/// <summary> Mostly used for Unit Tests </summary>
		public RunnableExistenceDependencyEntry(SpecAndQName specAndQName, DependencyStatus dependencyStatus) :
			this(new RunnableExistenceDependency(specAndQName), dependencyStatus)
		{
		}

		/// <summary> Main constructor </summary>
		public RunnableExistenceDependencyEntry(RunnableExistenceDependency runnableExistenceDependency, DependencyStatus dependencyStatus)
		{
			_runnableExistenceDependency = runnableExistenceDependency;
			_dependencyStatus = dependencyStatus;
		}

		/// <summary>
		/// Runnable existence dependency.  Only used durning dfir compilation
		/// </summary>
		public RunnableExistenceDependency RunnableExistenceDependency
		{
			get { return _runnableExistenceDependency; }
		}

		/// <summary>
		/// The name and build spec associated with this dependency entry.
		/// </summary>
		public SpecAndQName SpecAndQName
		{
			// Derived from the stored dependency, so it always agrees with
			// RunnableExistenceDependency.
			get { return _runnableExistenceDependency.SpecAndQName; }
		}

		/// <summary>
		/// The ExtendedQualified name portion of the SpecAndQName property
		/// </summary>
		public ExtendedQualifiedName Name
		{
			// Both this and BuildSpec come from SpecAndQName, which in turn comes from the
			// dependency.
			get { return SpecAndQName.QualifiedName; }
		}

		/// <summary>
		/// The build spec part of the SpecAndQName property
		/// </summary>
		public BuildSpec BuildSpec
		{
			get { return SpecAndQName.BuildSpec; }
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
		public bool Equals(RunnableExistenceDependencyEntry other)
		{
			// The dependency is compared first; the status only when the dependencies match.
			// Entries for one dependency with different statuses are unequal.
			if (this.RunnableExistenceDependency.Equals(other.RunnableExistenceDependency))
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
			// Only a boxed entry of this exact struct type can match; null and other types give
			// false.
			return obj is RunnableExistenceDependencyEntry && Equals((RunnableExistenceDependencyEntry)obj);
		}

		/// <summary>
		/// The Hash code for this object type
		/// </summary>
		/// <returns>Hash code computed based on fields</returns>
		public override int GetHashCode()
		{
			// Status is left out of the hash, so entries that differ only in status share a hash
			// code while Equals still separates them.
			return RunnableExistenceDependency.GetHashCode();
		}

		/// <summary>
		/// Operator that tests for equality between two objects
		/// </summary>
		/// <param name="left">Object #1</param>
		/// <param name="right">Object #2</param>
		/// <returns>True if the fields are the same</returns>
		public static bool operator ==(RunnableExistenceDependencyEntry left, RunnableExistenceDependencyEntry right)
		{
			return left.Equals(right);
		}
		/// <summary>
		/// Operator that tests whether two objects are not equal
		/// </summary>
		/// <param name="left">Object #1</param>
		/// <param name="right">Object #2</param>
		/// <returns>True if the fields are different</returns>
		public static bool operator !=(RunnableExistenceDependencyEntry left, RunnableExistenceDependencyEntry right)
		{
			return !left.Equals(right);
		}
		#endregion
	}
}
