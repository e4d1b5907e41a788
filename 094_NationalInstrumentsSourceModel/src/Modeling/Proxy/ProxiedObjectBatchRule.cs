/*
 * Batch rule that reacts to inserts in the model tree. It handles each parent-child insert whose
 * target and new parent are both XamlElements. For each one, it calls GetProxiedEntryById on the
 * inserted element once per entry id the new parent has, passing true. Removals and other changes
 * are ignored. Execute wraps that single result in a list for GetEffectiveResult.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "TODO", MessageId = "Proxied")]
    public class ProxiedObjectBatchRule : ModelBatchRule
    {
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            List<TransactionResultStatus> transactionResults = new List<TransactionResultStatus>();
            transactionResults.Add(HandleReparentingTransactions(transactions));
            return context.TransactionHelper.GetEffectiveResult(transactionResults);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private TransactionResultStatus HandleReparentingTransactions(List<TransactionItem> transactions)
        {
            IEnumerable<ParentChildTransactionItem> parentChildTransactionItems = from item in transactions.OfType<ParentChildTransactionItem>()
                                                                                  where item.TargetElement is XamlElement
                                                                                  select item;

            foreach (ParentChildTransactionItem parentChildItem in parentChildTransactionItems)
            {
                XamlElement sourceElem = parentChildItem.TargetElement as XamlElement;
                if (parentChildItem.ChangeType == ParentChildChangeType.Insert && parentChildItem.NewParent is XamlElement)
                {
                    XamlElement parentElem = parentChildItem.NewParent as XamlElement;
                    foreach (ProxiedElementEntry entry in parentElem.ProxiedEntries)
                    {
                        // The returned entry is discarded; the call is made only for what it does
                        // to the inserted element.
                        sourceElem.GetProxiedEntryById(entry.Id, true);
                    }
                }
            }
            // Always reports Success, whatever the entries returned.
            return TransactionResultStatus.Success;
        }
    }
}
