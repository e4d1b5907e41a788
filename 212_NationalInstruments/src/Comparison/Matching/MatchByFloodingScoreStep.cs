/*
 * Pairs the still-unmatched wireable elements of the source and target by growing connected areas
 * of likely matches. FindFloodingScoreAreas filters the candidates and scores each pair with
 * GetCompareScore. Any pair scoring above 0.4 seeds a breadth-first flood, in which
 * FloodingFromStartPoint extends the area along neighbor connections that correspond on both sides
 * and adds up their scores. Areas whose total exceeds 1 are sorted by total, highest first.
 * MatchStep then writes their pairs into the shared match result, and evaluatedPairs is shared
 * across all floods so a pair already absorbed into an area is never used as a seed again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.ComparisonResult;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    /// 1. We get the candidates from position, name, kind, etc.
    /// 2. Find the starting points from the candidates by simple score evalution
    /// 3. Flooding from the starting point by greedy algorithm
    /// </summary>
    public class MatchByFloodingScoreStep : GenericMatchStep
    {
        /// <summary>
        /// A seed must score strictly above this. Same position alone gives exactly 0.4, so it
        /// needs at least one more matching trait to start an area.
        /// </summary>
        private const double StartPointThreshold = 0.4;

        /// <summary>
        /// Any neighbor pair with a positive score joins the area. A pair scoring exactly 0 is
        /// rejected.
        /// </summary>
        private const double ExpandPointThreshold = 0;

        //This is just a number we get from experiment to remove the no meaning result
        private const double ReturnAreaTotalScoreThreshold = 1;

        public MatchByFloodingScoreStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
        {
        }

        public MatchByFloodingScoreStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult)
        {
        }

        /// <summary>
        /// Areas arrive highest total first. When two areas claim the same element, the pair from
        /// the higher-scoring area is recorded, and later conflicting pairs are dropped.
        /// </summary>
        public override void MatchStep()
        {
            var matchAreas = FindFloodingScoreAreas();
            foreach (var matchResultInOneArea in matchAreas)
            {
                foreach (var matchPair in matchResultInOneArea)
                {
                    // Both sides must still be free, so a pair from an earlier area is never
                    // replaced.
                    if (MatchInfoManager.MatchResult.FindMatchedTarget(matchPair.Key) == null && MatchInfoManager.MatchResult.FindMatchedSource(matchPair.Value) == null)
                    {
                        MatchInfoManager.MatchResult.UpdateMatchedResult(matchPair.Key, matchPair.Value);
                    }
                }
            }
        }

        //Return multiple array pair list, ordered by score descending
        //every pair list contains a series of match result
        private IEnumerable<IEnumerable<KeyValuePair<WireableWrapper, WireableWrapper>>> FindFloodingScoreAreas()
        {
            // Candidates exclude StructureBuiltIn contents, diagram and structure wrappers, and
            // anything an earlier step already matched.
            var sources = ContentWrappersSource.Values.OfType<WireableWrapper>().Where(a =>
                !(a.Content is StructureBuiltIn) && !(a is DiagramWrapper) && !(a is StructureWrapper))
                .Where(a => MatchInfoManager.MatchResult.FindMatchedTarget(a) == null).ToList();
            var targets = ContentWrappersTarget.Values.OfType<WireableWrapper>().Where(a =>
                !(a.Content is StructureBuiltIn) && !(a is DiagramWrapper) && !(a is StructureWrapper))
                .Where(a => MatchInfoManager.MatchResult.FindMatchedSource(a) == null).ToList();

            // Seeding scores every source-target pair. For example, 250 × 250 = 62500 exceeds the
            // limit, so the step returns no areas and adds no matches.
            if (sources.Count * targets.Count > 50000)
            {
                return new Collection<IEnumerable<KeyValuePair<WireableWrapper, WireableWrapper>>>();
            }

            // Rows and columns follow the positions in sources and targets. The two dictionaries
            // below map wrappers back to those positions, and the hash sets restrict flooding to
            // the filtered candidates.
            var evaluatedPairs = new bool[sources.Count, targets.Count];
            var sourceInstanceToIndex = new Dictionary<WireableWrapper, int>();
            var targetInstanceToIndex = new Dictionary<WireableWrapper, int>();
            var sourceHashSet = new HashSet<WireableWrapper>(sources);
            var targetHashSet = new HashSet<WireableWrapper>(targets);
            List<KeyValuePair<double, IEnumerable<KeyValuePair<WireableWrapper, WireableWrapper>>>> returnAreaList;
            for (var i = 0; i < sources.Count; i++)
            {
                sourceInstanceToIndex[sources[i]] = i;
            }

            for (var i = 0; i < targets.Count; i++)
            {
                targetInstanceToIndex[targets[i]] = i;
            }

            returnAreaList = new List<KeyValuePair<double, IEnumerable<KeyValuePair<WireableWrapper, WireableWrapper>>>>();
            for (var sourceIndex = 0; sourceIndex < sources.Count; sourceIndex++)
            {
                var source = sources[sourceIndex];
                for (var targetIndex = 0; targetIndex < targets.Count; targetIndex++)
                {
                    // Only the exact pair is skipped. An element already in one area can still
                    // seed another area with a different partner, so areas may overlap, and
                    // MatchStep resolves the overlap.
                    if (!evaluatedPairs[sourceIndex, targetIndex])
                    {
                        var target = targets[targetIndex];

                        //1. Pick starting point, the score must larger than than StartPointThreshold
                        var areaStartingPoint = GetCompareScore(source, target);
                        if (areaStartingPoint > StartPointThreshold)
                        {
                            //2. flooding from the starting point, the point near the starting point has higher priority
                            //It is similar like BFS search, but we have to handle multiple input
                            var currentSourceItemsInArea = new HashSet<WireableWrapper>();
                            var currentTargetItemsInArea = new HashSet<WireableWrapper>();
                            var queue = new Queue<KeyValuePair<WireableWrapper, WireableWrapper>>();
                            queue.Enqueue(new KeyValuePair<WireableWrapper, WireableWrapper>(source, target));
                            currentSourceItemsInArea.Add(source);
                            currentTargetItemsInArea.Add(target);
                            evaluatedPairs[sourceIndex, targetIndex] = true;
                            var currentArea = new Stack<KeyValuePair<WireableWrapper, WireableWrapper>>();
                            // The returned value is the area's total: the seed score plus every
                            // accepted neighbor score.
                            areaStartingPoint = FloodingFromStartPoint(queue, currentArea, currentSourceItemsInArea,
                                sourceHashSet, currentTargetItemsInArea, targetHashSet, evaluatedPairs,
                                sourceInstanceToIndex, targetInstanceToIndex, areaStartingPoint);
                            // A single pair scores at most 1.0, so an area needs at least one
                            // accepted neighbor to pass. For example, a seed of 0.7 plus a
                            // neighbor of 0.4 gives 1.1 and is kept.
                            if (currentArea.Count > 0 && areaStartingPoint > ReturnAreaTotalScoreThreshold)
                            {
                                returnAreaList.Add(new KeyValuePair<double, IEnumerable<KeyValuePair<WireableWrapper, WireableWrapper>>>(areaStartingPoint, currentArea));
                            }
                        }
                    }
                }
            }
            // List.Sort is unstable, so areas with equal totals come out in no guaranteed order.
            returnAreaList.Sort(Compare);

            return returnAreaList.Select(result => result.Value);
        }

        //currentScore: the score of starting point
        private double FloodingFromStartPoint(Queue<KeyValuePair<WireableWrapper, WireableWrapper>> queue, Stack<KeyValuePair<WireableWrapper, WireableWrapper>> currentArea, HashSet<WireableWrapper> sourceItemsInArea, HashSet<WireableWrapper> floodingCandidateSources,
            HashSet<WireableWrapper> targetItemsInArea, HashSet<WireableWrapper> floodingCandidateTargets, bool[,] evaluatedPairs,
            Dictionary<WireableWrapper, int> sourceInstanceToIndex, Dictionary<WireableWrapper, int> targetInstanceToIndex, double currentScore)
        {
            // Each dequeued pair is pushed onto currentArea, so the stack ends holding every pair
            // of the area. Within one area no element appears twice, because of the in-area sets.
            while (queue.Count > 0)
            {
                //BFS search
                var currentMatchPair = queue.Dequeue();
                currentArea.Push(currentMatchPair);
                var currentSource = currentMatchPair.Key;
                var currentTarget = currentMatchPair.Value;

                // For each neighbor of the source, only target neighbors reached through the
                // corresponding connection are tried. The first acceptable one is taken, not the
                // best-scoring one.
                foreach (var neighborSourceConnection in currentSource.NeighborWireableInfoList)
                {
                    var neighborSourceContent = neighborSourceConnection.ConnectedElement;
                    // If the connection carries no wrapper, the element is looked up from its
                    // content. If neither lookup gives a wrapper, the neighbor is ignored.
                    if (null == neighborSourceContent && !ContentWrappersSource.TryGetValue(neighborSourceConnection.ConnectedContent, out neighborSourceContent))
                    {
                        continue;
                    }
                    var neighborSource = (WireableWrapper)neighborSourceContent;
                    // Neighbors already in this area or outside the candidate set, meaning
                    // filtered out or already matched, are not flooded into.
                    if (sourceItemsInArea.Contains(neighborSource) || !floodingCandidateSources.Contains(neighborSource))
                    {
                        continue;
                    }

                    foreach (var neighborTargetConnection in currentTarget.NeighborWireableInfoList)
                    {
                        if (!neighborSourceConnection.IsSameConnection(neighborTargetConnection))
                        {
                            continue;
                        }
                        var neighborTargetContent = neighborTargetConnection.ConnectedElement;
                        if (null == neighborTargetContent && !ContentWrappersTarget.TryGetValue(neighborTargetConnection.ConnectedContent, out neighborTargetContent))
                        {
                            continue;
                        }
                        var neighborTarget = (WireableWrapper)neighborTargetContent;
                        // The membership checks must come before the index lookups, because only
                        // candidates have entries in targetInstanceToIndex. Short-circuiting
                        // prevents a missing-key lookup.
                        if (targetItemsInArea.Contains(neighborTarget) || !floodingCandidateTargets.Contains(neighborTarget) || evaluatedPairs[sourceInstanceToIndex[neighborSource], targetInstanceToIndex[neighborTarget]])
                        {
                            continue;
                        }

                        var sameScore = GetCompareScore(neighborSource, neighborTarget);
                        if (sameScore > ExpandPointThreshold)
                        {
                            // Accumulating the scores favors large, well-connected areas over
                            // isolated strong pairs.
                            currentScore += sameScore;
                            sourceItemsInArea.Add(neighborSource);
                            targetItemsInArea.Add(neighborTarget);
                            var sourceIndex = sourceInstanceToIndex[neighborSource];
                            var targetIndex = targetInstanceToIndex[neighborTarget];
                            evaluatedPairs[sourceIndex, targetIndex] = true;
                            queue.Enqueue(
                                new KeyValuePair<WireableWrapper, WireableWrapper>(neighborSource, neighborTarget));
                            // The break gives each source neighbor at most one target partner per
                            // expansion.
                            break;
                        }
                    }
                }
            }
            return currentScore;
        }

        /// <summary>
        /// The operands are reversed, which sorts by total score in descending order.
        /// </summary>
        private static int Compare(KeyValuePair<double, IEnumerable<KeyValuePair<WireableWrapper, WireableWrapper>>> value1, KeyValuePair<double, IEnumerable<KeyValuePair<WireableWrapper, WireableWrapper>>> value2)
        {
            return value2.Key.CompareTo(value1.Key);
        }

        /// <summary>
        /// The score is the sum of four weighted traits with a maximum of 1.0: property agreement
        /// 0.3, same position 0.4, same connection count per terminal 0.2 and same size 0.1.
        /// </summary>
        private double GetCompareScore(WireableWrapper source, WireableWrapper target)
        {
            const double specificKindDifferenceNotExisted = 0.3;
            const double multiConstantDifferenceNotExisted = 0.3;
            const double sameConnectionNumberNotExisted = 0.2;
            const double sameSizeNotExisted = 0.1;
            var compareResult = source.Compare(target, null);
            double score = 0;
            // If the specific-kind property itself differs, the pair gets no property credit at
            // all.
            if (compareResult.DifferenceCount > 0)
            {
                if (!compareResult.DifferenceDescriptions.Contains(ElementWrapper.SpecificKindPropertySymbol))
                {
                    var totalProperty = compareResult.ComparePropertyCount;
                    // The credit is proportional to the agreeing properties. For example, 10
                    // compared properties with 2 differences give 0.3 × 8 / 10 = 0.24. Multiplying
                    // by the double first keeps the division in floating point.
                    score += specificKindDifferenceNotExisted * (totalProperty - compareResult.DifferenceCount) / totalProperty;//We get the more matching properties, the more possible these 2 objects are the same
                }
            }
            else
            {
                // With no differences at all, the full property weight is given.
                score += specificKindDifferenceNotExisted;
            }
            var sourceBounds = source.Bounds;
            var targetBounds = target.Bounds;
            if (CompareUtilities.IsSamePosition(sourceBounds, targetBounds))
            {
                // Position is the heaviest single trait, but on its own it only equals
                // StartPointThreshold.
                score += 0.4;
            }
            if (source.SameNumberOfNeighborConnectionsInEachTerminal(target))
            {
                score += sameConnectionNumberNotExisted;
            }
            if (CompareUtilities.IsSameSize(sourceBounds, targetBounds))
            {
                score += sameSizeNotExisted;
            }
            return score;
        }

    }
}
