/*
 * Extends the data-item panel batch rule so it also engages for block-diagram edits. When the base
 * rule declines a transaction whose root edit element is unset or a BlockDiagram, it asks for
 * content-change execution instead. At execute time it runs whenever the base rule would, or, for
 * such transactions, during the final rule pass.
 */
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    public class FrontPanelBatchRule : DataItemPanelBatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            ModelBatchRuleExecuteLevels executeLevel = base.InitializeForTransaction(context);
            // Only a declined transaction is upgraded; any level the base rule chose is returned
            // unchanged.
            if (ModelBatchRuleExecuteLevels.None == executeLevel)
            {
                if (RootEditElementTagHelpers.IsRootElementUnsetOrMatches<BlockDiagram>(context))
                {
                    executeLevel = ModelBatchRuleExecuteLevels.ContentChange;
                }
            }

            return executeLevel;
        }

        protected override bool ShouldRunRule(IRuleExecuteContext context)
        {
            // The second clause needs both a matching root and the final pass, so outside the
            // final pass a block-diagram transaction runs only if the base rule agrees.
            return base.ShouldRunRule(context)
                   || (RootEditElementTagHelpers.IsRootElementUnsetOrMatches<BlockDiagram>(context)
                       && context.ShouldRunFinalRules); // Always run after the BD models are populated.
        }
    }
}
