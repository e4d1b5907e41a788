using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
    /// <summary>
    /// Rule for handling MethodCall Transactions
    /// </summary>
    public class MethodCallBatchRule : ModelBatchRule
    {
        /// <summary>
        /// Executes the rule on the specified transaction context.
        /// </summary>
        /// <param name="transactions">The transaction items snapshot.</param>
        /// <param name="context">The transaction context for this rule execution.</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            // The list stays empty, so the result is whatever the helper reports for no statuses.
            List<TransactionResultStatus> results = new List<TransactionResultStatus>();

            return context.TransactionHelper.GetEffectiveResult(results);
        }
    }
}
