using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source driven batch rules for the Front Panel UIModel.
    /// </summary>
    public class FrontPanelBatchRule : DataItemPanelBatchRule
    {
        /// <inheritdoc />
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            var ret = base.InitializeForTransaction(context);
            // Rules the base never runs are promoted to the final rule list only when the root
            // element is unset or is a BlockDiagram.
            if((ret == ModelBatchRuleExecuteLevels.Never)
                && context.IsRootElementUnsetOrMatches<BlockDiagram>())
            {
                // don't run the batch rule when there is no BlockDiagram Element associated with the post-action.
                // e.g. typedef editing.
                ret = ModelBatchRuleExecuteLevels.FinalRuleList;
            }
            return ret;
        }

        /// <inheritdoc />
        protected override bool ShouldRunRule(IRuleExecuteContext context)
        {
            // Final-rule execution has to be allowed here too; otherwise the FinalRuleList level
            // set during initialization would never run.
            return base.ShouldRunRule(context) || (context.IsRootElementUnsetOrMatches<BlockDiagram>() && context.ShouldRunFinalRules);
        }
    }
}
