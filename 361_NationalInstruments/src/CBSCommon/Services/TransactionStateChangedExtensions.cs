using System;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Windows.Threading;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.CBSCommon.Services
{
    /// <summary>
    /// A wrapper class that handles transaction redo, undo and reversal events by invoking model observer callbacks.
    /// </summary>
    public static class TransactionStateChangedExtensions
    {      
        /// <summary>
        /// Invoke appropriate client observer on TransactionStateChanged.
        /// </summary>
        /// <param name="transactionArgs">Transactions args from transaction state changed event.</param>
        /// <param name="propertyChanged">An <see>Action</see> called when a property changes.</param>
        /// <param name="componentAdded">An <see>Action</see> called when a element is added to the model.</param>
        /// <param name="componentRemoved">An <see>Action</see> called when a element is removed from the model.</param>
        public static void TransactionStateChangedToModelObserver(
            this TransactionEventArgs transactionArgs,
            Action<Element, string, TransactionItem> propertyChanged,
            Action<Element> componentAdded,
            Action<Element, Element> componentRemoved)
        {
            // Exit function if the Reason for the event has nothing to do with the state of the model.
            if (transactionArgs.Reason != TransactionChangeReason.TransactionRedone && transactionArgs.Reason != TransactionChangeReason.TransactionUndone && transactionArgs.Reason != TransactionChangeReason.TransactionReversal)
            {
                // Other reasons, such as a transaction being committed, are ignored, so callers
                // get no callbacks for ordinary edits here.
                return;
            }
            // A reversal undoes items, so they are replayed last to first; a remove-after-add pair
            // is then seen as remove first and add second, matching the reversed model state.
            var transactions = transactionArgs.Reason == TransactionChangeReason.TransactionReversal ? transactionArgs.Transactions.Reverse() : transactionArgs.Transactions;
            foreach (TransactionItem transaction in transactions)
            {
                if (transaction is OwnerComponentTransactionItem)
                {
                    // The first two state checks determine whether to add or remove the component's following the redo (TransactionState.Redone) operation.
                    // The final state check determines whether to add or remove the component's following the reversal (TransactionState.TransactionReversed) or undo (TransactionState.Undone) operation.
                    if (transaction.State == TransactionState.Redone || transaction.State == TransactionState.RedoneOrDone)
                    {
                        // For redo the recorded change is applied as recorded: Added adds, Removed
                        // removes from the old owner.
                        switch ((transaction as OwnerComponentTransactionItem).ChangeType)
                        {
                            case OwnerComponentChangeType.Added:
                                componentAdded(transaction.TargetElement);
                                break;
                            case OwnerComponentChangeType.Removed:
                                componentRemoved(transaction.TargetElement, (transaction as OwnerComponentTransactionItem).OldOwner);
                                break;
                            case OwnerComponentChangeType.Moved:
                                //No need to react when the moved component is moving under the same owner
                                if ((transaction as OwnerComponentTransactionItem).OldOwner == (transaction as OwnerComponentTransactionItem).NewOwner)
                                {
                                    // continue skips to the next transaction item, so an in-place
                                    // move raises no callbacks.
                                    continue;
                                }
                                // A move to another owner is reported as removal from the old
                                // owner followed by addition, so observers never see the element
                                // in two places.
                                componentRemoved(transaction.TargetElement, (transaction as OwnerComponentTransactionItem).OldOwner);
                                componentAdded(transaction.TargetElement);
                                break;
                            default:
                                break;
                        }
                    }
                    else if (transaction.State == TransactionState.TransactionReversed || transaction.State == TransactionState.Undone)
                    {
                        // For a reversal or undo each change is inverted, so the owner passed on removal
                        // is NewOwner, where the element was before being taken back.
                        switch ((transaction as OwnerComponentTransactionItem).ChangeType)
                        {
                            case OwnerComponentChangeType.Added:
                                componentRemoved(transaction.TargetElement, (transaction as OwnerComponentTransactionItem).NewOwner);
                                break;
                            case OwnerComponentChangeType.Removed:
                                componentAdded(transaction.TargetElement);
                                break;
                            case OwnerComponentChangeType.Moved:
                                //No need to react when the moved component is moving under the same owner
                                if ((transaction as OwnerComponentTransactionItem).OldOwner == (transaction as OwnerComponentTransactionItem).NewOwner)
                                {
                                    continue;
                                }
                                componentRemoved(transaction.TargetElement, (transaction as OwnerComponentTransactionItem).NewOwner);
                                componentAdded(transaction.TargetElement);
                                break;
                            default:
                                break;
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(transaction.PropertyName))
                {
                    propertyChanged(transaction.TargetElement, transaction.PropertyName, transaction);
                }
            }
        }
    }
}
