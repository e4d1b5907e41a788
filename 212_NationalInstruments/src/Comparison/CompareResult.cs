using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using System.Collections.Generic;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// CompareResult represents the result of a comparison between two ElementWrappers
    /// </summary>
    /// <remarks>
    /// Contains properties for holding the two elements in the comparison, as well as a collection
    /// of DifferenceDescriptions representing the differences between the elements
    /// Has one of three types: ADD, DELETE, MODIFY
    /// </remarks>
    public abstract class CompareResult : System.ICloneable
    {
        /// <summary>
        /// The differences between the source and target elements
        /// </summary>
        public abstract IEnumerable<DifferenceDescription> DifferenceDescriptions { get; }

        /// <summary>
        /// Splits a CompareResult based on the provided information.
        /// </summary>
        /// <param name="splitItems">The information to be used as a guide to split the compare results.</param>
        /// <returns>The split compare result.</returns>
        public abstract CompareResult Split(IDictionary<CompareResult, IList<DifferenceDescription>> splitItems);

        /// <summary>
        /// Implements clone function in ICloneable class
        /// </summary>
        public abstract object Clone();

        /// <summary>
        /// Gets the collection of child compare results.
        /// </summary>
        public abstract IEnumerable<CompareResult> ChildResults { get; }

        /// <summary>
        /// Number of differences in the compare result.
        /// This is not the same as the difference description count because the
        /// difference description may be restated in cases where the compare result
        /// needs to be deleted or added.
        /// </summary>
        public abstract int DifferenceCount { get; }

        /// <summary>
        /// This the number of the properties compared.
        /// </summary>
        public abstract int ComparePropertyCount { get; }

        /// <summary>
        /// Gets the original source (Left side) of the comparison
        /// </summary>
        /// <remarks>Has a private setter and can only be set within this class</remarks>
        public ElementWrapper Source { get; private set; }

        /// <summary>
        /// Gets the original target (Right side) of the comparison
        /// </summary>
        /// <remarks>Has a private setter and can only be set within this class</remarks>
        public ElementWrapper Target { get; private set; }

        /// <summary>
        /// Gets all difference descriptions for this compare result.
        /// This includes the difference descriptions for all the 
        /// child elements of the compare result in addition to the 
        /// difference description of the compare result itself.
        /// </summary>
        /// <returns>A collection of difference descriptions.</returns>
        public IEnumerable<DifferenceDescription> GetSelfAndDescendantsDifferences()
        {
            // Yields this result's own differences first, then those of its descendants in
            // breadth-first order. Enumeration is lazy, so changing the tree while iterating can
            // throw.
            foreach (var diff in DifferenceDescriptions)
            {
                yield return diff;
            }

            foreach (var compareResult in GetDescendants())
            {
                foreach (var diff in compareResult.DifferenceDescriptions)
                {
                    yield return diff;
                }
            }
        }

        /// <summary>
        /// Find all of the child objects of the CompareResult
        /// </summary>
        /// <returns>A collection of child compare result in a breadth first order (ancestors then children)</returns>
        public IEnumerable<CompareResult> GetDescendants()
        {
            // 20 is only the initial capacity; the queue grows as needed.
            var queue = new Queue<CompareResult>(20);

            // This result itself is not yielded, only its descendants.
            foreach (var childResult in ChildResults)
            {
                queue.Enqueue(childResult);
            }

            while (queue.Count > 0)
            {
                var result = queue.Dequeue();
                // Breadth-first: if A has children B and C, and B has child D, this yields B, C,
                // D.
                yield return result;

                foreach (var childResult in result.ChildResults)
                {
                    queue.Enqueue(childResult);
                }
            }
        }

        /// <summary>
        /// Constructor for the CompareResult sets the Source and Target ElementWrappers
        /// </summary>
        /// <param name="source">Source ElementWrapper</param>
        /// <param name="target">Target ElementWrapper</param>
        protected CompareResult(ElementWrapper source, ElementWrapper target)
        {
            // Set only here. A deletion passes a null target.
            Source = source;
            Target = target;
        }
    }
}
