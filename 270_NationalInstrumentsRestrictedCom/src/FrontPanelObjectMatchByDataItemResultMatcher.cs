using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare
{
    /// <summary>
    /// Match step of the front panel: a source and a target panel object whose data items were matched (by the
    /// engines run before, in the definition match set) get a large match score.
    /// </summary>
    public class FrontPanelObjectMatchByDataItemResultMatcher : GenericMatchStep
    {
        private const int DataItemMatchScore = 1000;
        private readonly IMatchResultSet _definitionMatchSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="FrontPanelObjectMatchByDataItemResultMatcher"/> class.
        /// </summary>
        public FrontPanelObjectMatchByDataItemResultMatcher(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IMatchResultSet definitionMatchSet)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
        {
            _definitionMatchSet = definitionMatchSet;
        }

        /// <inheritdoc/>
        public override void MatchStep()
        {
            var targetObjects = ContentWrappersTarget.Values.OfType<UIModelWrapper>().Where(wrapper => wrapper.DataItem != null).ToList();
            foreach (UIModelWrapper sourceObject in ContentWrappersSource.Values.OfType<UIModelWrapper>().Where(wrapper => wrapper.DataItem != null))
            {
                var matchedDataItem = _definitionMatchSet.FindMatchedTarget(sourceObject.DataItem);
                if (matchedDataItem == null)
                {
                    continue;
                }
                foreach (UIModelWrapper targetObject in targetObjects.Where(wrapper => wrapper.DataItem == matchedDataItem))
                {
                    MatchInfoManager.UpdateMatchScoreList(sourceObject, targetObject, DataItemMatchScore);
                }
            }
        }
    }
}
