/*
 * Spreads existing matches outward along connections. For each source wireable that already has a
 * matched target, it pairs their neighbor lists position by position and gives the accepted
 * neighbor pairs a large score. The step is iterative, and EndIteration stops it once a pass finds
 * no new match, so each pass works from the matches known when it starts.
 */
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.Matching
{
    /// <summary>
    /// Match step that compares the content matched neighbors of a wireable to the matched wireables in target. 
    /// It will add the specific matched score for the neighboring matched wireable pair. It will add an extra score to the neighboring matched wireable pair 
    /// if the neighboring connections of both are the same connection. 
    /// </summary>
    internal class MatchWireablesByNeighborMatchesStep : IterativeMatchStep
    {
        /// <summary>
        /// A neighbor pair with the same direction that CanBeMatched accepts gets 1000, plus
        /// ConnectToSameTerminalScore when the two connections are the same connection, for 1001 in
        /// all.
        /// </summary>
        private const int NeighborMatchScore = 1000;
        /// <summary>
        /// Small extra score for neighbors that connect to the same terminal.
        /// </summary>
        private const int ConnectToSameTerminalScore = 1;

        public MatchWireablesByNeighborMatchesStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager) { }

        public MatchWireablesByNeighborMatchesStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult) { }

        ///<inheritdoc/>
        public override void MatchStep(int index)
        {
            var sourceWireableWrapperWithMatch = ContentWrappersSource.Values.Where(contentWrapper => MatchInfoManager.MatchResult.FindMatchedTarget(contentWrapper) != null && contentWrapper is WireableWrapper)
                              .Select(contentWrapper => (WireableWrapper)contentWrapper);
            foreach (var sourceWireableWrapper in sourceWireableWrapperWithMatch)
            {
                WireableWrapper targetWireableWrapper = (WireableWrapper)(MatchInfoManager.MatchResult.FindMatchedTarget(sourceWireableWrapper));
                // Pairing by position only lines up when both sides have the same neighbor counts
                // on each terminal, so wireables that differ here are skipped entirely.
                if (sourceWireableWrapper.SameNumberOfNeighborConnectionsInEachTerminal(targetWireableWrapper))
                {
                    IEnumerator<ConnectionInfo> sourceEnumerator = sourceWireableWrapper.NeighborWireableInfoList.GetEnumerator();
                    IEnumerator<ConnectionInfo> targetEnumerator = targetWireableWrapper.NeighborWireableInfoList.GetEnumerator();
                    // Both lists are walked in lockstep, and the loop stops when the source list
                    // runs out. Because of the short-circuit, the target enumerator is not
                    // advanced on that last check.
                    while (sourceEnumerator.MoveNext() && targetEnumerator.MoveNext())
                    {
                        // Each connected content must be a key of its wrapper dictionary,
                        // otherwise the indexer throws KeyNotFoundException.
                        ContentWrapper sourceNeighbor = ContentWrappersSource[sourceEnumerator.Current.ConnectedContent];
                        ContentWrapper targetNeighbor = ContentWrappersTarget[targetEnumerator.Current.ConnectedContent];
                        if (sourceEnumerator.Current.Direction == targetEnumerator.Current.Direction
                            && sourceNeighbor.CanBeMatched(targetNeighbor))
                        {
                            MatchInfoManager.UpdateMatchScoreList(sourceNeighbor, targetNeighbor, NeighborMatchScore);
                            if (sourceEnumerator.Current.IsSameConnection(targetEnumerator.Current))
                            {
                                MatchInfoManager.UpdateMatchScoreList(sourceNeighbor, targetNeighbor, ConnectToSameTerminalScore);
                            }
                        }
                    }
                }
            }
        }
        
        ///<inheritdoc/>
        public override bool EndIteration()
        {
            // Returns true, ending the iteration, when the latest pass produced no new match.
            return !MatchInfoManager.IsNewMatchedFound;
        }
    }
}
