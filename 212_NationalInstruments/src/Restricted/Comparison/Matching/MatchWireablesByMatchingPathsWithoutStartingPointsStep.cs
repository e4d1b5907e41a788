/*
 * Each iteration gathers width-first paths for the source and the target separately, from
 * wireables that have no match, are not marked traversed and have no input neighbor. It then pairs
 * similar source and target paths and raises the match scores of the wireables along each pair.
 * The traversed maps come from the caller and are handed on to the width-first walk. Iteration
 * stops once a round newly matches fewer than two pairs.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.Matching
{
    /// <summary>
    /// In this step, wireables are matched along paths that start at no matched pair: each path starts at an
    /// unmatched, not yet traversed wireable that no wire feeds, and runs downstream width-first. Similar source
    /// and target paths raise the match scores of the wireables within them.
    /// </summary>
    public class MatchWireablesByMatchingPathsWithoutStartingPointsStep : IterativeMatchStep
    {
        /// <summary>
        /// Traversal marks per content. A content missing from the map counts as not traversed, the
        /// same as one marked false.
        /// </summary>
        private readonly IDictionary<Content, bool> _isTraversedSource;
        private readonly IDictionary<Content, bool> _isTraversedTarget;

        /// <summary>
        /// Constructor of MatchWireablesByMatchingPathsWithoutStartingPointsStep
        /// </summary>
        public MatchWireablesByMatchingPathsWithoutStartingPointsStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResults, IDictionary<Content, bool> isTraversedSource, IDictionary<Content, bool> isTraversedTarget)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResults)
        {
            _isTraversedSource = isTraversedSource;
            _isTraversedTarget = isTraversedTarget;
        }

        /// <summary>
        /// <see cref="IMatchStep.MatchStep(int)"/>
        /// </summary>
        public override void MatchStep(int index)
        {
            // Each side uses its own wrappers and its own traversal map, so the two path sets are
            // built independently.
            var sourcePaths = GetPathsFromUnmatchedStarts(ContentWrappersSource, _isTraversedSource);
            var targetPaths = GetPathsFromUnmatchedStarts(ContentWrappersTarget, _isTraversedTarget);
            foreach (var similarPath in PathMatchUtilities.MatchPathsBySimilarity(sourcePaths, targetPaths, true, MatchInfoManager))
            {
                PathMatchUtilities.UpdateMatchScoreForWireableWithinPaths(similarPath.Item1.WireablesInPath, similarPath.Item2.WireablesInPath, true, MatchInfoManager);
            }
        }

        /// <summary>
        /// This method is the ending criteria for iteration.
        /// </summary>
        public override bool EndIteration()
        {
            // A round that newly matches zero or one pair ends the iteration. A round that newly
            // matches two or more pairs runs another.
            return MatchInfoManager.NewlyFoundMatchResult.MatchedPairs.Count() < 2;
        }

        private ICollection<Path> GetPathsFromUnmatchedStarts(IDictionary<Content, ContentWrapper> contents, IDictionary<Content, bool> isTraversed)
        {
            var paths = new List<Path>();
            // A start must have no matched item and must not be marked traversed. None of its
            // neighbors may have the Input direction, so no wire feeds it. If every wireable has
            // an input neighbor, for example in a loop, there are no starts.
            var starts = contents.GetSpecificWrappers<WireableWrapper>().Where(wireable =>
                MatchInfoManager.MatchResult.FindMatchedItem(wireable) == null &&
                !(isTraversed.ContainsKey(wireable.Content) && isTraversed[wireable.Content]) &&
                wireable.NeighborWireableInfoList.All(neighbor => neighbor.Direction != Direction.Input)).ToList();
            foreach (var start in starts)
            {
                // Each start gets a fresh end-to-paths map, seeded with the one-wireable path that
                // ends at the start. The width-first walk then extends that path.
                var endWireableAndPaths = new Dictionary<WireableWrapper, ICollection<Path>>();
                MatchWireablesWithinPathByWidthFirstStep.GetOrCreatePathsEndWithWireable(endWireableAndPaths, start).Add(
                    new Path(new List<WireableWrapper>() { start }, false));
                paths.AddRange(MatchWireablesWithinPathByWidthFirstStep.GetPathsByWidthFirst(
                    new Collection<WireableWrapper>() { start }, false, MatchInfoManager, contents, endWireableAndPaths, start, isTraversed, false));
            }
            // Empty when no wireable qualifies as a start.
            return paths;
        }
    }
}
