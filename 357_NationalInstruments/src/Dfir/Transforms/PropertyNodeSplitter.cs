using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Adapter class between <see cref="IPropertyNodeDecomposition"/> objects and
    /// <see cref="PropertyNodeDecompositionHelper"/>.
    /// </summary>
    /// <remarks>
    /// Driven by a prioritized list of decomposers, this class supports decomposing a property node and
    /// mapping the individual property nodes to matching decomposers.
    /// </remarks>
    internal sealed class PropertyNodeSplitter
    {
        private readonly IReadOnlyList<IPropertyNodeDecomposition> _decomposers;

        private readonly Dictionary<PropertyPath, DecomposerMatchResult> _propertyPathToDecomposerMap =
            new Dictionary<PropertyPath, DecomposerMatchResult>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyNodeSplitter" /> class.
        /// </summary>
        /// <param name="decomposers">The decomposer classes to use during property node splitting.</param>
        public PropertyNodeSplitter(IReadOnlyList<IPropertyNodeDecomposition> decomposers)
        {
            _decomposers = decomposers;
        }

        /// <summary>
        /// Split a property node into multiple property nodes and pair each of the resulting nodes with the
        /// matching decomposer.
        /// </summary>
        /// <param name="originalPropertyNode">The original property node.</param>
        /// <returns>An enumerable collection containing each split property node and its decomposer.</returns>
        public IEnumerable<PropertyNodeDecomposerPair> SplitPropertyNodeAndMapToDecomposers(PropertyNode originalPropertyNode)
        {
            // The cache must hold every incoming path before splitting, because each split step
            // below looks items up by path and would throw on a missing key.
            PopulatePropertyPathToDecomposerMap(originalPropertyNode);
            var nodeDecomposerPairs = new List<PropertyNodeDecomposerPair>();

            foreach (var propertyNode in SplitPropertyNode(originalPropertyNode))
            {
                // Each node must have one decomposer for all its items and no item left needing a
                // dotted split.
                VerifySplitPropertyNodePostConditions(propertyNode);
                nodeDecomposerPairs.Add(CreateFinalMatchResult(propertyNode));
            }

            return nodeDecomposerPairs;
        }

        /// <summary>
        /// Caches matching decomposers for the given property node.
        /// </summary>
        /// <param name="propertyNode">The node to cache matching decomposers for.</param>
        /// <remarks>
        /// Matching decomposers are not always the decomposer that will ultimately be used.
        /// In addition to matching, further steps in the process of decomposition will need to know the amount of the
        /// path that was handled by the decomposition. As new PropertyNode objects are created, we need to both
        /// look up matching decomposers and maintain a record of the decomposition, thus the cache.
        /// </remarks>
        private void PopulatePropertyPathToDecomposerMap(PropertyNode propertyNode)
        {
            foreach (var item in propertyNode.PropertyItems)
            {
                var path = item.Property.Path;

                // Paths already seen keep their first match result; a path produced by splitting
                // is matched only once even if it recurs.
                if (!_propertyPathToDecomposerMap.ContainsKey(path))
                {
                    var decomposerMatchResult = MatchToDecomposer(propertyNode.InstanceDataType, path);
                    _propertyPathToDecomposerMap.Add(path, decomposerMatchResult);
                }
            }
        }

        /// <summary>
        /// Matches a property node path with a decomposer.
        /// </summary>
        /// <param name="instanceDataType">Type of the instance.</param>
        /// <param name="path">The path to the property we're operating on.</param>
        /// <returns>The selected decomposer and the length of the path that the decomposer understands.</returns>
        /// <remarks>
        /// If more than one decomposer is able to decompose this node, then we're in trouble.
        /// It suggests that two decomposers could both handle the same node, which shouldn't actually happen.
        ///
        /// If a decomposer can partially decompose the node, then the path length of interestLength equals
        /// the length of the decomposable part of the path. If all path items are handled, then interestLength
        /// equals path.Count.
        /// </remarks>
        private DecomposerMatchResult MatchToDecomposer(ValriTor instanceDataType, PropertyPath path)
        {
            // Zero from a decomposer means it cannot handle the path at all, so zero doubles as
            // "not yet claimed".
            int claimedInterestLength = 0;
            IPropertyNodeDecomposition selectedDecomposer = null;

            foreach (var decomposer in _decomposers)
            {
                var interestLength = decomposer.GetLengthOfPropertyItemPathThatCanBeDecomposed(instanceDataType, path);

                if (interestLength != 0)
                {
                    // Only one decomposer may claim a path; if two do, the later one in the list
                    // wins after the assert.
                    Log.Assert(3295759715, claimedInterestLength == 0, "Verifying no more than one decomposer can decompose the given path.");
                    claimedInterestLength = interestLength;
                    selectedDecomposer = decomposer;
                }
            }

            // With no claiming decomposer the result holds a null decomposer and a split length of
            // 0, and later strategy lookups would dereference that null.
            Log.AssertIsNotNull(1057287957, selectedDecomposer, "Verifying at least one decomposer can decompose the given path.");

            // A decomposer that covers the whole path needs no dotted split, so full coverage is
            // stored as 0; for a path A.X.Y with interest 1 the value stays 1 and the node is
            // later split at that length.
            int pathSplitLength = (claimedInterestLength == path.Count) ? 0 : claimedInterestLength;

            return new DecomposerMatchResult(selectedDecomposer, pathSplitLength);
        }

        /// <summary>
        /// Decompose a property node into a collection of property nodes, taking care to put one decomposable
        /// path scenario per node.
        /// </summary>
        /// <param name="propertyNode">The source of property items to parse.</param>
        /// <returns>A collection of decomposed property items.</returns>
        /// <remarks>
        /// A given path scenario may be, at most:
        /// <para>1. a chunk of items handled by a single decomposer</para>
        /// <para>2. a dotted property path that requires splitting</para>
        /// <para>Only nodes that adhere to this null set will be yielded.</para>
        /// </remarks>
        private IEnumerable<PropertyNode> SplitPropertyNode(PropertyNode propertyNode)
        {
            var outputNodes = new List<PropertyNode>();

            // property items are grouped by the decomposer that best matches the path
            foreach (var groupedDecomposablePropertyNodes in SplitPropertyItemsByDecomposer(propertyNode))
            {
                // each of those grouped nodes is then split into chunks based on the strategy for the decomposer

                // Example:
                // if the original node is Read A + Write B, then the grouped nodes would be
                // (Read A), (Write B)
                // At the next employed strategy, there would be no effective change to the items in the node.
                // Finally, the next step in the overall decomposition process would be "rewire", meaning that
                // the new read node will needs its own reads and that the new write node will need its own writes.

                foreach (var nodeSplitByStrategy in SplitPropertyItemsByStrategy(groupedDecomposablePropertyNodes))
                {
                    // each of those nodes is further split up if there is a chunk of path items which
                    // represents a split dotted property

                    // Example:
                    // if the original node was Read A.X.Y + Write B.I.J, then node 1 will have a dotted
                    // path A.X.Y and node 2 will have a dotted path B.I.J. They will not be further split down
                    // into A.X, A.Y, B.I, B.J -- that's what you get if you use Chunk instead of ChunkDottedPropPaths.
                    foreach (var chunk in SplitPropertyItemsToIsolateDottedPropertyAccesses(nodeSplitByStrategy))
                    {
                        // each of those nodes may contain a dotted property path that needs to be
                        // split into several nodes if the decomposer is partial
                        // Example:
                        // if the original node is
                        // Read A.X.Y + Write B.I.J
                        // then you would get
                        // Read A + Read A.X + Write B + Write B.I
                        // ...presumably you would rely on someone else to remove the duplicate A and B nodes.

                        foreach (var finalNodeResult in SplitAnyDottedProperties(chunk))
                        {
                            outputNodes.Add(finalNodeResult);
                            // Split nodes can carry shorter paths that were never matched, so they
                            // are added to the cache before the post-condition checks and pairing
                            // read them.
                            PopulatePropertyPathToDecomposerMap(finalNodeResult);
                        }
                    }
                }
            }

            return outputNodes;
        }

        private ICollection<PropertyNode> SplitPropertyItemsByDecomposer(PropertyNode propertyNode)
        {
            return PropertyNodeDecompositionHelper.SplitPropertyNode(propertyNode, NeedsDifferentDecomposer);
        }

        private bool NeedsDifferentDecomposer(PropertyItemTerminalWrapper first, PropertyItemTerminalWrapper second)
        {
            return GetDecomposerForPropertyItem(first) != GetDecomposerForPropertyItem(second);
        }

        private IEnumerable<PropertyNode> SplitAnyDottedProperties(PropertyNode propertyNode)
        {
            // A non-zero split length means the chunk holds one dotted item that a partial
            // decomposer only understands up to that length.
            int pathLength = GetFirstItemMatchResult(propertyNode).PathSplitLength;
            return pathLength != 0
                ? PropertyNodeDecompositionHelper.SplitSingleItemDottedPropertyNode(propertyNode, pathLength)
                : propertyNode.ToEnumerable();
        }

        private DecomposerMatchResult GetFirstItemMatchResult(PropertyNode propertyNode)
        {
            return _propertyPathToDecomposerMap[propertyNode.PropertyItems.First().Property.Path];
        }

        private IEnumerable<PropertyNode> SplitPropertyItemsByStrategy(PropertyNode propertyNode)
        {
            // The strategy is read from the first item only; this is valid because the earlier
            // grouping gave every item in the node the same decomposer.
            switch (GetFirstItemDecomposerStrategy(propertyNode))
            {
                case PropertyNodeDecompositionStrategy.AllAtOnce:
                    return propertyNode.ToEnumerable();
                case PropertyNodeDecompositionStrategy.OneAtTheTime:
                    return SplitPropertyNodeAndVerifyReadsAndWritesAreSeparated(
                        propertyNode, (first, second) => true);
                case PropertyNodeDecompositionStrategy.ReadsOrWrites:
                    return SplitPropertyNodeAndVerifyReadsAndWritesAreSeparated(
                        propertyNode, (first, second) => first.Terminal.Direction != second.Terminal.Direction);
                case PropertyNodeDecompositionStrategy.ReadsOrIndividualWrites:
                    return SplitPropertyNodeAndVerifyReadsAndWritesAreSeparated(
                        propertyNode,
                        (first, second) =>
                        first.Terminal.Direction != Direction.Output
                        || second.Terminal.Direction != Direction.Output);
                default:
                    // An unknown strategy value has no splitting rule, so it is rejected.
                    throw new InvalidOperationException();
            }
        }

        private static IEnumerable<PropertyNode> SplitPropertyNodeAndVerifyReadsAndWritesAreSeparated(
            PropertyNode originalNode,
            PropertyNodeDecompositionHelper.ShouldStartNewChunk shouldStartNewChunk)
        {
            var result = PropertyNodeDecompositionHelper.SplitPropertyNode(originalNode, shouldStartNewChunk);

            foreach (var node in result)
            {
                // Every strategy that splits must leave each node purely read or purely write.
                Log.Assert(
                    3483259116,
                    node.Action != NIFieldAccessPolicies.ReadWrite,
                    "Decompose created a property node with read and write terminals.");
            }

            return result;
        }

        private PropertyNodeDecompositionStrategy GetFirstItemDecomposerStrategy(PropertyNode propertyNode)
        {
            return _propertyPathToDecomposerMap[propertyNode.PropertyItems.First().Property.Path].Decomposer.Strategy;
        }

        private ICollection<PropertyNode> SplitPropertyItemsToIsolateDottedPropertyAccesses(PropertyNode propertyNode)
        {
            return PropertyNodeDecompositionHelper.SplitPropertyNode(propertyNode, EitherItemRequiresSplitting);
        }

        /// <summary>
        /// An item that needs a dotted split is forced into a chunk of its own, both before and
        /// after it.
        /// </summary>
        private bool EitherItemRequiresSplitting(PropertyItemTerminalWrapper first, PropertyItemTerminalWrapper second)
        {
            return ItemRequiresSplitting(first) || ItemRequiresSplitting(second);
        }

        private bool ItemRequiresSplitting(PropertyItemTerminalWrapper item)
        {
            // A non-zero split length marks a dotted path that the decomposer handles only in
            // part.
            return _propertyPathToDecomposerMap[item.Property.Path].PathSplitLength != 0;
        }

        private void VerifySplitPropertyNodePostConditions(PropertyNode propertyNode)
        {
            var expectedDecomposer = GetFirstItemMatchResult(propertyNode).Decomposer;
            var allHaveSameDecomposer = propertyNode.PropertyItems
                .Select(x => GetDecomposerForPropertyItem(x)).All(
                    decomposer => decomposer == expectedDecomposer);

            Log.Assert(
                2749667030,
                allHaveSameDecomposer,
                "After node splitting, all decomposers on a property node must use the same decomposer.");

            var requiresSplitting = propertyNode.PropertyItems.Any(item => ItemRequiresSplitting(item));

            Log.Assert(3639269391, !requiresSplitting, "After item splitting, no items should require splitting.");
        }

        private IPropertyNodeDecomposition GetDecomposerForPropertyItem(PropertyItemTerminalWrapper item)
        {
            return _propertyPathToDecomposerMap[item.Property.Path].Decomposer;
        }

        private PropertyNodeDecomposerPair CreateFinalMatchResult(PropertyNode propertyNode)
        {
            // Every item shares the first item's decomposer, as the post-condition checks, so the
            // first one stands for the node.
            var firstItemMatchResult = GetFirstItemMatchResult(propertyNode);
            return new PropertyNodeDecomposerPair(propertyNode, firstItemMatchResult.Decomposer);
        }

        /// <summary>
        /// A pairing of the decomposer that matched with the length of the property path that decomposer can handle.
        /// </summary>
        private struct DecomposerMatchResult
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="DecomposerMatchResult"/> struct.
            /// </summary>
            /// <param name="decomposer">The decomposer which matched the property path.</param>
            /// <param name="pathSplitLength">Length of the property path the decomposer can handle.</param>
            public DecomposerMatchResult(IPropertyNodeDecomposition decomposer, int pathSplitLength)
            {
                Decomposer = decomposer;
                PathSplitLength = pathSplitLength;
            }

            /// <summary>
            /// Gets the decomposer.
            /// </summary>
            public IPropertyNodeDecomposition Decomposer { get; }

            /// <summary>
            /// Gets the length of the property path that the decomposer can handle.
            /// </summary>
            public int PathSplitLength { get; }
        }
    }
}
