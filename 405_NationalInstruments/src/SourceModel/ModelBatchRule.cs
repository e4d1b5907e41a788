using System.Collections.Generic;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A rule an element gives its model (<see cref="Element.CreateBatchRules"/>): when a top-level transaction that
    /// changed the element's tree commits, the transaction manager runs the rule over the transaction's items, and the
    /// changes the rule makes join the same transaction.
    /// </summary>
    public abstract class ModelBatchRule
    {
        /// <summary>
        /// Called when the rules of a transaction begin: returns the passes the rule runs in for it. By default the rule
        /// runs once, in the final pass.
        /// </summary>
        /// <param name="context">The transaction's context.</param>
        /// <returns>The passes.</returns>
        public virtual ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.Final;
        }

        /// <summary>
        /// Called when the rules of a transaction have run, with how far the transaction is committed.
        /// </summary>
        /// <param name="commitLevel">The commit level.</param>
        public virtual void FinalizeForTransaction(CommitLevel commitLevel)
        {
        }

        /// <summary>
        /// Runs the rule over the items of a transaction.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="context">The context the rule runs in.</param>
        public abstract void ExecuteRule(IEnumerable<TransactionItem> items, IRuleExecuteContext context);
    }
}
