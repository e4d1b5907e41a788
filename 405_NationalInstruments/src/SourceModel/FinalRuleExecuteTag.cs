using System.Linq;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): 341's facade extensions mark a composite transaction with it before running
    // intermediate transactions inside it, so that the transaction's batch rules run when it commits.

    /// <summary>
    /// Marks a top-level transaction whose batch rules run when it commits, even where it is committed without rules.
    /// </summary>
    public sealed class FinalRuleExecuteTag : BasicTag
    {
        private FinalRuleExecuteTag()
            : base(nameof(FinalRuleExecuteTag))
        {
        }

        /// <summary>Gets whether the transaction's rules always run when it commits.</summary>
        public bool ShouldAlwaysExecute { get; private set; }

        /// <summary>Sets whether a transaction's rules always run when it commits.</summary>
        /// <param name="transaction">The transaction (the active composite transaction).</param>
        /// <param name="shouldAlwaysExecute">Whether they always run.</param>
        public static void SetShouldAlwaysExecute(IActiveTransaction transaction, bool shouldAlwaysExecute)
        {
            var tag = transaction.GetTag<FinalRuleExecuteTag>().FirstOrDefault();
            if (tag == null)
            {
                tag = new FinalRuleExecuteTag();
                transaction.AddTag(tag);
            }
            tag.ShouldAlwaysExecute = shouldAlwaysExecute;
        }

        /// <summary>Gets whether a transaction's rules always run when it commits.</summary>
        /// <param name="transaction">The transaction.</param>
        /// <returns>Whether they do.</returns>
        public static bool GetShouldAlwaysExecute(ITagCollectionOwner transaction)
        {
            return transaction.GetTag<FinalRuleExecuteTag>().Any(tag => tag.ShouldAlwaysExecute);
        }
    }
}
