/*
 * Batch rule for comments whose only handler, HandleOurMovement, reads neither the transactions
 * nor the context and always returns Success. Execute wraps that single status in a list and
 * passes it through the transaction helper, so the rule changes nothing in the model and never
 * rejects a batch on its own.
 */
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.LabVIEW.VI.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
    /// <summary>
    /// CommentBatchRule.
    /// </summary>
    public class CommentBatchRule : ModelBatchRule
    {

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            var results = new List<TransactionResultStatus>();
            results.Add(HandleOurMovement(transactions, context));
            return context.TransactionHelper.GetEffectiveResult(results);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "transactions", Justification = "TODO"), System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO"), System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        private TransactionResultStatus HandleOurMovement(List<TransactionItem> transactions, TransactionContext context)
        {
            // Success is returned unconditionally, whatever the batch contains.
            return TransactionResultStatus.Success;
        }
    }
}
