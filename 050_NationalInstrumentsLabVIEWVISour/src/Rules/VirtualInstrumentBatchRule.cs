/*
 * Checks each batch of model changes for placement of virtual instruments and for edits to icons.
 * Execute calls HandleParenting and then HandleIcon, always running both, and merges their two
 * statuses through the transaction helper. HandleParenting refreshes the signature of each
 * instrument added to a new parent and registers its touch rule, then fails the batch if an added
 * XAML element lies under a block diagram. HandleIcon finds the icon that each changed item
 * belongs to and marks it as no longer the default, unless the same batch sets an icon's IsDefault
 * property.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
    /// <summary>
    /// Rule for handling VirtualInstrument Transactions
    /// </summary>
    public class VirtualInstrumentBatchRule : ModelBatchRule
    {
        /// <summary>
        /// Executes the rule on the specified transaction context.
        /// </summary>
        /// <param name="transactions">The transaction items snapshot.</param>
        /// <param name="context">The transaction context for this rule execution.</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            List<TransactionResultStatus> results = new List<TransactionResultStatus>();
            // Parenting runs first, so instruments are set up before icon handling; a Fail here
            // does not stop HandleIcon from running.
            results.Add(HandleParenting(transactions, context));
            results.Add(HandleIcon(transactions, context));
            return context.TransactionHelper.GetEffectiveResult(results);
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private TransactionResultStatus HandleIcon(List<TransactionItem> transactions, TransactionContext context)
        {
            // An IsDefault change on any icon in the batch skips all icon handling, even for other
            // icons.
            if (transactions.Any(t => t is PropertyTransactionItem && t.TargetElement is Icon && (t as PropertyTransactionItem).PropertyName == "IsDefault"))
            {
                // We don't want to do anything in this situation to mess up the icon that was just set.
                return TransactionResultStatus.Pass;
            }

            // The filter ignores the item itself: when the parent transaction carries the
            // SemanticAnalysisTransaction tag, no items pass; otherwise every item does.
            foreach (TransactionItem transaction in transactions.Where(t => context.ParentTransaction.GetTag("SemanticAnalysisTransaction") == null))
            {
                Icon icon = GetIconFromIconChange(transaction);
                if (icon != null)
                {
                    // Any change inside an icon makes it a custom icon, so its RuntimeXaml is
                    // emptied.
                    icon.IsDefault = false;
                    icon.EnsureView();
                    icon.RuntimeXaml = string.Empty;
                }
            }

            return TransactionResultStatus.Pass;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private Icon GetIconFromIconChange(TransactionItem item)
        {
            ParentChildTransactionItem parentChildItem = item as ParentChildTransactionItem;
            // A removed element is no longer under its old parent, so the search for the icon
            // starts from that old parent.
            if (parentChildItem != null && parentChildItem.ChangeType == ParentChildChangeType.RemovedFromOldParent)
            {
                return parentChildItem.OldParent.GetFirstSelfAndAncestorOfType<Icon>();
            }
            // Every other item, including property changes, looks up the icon among the ancestors
            // of its target.
            return item.TargetElement.GetFirstAncestorOfType<Icon>();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private TransactionResultStatus HandleParenting(List<TransactionItem> transactions, TransactionContext context)
        {
            var addedVisualTransactions = transactions.OfType<ParentChildTransactionItem>().Where(
                t => t.TargetElement is VirtualInstrument);

            // Each added instrument refreshes its signature and registers its touch rule; the
            // block diagram drop check below still runs for the whole batch.
            foreach (var transaction in addedVisualTransactions)
            {
                // If the instrument was added, resave its signature.
                if (transaction.ChangeType == ParentChildChangeType.AddedToNewParent)
                {
                    // Registration happens per instrument, so a batch that adds two instruments
                    // registers the touch rule for each of them.
                    VirtualInstrument instrument = transaction.TargetElement as VirtualInstrument;
                    instrument.UpdateSignature();
                    instrument.RuleRegistrar.RegisterTouchRule(typeof(VirtualInstrumentTouchRule), instrument);
                }
            }

            foreach (var element in transactions.OfType<ParentChildTransactionItem>())
            {
                // Only additions are checked; a removal of an element under a block diagram never
                // fails this check.
                if (element.ChangeType == ParentChildChangeType.AddedToNewParent)
                {
                    VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(element.TargetElement as Element);

                    // Prevent Instruments to be dropped on BlockDiagrams
                    if (element.TargetElement is XamlElement && element.TargetElement.GetFirstAncestorOfType<BlockDiagram>() != null)
                    {
                        // The first match ends the scan; the batch fails even though any added
                        // instruments were already updated above.
                        return TransactionResultStatus.Fail;
                    }
                }
            }
            return TransactionResultStatus.Pass;
        }
    }
}
