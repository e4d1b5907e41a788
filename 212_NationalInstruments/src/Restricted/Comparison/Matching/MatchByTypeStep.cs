/*
 * Gives a score of 1 to each pairing of an unlocked source wrapper with an unlocked target wrapper
 * that CanBeMatched accepts. This is small beside the 1000-point scores that the neighbor and
 * input wire steps add.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.Matching
{
    /// <summary>
    /// Match step that compares the content types of it's wrappers. 
    /// It will add the Match score combine with the specified content match for the wrappers that have same type.  
    /// </summary>
    internal class MatchByTypeStep : GenericMatchStep
    {
        private const int MatchScore = 1;

        public MatchByTypeStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager) { }

        public MatchByTypeStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult) { }

        ///<inheritdoc/>
        public override void MatchStep()
        {
            // Both filters are deferred LINQ queries, so the lock checks run again each time they
            // are enumerated. targetWrappers is filtered again for every source wrapper, so n
            // source and m target wrappers cost up to n times m CanBeMatched calls.
            var sourceWrappers = ContentWrappersSource.Values.Where(contentWrapper => !MatchInfoManager.IsSourceLocked(contentWrapper.Content));
            var targetWrappers = ContentWrappersTarget.Values.Where(contentWrapper => !MatchInfoManager.IsTargetLocked(contentWrapper.Content));
            foreach (var source in sourceWrappers)
            {
                foreach (var target in targetWrappers)
                {
                    if (source.CanBeMatched(target))
                    {
                        // Each accepted pair gets MatchScore once per run of MatchStep; how
                        // repeated scores combine is up to MatchInfoManager.
                        MatchInfoManager.UpdateMatchScoreList(source, target, MatchScore);
                    }
                }
            }
        }
    }
}
