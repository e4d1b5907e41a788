using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.ViewModel.ResultsSorter
{
    /// <summary>
    /// Default results sorting class.
    /// Note: A default result sorter doesn't have NICommunityOverridesAttribute so that subclass can have a higher priority.
    /// </summary>
    [Export(typeof(IResultsSorter))]
    public class BaseResultsSorter : IResultsSorter
    {
        /// <summary>
        /// The method to sort results from result content engine. The returned list should be root only containing root
        /// object view models.
        /// </summary>
        /// <param name="document">Active document.</param>
        /// <param name="unsortedResults">The result contents.</param>
        /// <param name="matchResult">Symbol to block diagram result set.</param>
        /// <param name="rootComponent">Content of root group.</param>
        /// <returns>A root group view model.</returns>
        public IList<OneSideGroupViewModel> SortResults(
            Document document, 
            IList<OneSideGroupViewModel> unsortedResults, 
            IMatchResultSet matchResult, 
            Element rootComponent)
        {
            IList<OneSideGroupViewModel> sortedResults = null;
            // Icon groups are returned in their incoming order, as a new list.
            if (rootComponent.GetType() == IconWrapper.IconGroupType)
            {
                return unsortedResults.ToList();
            }
            // 1. Sort the top level block diagram components.
            sortedResults = SortResults(
                    unsortedResults,
                    (OneSideGroupViewModel a) => a.LeftRepresentativeContentWrapper,
                    (OneSideGroupViewModel a) => a.RightRepresentativeContentWrapper,
                    matchResult);
            // The objects inside each group are sorted here. The other side's list is then rebuilt
            // in the same order, so left and right stay aligned entry by entry.
            foreach (OneSideGroupViewModel global in sortedResults)
            {
                //2. Sort the results in each pair of local groups. Order is corresponding to matching.
                IList<OneSideObjectViewModel> sortedResultChildren =
                        SortResults(global.ObjectResults,
                                    (OneSideObjectViewModel a) => (ContentWrapper)a.LeftElementWrapper,
                                    (OneSideObjectViewModel a) => (ContentWrapper)a.RightElementWrapper,
                                    matchResult);
                // Write sorting result back 
                global.ObjectResults.Clear();
                global.ObjectResults.AddRange(sortedResultChildren);
                // The other side's list is rebuilt from each sorted entry's
                // OtherSideObjectViewModel rather than sorted on its own, which keeps both sides
                // paired.
                global.OtherSideGroupViewModel.ObjectResults.Clear();
                global.OtherSideGroupViewModel.ObjectResults.AddRange(sortedResultChildren.Select((a) => a.OtherSideObjectViewModel));
            }
            return sortedResults;
        }

        /// <summary>
        /// Gets the weight of the results sorter.
        /// </summary>
        public double Weight
        {
            // This is a constant weight of 1.0 for every call.
            get { return 1.0; }
        }

        /// <summary>
        /// Delegate function to get left or right element wrapper.
        /// </summary>
        private delegate ContentWrapper GetElementWrapper<in T> (T result) where T : OneSideViewModel;
        
        /// <summary>
        /// Builds a tree from each result's owner chain and sorts siblings by position. It then
        /// emits the tree depth-first, with parents before children. Empty input gives an empty
        /// list.
        /// </summary>
        private static IList<T> SortResults<T>(
            IList<T> results, 
            GetElementWrapper<T> getLeftWrapper,
            GetElementWrapper<T> getRightWrapper,
            IMatchResultSet matchResult) where T : OneSideViewModel
        {
            // Map from content to OwnerSeperatedObject.
            Dictionary<object, OwnerSeperatedObject<T>> contentToResultMapping = new Dictionary<object, OwnerSeperatedObject<T>>();

            // Add results into tree.
            object rootOwner = new object();
            foreach (T result in results)
            {
                // The right wrapper is the key when present. The left one is used only when the
                // right one is null.
                ContentWrapper wrapperLeft = getRightWrapper(result);
                ContentWrapper wrapperRight = wrapperLeft ?? getLeftWrapper(result); // Find one that is not null.
                // A single result with neither wrapper aborts sorting, and the original order is
                // returned as a new list.
                if (wrapperRight == null)
                {
                    return results.ToList();
                }
                // The key may already exist because an earlier result's chain added it as a
                // parent, and then only its result is filled in. If two results share a key, the
                // later one replaces the earlier, which then drops out of the output.
                if (!contentToResultMapping.ContainsKey(wrapperRight))
                {
                    // It not in mapping, crete a record in the mapping.
                    // Set it's children to None because it may already be regarded as a parents and resident in the mapping.
                    contentToResultMapping[wrapperRight] = new OwnerSeperatedObject<T>()
                    {
                        Result = result,
                    };
                    // Add all parents and self recursively into the mapping.
                    // Try merged left wrapper parents first if it is left object view model.
                    if (wrapperLeft == null)
                    {
                        // Left-only entries may switch to the matched counterpart of their owner.
                        // That places them under the same parent nodes as the right-side results.
                        AddAllParentsIntoMapping(wrapperRight, (ContentWrapper)wrapperRight.Owner, rootOwner, contentToResultMapping, matchResult, true);
                    }
                    else
                    {
                        AddAllParentsIntoMapping(wrapperRight, (ContentWrapper)wrapperRight.Owner, rootOwner, contentToResultMapping, matchResult, false);
                    }
                }
                else
                {
                    // Otherwise set or add the result of current object.
                    contentToResultMapping[wrapperRight].Result = result;
                }
            }

            // Sort every child list.
            foreach (var childTree in contentToResultMapping.Values)
            {
                if (childTree.Children.Count > 0)
                {
                    // Siblings are ordered by X, then by Y when X is equal. For example, (10,50)
                    // comes before (20,0), and (10,5) before (10,50). List.Sort is not stable, so
                    // entries with equal bounds have no fixed order.
                    childTree.Children.Sort((a, b) => a.Bounds.X != b.Bounds.X ? a.Bounds.X.CompareTo(b.Bounds.X) : a.Bounds.Y.CompareTo(b.Bounds.Y));
                }
            }

            // Write sorted result back.
            var output = new List<T>();
            OwnerSeperatedObject<T> result2;
            // rootOwner has no node when no chain reached the top, and the output then stays
            // empty.
            contentToResultMapping.TryGetValue(rootOwner, out result2);
            if (result2 != null)
            {
                AddResultRecursively(result2, output, contentToResultMapping);
            }

            return output;
        }

        /// <summary>
        /// Recursively adds the result into results following order collected.
        /// </summary>
        /// <typeparam name="T">Type of OneSideViewModel</typeparam>
        /// <param name="currentObject">Tree node as the current parent.</param>
        /// <param name="results">Sorted result(output).</param>
        /// <param name="contentToResultMapping">Tree nodes collection.</param>
        private static void AddResultRecursively<T>(OwnerSeperatedObject<T> currentObject, IList<T> results, Dictionary<object, OwnerSeperatedObject<T>> contentToResultMapping) where T : OneSideViewModel
        {
            // Preorder walk: each node's result is added before its subtree. Every child was
            // registered as a key when it was linked, so the dictionary lookup does not miss.
            if (currentObject != null)
            {
                foreach (var child in currentObject.Children)
                {
                    OwnerSeperatedObject<T> tree = contentToResultMapping[child];
                    // If it doesn't have a record in the mapping, then none of its children have.
                    if (tree != null)
                    {
                        // Nodes created only as parents carry no result and contribute just their
                        // descendants.
                        if (tree.Result != null)
                        {
                            results.Add(tree.Result);
                        }
                        AddResultRecursively(tree, results, contentToResultMapping);
                    }
                }
            }
        }

        /// <summary>
        /// A class to bundle a result and its children.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        private class OwnerSeperatedObject<T> where T : OneSideViewModel
        {
            internal T Result { get; set; }
            internal List<ContentWrapper> Children
            {
                get { return _children; }
            }
            private List<ContentWrapper> _children = new List<ContentWrapper>();
        }

        /// <summary>
        /// Adds all parents into mapping. It will recursively go up through all parents until reach a level that already existed.
        /// </summary>
        /// <typeparam name="T">Type of OneSideViewModel</typeparam>
        /// <param name="contentWrapper">The current content.</param>
        /// <param name="owner">The parent of current content.</param>
        /// <param name="rootOwner">The top level node. Due to hierarchy isn't complete. It should be regarded as the top parent.</param>
        /// <param name="tree">A tree (mapping) from content to its parent and children. Root parent will be found by reaching the end of parents.</param>
        /// <param name="matchResult">Match result.</param>
        /// <param name="trySwitchSide">True if we should check if owner has a matched item. i.e. get the value of an outdated record.</param>
        private static void AddAllParentsIntoMapping<T>(ContentWrapper contentWrapper, ContentWrapper owner, object rootOwner, IDictionary<object, OwnerSeperatedObject<T>> tree, IMatchResultSet matchResult, bool trySwitchSide) where T : OneSideViewModel
        {
            // Climbs from the element, creating a node for each new owner and linking the child
            // into it. It stops at the first owner already in the tree, because that owner's
            // ancestors are already linked.
            while (owner != null)
            {
                // Try switch to matched element if requested.
                // Try to get merged wrapper. This method will return null when there is no matched node found (typically new nodes).
                // isOutdated == true indicates owner is left wrapper and current owner node already exists in the tree.
                if (trySwitchSide)
                {
                    // FindMatchedItem yields null for owners with no match, such as new nodes, and
                    // the original owner is then used.
                    ContentWrapper mergedOwner = matchResult.FindMatchedItem(owner) as ContentWrapper;
                    if (mergedOwner != null)
                    {
                        // The recursive call passes false, so the side switches at most once per
                        // chain.
                        AddAllParentsIntoMapping(contentWrapper, mergedOwner, rootOwner, tree, matchResult, false);
                        // Leaving with owner non-null skips the root attachment below, because the
                        // recursive call already linked the top.
                        break;
                    }
                }

                // Check if the node is newly created.
                bool isNewParent = false;

                // Create a record for owner if the owner isn't known.
                if (!tree.ContainsKey((object)owner))
                {
                    tree[owner] = new OwnerSeperatedObject<T>();
                    isNewParent = true;  // we know that it is the first time it's added to the tree
                }

                // Set current node as current owner's child.
                tree[owner].Children.Add(contentWrapper);

                // If this is a new node, move on. Otherwise, be done as all parent nodes already exist.
                if (!isNewParent)
                {
                    // Owner is non-null here as well, so the root attachment below is skipped.
                    break;
                }

                // Move up.
                contentWrapper = owner;
                owner = (ContentWrapper)owner.Owner;
            }

            // If reached the end, set root as one of the parents.
            // This means that there is no parent anywhere in the hierarchy.
            if (owner == null)
            {
                // Create a record for owner if the owner isn't known.
                if (!tree.ContainsKey((object)rootOwner))
                {
                    // The shared root node is created by the first chain that reaches the top.
                    tree[rootOwner] = new OwnerSeperatedObject<T>();
                }

                // Set current node as current owner's child.
                tree[rootOwner].Children.Add(contentWrapper);
            }
        }
    }
}
