/*
 * Scores source wireables against target wireables by how many similar connected wires they share.
 * MatchStep takes wireable wrappers from each side, drops tunnels and those with no immediate
 * connections, and groups both sides by match key. Each source in a group of at most twenty is
 * compared with every target in the group with the same key. A pair is passed to
 * UpdateMatchScoreList only when one target has a strictly higher positive count than all others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    /// Match wireables by wire terminal hotspot class
    /// </summary>
    public class MatchWireablesByWireTerminalHotspotStep : GenericMatchStep
    {
        private const int ScoreForEachSimilarityInWire = 1;
        /// <summary>
        /// A source group with more than this many wireables is skipped entirely, so each remaining
        /// source costs one comparison per target in its group.
        /// </summary>
        private const int MaxNumOfSameTypeNodesToDealWith = 20;

        /// <summary>
        /// Constructor with matchinfo manager 
        /// </summary>
        /// <param name="contentWrappersSource">Source Content wrappers</param>
        /// <param name="contentWrappersTarget">Target Content wrappers</param>
        /// <param name="matchInfoManager">Match info  manager</param>
        public MatchWireablesByWireTerminalHotspotStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
        {
        }

        /// <summary>
        /// Constructor with matchinfo manager adjustMatchResult
        /// </summary>
        /// <param name="contentWrappersSource">Source Content wrappers</param>
        /// <param name="contentWrappersTarget">Target Content wrappers</param>
        /// <param name="matchInfoManager">Match info  manager</param>
        /// <param name="adjustMatchResult">Adjust Match Result</param>
        public MatchWireablesByWireTerminalHotspotStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult)
        {
        }
        /// <summary>
        /// Match step
        /// </summary>
        public override void MatchStep()
        {
            // The match info manager's lock predicates are passed to the utility that picks out
            // the wireable wrappers on each side.
            IEnumerable<WireableWrapper> sourceWaitingWireablesColl = GenericMatchStepUtility.GetSpecificWrappers<WireableWrapper>(ContentWrappersSource, MatchInfoManager.IsSourceLocked);
            IEnumerable<WireableWrapper> targetStableWireablesColl = GenericMatchStepUtility.GetSpecificWrappers<WireableWrapper>(ContentWrappersTarget, MatchInfoManager.IsTargetLocked);

            IEnumerable<WireableWrapper> candidateSourceWireables = GetFilteredWireableWrapper(sourceWaitingWireablesColl);
            IEnumerable<WireableWrapper> candidateTargetWireables = GetFilteredWireableWrapper(targetStableWireablesColl);

            // Grouping by match key means a source is only ever compared with targets that have
            // the same key.
            IDictionary<String, IList<WireableWrapper>> sourceWireableWrapperGroups = GenericMatchStepUtility.ClassifyContentWrappersByMatchKey(candidateSourceWireables);
            IDictionary<String, IList<WireableWrapper>> targetWireableWrapperGroups = GenericMatchStepUtility.ClassifyContentWrappersByMatchKey(candidateTargetWireables);

            foreach (KeyValuePair<string, IList<WireableWrapper>> sourceWrapperGroup in sourceWireableWrapperGroups)
            {
                //If Source have too many nodes of same type, don't match
                if (sourceWrapperGroup.Value.Count <= MaxNumOfSameTypeNodesToDealWith)
                {
                    IList<WireableWrapper> targetWireableWrappers;
                    // TryGetValue leaves the list null when no target has this key, and the check
                    // below then skips the group.
                    targetWireableWrapperGroups.TryGetValue(sourceWrapperGroup.Key, out targetWireableWrappers);
                    if (targetWireableWrappers != null)
                    {
                        foreach (var wireableSource in sourceWrapperGroup.Value)
                        {
                            // The score starts at zero for each source, so a target is chosen only
                            // if its count is above zero.
                            int matchScore = 0;
                            WireableWrapper candidateMatchWireable = GetCandidateMatchWireableByWireTerminalHotspot(targetWireableWrappers,
                                wireableSource, ref matchScore);

                            // A null candidate means no unique best target was found, and nothing
                            // is recorded for this source.
                            if (candidateMatchWireable != null)
                            {
                                MatchInfoManager.UpdateMatchScoreList(wireableSource,candidateMatchWireable,matchScore);
                            }
                        }
                    }
                }
            }
        }

        private IEnumerable<WireableWrapper> GetFilteredWireableWrapper(IEnumerable<WireableWrapper> input)
        {
            // Wireables with no immediate connections have no wires to compare, so they could only
            // score zero.
            return input.Where(wirable => wirable.ImmediateConnectionInfoList.Count > 0 && !(wirable is TunnelWrapper));
        }

        /// <summary>
        /// Returns the target with the unique highest count and passes that count back through
        /// matchScore; on a tie the count stays set but the result is null.
        /// </summary>
        private static WireableWrapper GetCandidateMatchWireableByWireTerminalHotspot(IEnumerable<WireableWrapper> wireableWrappersTarget, WireableWrapper wireableWrapperSource, ref int matchScore)
        {
            WireableWrapper ret = null;

            foreach (WireableWrapper wireableTarget in wireableWrappersTarget)
            {
                int newScore = wireableWrapperSource.SimilarConnectedWireCount(wireableTarget);

                if (matchScore < newScore)
                {
                    ret = wireableTarget;
                    matchScore = newScore;
                }
                else if (matchScore == newScore) //if there are more than one matched element, don't match.
                {
                    ret = null;
                }
            }
            return ret;
        }
    }
}
