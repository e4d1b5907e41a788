using System;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.ProjectExplorer.Design
{
    /// <summary>
    /// This base class provides functionality to async commands which require transactions.
    /// </summary>
    internal abstract class BaseAsyncTransactionCreator : IAsyncTransactionCreator
    {
        /// <summary>
        /// The manager of transactions in the current document.
        /// </summary>
        private ITransactionManager TransactionManager { get; set; }

        /// <summary>
        /// The asynchronous command transaction operation for the command.
        /// </summary>
        protected IActiveTransaction AsyncTransaction { get; set; }

        /// <summary>
        /// Manages commonly used controls which provide command helpers to the project explorer.
        /// </summary>
        protected ProjectExplorerWindowCommandHelper CommandHelper { get; private set; }

        /// <summary>
        /// Whether the transaction has already been completed from outside this creator.
        /// </summary>
        protected bool CancelTransaction { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="commandHelper">The command helper</param>
        public BaseAsyncTransactionCreator(ProjectExplorerWindowCommandHelper commandHelper)
        {
            CommandHelper = commandHelper;
            TransactionManager = CommandHelper.ProjectExplorerViewModel.Project.TransactionManager;
        }

        /// <summary>
        /// Begins a transaction if possible, and figures out if the transaction can own the transaction
        /// semaphore in addition to the current executing transaction.
        /// </summary>
        /// <param name="description">The description of the transaction.</param>
        protected void BeginAsyncTransaction(string description)
        {
            // The creator passes itself so the manager can call CompleteTransaction or
            // NewTransactionStarting on it.
            AsyncTransaction = TransactionManager.BeginAsyncTransaction(description, this);
            
            //A transaction is used to cut/copy/delete/paste/paste link items into the Source Model.
            //These types of operations should not make any compiled file changes.  A copy would simply point the item
            //at the currently compiled version, and to prevent any of these undo operations from forcing a recompile,
            //we won't add compiled code to the transaction model.  The UI can still be used to make copies however,
            //however if the user moves the type away, the compiled copy will be orphaned, which is okay.
            TransactionManager.SetActiveTransactionContainedItems(ContainedItemCategory.TransactionItems);
        }

        /// <summary>
        /// Ends the async transaction creator cleanly.
        /// </summary>
        /// <param name="cancel">Flag to indicate whether or not to cancel.</param>
        protected void EndAsyncTransaction(bool cancel)
        {
            TransactionManager.EndAsyncTransaction(this, cancel);
        }

        /// <summary>
        /// Completes the transaction when appropriate.
        /// </summary>
        /// <param name="cancel">Whether or not the creator should cancel the async transaction.</param>
        public void CompleteTransaction(bool cancel)
        {
            // Set before ending so pending delete callbacks see the transaction was closed from
            // outside and do not end it again.
            CancelTransaction = true;
            EndAsyncTransaction(cancel);
        }

        /// <summary>
        /// The default implementation of the transaction transfer policy is to pass ownership to the new async transaction.
        /// </summary>
        /// <param name="newTransaction">The new async transaction.</param>
        /// <returns>Ownership policy of <see cref="TransactionTransferPolicy.PassOwnership"/>.</returns>
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            // A newer async transaction always takes over ownership from this one.
            return TransactionTransferPolicy.PassOwnership;
        }
    }

    /// <summary>
    /// An asynchronous transaction creator for the delete command.
    /// </summary>
    internal class DeleteAsyncTransactionCreator : BaseAsyncTransactionCreator
    {
        /// <summary>
        /// A summation of how many delete operations are occuring.
        /// </summary>
        private int _count;

        /// <summary>
        /// Constructor
        /// </summary>
        internal DeleteAsyncTransactionCreator(ProjectExplorerWindowCommandHelper commandHelper)
            : base(commandHelper)
        {
        }

        /// <summary>
        /// Handles the actual deletion of the ProjectItemViewModels.
        /// </summary>
        internal void DoDelete(bool prompt)
        {
            BeginAsyncTransaction("Delete project itemViewModel.");
            var selectedItems = CommandHelper.TreeControl.SelectedItems;
            
            if (selectedItems.Count() == 1)
            {
                if (prompt)
                {
                    // A missing item has no file to confirm deleting, so the prompt is skipped for
                    // it.
                    prompt = CommandHelper.TreeControl.SelectedItemViewModel.State != ProjectItemState.Missing;
                }
                
                CommandHelper.TreeControl.SelectedItemViewModel.Delete(prompt, completed: delete =>
                {
                    // The transaction may already be closed by CompleteTransaction, so it is ended
                    // only while still open and unclaimed.
                    if (!CancelTransaction && AsyncTransaction.State == TransactionState.Open)
                    {
                        EndAsyncTransaction(false);
                    }

                    //If we are not prompting the user and the item was deleted, we do need to keep
                    //the focus on the ProjectExplorerTreeControl
                    if (delete)
                    {
                        CommandHelper.KeepFocus();
                    }
                });
            }
            else //If multiple items are selected, we will need to check the resulting type of the delete operation.
            {
                bool deleteItems = true;
                if (prompt)
                {
                    // A selection made only of link items is deleted without confirmation.
                    prompt = selectedItems.Any(i => !i.IsLinkItem);
                }

                if (prompt)
                {
                    //need to check for "FromDisk" items.
                    string warningString = ProjectExplorerStrings.Warning_DeleteProjectItems;
                    var project = CommandHelper.ProjectExplorerViewModel.Project;
                    // The disk warning applies only to a saved project with at least one on-disk
                    // item selected; otherwise the generic warning is used.
                    if (!project.IsNewAndUnsaved && CommandHelper.TreeControl.HasItemOnDiskSelected())
                    {
                        var recycleString = String.Empty;
                        
                        // The warning names the recycle bin only where storage supports file
                        // browsing.
                        if (project.StorageManager.SupportsFileBrowsing)
                        {
                            recycleString = ProjectExplorerStrings.Warning_DeleteItemsAndSendToRecycleBin;
                        }
                        else
                        {
                            recycleString = ProjectExplorerStrings.Warning_DeleteItemsNoRecycleBin;
                        }
             
                        warningString = string.Format(System.Globalization.CultureInfo.CurrentCulture, PlatformFramework.Resources.LocalizedStrings.ProjectExplorerStrings_Warning_DeleteProjectItemsInfoFormat,recycleString) ;
                    }

                    // Declining ends the transaction uncancelled with no changes made.
                    deleteItems = NIMessageBox.Show(warningString, ProjectExplorerStrings.DialogTitle_Delete, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                }

                if (deleteItems)
                {
                    // Check for root items that will be removed, and remove them from the list to be removed. We CAN NOT delete the project root.
                    var selectedItemList = ProjectExplorerWindowCommandHelper.SortItemsInDepthOrder(CommandHelper.TreeControl.TreeView.SelectedItemDictionary).ToList();
                    selectedItemList = ProjectExplorerWindowCommandHelper.GetRemovableItems(selectedItemList, ProjectExplorerStrings.Error_ProjectItem_DeleteFailedLockedByApplication);

                    // The project root can never be deleted, even when selected.
                    selectedItemList.RemoveWhere(i => (i is ProjectRootItemViewModel)); //remove project root item

                    //remove items if a parent node is being deleted
                    selectedItemList.RemoveWhere(i => selectedItemList.Any(x => i.IsDescendantOf(x)));

                    // The counter starts at the number of pending deletes; the transaction ends
                    // when it reaches zero.
                    _count = selectedItemList.Count();

                    // With nothing left, the transaction is cancelled at once, since no completion
                    // callback would ever end it.
                    if (_count == 0)
                    {
                        // NOTE: Don't return the Busy state until this is checked, because it will cause the item
                        // in the tree to become disabled. Softlocking the whole tree.
                        EndAsyncTransaction(true);
                    }
                    
                    foreach (var item in selectedItemList)
                    {
                        // Item could be orphaned, if it's going to removed as a result of its parent() being removed.
                        if (item.Parent != null && !CancelTransaction)
                        {
                            // The callback decrements the counter, so the last completed delete
                            // ends the transaction and keeps focus on the tree.
                            item.Delete(false, completed: delete =>
                            {
                                _count--;
                                if (_count == 0 && !CancelTransaction)
                                {
                                    EndAsyncTransaction(false);
                                    CommandHelper.KeepFocus();
                                }
                            });
                        }
                        else
                        {
                            // Skipped items still decrement so the count can reach zero and close
                            // the transaction.
                            _count--;
                            if (_count == 0 && !CancelTransaction)
                            {
                                EndAsyncTransaction(false);
                                CommandHelper.KeepFocus();
                            }
                        }
                    }
                }
                else
                {
                    EndAsyncTransaction(false);
                }
            }
        }
    }
}
