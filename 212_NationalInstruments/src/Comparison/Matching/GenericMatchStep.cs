using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    /// For matching steps which will only match according to the score to update the matched result. For matching steps which may iterate use IterativeMatchStep.
    /// Generic Match Step will:
    /// - Create a match result check point first
    /// - Reinitialize match result
    /// - Call the pluggable MatchStep function
    /// - Do the conflict resolution by the score, to set a candidate match.
    /// - Update matched result by calling predefined adjust match results and commit the candidates to the match result.
    /// - (optional) Set lock for matched. See the lockMatchedStateAfterStep parameter of DoMatchStep for detail.
    /// </summary>
    public abstract class GenericMatchStep : IMatchStep
    {
        /// <summary>
        /// Run in order after candidates are committed, so they see this step's result.
        /// </summary>
        private readonly IEnumerable<AdjustMatchResult> _adjustMatchResult;

        protected IDictionary<Content, ContentWrapper> ContentWrappersSource { get; private set; }
        protected IDictionary<Content, ContentWrapper> ContentWrappersTarget { get; private set; }
        protected IMatchInfoManager MatchInfoManager { get; private set; }

        /// <summary>
        /// Uses no adjusters.
        /// </summary>
        protected GenericMatchStep(
            IDictionary<Content, ContentWrapper> contentWrappersSource,
            IDictionary<Content, ContentWrapper> contentWrappersTarget,
            IMatchInfoManager matchInfoManager)
            : this(contentWrappersSource, contentWrappersTarget, matchInfoManager, Enumerable.Empty<AdjustMatchResult>())
        {
        }

        protected GenericMatchStep(
            IDictionary<Content, ContentWrapper> contentWrappersSource,
            IDictionary<Content, ContentWrapper> contentWrappersTarget,
            IMatchInfoManager matchInfoManager,
            IEnumerable<AdjustMatchResult> adjustMatchResult)
        {
            this.ContentWrappersSource = contentWrappersSource;
            this.ContentWrappersTarget = contentWrappersTarget;
            this.MatchInfoManager = matchInfoManager;
            _adjustMatchResult = adjustMatchResult;
        }

        public abstract void MatchStep();

        public void DoMatchStep(bool lockMatchedStateAfterStep)
        {
            // Taken before any change, so NewlyFoundMatchResult and IsNewMatchedFound report only
            // what this step adds.
            this.MatchInfoManager.CreateMatchStatusCheckpoint();
            // Clears leftover candidates and score lists so MatchStep scores from scratch.
            // Committed matches and locks are kept.
            this.MatchInfoManager.Reinitialize();
            MatchStep();
            // Must follow MatchStep, because it picks candidates from the scores MatchStep
            // recorded.
            this.MatchInfoManager.UpdateMatchingByScore();
            foreach (var adjustMatchResult in _adjustMatchResult)
            {
                adjustMatchResult.Invoke(ContentWrappersSource, ContentWrappersTarget, this.MatchInfoManager);
            }
            // Runs after the adjusters, so their changes are locked too.
            if (lockMatchedStateAfterStep)
            {
                this.MatchInfoManager.SetLockForMatched();
            }
        }
    }
}
