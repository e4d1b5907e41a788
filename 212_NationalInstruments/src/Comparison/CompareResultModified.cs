using System;
using System.Collections.Generic;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// CompareResult that represents a modification
    /// </summary>
    public class CompareResultModified : CompareResult
    {
        /// <summary>
        /// Keeps insertion order. Clone copies references to the same description objects, and
        /// Split partitions them between the original and the clone.
        /// </summary>
        private readonly IList<DifferenceDescription> _differenceDescriptions;

        /// <summary>
        /// Created on the first AddChild. Null means there are no children, and ChildResults then
        /// yields nothing.
        /// </summary>
        private IList<CompareResult> _childCompareResults;

        /// <summary>
        /// List of DifferenceDescriptions
        /// </summary>
        public override IEnumerable<DifferenceDescription> DifferenceDescriptions
        {
            get { return _differenceDescriptions; }
        }

        /// <summary>
        /// Collection of child compare results
        /// </summary>
        public override IEnumerable<CompareResult> ChildResults
        {
            get
            {
                if (_childCompareResults != null)
                    foreach (var item in _childCompareResults)
                        yield return item;
            }
        }

        /// <summary>
        /// The number of changes that this compare result represents.
        /// </summary>
        public override int DifferenceCount
        {
            get
            {
                // Recursive over the whole subtree. Two own descriptions, one child with 3, and
                // that child's child with 1 gives 2 + (3 + 1) = 6.
                var childDifferenceCount = ChildResults.Sum(childResult => childResult.DifferenceCount);
                return _differenceDescriptions.Count + childDifferenceCount;
            }
        }

        /// <summary>
        /// This the number of the properties compared.
        /// </summary>
        public override int ComparePropertyCount
        {
            get
            {
                var childPropertyCount = ChildResults.Sum(childResult => childResult.ComparePropertyCount);
                // Counts properties on both sides plus all descendants, so Target must not be
                // null. Source with 4, target with 5 and children totalling 3 gives 12.
                return Source.Element.GetAllProperties().Count() + Target.Element.GetAllProperties().Count() + childPropertyCount;
            }
        }

        /// <summary>
        /// Constructor for CompareResultModified sets a source and target
        /// It also initializes the list of DifferenceDescriptions
        /// </summary>
        /// <param name="source">Source ElementWrapper</param>
        /// <param name="target">Target ElementWrapper</param>
        public CompareResultModified(ElementWrapper source, ElementWrapper target)
            : base(source, target)
        {
            _differenceDescriptions = new List<DifferenceDescription>();
        }

        /// <summary>
        /// Adds a DifferenceDescription to the list of DifferenceDescriptions in this CompareResultModified
        /// </summary>
        /// <param name="differenceDescription">DifferenceDescription to add</param>
        public void Add(DifferenceDescription differenceDescription)
        {
            // No duplicate check; adding the same description twice makes DifferenceCount count it
            // twice.
            _differenceDescriptions.Add(differenceDescription);
        }

        /// <summary>
        /// Removes a DifferenceDescription from the list of DifferenceDescriptions
        /// </summary>
        /// <param name="differenceDescription">DifferenceDescription to remove</param>
        public void Remove(DifferenceDescription differenceDescription)
        {
            // Removes only the first occurrence. It throws instead of returning false so that a
            // mismatched owner is noticed.
            if (!_differenceDescriptions.Remove(differenceDescription))
                throw new InvalidOperationException("Cannot remove because the difference description isn't owned by this instance.");
        }

        /// <summary>
        /// Adds a child compare result to this compare result.
        /// </summary>
        /// <param name="childCompareResult">The child compare result object to add</param>
        public void AddChild(CompareResult childCompareResult)
        {
            if (_childCompareResults == null)
            {
                _childCompareResults = new List<CompareResult>();
            }

            _childCompareResults.Add(childCompareResult);
        }

        /// <summary>
        /// Removes a child compare result from this compare result.
        /// </summary>
        /// <param name="childCompareResult">The child compare result to remove</param>
        public void RemoveChild(CompareResult childCompareResult)
        {
            // Throws both when no child was ever added and when the item is not a direct child of
            // this result.
            if (_childCompareResults == null || !_childCompareResults.Remove(childCompareResult))
            {
                throw new InvalidOperationException("Cannot remove because no child results or the item isn't a child.");
            }
        }

        /// <summary>
        /// Gets or creates a compare result for the specified source and target objects.
        /// </summary>
        /// <param name="source">The source element wrapper</param>
        /// <param name="target">The target element wrapper</param>
        /// <param name="compareResults">The collection of compare results in which to find or create
        /// the compare result.</param>
        /// <param name="isLeaf">A unary predicate that determines if a given element is a leaf.
        /// Moniker compare results are only created up to leaf elements, all other compare results
        /// are created regardless.</param>
        /// <returns>A new compare result that was added to ChildCompareResults or
        /// an existing compare result found in ChildCompareResults.</returns>
        public static CompareResultModified GetOrCreateCompareResult(
            ElementWrapper source, ElementWrapper target,
            ICollection<CompareResult> compareResults,
            Func<ContentWrapper, bool> isLeaf)
        {
            // Searches the whole tree for this exact pair first, so the same pair never gets two
            // results.
            CompareResultModified compareResult = FindModifiedCompareResult(source, target, compareResults);
            if (compareResult != null) { return compareResult; }
            
            // Owner pairs are ordered from the outermost owner down to the immediate owner.
            IEnumerable<Tuple<ElementWrapper, ElementWrapper>> parentsList = GetOwnerHierarchies(source, target);

            return CreateCompareResultHierarchy(source, target, parentsList, compareResults, isLeaf);
        }

        /// <summary>
        /// Gets whether only position or owner change is being compared by the specified compare result object.
        /// This function desends the full hierarchy and returns true when all differences come from
        /// an element wrapper's position or owner property.
        /// </summary>
        /// <param name="compareResult">The compare result object.</param>
        /// <returns>
        /// A value indicating whether the specified compare result only contains
        /// a position or owner change of any child content or definition.
        /// </returns>
#pragma warning disable 618
        public static bool OnlyContainsPositionOrOwnerChange(CompareResult compareResult)
#pragma warning restore 618
        {
            // Any result that is not a modification returns false, so an addition or a deletion
            // never counts as a position-only change.
            CompareResultModified compareResultModified = compareResult as CompareResultModified;

            if (compareResultModified == null) { return false; }

            // One description with any other symbol disqualifies the result. A result with no
            // descriptions and no children returns true.
            if (compareResultModified.DifferenceDescriptions.Any(x => x.Symbol != ContentWrapper.PositionPropertySymbol &&
                x.Symbol != ElementWrapper.OwnerPropertySymbol)) { return false; }

            foreach (CompareResult childResult in compareResult.ChildResults)
            {
                // Recurses through the whole subtree and stops at the first child that fails.
                if (!OnlyContainsPositionOrOwnerChange(childResult)) { return false; }
            }

            return true;
        }

        /// <summary>
        /// Gets a shallow clone of this result that contains the sames children and differences.
        /// This is done to allow us to slice/split the items.
        /// </summary>
        /// <returns>Clone of this object.</returns>
        public override object Clone()
        {
            // Descriptions are shared while children are cloned recursively, so Split can replace
            // the clone's child list without touching this one.
            var clone = new CompareResultModified(Source, Target);
            foreach (var diffDescription in DifferenceDescriptions)
            {
                clone.Add(diffDescription);
            }

            foreach (var childResult in ChildResults)
            {
                clone.AddChild(childResult.Clone() as CompareResult);
            }

            return clone;
        }

        /// <summary>
        /// Splits a CompareResult based on the provided information.
        /// </summary>
        /// <param name="splitItems">The information to be used as a guide to split the compare results.</param>
        /// <returns>The split compare result.</returns>
        public override CompareResult Split(IDictionary<CompareResult, IList<DifferenceDescription>> splitItems)
        {
            IList<DifferenceDescription> toRemoveItems;
            // The clone has to be taken before this instance's descriptions are changed below.
            var newItem = Clone() as CompareResultModified;

            // Split also changes this instance. For own {a, b, c} with {b} listed, this keeps {a,
            // c} and the clone keeps {b}. The second RemoveWhere depends on the first having
            // already run.
            if (splitItems.TryGetValue(this, out toRemoveItems))
            {
                // remove the specified items on compare result that run on the canvas.
                _differenceDescriptions.RemoveWhere(item => toRemoveItems.Contains(item));
                // remove all child items from the split item which are not in its diffs.
                newItem._differenceDescriptions.RemoveWhere(item => _differenceDescriptions.Contains(item));
            }
            else
            {
                // When this result is not listed, the clone gets none of its own descriptions and
                // this instance keeps all of them.
                DifferenceDescriptions.ForEach(item => newItem.Remove(item));
            }

            // slice this item and all children.
            if (newItem._childCompareResults != null)
            {
                // The clone's copied children are discarded and replaced with splits of this
                // instance's children, so every level is partitioned the same way.
                newItem._childCompareResults.Clear();
                foreach (var childResult in ChildResults)
                {
                    newItem._childCompareResults.Add(childResult.Split(splitItems));
                }
            }

            return newItem;
        }

        #region Private Helper Methods
        /// <summary>
        /// Depth-first search by wrapper reference that checks each result before its children.
        /// Either side being null means no match.
        /// </summary>
        private static CompareResultModified FindModifiedCompareResult(ElementWrapper source, ElementWrapper target,
            IEnumerable<CompareResult> compareResults)
        {
            // null isn't valid
            if (source == null || target == null)
                return null;

            // loop through the children and check for one that matches at the current level
            foreach (var compareResult in compareResults)
            {
                if (compareResult.Source == source && compareResult.Target == target)
                {
                    // A matching pair that is not a modification ends the search with null.
                    return compareResult as CompareResultModified;
                }

                // recursively search children to see if this result exists
                var childMatch = FindModifiedCompareResult(source, target, compareResult.ChildResults);
                if (childMatch != null)
                {
                    return childMatch;
                }
            }

            // didn't find it anywhere
            return null;
        }
        
        /// <summary>
        /// Walks both owner chains outward together and stops when either runs out, so owners are
        /// paired by distance from the element. With 3 source owners and 2 target owners, the
        /// outermost source owner is dropped.
        /// </summary>
        private static IEnumerable<Tuple<ElementWrapper, ElementWrapper>> GetOwnerHierarchies(ElementWrapper source, ElementWrapper target)
        {
            var parentsList = new List<Tuple<ElementWrapper, ElementWrapper>>();

            // The element itself is excluded; the list starts at its owners.
            source = source.LogicalOwner;
            target = target.LogicalOwner;

            // create stack of objects for children
            while (source != null && target != null)
            {
                parentsList.Add(new Tuple<ElementWrapper, ElementWrapper>(source, target));
                source = source.LogicalOwner;
                target = target.LogicalOwner;
            }

            // reverse the stack order.
            parentsList.Reverse();

            return parentsList;
        }

        private static CompareResultModified CreateCompareResultHierarchy(ElementWrapper source, ElementWrapper target,
            IEnumerable<Tuple<ElementWrapper, ElementWrapper>> parentsList, ICollection<CompareResult> compareResults, Func<ContentWrapper, bool> isLeaf)
        {
            // The same enumerator continues in the second loop. Owner pairs before the first leaf
            // pair are skipped, and those after it become nested results.
            var ownerCollection = parentsList.GetEnumerator();
            Tuple<ElementWrapper, ElementWrapper> tmpParent = null;
            // find the first owner pair that is a leaf.
            while (ownerCollection.MoveNext())
            {
                // Without a predicate the outermost pair is used. Both sides must pass, and an
                // owner that is not a ContentWrapper reaches the predicate as null.
                if (isLeaf == null || (isLeaf(ownerCollection.Current.Item1 as ContentWrapper) && isLeaf(ownerCollection.Current.Item2 as ContentWrapper)))
                {
                    tmpParent = ownerCollection.Current;
                    break;
                }
            }

            // No owner pair qualified, or there were no owners, so the result goes to the top
            // level.
            if (tmpParent == null)
            {
                var compareResult = new CompareResultModified(source, target);
                compareResults.Add(compareResult);
                return compareResult;
            }
            // An existing result for this owner pair is reused; otherwise a new parent is created.
            var currentParent = FindModifiedCompareResult(tmpParent.Item1, tmpParent.Item2, compareResults);
            if (currentParent == null)
            {
                currentParent = new CompareResultModified(tmpParent.Item1, tmpParent.Item2);
                compareResults.Add(currentParent);
            }
            //find or add owners.
            while(ownerCollection.MoveNext())
            {
                // Searches only beneath the current parent, so the same owner pair can exist under
                // different parents.
                var newParent = FindModifiedCompareResult(ownerCollection.Current.Item1, ownerCollection.Current.Item2, currentParent.ChildResults);
                if (newParent == null)
                {
                    newParent = new CompareResultModified(ownerCollection.Current.Item1, ownerCollection.Current.Item2);
                    currentParent.AddChild(newParent);
                }
                currentParent = newParent;
            }

            // Always new; GetOrCreateCompareResult has already confirmed that this pair does not
            // exist.
            var compareResultSignal = new CompareResultModified(source, target);
            currentParent.AddChild(compareResultSignal);
            return compareResultSignal;
        }

        #endregion
    }
}
