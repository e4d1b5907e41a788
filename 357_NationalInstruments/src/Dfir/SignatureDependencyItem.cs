using System;
using System.Collections.Generic;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This type is used to represent a call signature dependency for compile error collections.
	/// Since there can be multiple call signature dependencies each with the same dependency
	/// details but from different elements, we store all such nodes as part of the call
	/// dependency item so that we can find and remove all elements that created this type
	/// of call signature dependency.
	/// </summary>
	public struct SignatureDependencyItem
	{
		/// <summary>
		/// Copies of this struct share one set object, since only the reference is copied, so
		/// RemoveElement on one copy is seen by every copy. A default instance has a null set.
		/// </summary>
		private readonly SignatureDependency _dependency;
		private HashSet<DfirElement> _sourceElements;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dependency">Call signature dependency</param>
		/// <param name="dfirElement">Source element</param>
		public SignatureDependencyItem(SignatureDependency dependency, DfirElement dfirElement)
		{
			_dependency = dependency;
			// The set drops duplicates, so one node is listed once however often it is given.
			_sourceElements = new HashSet<DfirElement>(dfirElement.ToEnumerable());
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dependency">Call signature dependency</param>
		/// <param name="dfirElements">Source elements</param>
		public SignatureDependencyItem(SignatureDependency dependency, IEnumerable<DfirElement> dfirElements)
		{
			_dependency = dependency;
			// The elements are copied into a new set; later changes to the caller's sequence are
			// not seen. A null sequence makes the HashSet constructor throw.
			_sourceElements = new HashSet<DfirElement>(dfirElements);
		}

		/// <summary>
		/// The dependency of this struct
		/// </summary>
		public SignatureDependency Dependency
		{
			get { return _dependency; }
		}

		/// <summary>
		/// The node(s) that created the call signature depedency.  This might not be valid anymore.
		/// </summary>
		public IEnumerable<DfirElement> SourceElements
		{
			get { return _sourceElements; }
		}

		/// <summary>
		/// Removes an element from the list of source nodes for this SignatureDependencyItem, if it exists
		/// </summary>
		/// <param name="element">DFIR element to remove</param>
		public void RemoveElement(DfirElement element)
		{
			// Removing an element that is not present does nothing. On a default instance the set
			// is null and this call throws.
			_sourceElements.Remove(element);
		}

		/// <summary>
		/// Determines if this dependency item has equal dependency and source elements
		/// </summary>
		/// <param name="other">The other dependency item</param>
		/// <returns>Returns true if equal, false otherwise</returns>
		public bool Equals(SignatureDependencyItem other)
		{
			// Equal when the dependencies are equal and the source sets hold the same elements in
			// any order, so removing an element can change the result.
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
			// A null set, as in a default instance, equals only another null set.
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
			return obj is SignatureDependencyItem && Equals((SignatureDependencyItem)obj);
		}

		/// <summary>
		/// The Hash code for this object type
		/// </summary>
		/// <returns>Hash code computed based on fields</returns>
		public override int GetHashCode()
		{
			// The hash uses only the dependency, so RemoveElement never changes it and an item
			// keeps its hash code while its set shrinks.
			return this.Dependency.GetHashCode();
		}

		/// <summary>
		/// Determines if two signature dependency items are equal
		/// </summary>
		/// <param name="left">Left object</param>
		/// <param name="right">Right object</param>
		/// <returns>True if equal, false otherwise</returns>
		public static bool operator ==(SignatureDependencyItem left, SignatureDependencyItem right)
		{
			return left.Equals(right);
		}

		/// <summary>
		/// Determines if two signature dependency items are not equal
		/// </summary>
		/// <param name="left">Left object</param>
		/// <param name="right">Right object</param>
		/// <returns>True if not equal, false otherwise</returns>
		public static bool operator !=(SignatureDependencyItem left, SignatureDependencyItem right)
		{
			return !left.Equals(right);
		}
	}
}
