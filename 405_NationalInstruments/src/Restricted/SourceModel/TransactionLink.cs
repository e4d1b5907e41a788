using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Links a nested transaction to its outermost parent transaction.
    /// </summary>
    internal class TransactionLink
    {
        /// <summary>
        /// The direction in which this link goes.
        /// </summary>
        public LinkDirection LinkDirection { get; set; }
        /// <summary>
        /// The nested transaction.
        /// </summary>
        public ITransaction NestedTransaction { get; set; }
        /// <summary>
        /// The outermost parent transaction.
        /// </summary>
        public ITransaction OutermostParentTransaction { get; set; }
        /// <summary>
        /// Whether the action of the outermost parent transaction should be executed.
        /// </summary>
        public bool ShouldExecuteActionFromParent { get; set; }

    }
}
