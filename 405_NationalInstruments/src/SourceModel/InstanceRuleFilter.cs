namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Filters the transaction items a rule handles to those of elements of type <typeparamref name="T"/> that the
    /// filter accepts.
    /// </summary>
    /// <typeparam name="T">The element type.</typeparam>
    public abstract class InstanceRuleFilter<T> where T : Element
    {
        /// <summary>
        /// Gets whether the rule handles an item: its element is a <typeparamref name="T"/> and the filter accepts it.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="context">The context the rule runs in.</param>
        /// <returns>Whether the rule handles it.</returns>
        public bool Handles(TransactionItem item, IRuleExecuteContext context)
        {
            return item.TargetElement is T && HandlesTransactionItem(item, context);
        }

        /// <summary>
        /// Gets whether the filter accepts an item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="context">The context the rule runs in.</param>
        /// <returns>Whether it does.</returns>
        protected abstract bool HandlesTransactionItem(TransactionItem item, IRuleExecuteContext context);
    }
}
