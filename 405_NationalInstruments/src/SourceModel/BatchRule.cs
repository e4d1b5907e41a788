using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A transaction rule that handles the items of a transaction together, after they were made: the transaction
    /// manager hands it the items and it may make further changes in the same transaction.
    /// </summary>
    public abstract class BatchRule : ModelBatchRule
    {
        /// <summary>
        /// Runs the rule over the items of a transaction.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="context">The context the rule runs in.</param>
        public override void ExecuteRule(IEnumerable<TransactionItem> items, IRuleExecuteContext context)
        {
            ProcessTransactionItems = true;
            OnBeginExecuteTransactionItems(context);
            if (ProcessTransactionItems)
            {
                ExecuteCore(items as TransactionItemCollection ?? new TransactionItemCollection(items), context);
            }
            OnEndExecuteTransactionItems(context);
        }

        /// <summary>
        /// Gets or sets whether the items are handled one by one after <see cref="OnBeginExecuteTransactionItems"/>: true at the
        /// start of each run; a rule that handled them all there turns it off.
        /// </summary>
        protected bool ProcessTransactionItems { get; set; } = true;

        /// <summary>
        /// Runs the rule on each item.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="context">The context the rule runs in.</param>
        protected virtual void ExecuteCore(TransactionItemCollection items, IRuleExecuteContext context)
        {
            foreach (var item in items)
            {
                Execute(item, context);
            }
        }

        /// <summary>
        /// Called before the items are handled.
        /// </summary>
        /// <param name="context">The context the rule runs in.</param>
        protected virtual void OnBeginExecuteTransactionItems(IRuleExecuteContext context)
        {
        }

        /// <summary>
        /// Called after the items are handled.
        /// </summary>
        /// <param name="context">The context the rule runs in.</param>
        protected virtual void OnEndExecuteTransactionItems(IRuleExecuteContext context)
        {
        }

        /// <summary>
        /// Handles one item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="context">The context the rule runs in.</param>
        protected virtual void Execute(TransactionItem item, IRuleExecuteContext context)
        {
        }
    }
}
