using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Clean up of the label backing model.
    /// </summary>
    internal class LabelBatchRule : ModelBatchRule
    {
        /// <summary>
        /// Executes the rule.
        /// </summary>
        /// <param name="transactions">The composite transaction.</param>
        /// <param name="context">The context.</param>
        /// <returns>true, if the rule saw modifications and committed something.</returns>
        public override bool Execute(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            // A new handler per run, so no state carries over between transactions.
            LabelChangesHandler labelChangesHandler = new LabelChangesHandler();
            labelChangesHandler.HandleLabelChanges(context);
            // The result is true on every run, independent of what the handler changed.
            return true;
        }

        /// <summary>
        /// Initializes this instance for transaction.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>The execution levels.</returns>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // The rule runs at two points: before model content changes and again before the
            // diagram-local commit.
            return ModelBatchRuleExecuteLevels.BeforeModelContentChanged | ModelBatchRuleExecuteLevels.BeforeDiagramLocalCommit;
        }
    }
}
