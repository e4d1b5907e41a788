/*
 * Pairs up paths of wireables from a source and a target model and feeds per-element match scores
 * into an IMatchInfoManager. MatchPathsBySimilarity scores every source/target path pair with
 * CalculatePathSimilarity and first sets aside two-element paths whose end elements are already
 * matched. It then gives each remaining source its best targets and settles contention for a
 * target by similarity, owner overlap, starting terminal and connected-terminal counts. Pairs that
 * stay tied are grouped by CombineConflictedPaths and paired by vertical position.
 * UpdateMatchScoreForWireableWithinPaths works on one path pair, scoring elements on their longest
 * common subsequence and then same-position elements between those anchors, and both routines read
 * the match state current at the time they run.
 */
using NationalInstruments.Restricted.Comparison.CompareEngine;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.Matching
{
    /// <summary>
    /// The utilities class that provide helper methods to match two paths.
    /// </summary>
    public static class PathMatchUtilities
    {
        /// <summary>
        /// The limits of the number of path.
        /// </summary>
        public static readonly int PathNumberLimits = 20;

        /// <summary>
        /// Score given to each pair on the longest common subsequence of two wireable lists; it is
        /// far above MatchScoreForSamePosition, which pairs matched only by position receive.
        /// </summary>
        private const int MatchScoreWithinLongestCommonSequence = 1000;
        private const int MatchScoreForSamePosition = 1;        // Path match similarity
        /// <summary>
        /// Upper bound of the kind-overlap part of a path similarity: two paths of equal length
        /// whose kinds pair up one for one get exactly 1000.
        /// </summary>
        private const int MaxSimilarityOfPathBySpecificKind = 1000; // Path match similarity
        /// <summary>
        /// Bonus added when the source path's last wireable is matched to the target path's last
        /// wireable; at 100 it can outweigh a kind-overlap difference of up to 99.
        /// </summary>
        private const int PathSimilarityForMatchedWireables = 100;  // Path match similarity
        private const int PathSimilarityForMatchedOwner = 1;        // Path match similarity
        /// <summary>
        /// Added per border-node pair whose specific kind and matched owner agree; being small, it
        /// mainly decides between paths whose other parts score alike.
        /// </summary>
        private const int SimilarityOfBorderNodeOwner = 1;    // Path match similarity 

        /// <summary>
        /// Match paths by the paths similarity.
        /// </summary>
        /// <param name="sourcePaths">The source paths.</param>
        /// <param name="targetPaths">The target paths.</param>
        /// <param name="matchBorderNode">True if border node should be matched.</param>
        /// <param name="matchInfoManager">The match info manager.</param>
        /// <returns>The collection of the paths matched.</returns>
        public static IEnumerable<Tuple<Path, Path>> MatchPathsBySimilarity(IEnumerable<Path> sourcePaths, IEnumerable<Path> targetPaths, bool matchBorderNode, IMatchInfoManager matchInfoManager)
        {
            // Precomputed for every source/target pair, so each lookup below succeeds; Tuple
            // compares its items by value, so a freshly built Tuple finds the stored entry.
            IDictionary<Tuple<Path, Path>, int> pathSimilarity = CalculatePathSimilarity(sourcePaths, targetPaths, matchInfoManager, matchBorderNode);

            // Per source path, the targets it prefers and their shared similarity; filled by the
            // second pass and consumed by the contention pass.
            var candidateMatchInfo = new Dictionary<Path, MatchWireablesByTraverseUpAndDownStep.CandidateMatchInfo<Path>>();
            // Paths settled in the first pass; they are kept out of every later pass and therefore
            // out of the returned pairs.
            var alignedPathes = new List<Path>();
            foreach (var path in sourcePaths)
            {
                var maxSimilarity = 0;
                Path matchTarget = null;
                Path matchSource = null;
                foreach (var target in targetPaths)
                {
                    var currentSimilarity = pathSimilarity[new Tuple<Path, Path>(path, target)];
                    if (maxSimilarity < currentSimilarity)
                    {
                        matchTarget = target;
                        matchSource = path;
                        maxSimilarity = currentSimilarity;
                    }

                    // Scanning every source against this target, not only path, makes the search
                    // cover every pair, so the result is the highest-scoring pair overall; ties go
                    // to the pair found first, which favors path for each target.
                    foreach (var anotherSource in sourcePaths)
                    {
                        currentSimilarity = pathSimilarity[new Tuple<Path, Path>(anotherSource, target)];
                        if (maxSimilarity < currentSimilarity)
                        {
                            matchSource = anotherSource;
                            matchTarget = target;
                            maxSimilarity = currentSimilarity;
                        }
                    }
                }

                // The top pair is set aside only when both paths have exactly two wireables and
                // the source path's last wireable is already matched to the target path's last
                // wireable. Example: source A, B and target A', B' with B matched to B' are added
                // together.
                if (matchTarget != null && matchSource.WireablesInPath.Count() == 2 &&
                    matchTarget.WireablesInPath.Count() == 2 &&
                    matchInfoManager.MatchResult.FindMatchedItem(matchSource.WireablesInPath.Last()) != null &&
                    matchInfoManager.MatchResult.FindMatchedItem(matchTarget.WireablesInPath.Last()) != null &&
                    matchInfoManager.MatchResult.FindMatchedItem(matchSource.WireablesInPath.Last())
                    == matchTarget.WireablesInPath.Last() &&
                    !alignedPathes.Contains(matchTarget))
                {
                    alignedPathes.Add(matchSource);
                    alignedPathes.Add(matchTarget);
                }
            }

            // Second pass: each unaligned source collects the unaligned targets tied at its best
            // positive similarity.
            foreach (var sourcePath in sourcePaths)
            {
                if (alignedPathes.Contains(sourcePath)) continue;
                var maxSimilarity = 0;
                var matchTargets = new Collection<Path>();
                foreach (var target in targetPaths)
                {
                    if (alignedPathes.Contains(target)) continue;
                    var currentSimilarity = pathSimilarity[new Tuple<Path, Path>(sourcePath, target)];
                    // A strictly higher score restarts the candidate list; a target scoring 0
                    // never becomes a candidate, so a source whose every target scores 0 gets an
                    // empty list with similarity 0.
                    if (maxSimilarity < currentSimilarity)
                    {
                        matchTargets.Clear();
                        matchTargets.Add(target);
                        maxSimilarity = currentSimilarity;
                    }
                    else if (maxSimilarity == currentSimilarity && maxSimilarity > 0)
                    {
                        // On a tie, connected-terminal similarity decides: the new target replaces
                        // the list if it beats the best candidate, joins it if equal and positive,
                        // and is dropped otherwise. Example: candidates scoring 2 and 3 and a new
                        // target scoring 4 leave only the new target; a new target scoring 3 is
                        // added.
                        var currentConnectivity = CalculateConnectedTerminalSimilarity(sourcePath, target, matchBorderNode, matchInfoManager);
                        // Starts at int.MinValue so any count, including 0, becomes the maximum;
                        // the list is not empty here because maxSimilarity is positive.
                        var maxConnectivity = int.MinValue;
                        foreach (var path in matchTargets)
                        {
                            var connectionSimilarity = CalculateConnectedTerminalSimilarity(sourcePath, path, matchBorderNode,
                                matchInfoManager);
                            maxConnectivity = maxConnectivity < connectionSimilarity
                                ? connectionSimilarity
                                : maxConnectivity;
                        }

                        if (currentConnectivity > maxConnectivity)
                        {
                            matchTargets.Clear();
                            matchTargets.Add(target);
                            maxSimilarity = currentSimilarity;
                        }
                        else if (currentConnectivity == maxConnectivity && currentConnectivity > 0)
                        {
                            matchTargets.Add(target);
                        }
                    }
                }

                // Dictionary.Add throws on a duplicate key, so sourcePaths must hold each path
                // once.
                candidateMatchInfo.Add(
                    sourcePath,
                    new MatchWireablesByTraverseUpAndDownStep.CandidateMatchInfo<Path> {
                        CandidateMatches = matchTargets,
                        Similarity = maxSimilarity });
            }

            // Wireables of each path grouped by owning content; the tie-break below counts how
            // many wireables two paths share under matched owners.
            var sourceWireablesPathGroups = new Dictionary<Path, IDictionary<ContentWrapper, ICollection<WireableWrapper>>>();
            var targetWireablesPathGroups = new Dictionary<Path, IDictionary<ContentWrapper, ICollection<WireableWrapper>>>();
            foreach (var path in sourcePaths)
            {
                sourceWireablesPathGroups.Add(path, path.WireablesInPath.GroupedWireablesByOwner());
            }

            foreach (var path in targetPaths)
            {
                targetWireablesPathGroups.Add(path, path.WireablesInPath.GroupedWireablesByOwner());
            }

            // Keyed by target: the source currently holding it, its similarity and whether another
            // source is tied with it.
            var targetMatchInfo = new Dictionary<Path, MatchInfo<Path>>();
            // Pairs still tied after every tie-break; passed by ref to
            // ExcludeNotConflictedPathPair because that method replaces the collection instead of
            // editing it.
            ICollection<Tuple<Path, Path>> conflictedPaths = new Collection<Tuple<Path, Path>>();
            // Which source claims an open target first follows the dictionary's enumeration order.
            foreach (var sourceCandidateInfo in candidateMatchInfo)
            {
                var sourceOwners = sourceWireablesPathGroups[sourceCandidateInfo.Key];
                var similarity = sourceCandidateInfo.Value.Similarity;
                foreach (var target in sourceCandidateInfo.Value.CandidateMatches)
                {
                    MatchInfo<Path> matchingInfo = null;
                    // matchingInfo stays null when no source holds this target yet.
                    targetMatchInfo.TryGetValue(target, out matchingInfo);
                    if (matchingInfo != null)
                    {
                        // A higher similarity takes the target outright; the displaced source is
                        // not offered another target here.
                        if (matchingInfo.Similarity < similarity)
                        {
                            matchingInfo.IsConflicted = false;
                            matchingInfo.Match = sourceCandidateInfo.Key;
                            matchingInfo.Similarity = similarity;

                            // This target now has one holder, so every tied pair sharing the new
                            // holder or this target is dropped.
                            ExcludeNotConflictedPathPair(ref conflictedPaths, matchingInfo.Match, target);
                        }
                        else if (matchingInfo.Similarity == similarity)
                        {
                            // Despite the names, targetAddress holds the current holder's owner
                            // groups and sourceAddress holds this target's owner groups.
                            var targetAddress = sourceWireablesPathGroups[matchingInfo.Match];
                            var sourceAddress = targetWireablesPathGroups[target];
                            // targetEndCount scores the current holder and sourceEndCount the
                            // challenger; each starts at 1 when that path leaves its first
                            // wireable through a terminal with the same hotspot as the target path
                            // does, else 0.
                            var targetEndCount = GetSimilarityByStartingConectionTerminal(matchingInfo.Match, target);
                            var sourceEndCount = GetSimilarityByStartingConectionTerminal(sourceCandidateInfo.Key, target);
                            // For each owner on the target path that has a matched source owner,
                            // each contender adds the smaller of the target's count and its own
                            // count under that owner. Example: the target has 3 wireables under
                            // owner T matched to S; the holder has 1 under S and the challenger 2,
                            // so the holder gains 1 and the challenger 2.
                            foreach (var sourceAddressPair in sourceAddress)
                            {
                                var content = sourceAddressPair.Key;
                                var matchedContnetWrapper =
                                    matchInfoManager.MatchResult.FindMatchedSource(content) as ContentWrapper;
                                if (matchedContnetWrapper != null)
                                {
                                    ICollection<WireableWrapper> sourceatchedWireables = null;
                                    ICollection<WireableWrapper> targetMatchedWireables = null;
                                    sourceOwners.TryGetValue(matchedContnetWrapper, out sourceatchedWireables);
                                    targetAddress.TryGetValue(matchedContnetWrapper, out targetMatchedWireables);
                                    if (sourceatchedWireables != null)
                                    {
                                        sourceEndCount += Math.Min(sourceAddressPair.Value.Count(),
                                            sourceatchedWireables.Count());
                                    }

                                    if (targetMatchedWireables != null)
                                    {
                                        targetEndCount += Math.Min(sourceAddressPair.Value.Count(),
                                            targetMatchedWireables.Count());
                                    }
                                }
                            }

                            // The challenger takes the target only on a strictly higher count; a
                            // lower count keeps the holder and the loop moves on to the
                            // challenger's next candidate.
                            if (targetEndCount < sourceEndCount)
                            {
                                matchingInfo.IsConflicted = false;
                                matchingInfo.Match = sourceCandidateInfo.Key;
                                matchingInfo.Similarity = similarity;

                                ExcludeNotConflictedPathPair(ref conflictedPaths, matchingInfo.Match, target);
                            }
                            else if (targetEndCount == sourceEndCount)
                            {
                                // Still equal: sc is the holder's connected-terminal similarity
                                // and tc the challenger's; a higher tc takes the target, equal
                                // marks a conflict, lower keeps the holder.
                                var sc = CalculateConnectedTerminalSimilarity(matchingInfo.Match, target,
                                    matchBorderNode, matchInfoManager);
                                var tc = CalculateConnectedTerminalSimilarity(sourceCandidateInfo.Key, target,
                                    matchBorderNode, matchInfoManager);
                                if (sc < tc)
                                {
                                    matchingInfo.IsConflicted = false;
                                    matchingInfo.Match = sourceCandidateInfo.Key;
                                    matchingInfo.Similarity = similarity;

                                    ExcludeNotConflictedPathPair(ref conflictedPaths, matchingInfo.Match, target);
                                }
                                else if (sc == tc)
                                {
                                    // A tie keeps the holder in Match but flags the target; both
                                    // pairs go to conflictedPaths so position decides later, and a
                                    // later source with higher similarity can still clear the
                                    // flag.
                                    matchingInfo.IsConflicted = true;
                                    matchingInfo.Similarity = similarity;
                                    conflictedPaths.Add(new Tuple<Path, Path>(matchingInfo.Match, (target)));
                                    conflictedPaths.Add(new Tuple<Path, Path>(sourceCandidateInfo.Key, target));
                                }
                            }
                        }
                    }
                    else
                    {
                        // An unclaimed target is taken and the loop stops, so each source claims
                        // at most one open target; before that it can still contest held targets
                        // earlier in its list.
                        targetMatchInfo.Add(target,
                            new MatchInfo<Path>
                            {
                                Match = sourceCandidateInfo.Key,
                                Similarity = similarity
                            });
                        break;
                    }
                }
            }

            // Merges overlapping tied pairs so each group holds all sources and targets that
            // compete with one another.
            ICollection<Tuple<HashSet<Path>, HashSet<Path>>> conflictedPathGroups = CombineConflictedPaths(conflictedPaths);

            // Every unflagged holder and its target, followed by the pairs ordered by position; a
            // flagged target appears only if its group can be ordered that way.
            return targetMatchInfo.Where(match => !match.Value.IsConflicted)
                .Select(match => new Tuple<Path, Path>(match.Value.Match, match.Key))
                .Concat(MatchPathesWithConflictsByPosition(conflictedPathGroups));
        }

        /// <summary>
        /// Keeps only pairs that share neither the given source nor the given target. Example: from
        /// (S1,T1), (S2,T1), (S2,T2), excluding S1 and T1 leaves only (S2,T2). The result is a new
        /// List, hence the ref parameter.
        /// </summary>
        internal static void ExcludeNotConflictedPathPair(ref ICollection<Tuple<Path, Path>> conflictedPaths,
            Path sourceNotConflictPath, Path targetNotConflictPath)
        {

            conflictedPaths =
                conflictedPaths.Where(
                    item => (item.Item1 != sourceNotConflictPath) && (item.Item2 != targetNotConflictPath)).ToList();
        }

        /// <summary>
        /// Builds groups of competing sources and targets so that pairs linked through a shared
        /// source or target, directly or through a chain, end up in the same group.
        /// </summary>
        internal static ICollection<Tuple<HashSet<Path>, HashSet<Path>>> CombineConflictedPaths(
            ICollection<Tuple<Path, Path>> conflictedPaths)
        {
            Collection<Tuple<HashSet<Path>, HashSet<Path>>> result =
                new Collection<Tuple<HashSet<Path>, HashSet<Path>>>();
            // First pass: each pair joins the first group already holding its source or its
            // target, else starts a new group; a pair that touches two groups joins only the
            // first, which the merge loop below repairs.
            foreach (Tuple<Path, Path> conflictedPathPair in conflictedPaths)
            {
                var group =
                    result.FirstOrDefault(
                        pair => pair.Item1.Contains(conflictedPathPair.Item1) || pair.Item2.Contains(conflictedPathPair.Item2));
                if (group != null)
                {
                    if (!group.Item1.Contains(conflictedPathPair.Item1))
                    {
                        group.Item1.Add(conflictedPathPair.Item1);
                    }

                    if (!group.Item2.Contains(conflictedPathPair.Item2))
                    {
                        group.Item2.Add(conflictedPathPair.Item2);
                    }
                }
                else
                {
                    result.Add(
                        new Tuple<HashSet<Path>, HashSet<Path>>(new HashSet<Path> {conflictedPathPair.Item1},
                            new HashSet<Path> {conflictedPathPair.Item2}));
                }
            }

            var previousCount = 0;
            var currentCount = result.Count;

            // Repeats merge passes until a pass removes no group. Example: pairs (A,X), (B,Y),
            // (B,X) give {A,B}/{X} and {B}/{Y} after the first pass; one merge pass yields
            // {A,B}/{X,Y}, and the next pass changes nothing, ending the loop.
            while (previousCount != currentCount)
            {
                previousCount = currentCount;
                Collection<Tuple<HashSet<Path>, HashSet<Path>>> tempResult = new Collection<Tuple<HashSet<Path>, HashSet<Path>>>();
                foreach (
                    Tuple<HashSet<Path>, HashSet<Path>> conflictedPathGroupBeforeCombine
                    in result)
                {
                    // Looks for a group already kept in this pass that shares any source or any
                    // target with the current one, comparing paths with ==.
                    Tuple<HashSet<Path>, HashSet<Path>> combinedPathGroup =
                        tempResult.FirstOrDefault(
                            groupAfterCombine =>
                                groupAfterCombine.Item1.Any(sourcePathAfter =>
                                    conflictedPathGroupBeforeCombine.Item1.Any(sourcePathBefore => sourcePathAfter == sourcePathBefore)) ||
                            groupAfterCombine.Item2.Any(targetPathAfter =>
                                conflictedPathGroupBeforeCombine.Item2.Any(targetPathBefore => targetPathAfter == targetPathBefore)));
                    if (combinedPathGroup != null)
                    {
                        foreach (var sourcePath in conflictedPathGroupBeforeCombine.Item1)
                        {
                            if (!combinedPathGroup.Item1.Contains(sourcePath))
                            {
                                combinedPathGroup.Item1.Add(sourcePath);
                            }
                        }

                        foreach (var targetPath in conflictedPathGroupBeforeCombine.Item2)
                        {
                            if (!combinedPathGroup.Item2.Contains(targetPath))
                            {
                                combinedPathGroup.Item2.Add(targetPath);
                            }
                        }
                    }
                    else
                    {
                        // The new Tuple holds the same HashSet instances, so later merges into it
                        // also change those sets.
                        tempResult.Add(new Tuple<HashSet<Path>, HashSet<Path>>(conflictedPathGroupBeforeCombine.Item1,
                            conflictedPathGroupBeforeCombine.Item2));
                    }
                }

                result = tempResult;
                currentCount = result.Count;
            }

            return result;
        }

        /// <summary>
        /// Get index of wireable whose terminates lead to different paths.
        /// </summary>
        /// <param name="paths">The paths.</param>
        /// <returns>The index.</returns>
        internal static int GetIndexOfWireableLeadToDifferentPaths(HashSet<Path> paths)
        {
            // Returns the first index, within the length of the shortest path, where the paths'
            // wireables do not all have the same absolute Y; -1 when they agree over that whole
            // length.
            var result = -1;
            var minCount = int.MaxValue;
            foreach (var path in paths)
            {
                minCount = Math.Min(minCount, path.WireablesInPath.Count);
            }

            for (int i = 0; i < minCount; i++)
            {
                var allSourceWireablesAtIndex = paths.Select(path => path.WireablesInPath.ElementAt(i));
                // Every wireable at the index is compared with every other, so a single differing
                // Y marks the index. Example: Y values 40, 40 and 90 at index 2, with all values
                // equal before it, give 2.
                if (allSourceWireablesAtIndex.Any(wireable => allSourceWireablesAtIndex.Any(anotherWireable => wireable.AbsoluteBounds.Y != anotherWireable.AbsoluteBounds.Y)))
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// For each conflict group, both sides are ordered by the vertical position of the wireable
        /// where their paths part, and paired in that order.
        /// </summary>
        internal static ICollection<Tuple<Path, Path>> MatchPathesWithConflictsByPosition(ICollection<Tuple<HashSet<Path>, HashSet<Path>>> pathGroups)
        {
            Collection<Tuple<Path, Path>> matchingPathPairs = new Collection<Tuple<Path, Path>>();
            foreach (Tuple<HashSet<Path>, HashSet<Path>> pathGroup in pathGroups)
            {
                var sourceIndex = GetIndexOfWireableLeadToDifferentPaths(pathGroup.Item1);
                var targetIndex = GetIndexOfWireableLeadToDifferentPaths(pathGroup.Item2);
                // When one side's paths never part, the other side's index is used; if neither
                // side parts, the group yields no pairs.
                if (sourceIndex == -1)
                {
                    sourceIndex = targetIndex;
                }

                if (targetIndex == -1)
                {
                    targetIndex = sourceIndex;
                }

                // Every path on both sides must be longer than its index and hold more than one
                // wireable, or the whole group yields nothing; the target check sits inside the
                // source lambda, so it runs once per source path.
                if (sourceIndex != -1 && targetIndex != -1 &&
                    pathGroup.Item1.All(sourcePath => sourceIndex < sourcePath.WireablesInPath.Count && sourcePath.WireablesInPath.Count > 1 &&
                                               pathGroup.Item2.All(targetPath => targetIndex < targetPath.WireablesInPath.Count && targetPath.WireablesInPath.Count > 1)))
                {
                    // Both sides are sorted ascending by Bounds.Y of the wireable at their index.
                    var sortedSourcePathes =
                        pathGroup.Item1.OrderBy(path => path.WireablesInPath.ElementAt(sourceIndex).Bounds.Y);
                    var sortedTargetPathes =
                        pathGroup.Item2.OrderBy(path => path.WireablesInPath.ElementAt(targetIndex).Bounds.Y);

                    var sourceEnumerator = sortedSourcePathes.GetEnumerator();
                    var targetEnumerator = sortedTargetPathes.GetEnumerator();
                    // Pairs the i-th lowest source with the i-th lowest target and stops at the
                    // shorter side. Example: sources at Y 50 and 10 and targets at Y 30, 5 and 70
                    // give (10,5) and (50,30); the target at 70 stays unpaired.
                    while (sourceEnumerator.MoveNext() && targetEnumerator.MoveNext())
                    {
                        matchingPathPairs.Add(new Tuple<Path, Path>(sourceEnumerator.Current, targetEnumerator.Current));
                    }
                }
            }

            return matchingPathPairs;
        }
        
        /// <summary>
        /// Update match score for the matched wireables in two paths using LCS
        /// </summary>
        /// <param name="sourcePath">The source path.</param>
        /// <param name="targetPath">The target path.</param>
        /// <param name="matchBorderNode">True if border node should be matched.</param>
        /// <param name="matchInfoManager">The match info manager.</param>
        public static void UpdateMatchScoreForWireableWithinPaths(
            IList<WireableWrapper> sourcePath,
            IList<WireableWrapper> targetPath,
            bool matchBorderNode,
            IMatchInfoManager matchInfoManager)
        {
            // Weights for every pair of positions allowed to match, passed to the LCS routine
            // together with the same pairing rule used below.
            WeightStatus[,] recordMatrix = GetRecordMatrixWithWeight(
                sourcePath,
                targetPath,
                matchBorderNode, matchInfoManager);

            // The sequence is reversed before use; MatchWireableBetweenSubsequences walks it as
            // anchors with rising indexes on both paths.
            var matches =
                LongestCommonSubsequence.GetLongestSequenceOfEqualElementsPair(
                    sourcePath,
                    targetPath,
                    (x, y) => {
                        // Two border nodes pair only when border-node matching is on and the
                        // source owner's matched target is the target owner; any other pair needs
                        // CanBeMatched to hold in both directions.
                        if (x is BorderNodeWrapper && y is BorderNodeWrapper)
                        {
                            if(matchBorderNode && y.Owner == matchInfoManager.MatchResult.FindMatchedTarget(x.Owner))
                            {
                                return true;
                            } 
                            return false;
                        }
                        return x.CanBeMatched(y) && y.CanBeMatched(x);
                    },
                    recordMatrix).Reverse();
            foreach (var match in matches)
            {
                // The pair made of both paths' first wireables, when already matched to each
                // other, goes through RefreshMatchScoreList; every other LCS pair goes through
                // UpdateMatchScoreList, each with a score of 1000.
                if (
                    (ReferenceEquals(sourcePath.First(), match.Item1)) &&
                    ReferenceEquals(targetPath.First(), match.Item2) &&
                    matchInfoManager.MatchResult.FindMatchedTarget(match.Item1) == match.Item2)
                {
                    matchInfoManager.RefreshMatchScoreList(match.Item1, match.Item2,
                        MatchScoreWithinLongestCommonSequence);
                }
                else
                {
                    matchInfoManager.UpdateMatchScoreList(match.Item1, match.Item2,
                        MatchScoreWithinLongestCommonSequence);
                }
            }

            // Scores same-position elements between the LCS anchors; this call also trims
            // wireables from the end of both caller lists.
            MatchWireableBetweenSubsequences(sourcePath, targetPath, matches, matchInfoManager, matchBorderNode);
        }

        /// <summary>
        /// Lazily yields the matched pairs where either side has a neighbor in the traversal
        /// direction whose content wrapper has no match; the match state is read when the result is
        /// enumerated, not when the method is called.
        /// </summary>
        public static IEnumerable<KeyValuePair<WireableWrapper, WireableWrapper>> GetMatchedWireablesWithUnmatchedNeighbors(
            IEnumerable<KeyValuePair<WireableWrapper, WireableWrapper>> matches,
            bool upstreamTraverse,
            IDictionary<Content, ContentWrapper> contentWrappersSource,
            IDictionary<Content, ContentWrapper> contentWrappersTarget,
            IMatchInfoManager matchInfoManager)
        {
            var matchesWithUnmatchedNeigbors = new Dictionary<WireableWrapper, WireableWrapper>();

            foreach (var match in matches)
            {
                var sourceWireable = match.Key;
                var targetWireable = match.Value;
                bool hasUnmatchedNerghbors = false;
                //When coming from top to bottom upstreamTraverse is true but the connection info between two contents is bottom to top
                foreach (var sourceNeigborInfo in sourceWireable.NeighborWireableInfoList)
                {
                    // Upstream traversal checks Input neighbors and downstream traversal Output
                    // neighbors; the dictionary indexer throws KeyNotFoundException when a
                    // neighbor's content has no wrapper, so both dictionaries must cover every
                    // connected content.
                    if (sourceNeigborInfo.Direction == (upstreamTraverse ? Direction.Input : Direction.Output) &&
                        matchInfoManager.MatchResult.FindMatchedItem(
                            contentWrappersSource[sourceNeigborInfo.ConnectedContent]) == null)
                    {
                        hasUnmatchedNerghbors = true;
                        break;
                    }
                }

                // The target side is checked only when the source side found no unmatched
                // neighbor.
                if (!hasUnmatchedNerghbors)
                {
                    foreach (var targetNeigborInfo in targetWireable.NeighborWireableInfoList)
                    {
                        if (targetNeigborInfo.Direction == (upstreamTraverse ? Direction.Input : Direction.Output) &&
                            matchInfoManager.MatchResult.FindMatchedItem(
                                contentWrappersTarget[targetNeigborInfo.ConnectedContent]) == null)
                        {
                            hasUnmatchedNerghbors = true;
                            break;
                        }
                    }
                }
                
                if (hasUnmatchedNerghbors && !matchesWithUnmatchedNeigbors.ContainsKey(sourceWireable))
                {
                    yield return new KeyValuePair<WireableWrapper, WireableWrapper>(sourceWireable, targetWireable);
                }
            }
        }

        /// <summary>
        /// Each pair's score adds a kind-overlap part, an end-match bonus and border-node owner
        /// points; every path needs at least one wireable, since Last() throws on an empty
        /// sequence.
        /// </summary>
        private static IDictionary<Tuple<Path, Path>, int> CalculatePathSimilarity(IEnumerable<Path> sourcePaths, IEnumerable<Path> targetPaths, IMatchInfoManager matchInfoManager, bool matchBorderNode)
        {
            var pathSimilarity = new Dictionary<Tuple<Path, Path>, int>();
            var targetWireablesGroupsBySpecificKind = new Dictionary<Path, IDictionary<string, IList<WireableWrapper>>>();
            foreach (var target in targetPaths)
            {
                targetWireablesGroupsBySpecificKind.Add(target,
                    target.WireablesInPath.ClassifyContentWrappersBySpecificKind());
            }

            foreach (var source in sourcePaths)
            {
                var sourceWireablesGroup = source.WireablesInPath.ClassifyContentWrappersBySpecificKind();
                foreach (var target in targetPaths)
                {
                    var value = 0;
                    var targetWireablesGroup = targetWireablesGroupsBySpecificKind[target];

                    // Ratio for specific kind
                    var matchedCount = 0;
                    // Counts wireables that pair up by specific kind, taking the smaller count for
                    // each kind the two paths share.
                    foreach (var pair in sourceWireablesGroup)
                    {
                        IList<WireableWrapper> matchedWireables;
                        targetWireablesGroup.TryGetValue((pair.Key), out matchedWireables);
                        if (matchedWireables != null)
                            matchedCount += Math.Min(pair.Value.Count, matchedWireables.Count());
                    }

                    // Twice the shared count over the total length, scaled to 1000 with integer
                    // division. Example: paths of 4 and 6 wireables sharing 3 give 1000 * 3 * 2 /
                    // 10 = 600.
                    value += MaxSimilarityOfPathBySpecificKind * matchedCount * 2 / (source.WireablesInPath.Count + target.WireablesInPath.Count);
                    
                    // Similarity of matched elements of paths
                    var matchedTarget = matchInfoManager.MatchResult.FindMatchedTarget(source.WireablesInPath.Last());
                    // Adds 100 when the source path's last wireable is already matched to this
                    // target path's last wireable.
                    if (matchedTarget != null && target.WireablesInPath.Last() == matchedTarget)
                    {
                        value += PathSimilarityForMatchedWireables;
                    }
   
                    // Border nodes of each path grouped by specific kind and owner; a source group
                    // scores when the target has a group of the same kind under the source owner's
                    // matched target owner.
                    var sourceBorderNodeOwners = source.WireablesInPath.Where(wireable => wireable is BorderNodeWrapper);
                    var targetBorderNodeOwners = target.WireablesInPath.Where(wireable => wireable is BorderNodeWrapper);
                    var sourceSpecificKindInfos = sourceBorderNodeOwners.ClassifyContentWrappersByMatchKeyAndOwner();
                    var targetOwnerClassifyByMatchKey = targetBorderNodeOwners.ClassifyContentWrappersByMatchKeyAndOwner();
                    foreach (var sourceOwner in sourceSpecificKindInfos)
                    {
                        IList<WireableWrapper> wireablesWithMatchedKey;
                        var targetMatchedOwner = matchInfoManager.MatchResult.FindMatchedTarget(sourceOwner.Key.Owner);
                        var key = new OwnerAndKind(sourceOwner.Key.SpecificKind, targetMatchedOwner);
                        if (targetOwnerClassifyByMatchKey.TryGetValue(key, out wireablesWithMatchedKey))
                        {
                            // Adds 1 for each border node that pairs up this way, counting the
                            // smaller of the two groups.
                            value += SimilarityOfBorderNodeOwner *
                                     Math.Min(sourceOwner.Value.Count, wireablesWithMatchedKey.Count);
                        }
                    }
                    pathSimilarity.Add(new Tuple<Path, Path>(source, target), value);
                }
            }

            return pathSimilarity;
        }

        /// <summary>
        /// Calculate the connected terminal similarity for each path
        /// </summary>
        /// <param name="source">Source path</param>
        /// <param name="target">Target path</param>
        /// <param name="matchBorderNode">whether match border node</param>
        /// <param name="matchInfoManager">The match info manager</param>
        /// <returns>The connected terminal similarity for each path</returns>
        private static int CalculateConnectedTerminalSimilarity(Path source, Path target, bool matchBorderNode, IMatchInfoManager matchInfoManager)
        {
            // Counts connections that both paths keep inside themselves, leaving LCS-aligned
            // elements through terminals with the same hotspot.
            var result = 0;
            var recordMatrix = GetRecordMatrixWithWeight(
                source.WireablesInPath,
                target.WireablesInPath,
                matchBorderNode,
                matchInfoManager);

            var matches =
                LongestCommonSubsequence.GetLongestSequenceOfEqualElementsPair(
                    source.WireablesInPath,
                    target.WireablesInPath,
                    (x, y) =>
                    {
                        // Pairing here is looser than in GetRecordMatrixWithWeight: elements with
                        // equal MatchKey, or with the same number of terminals where every source
                        // terminal hotspot also occurs on the target, pair too; the weights still
                        // come from the stricter rule.
                        if (x is BorderNodeWrapper && y is BorderNodeWrapper)
                        {
                            if (matchBorderNode && y.Owner == matchInfoManager.MatchResult.FindMatchedTarget(x.Owner))
                            {
                                return true;
                            }
                            return false;
                        }
                        var sourceWireable = x as WireableWrapper;
                        var targetWireable = y as WireableWrapper;
                        return x.MatchKey == y.MatchKey || (sourceWireable != null && targetWireable != null
                                && sourceWireable.SpecificWireable.Terminals.Count() == targetWireable.SpecificWireable.Terminals.Count()
                                && sourceWireable.SpecificWireable.Terminals.All(
                                    sourceTerminal => targetWireable.SpecificWireable.Terminals.Any(
                                        targetTerminal => targetTerminal.Hotspot == sourceTerminal.Hotspot)));
                    },
                    recordMatrix);
            foreach (var match in matches.Reverse())
            {
                var sourceSameElement = match.Item1;
                var targetSameElement = match.Item2;
                foreach (var connectionInfo in sourceSameElement.NeighborWireableInfoList)
                {
                    // Only connections that lead to content inside the source path count.
                    if (source.WireablesInPath.Any(x => x.Content.Equals(connectionInfo.ConnectedContent)))
                    {
                        // Target neighbors attached through a terminal with the same hotspot; one
                        // of them must lead to content inside the target path to add 1. Example:
                        // aligned nodes both wired from the same hotspot to the next element on
                        // their own path add 1.
                        var connectedTargetInfos =
                            targetSameElement.NeighborWireableInfoList.Where(
                                x => x.OwnerTerminal.Hotspot == connectionInfo.OwnerTerminal.Hotspot);
                        if (connectedTargetInfos != null
                            && target.WireablesInPath.Any(
                                x => connectedTargetInfos.Any(y => y.ConnectedContent.Equals(x.Content))))
                        {
                            result += 1;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns 1 when both paths leave their first wireable toward their second through
        /// terminals with the same hotspot, otherwise 0, which includes either path having fewer
        /// than two wireables.
        /// </summary>
        private static int GetSimilarityByStartingConectionTerminal(Path sourcePath, Path targetPath)
        {
            if (sourcePath.WireablesInPath.Count > 1 && targetPath.WireablesInPath.Count > 1)
            {
                var sourceStartConnections =
                    sourcePath.WireablesInPath[0].NeighborWireableInfoList.Where(
                        x => x.ConnectedContent.Equals(sourcePath.WireablesInPath[1].Content));
                var targetStartConnections =
                    targetPath.WireablesInPath[0].NeighborWireableInfoList.Where(
                        x => x.ConnectedContent.Equals(targetPath.WireablesInPath[1].Content));
                if (
                    sourceStartConnections.Any(
                        x => targetStartConnections.Any(y => y.OwnerTerminal.Hotspot == x.OwnerTerminal.Hotspot)))
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Using LCS to match wireables between sequences.
        /// </summary>
        /// <param name="sourcePath">The sourc path</param>
        /// <param name="targetPath">The target path</param>
        /// <param name="matches">Matched</param>
        /// <param name="matchInfoManager">The match info manager.</param>
        /// <param name="matchBorderNode">Whether match border node</param>
        private static void MatchWireableBetweenSubsequences(
            IList<WireableWrapper> sourcePath, 
            IList<WireableWrapper> targetPath, 
            IEnumerable<Tuple<WireableWrapper, WireableWrapper>> matches,
            IMatchInfoManager matchInfoManager,
            bool matchBorderNode)
        {
            // remove wireables after the matched node
            while (sourcePath.Count() > 1 &&
                   matchInfoManager.MatchResult.FindMatchedItem(sourcePath.Last()) != null)
            {
                // Removes already matched wireables from the end of the caller's list while more
                // than one element remains. Example: A, B, C with B and C matched leaves A.
                sourcePath.Remove(sourcePath.Last());
            }

            while (targetPath.Count() > 1 &&
                   matchInfoManager.MatchResult.FindMatchedItem(targetPath.Last()) != null)
            {
                targetPath.Remove(targetPath.Last());
            }

            // The first anchor is read directly; the null check below covers the case where there
            // are no anchors.
            var match = matches.GetEnumerator();
            match.MoveNext();
            var lastMatch = match.Current;
            if (lastMatch != null)
            {
                var lastSourceMatchIndex = sourcePath.IndexOf(lastMatch.Item1);
                var lastTargetMatchIndex = targetPath.IndexOf(lastMatch.Item2);

                // Match node between start and the first match
                if (lastSourceMatchIndex == lastTargetMatchIndex && lastSourceMatchIndex > 0)
                {
                    // Positions before the first anchor are paired only when the anchor sits at
                    // the same index on both sides. Example: an anchor at index 2 on both sides
                    // pairs positions 0 and 1.
                    for (int i = 0; i < lastSourceMatchIndex; i++)
                    {
                        var sameIndexSourceWireable = sourcePath.ElementAt(i);
                        var sameIndexTargetWireable = targetPath.ElementAt(i);
                        if (ShouldMatchBetweenSubSequences(sameIndexSourceWireable, sameIndexTargetWireable))
                        {
                            // With border-node matching off, any position pair involving a border
                            // node is skipped.
                            if (!matchBorderNode && (sameIndexSourceWireable is BorderNodeWrapper || sameIndexTargetWireable is BorderNodeWrapper))
                            {
                                continue;
                            }

                            matchInfoManager.UpdateMatchScoreList(sameIndexSourceWireable, sameIndexTargetWireable,
                                MatchScoreForSamePosition);
                        }
                    }
                }

                // For each match pair, match node between them
                while (match.MoveNext())
                {
                    var currentMatch = match.Current;
                    if (currentMatch != null)
                    {
                        var currentSourceMatchIndex = sourcePath.IndexOf(currentMatch.Item1);
                        var currentTargetMatchIndex = targetPath.IndexOf(currentMatch.Item2);
                        // Positions between two anchors are paired only when both gaps are equal.
                        // Example: anchors (2,5) then (5,8) pair (3,6) and (4,7); gaps of 3 and 2
                        // pair nothing. The anchor moves forward either way.
                        var sourceDistToMatch = currentSourceMatchIndex - lastSourceMatchIndex;
                        var targetDistToMatch = currentTargetMatchIndex - lastTargetMatchIndex;
                        if (sourceDistToMatch == targetDistToMatch)
                        {
                            for (int i = 1; i < sourceDistToMatch; i++)
                            {
                                var sameIndexSourceWireable = sourcePath.ElementAt(lastSourceMatchIndex + i);
                                var sameIndexTargetWireableW = targetPath.ElementAt(lastTargetMatchIndex + i);
                                if (ShouldMatchBetweenSubSequences(sameIndexSourceWireable, sameIndexTargetWireableW))
                                {
                                    if (!matchBorderNode && (sameIndexSourceWireable is BorderNodeWrapper || sameIndexTargetWireableW is BorderNodeWrapper))
                                    {
                                        continue;
                                    }

                                    matchInfoManager.UpdateMatchScoreList(sameIndexSourceWireable,
                                        sameIndexTargetWireableW, MatchScoreForSamePosition);
                                }
                            }
                        }

                        lastSourceMatchIndex = currentSourceMatchIndex;
                        lastTargetMatchIndex = currentTargetMatchIndex;
                    }
                }

                // Match node between the last matched node and end
                if (sourcePath.Count - lastSourceMatchIndex == targetPath.Count - lastTargetMatchIndex)
                {
                    // The tail after the last anchor is paired only when both sides have the same
                    // number of elements left. Example: 6 elements with the anchor at 3 and 8 with
                    // the anchor at 5 pair (4,6) and (5,7).
                    for (int i = 1; i < sourcePath.Count - lastSourceMatchIndex; i++)
                    {
                        var sameIndexSourceWireable = sourcePath.ElementAt(lastSourceMatchIndex + i);
                        var sameIndexTargetWireable = targetPath.ElementAt(lastTargetMatchIndex + i);
                        if (ShouldMatchBetweenSubSequences(sameIndexSourceWireable, sameIndexTargetWireable))
                        {
                            if (!matchBorderNode && (sameIndexSourceWireable is BorderNodeWrapper || sameIndexTargetWireable is BorderNodeWrapper))
                            {
                                continue;
                            }

                            matchInfoManager.UpdateMatchScoreList(sameIndexSourceWireable, sameIndexTargetWireable,
                                MatchScoreForSamePosition);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Context receiver wireables only should match at the same position.
        /// </summary>
        /// <param name="sourceWireable">The source wireable.</param>
        /// <param name="targetWireabel">The target wireable.</param>
        /// <returns>True if the sub-sequence should be score-matched.</returns>
        private static bool ShouldMatchBetweenSubSequences(WireableWrapper sourceWireable, WireableWrapper targetWireabel)
        {
            // True when both are NodeWrapper or both are BorderNodeWrapper, and either both or
            // neither is a MethodCallWrapper.
            return ((sourceWireable is NodeWrapper && targetWireabel is NodeWrapper) ||
                    (sourceWireable is BorderNodeWrapper && targetWireabel is BorderNodeWrapper))
                   && ((sourceWireable is Restricted.Comparison.CompareEngine.ElementWrappers.MethodCallWrapper) ==
                       (targetWireabel is Restricted.Comparison.CompareEngine.ElementWrappers.MethodCallWrapper));
        }

        /// <summary>
        /// Builds an (n+1) by (m+1) grid for the LCS routine; row 0 and column 0 stand for empty
        /// prefixes and keep a default WeightStatus, and only pairs accepted by isPairMatched get a
        /// weight.
        /// </summary>
        private static WeightStatus[,] GetRecordMatrixWithWeight(
            IList<WireableWrapper> sourcePath, 
            IList<WireableWrapper> targetPath,
            bool matchBorderNode,
            IMatchInfoManager matchInfoManager)
        {
            Func<WireableWrapper, WireableWrapper, bool> isPairMatched = (x, y) => {
                if (x is BorderNodeWrapper && y is BorderNodeWrapper)
                {
                    if (matchBorderNode && y.Owner == matchInfoManager.MatchResult.FindMatchedTarget(x.Owner))
                    {
                        return true;
                    }
                    return false;
                }
                return x.CanBeMatched(y) && y.CanBeMatched(x);
            };

            // The weight is the number of input-neighbor pairs whose source neighbor element is
            // the matched source of the target neighbor element. Example: x fed by A and B, y fed
            // by A' and C', with A' matched to A, gives 1.
            Func<WireableWrapper, WireableWrapper, int> weightComputeFunc = (x, y) =>
                {
                    var result = 0;
                    foreach (var sourceInfo in x.NeighborWireableInfoList.Where(c => c.Direction == Direction.Input))
                    {
                        foreach (var targetInfo in y.NeighborWireableInfoList.Where(c => c.Direction == Direction.Input))
                        {
                            if (sourceInfo.ConnectedElement == matchInfoManager.MatchResult.FindMatchedSource(targetInfo.ConnectedElement))
                            {
                                result ++;
                            }
                        }
                    }

                    return result;
                };

            var sourceWireablesCount = sourcePath.Count();
            var targetWireablesCount = targetPath.Count();
            var recordMatrix = new WeightStatus[sourceWireablesCount + 1, targetWireablesCount + 1];
            for (int i = 0; i <= sourceWireablesCount; ++i)
            {
                for (int j = 0; j <= targetWireablesCount; ++j)
                {
                    recordMatrix[i, j] = new WeightStatus();
                    // Cell (i, j) stands for wireables i-1 and j-1, so the first row and column
                    // are never tested.
                    if (i > 0 && j > 0 &&
                        isPairMatched(sourcePath.ElementAt(i - 1), targetPath.ElementAt(j - 1)))
                    {
                        recordMatrix[i, j].Weight = weightComputeFunc(sourcePath.ElementAt(i - 1), targetPath.ElementAt(j - 1));
                    }
                }
            }

            return recordMatrix;
        }
    }
}
