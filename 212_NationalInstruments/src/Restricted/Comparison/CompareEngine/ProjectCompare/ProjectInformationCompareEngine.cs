using System;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare
{
    /// <summary>
    /// The semantic compare for Other Changes on project compare.
    /// </summary>
    public class ProjectInformationCompareEngine : CompareEngineBase
    {
        #region Constructor

        /// <summary>
        /// Creates the ProjectInformationCompareEngine
        /// </summary>
        /// <param name="source">Information about source content.</param>
        /// <param name="target">Information about target content.</param>
        public ProjectInformationCompareEngine(IDictionary<Content, ContentWrapper> source, IDictionary<Content, ContentWrapper> target)
            : base(source, target)
        {
        }

        #endregion

        #region Override methods

        /// <summary>
        /// Is a leaf function that uses all contentWrappers
        /// </summary>
        protected override Func<ContentWrapper, bool> IsLeaf
        {
            get
            {
                // Every wrapper counts as a leaf, so no wrapper is descended into.
                return contentWrapper => true;
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Updates the CompareResultFilterViewModel by adding a default filters if it's needed.
        /// </summary>
        /// <param name="filterViewModel"> the filter that might have filter info for the needed view</param>
        public void UpdateCompareResultFilterViewModel(ref ICompareResultDocumentFilterViewModel filterViewModel)
        {
            // if we don't have a filterViewModel for the Other Changes we should create one
            if (filterViewModel == null)
            {
                // Only a null view model is replaced. An existing one comes back through the ref
                // unchanged.
                filterViewModel = new DocumentFilterViewModel();
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Fills our MatchResult given that we have matched all our Project Explorer wrappers
        /// </summary>
        public override IMatchResultSet Match(IMatchResultSet definitionMatchSet)
        {
            var matchInfoManager = new MatchInfoManager(ContentWrappersSource, ContentWrappersTarget);
            //UpdateMatchedResult() is just a hack to let ematch know thatQualified name of the definition should be considered as the match
            //for the information stored in the definition. Because we know that matching algorithm will check the result before going into
            // any match for the information under the definition.
            matchInfoManager.MatchResult.UpdateMatchedResult(ContentWrappersSource.Values.First(),ContentWrappersTarget.Values.First());

            // Comes after the pairing above, so that pair already exists when the matched results
            // are locked.
            matchInfoManager.SetLockForMatched();

            // No other matching is done; the result holds only the pair set above.
            return matchInfoManager.MatchResult;
        }
        #endregion
    }
}
