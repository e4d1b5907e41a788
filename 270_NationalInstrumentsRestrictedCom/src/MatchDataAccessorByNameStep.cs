using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Comparison.VICompare
{
    /// <summary>
    /// Class MatchDataAccessorByNameStep.
    /// This class implements GenericMatchStep, it uses name of DataAccessor as matching rule
    /// </summary>
    public class MatchDataAccessorByNameStep
        : GenericMatchStep
    {
        #region Private Members

        /// <summary>
        /// Every pair whose data item names are equal gets this same fixed score; the step does not
        /// grade how close two names are.
        /// </summary>
        private const int MatchScore = 1;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchDataAccessorByNameStep"/> class.
        /// </summary>
        /// <param name="contentWrappersSource">The content wrappers source.</param>
        /// <param name="contentWrappersTarget">The content wrappers target.</param>
        /// <param name="matchInfoManager">The match information manager.</param>
        public MatchDataAccessorByNameStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager) : base(contentWrappersSource, contentWrappersTarget, matchInfoManager) { }


        /// <summary>
        /// Initializes a new instance of the <see cref="MatchDataAccessorByNameStep"/> class.
        /// </summary>
        /// <param name="contentWrappersSource">The content wrappers source.</param>
        /// <param name="contentWrappersTarget">The content wrappers target.</param>
        /// <param name="matchInfoManager">The match information manager.</param>
        /// <param name="adjustMatchResult">The adjust match result.</param>
        public MatchDataAccessorByNameStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult) : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult) { }

        #endregion

        #region Public Methods

        /// <summary>
        /// main entry of the match step
        /// </summary>
        public override void MatchStep()
        {
            //Retrieve DataAccessor from source wrappers
            var contentWrappersSource = ContentWrappersSource.Values.Where(contentWrapper => (contentWrapper.Content is DataAccessor) && !MatchInfoManager.IsSourceLocked(contentWrapper.Content));

            //Retrieve DataAccessor from target wrappers
            var contentWrappersTarget = ContentWrappersTarget.Values.Where(contentWrapper => (contentWrapper.Content is DataAccessor) && !MatchInfoManager.IsTargetLocked(contentWrapper.Content)).ToList();

            // The target query is copied to a list because the inner loop walks it once per source
            // wrapper. The source query stays lazy and is enumerated only once, here.
            foreach (var wrapperSource in contentWrappersSource)
            {
                // Every source is tried against every target, so a name shared by several targets
                // yields several scored pairs; this step does not choose among them.
                foreach (var wrapperTarget in contentWrappersTarget)
                {
                    //Use following rule:
                    //Name of DataItem equals

                    if (wrapperSource.CanBeMatched(wrapperTarget)
                        && ((DataAccessor)wrapperSource.Content).DataItemName == ((DataAccessor)wrapperTarget.Content).DataItemName)
                    {
                        // The casts above cannot fail because both sequences keep only
                        // DataAccessor content. CanBeMatched is checked first, so the names are
                        // read only for pairs it allows.
                        MatchInfoManager.UpdateMatchScoreList(wrapperSource, wrapperTarget, MatchScore);
                    }
                }
            }
        }
        #endregion
    }
}
