/*
 * Batch rule that, when a transaction is processed, picks out the recorded changes to
 * SourceFileReference.FullStoragePath and passes each old and new value to that reference's
 * FullStoragePathChanged, which refreshes its name, dirty state and relative path and reports the
 * rename to the storage manager.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The <see cref="SourceFileReferenceBatchRule"/> Class.
    /// </summary>
    public class SourceFileReferenceBatchRule : ModelBatchRule
    {
        /// <summary>
        /// A batch rule for <see cref="SourceFileReference"/> to process storagepath changes as a batch
        /// </summary>
        /// <param name="transactions"><see cref="TransactionItem"/>s as a <see cref="List{T}"/></param>
        /// <param name="context"><see cref="TransactionContext"/></param>
        /// <returns><see cref="TransactionResultStatus"/></returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1002:DoNotExposeGenericLists",
            Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            // The single handler result is still wrapped in a list so the transaction helper's
            // combining logic decides the effective status.
            var results = new List<TransactionResultStatus>();
            results.Add(HandleStoragePath(transactions, context));
            return context.TransactionHelper.GetEffectiveResult(results);
        }

        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            MessageId = "context",
            Justification = "TODO")]
        private TransactionResultStatus HandleStoragePath(List<TransactionItem> transactions, TransactionContext context)
        {
            // The property name string must match the one the FullStoragePath setter enlists, or
            // no change is ever picked up.
            var items = from t in transactions.OfType<PropertyTransactionItem>()
                        where t.TargetElement is SourceFileReference && t.PropertyName == "FullStoragePath"
                        select t;
            // Items run in transaction order, so a path changed twice, A to B then B to C, reports
            // renames of A and B.
            foreach (var item in items)
            {
                ((SourceFileReference)item.TargetElement).FullStoragePathChanged((string)item.OldValue, (string)item.NewValue);
            }

            // Success is returned unconditionally.
            return TransactionResultStatus.Success;
        }
    }
}
