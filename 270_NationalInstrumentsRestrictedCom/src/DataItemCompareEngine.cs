using System;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;

namespace NationalInstruments.Restricted.Comparison.VICompare
{
    /// <summary>
    /// Data item compare engine: matches the data items (the VI's controls and indicators) of two VIs, whose match
    /// set the connector pane comparison uses.
    /// </summary>
    public class DataItemCompareEngine : CompareEngineBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataItemCompareEngine"/> class.
        /// </summary>
        public DataItemCompareEngine(VIFullContentInformation source, VIFullContentInformation target)
            : base(source.DataItems, target.DataItems)
        {
        }

        /// <summary>
        /// Each data item is a leaf.
        /// </summary>
        protected override Func<ContentWrapper, bool> IsLeaf
        {
            get { return content => true; }
        }

        /// <summary>
        /// Matches the data items by their identifiers, then by their properties.
        /// </summary>
        public override IMatchResultSet Match(IMatchResultSet definitionMatchSet)
        {
            MatchInfoManager manager = new MatchInfoManager(ContentWrappersSource, ContentWrappersTarget);
            new MatchByIdentifierStep(ContentWrappersSource, ContentWrappersTarget, manager).DoMatchStep(true);
            new MatchByPropertiesStep(ContentWrappersSource, ContentWrappersTarget, manager).DoMatchStep(true);
            return manager.MatchResult;
        }
    }
}
