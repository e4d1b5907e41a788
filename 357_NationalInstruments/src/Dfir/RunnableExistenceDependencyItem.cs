using System;
using System.Collections.Generic;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This type is used to represent a runnable existence dependency for compile error collections.
	/// Since multiple nodes can share the same runnable existence dependency, we store all such nodes
	/// as part of the runnable existence dependency and present them as appropriate.
	/// </summary>
	public struct RunnableExistenceDependencyItem
	{
		/// <summary>
		/// Copies of this struct share one set object, since only the reference is copied. A
		/// default instance has a null set.
		/// </summary>
		private readonly RunnableExistenceDependency _dependency;
		private HashSet<DfirElement> _sourceElements;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dependency">Runnable existence dependency</param>
		/// <param name="dfirElement">Source element</param>
		public RunnableExistenceDependencyItem(RunnableExistenceDependency dependency, DfirElement dfirElement)
		{
			_dependency = dependency;
			// The set drops duplicate elements, so the same node is held only once.
			_sourceElements = new HashSet<DfirElement>(dfirElement.ToEnumerable());
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dependency">Runnable existence dependency</param>
		/// <param name="dfirElements">Source elements</param>
		public RunnableExistenceDependencyItem(RunnableExistenceDependency dependency, IEnumerable<DfirElement> dfirElements)
		{
			_dependency = dependency;
			// The elements are copied into a new set, so later changes to the caller's sequence
			// are not seen here. A null sequence makes the HashSet constructor throw.
			_sourceElements = new HashSet<DfirElement>(dfirElements);
		}

		/// <summary>
		/// The dependency of this struct
		/// </summary>
		public RunnableExistenceDependency Dependency
		{
			get { return _dependency; }
		}

		/// <summary>
		/// The node(s) that created this dependency.  These might not be valid anymore.
		/// </summary>
		public IEnumerable<DfirElement> SourceElements
		{
			// Returns the stored set itself rather than a copy.
			get { return _sourceElements; }
		}

		/// <summary>
		/// Determines if this runnable existence dependency item has equal dependency and source elements
		/// </summary>
		/// <param name="other">The other runnable existence dependency item</param>
		/// <returns>Returns true if equal, false otherwise</returns>
		public bool Equals(RunnableExistenceDependencyItem other)
		{
			// Two items are equal when their dependencies are equal and their source sets hold the
			// same elements, in any order.
			return Dependency.Equals(other.Dependency) && SourceElementsEqual(SourceElements, other.SourceElements);
		}

		/// <summary>
		/// Determines if the specified source elements are equal, allowing for null collections
		/// </summary>
		/// <param name="sourceElements">Source elements</param>
		/// <param name="otherSourceElements">The other source elements</param>
		/// <returns>Returns true if equal, false otherwise</returns>
		private bool SourceElementsEqual(IEnumerable<DfirElement> sourceElements, IEnumerable<DfirElement> otherSourceElements)
		{
			// A null set, as in a default instance, counts as equal only to another null set.
			if (SourceElements == null || otherSourceElements == null)
				return SourceElements == null && otherSourceElements == null;
			return _sourceElements.SetEquals(otherSourceElements);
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
			// Only a boxed item of this type is unboxed and compared by fields; null and any other
			// type give false.
			return obj is RunnableExistenceDependencyItem && Equals((RunnableExistenceDependencyItem)obj);
		}

		/// <summary>
		/// The Hash code for this object type
		/// </summary>
		/// <returns>Hash code computed based on fields</returns>
		public override int GetHashCode()
		{
			// Only the dependency feeds the hash, so items that differ only in source elements
			// share a hash code while Equals still tells them apart.
			return this.Dependency.GetHashCode();
		}

		/// <summary>
		/// Determines if two runnable existence dependency items are equal
		/// </summary>
		/// <param name="left">Left object</param>
		/// <param name="right">Right object</param>
		/// <returns>True if equal, false otherwise</returns>
		public static bool operator ==(RunnableExistenceDependencyItem left, RunnableExistenceDependencyItem right)
		{
			return left.Equals(right);
		}

		/// <summary>
		/// Determines if two runnable existence dependency items are not equal
		/// </summary>
		/// <param name="left">Left object</param>
		/// <param name="right">Right object</param>
		/// <returns>True if not equal, false otherwise</returns>
		public static bool operator !=(RunnableExistenceDependencyItem left, RunnableExistenceDependencyItem right)
		{
			return !left.Equals(right);
		}
	}
}
