using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Exported under both the public and the internal interface, so imports of either contract
    /// resolve to this class.
    /// </summary>
    [Export(typeof(IConfigurationDialogManager))]
    [Export(typeof(IConfigurationDialogManagerInternal))]
    internal class ConfigurationDialogManager : IConfigurationDialogManagerInternal, IConfigurationDialogManager
    {
        /// <summary>
        /// Open transacters, with the innermost dialog on top. Every ConfigurationDialogTransacter
        /// pushes itself when it is constructed and pops on Dispose, so each one must be disposed
        /// exactly once, in reverse order of creation.
        /// </summary>
        private readonly Stack<ConfigurationDialogTransacter> _currentTransacters;

        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigurationDialogManager()
        {
            _currentTransacters = new Stack<ConfigurationDialogTransacter>();
        }

        /// <summary>
        /// Starts a transaction explicitly on the current dialog transacter.
        /// </summary>
        /// <param name="description">The description of the transaction</param>
        /// <param name="action">The action to perform as the transaction</param>
        public void StartDialogTransaction(string description, Action action)
        {
            // Goes to whichever transacter was pushed last. Stack.Peek throws
            // InvalidOperationException if no dialog transacter is open.
            _currentTransacters.Peek().Transact(description, action);
        }

        /// <summary>
        /// Discard all transactions performed on complete dialog commit
        /// </summary>
        public void DiscardAllTransactions()
        {
            // Same rule as StartDialogTransaction: this needs an open transacter, or Peek throws.
            _currentTransacters.Peek().DiscardAllTransactions();
        }

        /// <summary>
        /// Begins a top level dialog transaction.
        /// </summary>
        /// <param name="transacter">Transacter relative to the users perspective</param>
        public void BeginTopLevelDialogTransaction(ConfigurationDialogTransacter transacter)
        {
            // Called from the ConfigurationDialogTransacter constructor and paired with
            // FinishTopLevelDialogTransaction from its Dispose.
            _currentTransacters.Push(transacter);
        }

        /// <summary>
        /// Finish the top level dialog transaction.
        /// </summary>
        public void FinishTopLevelDialogTransaction()
        {
            // Pops the top entry whether or not it belongs to the caller. On an empty stack this
            // throws InvalidOperationException.
            _currentTransacters.Pop();
        }

        /// <summary>
        /// Populate a simple template for compound item dialogs from binary components with single input paths and
        /// single output paths.
        /// </summary>
        /// <param name="creator">Mechanism for overriding binding of the input and output controls</param>
        /// <param name="configurationTemplate">The configuration template</param>
        /// <param name="editSite">The edit site to use for creating the caption command</param>
        /// <param name="isSectionReadOnly">Function to determine if a section is read only.  This will override the
        /// underlying element.</param>
        /// <param name="model">The model to use for caption command creation</param>
        /// <param name="disabled">True if the element should be disabled, false to read the disabled value from the element</param>
        public UIElement PopulateConfigurationTemplate(ICreateCustomCommandContent creator, IConfigurationTemplate configurationTemplate, DocumentEditSite editSite, bool disabled, Func<string, string, bool> isSectionReadOnly, Element model)
        {
            // The view model passes command content creation on to creator, so the context gets
            // its content from the caller's provider.
            var context = editSite.CommandContentManager.GetContext(new ConfigurationDialogViewModel(creator, model));

            return configurationTemplate.PopulateConfigurationTemplate(context, disabled, isSectionReadOnly);
        }

        /// <summary>
        /// Creates a control for hosting the configuration dialog depending on the desired configuration style
        /// </summary>
        /// <param name="mode">The configuration dialog operation mode</param>
        /// <param name="windowTitle">the title of the window</param>
        /// <returns>A dialog control</returns>
        public IDialogControl GetConfigurationDialog(ConfigurationDialogMode mode, string windowTitle)
        {
            // Immediate and delayed modes create the same window type. They differ only in how
            // ShowConfigurationDialog drives the transactions. The constructor flag becomes
            // TwoButtonMode, which adds the cancel button.
            if (mode == ConfigurationDialogMode.Adorner)
            {
                return new PopupAdorner(true);
            }
            else if (mode == ConfigurationDialogMode.TwoButtonImmediate ||
                     mode == ConfigurationDialogMode.OneButtonImmediate)
            {
                return new ConfigurationWindow(mode == ConfigurationDialogMode.TwoButtonImmediate)
                {
                    Title = windowTitle
                };
            }
            else if (mode == ConfigurationDialogMode.TwoButtonDelayed ||
                     mode == ConfigurationDialogMode.OneButtonDelayed)
            {
                return new ConfigurationWindow(mode == ConfigurationDialogMode.TwoButtonDelayed)
                {
                    Title = windowTitle
                };
            }

            // Any other mode gets null. ShowConfigurationDialog matches no branch for such a mode
            // and does nothing.
            return null;
        }

        /// <summary>
        /// Creates the proper configuration window based on the definition style
        /// </summary>
        /// <param name="mode">The configuration style to use</param>
        /// <param name="content">The content  to display in the dialog</param>
        /// <param name="windowTitle">the title of the dialog</param>
        /// <param name="manager">The relevant transaction manager </param>
        /// <param name="onCommitting">Delegate to notify when committing</param>
        /// <param name="onCanceling">Delegate to notify when canceling</param>
        /// <param name="canCommitHandler">Handler for determining whether the dialog can commit or not</param>
        public void ShowConfigurationWindow(
            ConfigurationDialogMode mode, UIElement content, string windowTitle, ITransactionManager manager,
            Action onCommitting, Action onCanceling,
            ShellRelayCommand.CanExecuteHandler canCommitHandler)
        {
            // A single content becomes one tab. SetTabs hides the tab strip when there is only one
            // tab.
            var items = new List<ConfigurationTabItem>
            {
                new ConfigurationTabItem { Content = content }
            };

            ShowConfigurationWindow(mode, items, windowTitle, manager, onCommitting, onCanceling, canCommitHandler);
        }

        /// <summary>
        /// Creates the proper configuration window based on the definition style
        /// </summary>
        /// <param name="mode">The configuration style to use</param>
        /// <param name="content">The content  to display in the dialog</param>
        /// <param name="windowTitle">the title of the dialog</param>
        /// <param name="manager">The relevant transaction manager </param>
        /// <param name="onCommitting">Delegate to notify when committing</param>
        /// <param name="onCanceling">Delegate to notify when canceling</param>
        /// <param name="canCommitHandler">Handler for determining whether the dialog can commit or not</param>
        public void ShowConfigurationWindow(
            ConfigurationDialogMode mode, IList<ConfigurationTabItem> content, string windowTitle,
            ITransactionManager manager, Action onCommitting, Action onCanceling,
            ShellRelayCommand.CanExecuteHandler canCommitHandler)
        {
            var control = GetConfigurationDialog(mode, windowTitle);

            // Window modes need no placement, so relativeTo and layer are null and both offsets
            // are zero.
            ShowConfigurationDialog(control, mode, content, windowTitle, null, null, 0, 0, manager, onCommitting,
                onCanceling, canCommitHandler);
        }

        /// <summary>
        /// Methods that shows the configuration dialog
        /// </summary>
        /// <param name="control">the control to open in</param>
        /// <param name="mode">The configurationdialogmode</param>
        /// <param name="content">The content  to display in the dialog</param>
        /// <param name="title">the title of the dialog</param>
        /// <param name="relativeTo">relative open to element</param>
        /// <param name="layer">Only used in the adorner case, UIElement which may define an adornerlayer</param>
        /// <param name="horizontalOffset">Only used in the adorner case, any horizontaloffset needed by the position</param>
        /// <param name="verticalOffset">Only used in the adorner case, any vertical offset needed by the position</param>
        /// <param name="manager">The transactionmanager of the model this configuration is of</param>
        /// <param name="onCommitting">Callback to notify of committal of the dialog containing this preference widget</param>
        /// <param name="onCanceling">Callback to notify of canceling of the dialog containing this preference widget</param>
        /// <param name="canCommitHandler">Handler for determining whether the dialog can commit or not</param>
        public void ShowConfigurationDialog(IDialogControl control, ConfigurationDialogMode mode,
            IList<ConfigurationTabItem> content, string title, UIElement relativeTo, UIElement layer,
            double horizontalOffset, double verticalOffset, ITransactionManager manager, Action onCommitting,
            Action onCanceling, ShellRelayCommand.CanExecuteHandler canCommitHandler)
        {
            ShowConfigurationDialog(control, mode, content, title, relativeTo, layer, horizontalOffset, verticalOffset,
                manager, onCommitting, onCanceling, canCommitHandler, String.Empty);
        }

        /// <summary>
        /// Methods that shows the configuration dialog
        /// </summary>
        /// <param name="control">the control to open in</param>
        /// <param name="mode">The configurationdialogmode</param>
        /// <param name="content">The content  to display in the dialog</param>
        /// <param name="title">the title of the dialog</param>
        /// <param name="relativeTo">relative open to element</param>
        /// <param name="layer">Only used in the adorner case, UIElement which may define an adornerlayer</param>
        /// <param name="horizontalOffset">Only used in the adorner case, any horizontaloffset needed by the position</param>
        /// <param name="verticalOffset">Only used in the adorner case, any vertical offset needed by the position</param>
        /// <param name="manager">The transactionmanager of the model this configuration is of</param>
        /// <param name="onDialogCommit">Callback to notify of committal of the dialog containing this preference widget</param>
        /// <param name="onDialogCancel">Callback to notify of canceling of the dialog containing this preference widget</param>
        /// <param name="canCommitHandler">Handler for determining whether the dialog can commit or not</param>
        /// <param name="tabName">Tabbame in case of popup </param>
        public void ShowConfigurationDialog(IDialogControl control, ConfigurationDialogMode mode,
            IList<ConfigurationTabItem> content, string title, UIElement relativeTo, UIElement layer,
            double horizontalOffset, double verticalOffset, ITransactionManager manager, Action onDialogCommit,
            Action onDialogCancel, ShellRelayCommand.CanExecuteHandler canCommitHandler, string tabName)
        {
            // Reset so that LastWindow and LastControl only ever refer to the dialog opened by
            // this call. The adorner path sets only LastControl.
            LastWindow = null;
            LastControl = null;
            if (mode == ConfigurationDialogMode.Adorner)
            {
                // The cast needs the control to be the PopupAdorner that GetConfigurationDialog
                // creates for Adorner mode.
                LastControl = (AdornerContentWrapper) ((PopupAdorner) control).AdornerContent;
                // Adorner dialogs transact immediately. The transacter stays on top of the stack
                // until DialogClosed disposes it when the popup closes.
                var transacter = new ConfigurationDialogTransacter(Host, true, TransactionPurpose.User,
                    manager);
                control.Open(relativeTo, layer, horizontalOffset, verticalOffset, tabName);
                control.DialogControlClosed += (s, e) => DialogClosed(transacter);
                // Subscribed after DialogClosed, so the transacter is popped before the callback
                // runs. In this mode every close invokes onDialogCommit, and onDialogCancel is not
                // used.
                control.DialogControlClosed += (s, e) => onDialogCommit?.Invoke();
            }
            else if (mode == ConfigurationDialogMode.TwoButtonImmediate ||
                     mode == ConfigurationDialogMode.OneButtonImmediate)
            {
                // In test mode the dialog state is kept in the Last* properties, so a test can
                // finish it later through CloseLastImmediateConfigurationDialog.
                if (BaseWindow.ShowModalTestMode)
                {
                    OpenImmediateDialogTestMode(manager, control, relativeTo, content, title, onDialogCommit,
                        onDialogCancel);
                }
                else
                {
                    OpenImmediateDialog(manager, control, relativeTo, content, title, onDialogCommit, onDialogCancel);
                }
            }
            else if (mode == ConfigurationDialogMode.TwoButtonDelayed ||
                     mode == ConfigurationDialogMode.OneButtonDelayed)
            {
                if (BaseWindow.ShowModalTestMode)
                {
                    OpenDelayedDialogTestMode(manager, control, relativeTo, content,
                        onDialogCommit, onDialogCancel, canCommitHandler);
                }
                else
                {
                    OpenDelayedDialog(manager, control, relativeTo, content,
                        onDialogCommit, onDialogCancel, canCommitHandler);
                }
            }
        }

        private void OpenDelayedDialog(ITransactionManager manager, IDialogControl control, UIElement relativeTo,
            IList<ConfigurationTabItem> content, Action onCommitting, Action onCanceling,
            ShellRelayCommand.CanExecuteHandler canCommitHandler)
        {
            // Delayed mode only queues the actions. Nothing reaches the model until Commit runs
            // them together in one "batch commit" transaction. The using block pops the transacter
            // afterwards.
            using (var transacter = new ConfigurationDialogTransacter(Host, false, TransactionPurpose.User,
                manager))
            {
                var configurationDialog = (ConfigurationWindow) control;
                LastWindow = configurationDialog;
                configurationDialog.CanCommitHandler = canCommitHandler;
                configurationDialog.SetTabs(content);
                configurationDialog.ShowModal(relativeTo, null, null);
                // DialogResult is true only when CommitHandler ran. Cancel, or any other way of
                // closing, leaves it null and takes the cancel path.
                if (configurationDialog.DialogResult.HasValue && configurationDialog.DialogResult.Value)
                {
                    // Runs while the transacter is still on the stack and before its actions are
                    // applied. Anything the callback queues through StartDialogTransaction is
                    // therefore part of the batch.
                    onCommitting?.Invoke();
                    transacter.Commit();
                }
                else
                {
                    onCanceling?.Invoke();
                    transacter.Cancel();
                }
                LastWindow = null;
            }
        }

        private void OpenDelayedDialogTestMode(ITransactionManager manager, IDialogControl control,
            UIElement relativeTo, IList<ConfigurationTabItem> content,
            Action onCommitting, Action onCanceling,
            ShellRelayCommand.CanExecuteHandler canCommitHandler)
        {
            // The transacter is not disposed here. CloseLastDelayedConfigurationDialog commits or
            // cancels it and then disposes it.
            LastOnCommitting = onCommitting;
            LastOnCanceling = onCanceling;
            LastTransacter = new ConfigurationDialogTransacter(Host, false, TransactionPurpose.User,
                manager);

            var configurationDialog = (ConfigurationWindow)control;
            LastWindow = configurationDialog;
            configurationDialog.CanCommitHandler = canCommitHandler;
            configurationDialog.SetTabs(content);
            configurationDialog.ShowModal(relativeTo, null, null);
        }

        private void OpenImmediateDialog(ITransactionManager manager, IDialogControl control, UIElement relativeTo,
            IList<ConfigurationTabItem> content, string title, Action onCommitting = null, Action onCanceling = null)
        {
            // Immediate mode commits each StartDialogTransaction at once as a user transaction. The
            // interactive transaction around the whole dialog is what lets a cancel roll all of
            // those changes back.
            using (new ConfigurationDialogTransacter(Host, true, TransactionPurpose.User, manager))
            {
                var transactionManager = new InteractiveTransactionManager();
                try
                {
                    manager.BeginInteractiveTransaction("start configuration dialog transaction",
                        transactionManager);
                    var configurationDialog = (ConfigurationWindow) control;
                    configurationDialog.SetTabs(content);
                    configurationDialog.Title = title;
                    configurationDialog.ShowModal(relativeTo, null, null);
                    if (configurationDialog.DialogResult.HasValue && configurationDialog.DialogResult.Value)
                    {
                        onCommitting?.Invoke();
                        // Ending with cancel set to false keeps every change made while the dialog
                        // was open. onCommitting runs first, while the interactive transaction is
                        // still open.
                        manager.EndInteractiveTransaction(transactionManager, false);
                    }
                    else
                    {
                        // The rollback happens before onCanceling, so the callback sees the model
                        // as it was before the dialog opened.
                        manager.EndInteractiveTransaction(transactionManager, true);
                        onCanceling?.Invoke();
                    }
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // On an exception the interactive transaction is rolled back and the exception
                    // is rethrown. The using block still pops the transacter.
                    manager.EndInteractiveTransaction(transactionManager, true);
                    throw;
                }
            }
        }

        /// <summary>
        /// This and the other Last* properties hold the state of the most recent test-mode dialog
        /// for the Close/Commit/Cancel methods below.
        /// </summary>
        private ConfigurationDialogTransacter LastTransacter { get; set; }

        /// <summary>
        /// instance of last Dialog window
        /// </summary>
        public ConfigurationWindow LastWindow { get; set; }

        /// <summary>
        /// instance of last Dialog Control
        /// </summary>
        public Control LastControl { get; set; }

        private ITransactionManager LastManager { get; set; }
        private InteractiveTransactionManager LastInteractiveManager { get; set; }
        private Action LastOnCommitting { get; set; }
        private Action LastOnCanceling { get; set; }

        /// <summary>
        /// Closes an immediate configuration dialog.
        /// </summary>
        /// <param name="commit">true to close the dialog with commit, false to cancel</param>
        public void CloseLastImmediateConfigurationDialog(bool commit)
        {
            // Needs a prior OpenImmediateDialogTestMode so that LastManager, LastWindow and
            // LastTransacter are set. The callback order matches OpenImmediateDialog: commit
            // callback before ending, cancel callback after the rollback.
            if (commit)
            {
                LastOnCommitting?.Invoke();
                CommitLastImmediateConfigurationDialog(false);
            }
            else
            {
                CancelLastImmediateConfigurationDialog(false);
                LastOnCanceling?.Invoke();
            }
            // Closing the window raises DialogControlClosed. Disposing the transacter then pops it
            // from the stack.
            LastWindow.Close();
            LastTransacter.Dispose();
        }

        /// <summary>
        /// Closes a delayed configuration dialog.
        /// </summary>
        /// <param name="commit">true to close the dialog with commit, false to cancel</param>
        public void CloseLastDelayedConfigurationDialog(bool commit)
        {
            // The callbacks run before the queued actions are applied or cleared, the same order
            // as in OpenDelayedDialog.
            if (commit)
            {
                LastOnCommitting?.Invoke();
                LastTransacter.Commit();
            }
            else
            {
                LastOnCanceling?.Invoke();
                LastTransacter.Cancel();
            }
            LastWindow.Close();
            LastTransacter.Dispose();
            // Only LastWindow is cleared. The other Last* values stay until the next test-mode
            // dialog replaces them.
            LastWindow = null;
        }

        /// <summary>
        /// Commits changes and closes immediate configuration dialog.
        /// </summary>
        /// <param name="restart">true to start a new transaction after commit, otherwise false</param>
        public void CommitLastImmediateConfigurationDialog(bool restart = true)
        {
            // With restart, a new interactive transaction with the same owner begins, so later
            // edits can still be committed or rolled back.
            LastManager.EndInteractiveTransaction(LastInteractiveManager, false);
            if (restart) LastManager.BeginInteractiveTransaction("start configuration dialog transaction", LastInteractiveManager);
        }

        /// <summary>
        /// Cancels changes and closes immediate configuration dialog.
        /// </summary>
        /// <param name="restart">true to start a new transaction after cancel, otherwise false</param>
        public void CancelLastImmediateConfigurationDialog(bool restart = true)
        {
            LastManager.EndInteractiveTransaction(LastInteractiveManager, true);
            if (restart) LastManager.BeginInteractiveTransaction("start configuration dialog transaction", LastInteractiveManager);
        }

        /// <summary>
        /// Commits changes and Closes delayed configuration dialog.
        /// </summary>
        public void CommitLastDelayedConfigurationDialog()
        {
            LastTransacter.Commit();
        }

        /// <summary>
        /// Cancels changes and Closes delayed configuration dialog.
        /// </summary>
        public void CancelLastDelayedConfigurationDialog()
        {
           LastTransacter.Cancel();
        }

        /// <summary>
        /// Create an instance of a ConfigurationDialogTransacter that can be used to add and remove pending actions
        /// without opening a dialog.
        /// </summary>
        /// <param name="manager">The transaction manager to use</param>
        /// <returns></returns>
        public IDisposable SimulateOpenImmediateDialog(ITransactionManager manager)
        {
            // Pushes a User-purpose transacter the way an open dialog would, but begins no
            // interactive transaction. The caller must dispose the returned object to pop it.
            LastManager = manager;
            LastTransacter = new ConfigurationDialogTransacter(Host, true, TransactionPurpose.User, manager);
            return LastTransacter;
        }

        #region TestMode

        private void OpenImmediateDialogTestMode(ITransactionManager manager, IDialogControl control, UIElement relativeTo,
            IList<ConfigurationTabItem> content, string title, Action onCommitting = null, Action onCanceling = null)
        {
            LastOnCommitting = onCommitting;
            LastOnCanceling = onCanceling;
            LastManager = manager;

            // Created before the interactive transaction begins, so StartDialogTransaction already
            // goes to this transacter.
            LastTransacter = new ConfigurationDialogTransacter(Host, true, TransactionPurpose.User, manager);
            var transactionManager = new InteractiveTransactionManager();
            LastInteractiveManager = transactionManager;
            try
            {
                manager.BeginInteractiveTransaction("start configuration dialog transaction",
                    transactionManager);
                var configurationDialog = (ConfigurationWindow)control;
                LastWindow = configurationDialog;
                configurationDialog.SetTabs(content);
                configurationDialog.Title = title;
                // Nothing is ended here. The test finishes the dialog through the Close, Commit or
                // Cancel methods above.
                configurationDialog.ShowModal(relativeTo, null, null);
                    
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                manager.EndInteractiveTransaction(transactionManager, true);
                LastTransacter.Dispose();
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Pops the adorner dialog's transacter once the popup has closed.
        /// </summary>
        private static void DialogClosed(ConfigurationDialogTransacter transacter)
        {
            transacter.Dispose();
        }

	    /// <summary>
	    /// Owner object for Begin/EndInteractiveTransaction. It keeps no state, so one instance can
	    /// be reused when a transaction is restarted.
	    /// </summary>
	    private class InteractiveTransactionManager : IInteractiveTransactionOwner
		{
			public void CompleteTransaction(bool cancel)
			{
			}

			public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
			{
				return TransactionTransferPolicy.Nest;
			}
		}
    }
}
