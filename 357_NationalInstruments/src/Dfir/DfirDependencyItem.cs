using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Defines a class that keeps track of the dependency for a given element.
    /// This includes the <see cref="DfirDependency"/> and all of the elements that the
    /// dependency is shared by
    /// </summary>
    public struct DfirDependencyItem
    {
        /// <summary>
        /// The struct holds a reference to this set, so copies of one item share the same set and
        /// RemoveElement on any copy affects all of them.
        /// </summary>
        private readonly HashSet<DfirElement> _sourceElements;
        private readonly DfirDependency _dependency;

        /// <summary>
        /// Constructor for the <see cref="DfirDependencyItem"/> given a single element to register the dependency with.
        /// </summary>
        /// <param name="dependency">Dependency to be shared by one or more elements.</param>
        /// <param name="dfirElement">Element sharing the dependency</param>
        public DfirDependencyItem(DfirDependency dependency, DfirElement dfirElement)
        {
            _dependency = dependency;
            // Duplicate elements collapse, since this is a set.
            _sourceElements = new HashSet<DfirElement>(dfirElement.ToEnumerable());
        }

        /// <summary>
        /// Constructor for the <see cref="DfirDependencyItem"/> given an enumerable of elements to register the dependency with.
        /// </summary>
        /// <param name="dependency">Dependency to be shared by one or more elements.</param>
        /// <param name="dfirElements">elements sharing the dependency</param>
        public DfirDependencyItem(DfirDependency dependency, IEnumerable<DfirElement> dfirElements)
        {
            _dependency = dependency;
            // Duplicates in the input collapse; a null enumerable makes the HashSet constructor
            // throw.
            _sourceElements = new HashSet<DfirElement>(dfirElements);
        }

        /// <summary>
        /// Gets the <see cref="DfirDependency"/> for <see cref="DfirDependencyItem"/>.
        /// </summary>
        public DfirDependency Dependency => _dependency;

        /// <summary>
        /// Gets the enumerable of elements in <see cref="DfirDependencyItem"/> that use <see cref="DfirDependency"/>.
        /// </summary>
        public IEnumerable<DfirElement> SourceElements => _sourceElements;

        /// <summary>
        /// Removes a given element from the <see cref="DfirDependencyItem"/> collection.
        /// </summary>
        /// <param name="element">Element to remove from dependency.</param>
        public void RemoveElement(DfirElement element)
        {
            _sourceElements.Remove(element);
        }

        /// <summary>
        /// Overrides equals to compare the attributes of a <see cref="DfirDependencyItem"/>.
        /// </summary>
        /// <param name="other">The other dependency item to compare to this instance.</param>
        public bool Equals(DfirDependencyItem other)
        {
            // Dependencies compare with the == operator, so this is reference equality unless
            // DfirDependency overloads it; element sets compare order-insensitively.
            return Dependency == other.Dependency && SourceElementsEqual(other.SourceElements);
        }

        private bool SourceElementsEqual(IEnumerable<DfirElement> otherSourceElements)
        {
            // The set is only null for a default-constructed item, and two such items are equal to
            // each other.
            if (SourceElements == null || otherSourceElements == null)
            {
                return SourceElements == null && otherSourceElements == null;
            }

            return _sourceElements.SetEquals(otherSourceElements);
        }

        /// <summary>
        /// Overrides equals to compare a <see cref="DfirDependencyItem"/> to a given object.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns>True of the objects are equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            return obj is DfirDependencyItem di && Equals(di);
        }

        /// <summary>
        ///  Override object hash code method.
        /// </summary>
        /// <returns>Object hash code.</returns>
        public override int GetHashCode()
        {
            // Only the dependency is hashed, so items that differ only in their element sets
            // collide; this is consistent with Equals. A default item has a null dependency and
            // throws here.
            return Dependency.GetHashCode();
        }

        /// <summary>
        /// Equals operator overload.
        /// </summary>
        public static bool operator ==(DfirDependencyItem left, DfirDependencyItem right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Does not equals operator overload.
        /// </summary>
        public static bool operator !=(DfirDependencyItem left, DfirDependencyItem right)
        {
            return !left.Equals(right);
        }
    }
}
