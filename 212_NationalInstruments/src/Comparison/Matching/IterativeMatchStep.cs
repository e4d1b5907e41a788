using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    ///  The IterativeMatchStep is quite similar to GenericMatchStep, but it allows to iteratively(running again and again, and conflicts resolution in every running) update until
    ///  result is no longer changed, or after iterating a certain steps.
    /// Iterative Match Step will:
    /// - Create a match result check point first
    /// - Reinitialize match result
    /// - In each iteration, call the pluggable MatchStep function and conflict resolution.
    /// - After the iteration is finished, the iterate function will return true to stop iteration.
    /// - Update matched result by calling predefined adjust match results and commit the candidates to the match result.
    /// - (optional) Set lock for matched. See the lockMatchedStateAfterStep parameter of DoMatchStep for detail.
    /// </summary>
    public abstract class IterativeMatchStep : IMatchStep
    {
        private readonly IEnumerable<AdjustMatchResult> _adjustMatchResult;

        protected IDictionary<Content, ContentWrapper> ContentWrappersSource { get; private set; }
        protected IDictionary<Content, ContentWrapper> ContentWrappersTarget { get; private set; }
        protected IMatchInfoManager MatchInfoManager { get; private set; }

        protected IterativeMatchStep(
            IDictionary<Content, ContentWrapper> contentWrappersSource,
            IDictionary<Content, ContentWrapper> contentWrappersTarget,
            IMatchInfoManager matchInfoManager)
            : this(contentWrappersSource, contentWrappersTarget, matchInfoManager, Enumerable.Empty<AdjustMatchResult>())
        {
        }

        protected IterativeMatchStep(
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
        /// <summary>
        /// A pluggable method for actual matching
        /// </summary>
        public abstract void MatchStep(int index);
        /// <summary>
        /// A pluggable method for deciding when the iteration should stop.
        /// </summary>
        public abstract bool EndIteration();

        /// <summary>
        /// The body always runs at least once, and EndIteration is checked after each pass.
        /// </summary>
        public void DoMatchStep(bool lockMatchedStateAfterStep)
        {
            int iterationIndex = 0;
            do
            {
                // Re-taken every pass, so when EndIteration runs, IsNewMatchedFound and
                // NewlyFoundMatchResult reflect only the last pass.
                this.MatchInfoManager.CreateMatchStatusCheckpoint();
                // Scores do not carry between passes. Matches committed in earlier passes do, and
                // they act as previous holders in conflict resolution.
                this.MatchInfoManager.Reinitialize();
                // The index passed in is 0, 1, 2 and so on.
                MatchStep(iterationIndex++);
                this.MatchInfoManager.UpdateMatchingByScore();
            }
            while (!EndIteration());

            // Adjusters run once, after the loop ends, not on every pass.
            foreach (var adjustMatchResult in _adjustMatchResult)
            {
                adjustMatchResult.Invoke(ContentWrappersSource, ContentWrappersTarget, this.MatchInfoManager);
            }
            if (lockMatchedStateAfterStep)
            {
                this.MatchInfoManager.SetLockForMatched();
            }
        }

    }
}
