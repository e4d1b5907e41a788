/*
 * Picks, shows and settles configuration dialogs, either a popup adorner or a modal
 * ConfigurationWindow, and pairs each with a ConfigurationDialogTransacter that scopes the edits
 * made in it. The transacter constructor pushes itself onto this manager's stack and its Dispose
 * pops it, so StartDialogTransaction always routes an edit to the most recently opened transacter.
 * Immediate modes bracket the modal session in an interactive transaction on the transaction
 * manager, ended as commit or cancel from DialogResult. Delayed modes queue edits in the
 * transacter and commit or drop them as a batch after the window closes. Under
 * BaseWindow.ShowModalTestMode the test-mode openers store the window, callbacks, manager and
 * transacter in the Last* properties so the Close/Commit/Cancel Last... methods can settle the
 * dialog later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.Controls
{
    public static class ConfigurationDialogExtensions
    {
        public static IConfigurationDialogManager ConfigurationDialogManager(this ICompositionHost host)
        {
            // The transacter constructor and Dispose reach the manager through this call, so their
            // push and pop land on the stack of the instance returned here.
            return host.GetSharedExportedValue<IConfigurationDialogManager>();
        }
    }


    /// <summary>
    /// Exported under both contracts, so callers of either interface reach this same class.
    /// </summary>
    [Export(typeof(IConfigurationDialogManager))]
    [Export(typeof(IConfigurationDialogManagerInternal))]
    class ConfigurationDialogManager : IConfigurationDialogManagerInternal
    {
        /// <summary>
        /// The top entry belongs to the innermost open dialog; a dialog opened from inside another
        /// pushes over the outer one's transacter.
        /// </summary>
        private readonly Stack<ConfigurationDialogTransacter> _currentTransacters;

        [Import]
        public ICompositionHost Host { get; set; }

        public ConfigurationDialogManager()
        {
            _currentTransacters = new Stack<ConfigurationDialogTransacter>();
        }

        public void StartDialogTransaction(string description, Action action)
        {
            // Peek throws InvalidOperationException when no transacter is on the stack, so this
            // needs an open dialog scope.
            _currentTransacters.Peek().Transact(description, action);
        }

        public void BeginTopLevelDialogTransaction(ConfigurationDialogTransacter transacter)
        {
            _currentTransacters.Push(transacter);
        }

        public void FinishTopLevelDialogTransaction()
        {
            // Pops whatever is on top rather than a particular transacter, so transacters must be
            // disposed in reverse order of creation to keep the stack matched.
            _currentTransacters.Pop();
        }

        public UIElement PopulateConfigurationTemplate(ICreateCustomCommandContent creator,
            IConfigurationTemplate configurationTemplate, DocumentEditSite editSite, bool disabled,
            Func<string, string, bool> isSectionReadOnly, Element model)
        {
            // Wraps the creator and model in a view model so the edit site's command content
            // manager can build a context from it; the template then builds the UI against that
            // context.
            var context = editSite.CommandContentManager.GetContext(new ConfigurationDialogViewModel(creator, model));

            return configurationTemplate.PopulateConfigurationTemplate(context, disabled, isSectionReadOnly);
        }

        public IDialogControl GetConfigurationDialog(ConfigurationDialogMode mode, string windowTitle)
        {
            // Return the proper dialog depending on the config mode
            if (mode == ConfigurationDialogMode.Adorner) { return new PopupAdorner(true); }

            // Both immediate modes give a ConfigurationWindow whose flag is true only for
            // TwoButtonImmediate, so NoButtonImmediate passes false.
            if (mode == ConfigurationDialogMode.NoButtonImmediate || mode == ConfigurationDialogMode.TwoButtonImmediate)
            {
                return new ConfigurationWindow(mode == ConfigurationDialogMode.TwoButtonImmediate)
                {
                    Title = windowTitle
                };
            }

            if (mode == ConfigurationDialogMode.TwoButtonDelayed || mode == ConfigurationDialogMode.OneButtonDelayed)
            {
                // Likewise TwoButtonDelayed passes true and OneButtonDelayed passes false; a mode
                // outside these five falls through to null.
                return new ConfigurationWindow(mode == ConfigurationDialogMode.TwoButtonDelayed)
                {
                    Title = windowTitle
                };
            }

            // If you updated the configuration dialog manager please update this method
            return null;
        }

        public void ShowConfigurationWindow(ConfigurationDialogMode mode,
            UIElement content,
            string windowTitle,
            ITransactionManager manager, 
            Action onCommitting,
            Action onCanceling,
            ShellRelayCommand.CanExecuteHandler canCommitHandler)
        {
            // A single element becomes a one-tab list so both overloads share the tab-based path.
            var tabs = new List<ConfigurationTabItem>
            {
                new ConfigurationTabItem {Content = content}
            };

            ShowConfigurationWindow(mode, tabs, windowTitle, manager, onCommitting, onCanceling, canCommitHandler);
        }

        public void ShowConfigurationWindow(ConfigurationDialogMode mode,
            IList<ConfigurationTabItem> content,
            string windowTitle,
            ITransactionManager manager,
            Action onCommitting,
            Action onCanceling,
            ShellRelayCommand.CanExecuteHandler canCommitHandler)
        {
            var dialog = GetConfigurationDialog(mode, windowTitle);

            // Windows need no anchor, layer or offsets, so those are null and zero here.
            ShowConfigurationDialog(dialog, mode, content, windowTitle, null, null, 0, 0, manager, onCommitting, onCanceling, canCommitHandler);
        }

        public void ShowConfigurationDialog(IDialogControl control, 
            ConfigurationDialogMode mode, 
            IList<ConfigurationTabItem> content, 
            string title,
            UIElement relativeTo, 
            UIElement layer, 
            double horizontalOffset,
            double verticalOffset,  
            ITransactionManager manager, 
            Action onCommitting,
            Action onCanceling,
            ShellRelayCommand.CanExecuteHandler canCommitHandler)
        {
            // An empty tab name is forwarded when the caller doesn't pick a tab.
            ShowConfigurationDialog(control, mode, content, title, relativeTo, layer, horizontalOffset, verticalOffset, 
                manager, onCommitting, onCanceling, canCommitHandler, string.Empty);
        }

        public void ShowConfigurationDialog(IDialogControl control,
            ConfigurationDialogMode mode,
            IList<ConfigurationTabItem> content,
            string title,
            UIElement relativeTo,
            UIElement layer,
            double horizontalOffset,
            double verticalOffset,
            ITransactionManager manager,
            Action onDialogCommit,
            Action onDialogCancel,
            ShellRelayCommand.CanExecuteHandler canCommitHandler,
            string tabName)
        {
            // Cleared first so values from an earlier dialog don't remain; only the adorner branch
            // sets LastControl and only test-mode paths set LastWindow.
            LastWindow = null;
            LastControl = null;

            if (mode == ConfigurationDialogMode.Adorner)
            {
                // We know control will be a popup adorner
                var adorner = (PopupAdorner)control;
                LastControl = (AdornerContentWrapper)adorner.AdornerContent;
                // Transacts immediately, so each edit commits in its own transaction while the
                // adorner is open; the transacter stays on the stack until DialogClosed disposes
                // it.
                var transacter = new ConfigurationDialogTransacter(Host, true,
                            TransactionPurpose.NormalTransaction, manager);

                // The tab name goes to Open, which is given the anchor, layer and offsets.
                control.Open(relativeTo, layer, horizontalOffset, verticalOffset, tabName);

                // Close the transacter when it disappears.
                control.DialogControlClosed += (s, e) => DialogClosed(transacter);
            }
            // We know this will be a ConfigurationWindow
            else if (mode == ConfigurationDialogMode.NoButtonImmediate ||
                  mode == ConfigurationDialogMode.TwoButtonImmediate)
            {
                // In test mode the window is opened without settling, and the session is finished
                // later by the CloseLast... methods.
                if (BaseWindow.ShowModalTestMode)
                {
                    OpenImmediateDialogTestMode(manager, control, content, title, onDialogCommit, onDialogCancel);
                }
                else
                {
                    OpenImmediateDialog(manager, control, content, title, onDialogCommit, onDialogCancel);
                }
            }
            else if (mode == ConfigurationDialogMode.TwoButtonDelayed ||
                mode == ConfigurationDialogMode.OneButtonDelayed)
            {
                if (BaseWindow.ShowModalTestMode)
                {
                    OpenDelayedDialogTestMode(manager, control, content, onDialogCommit, onDialogCancel, canCommitHandler);
                }
                else
                {
                    OpenDelayedDialog(manager, control, content, onDialogCommit, onDialogCancel, canCommitHandler);
                }
            }
        }

        private void OpenDelayedDialog(ITransactionManager manager, IDialogControl control,
            IList<ConfigurationTabItem> content, Action onCommitting, Action onCanceling, 
            ShellRelayCommand.CanExecuteHandler canCommitHandler)
        {
            // Not immediate, so edits reaching StartDialogTransaction are queued in this
            // transacter; the using block pops it from the stack after the dialog is settled.
            using (var transacter = new ConfigurationDialogTransacter(Host, false,
                TransactionPurpose.NormalTransaction, manager))
            {
                var configuration = (ConfigurationWindow) control;
                configuration.CanCommitHandler = canCommitHandler;
                configuration.SetTabs(content);
                // DialogResult is read after ShowModal returns, and anything but true counts as
                // cancel.
                configuration.ShowModal(Application.Current.MainWindow);

                // If anything else happens, user will default to canceling
                if (configuration.DialogResult.HasValue && configuration.DialogResult.Value)
                {
                    // Runs before the batch commit, so edits it routes through
                    // StartDialogTransaction still land in this transacter's queue and are
                    // committed with the rest.
                    onCommitting?.Invoke();
                    transacter.Commmit();
                }
                else
                {
                    // Cancel discards the queued edits, so nothing done in the dialog reaches the
                    // model.
                    onCanceling?.Invoke();
                    transacter.Cancel();
                }
            }
        }

        /// <summary>
        /// No using here: the transacter stays on the stack until
        /// CloseLastDelayedConfigurationDialog disposes it.
        /// </summary>
        private void OpenDelayedDialogTestMode(ITransactionManager manager, IDialogControl control, 
            IList<ConfigurationTabItem> content, Action onCommitting, Action onCanceling, 
            ShellRelayCommand.CanExecuteHandler canCommitHandler)
        {
            // Setup our fields
            LastOnCommitting = onCommitting;
            LastOnCanceling = onCanceling;
            LastTransacter = new ConfigurationDialogTransacter(Host, false,
                TransactionPurpose.NormalTransaction, manager);

            var configuration = (ConfigurationWindow)control;
            LastWindow = configuration;
            configuration.CanCommitHandler = canCommitHandler;
            configuration.SetTabs(content);
            configuration.ShowModal(Application.Current.MainWindow);
        }

        private void OpenImmediateDialog(ITransactionManager manager, IDialogControl control, IList<ConfigurationTabItem> content,
            string title, Action onCommitting = null, Action onCanceling = null)
        {
            // Changes made take in affect immediately, no need to use individual tranacter
            using (new ConfigurationDialogTransacter(Host, true,
                TransactionPurpose.LiveEditingTransaction, manager))
            {
                // Owner object for this session's interactive transaction; it must be the same
                // instance passed to Begin and End.
                var interactiveManager = new InteractiveTransactionManager();

                try
                {
                    // Opened before the window shows, so every live edit made in the dialog falls
                    // inside this interactive transaction.
                    manager.BeginInteractiveTransaction("start configuration dialog transaction", interactiveManager);

                    var configuration = (ConfigurationWindow)control;
                    configuration.SetTabs(content);
                    configuration.Title = title;
                    configuration.ShowModal(Application.Current.MainWindow);

                    // If host doesn't have focus, user will default to canceling
                    if (configuration.DialogResult.HasValue && configuration.DialogResult.Value)
                    {
                        onCommitting?.Invoke();
                        // Ending with false keeps the live edits; onCommitting runs first, while
                        // the transaction is still open.
                        manager.EndInteractiveTransaction(interactiveManager, false);
                    }
                    else
                    {
                        // Ending with true cancels the live edits before onCanceling runs.
                        manager.EndInteractiveTransaction(interactiveManager, true);
                        onCanceling?.Invoke();
                    }
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    // Cancels the interactive transaction on a caught exception and rethrows; the
                    // using block still pops the transacter.
                    manager.EndInteractiveTransaction(interactiveManager, true);
                    throw;
                }
            }
        }

        /// <summary>
        /// The Last* properties hold the state of the latest test-mode or simulated dialog between
        /// its opening and the calls that settle it.
        /// </summary>
        private ConfigurationDialogTransacter LastTransacter { get; set; }

        public ConfigurationWindow LastWindow { get; set; }

        public System.Windows.Controls.Control LastControl { get; set; }

        private ITransactionManager LastManager { get; set; }

        private InteractiveTransactionManager LastInteractiveManager { get; set; }

        private Action LastOnCommitting { get; set; }

        private Action LastOnCanceling { get; set; }

        /// <summary>
        /// Needs LastWindow, LastTransacter and LastManager from OpenImmediateDialogTestMode;
        /// passing restart false ends the interactive transaction without beginning a new one.
        /// </summary>
        public void CloseLastImmediateConfigurationDialog(bool commit)
        {
            // The first two branches simulate the final settling of a dialog.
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

            // The other two simulate the hosting window shutting down.
            LastWindow.Close();
            // Disposing pops the transacter pushed when the test dialog opened.
            LastTransacter.Dispose();
        }

        /// <summary>
        /// Needs the state set by OpenDelayedDialogTestMode; the callback runs before the queued
        /// edits are committed or dropped, as in OpenDelayedDialog.
        /// </summary>
        public void CloseLastDelayedConfigurationDialog(bool commit)
        {
            // The first two branches simulate the final settling of a dialog.
            if (commit)
            {
                LastOnCommitting?.Invoke();
                LastTransacter.Commmit();
            }
            else
            {
                LastOnCanceling?.Invoke();
                LastTransacter.Cancel();
            }

            // The other two simulate the hosting window shutting down.
            LastWindow.Close();
            LastTransacter.Dispose();
            // Cleared so a later call can't act on a window that is already closed.
            LastWindow = null;
        }

        /// <summary>
        /// With restart true the session is ended and at once begun again with the same owner, so a
        /// test can settle the edits so far while the dialog stays open.
        /// </summary>
        public void CommitLastImmediateConfigurationDialog(bool restart = true)
        {
            LastManager.EndInteractiveTransaction(LastInteractiveManager, false);
            if (restart)
            {
                LastManager.BeginInteractiveTransaction("start configuration dialog transaction", LastInteractiveManager);
            }
        }

        public void CancelLastImmediateConfigurationDialog(bool restart = true)
        {
            LastManager.EndInteractiveTransaction(LastInteractiveManager, true);
            if (restart)
            {
                LastManager.BeginInteractiveTransaction("start configuration dialog transaction",
                    LastInteractiveManager);
            }
        }

        /// <summary>
        /// Replays the queued edits in one batch transaction and empties the queue; the transacter
        /// stays on the stack.
        /// </summary>
        public void CommitLastDelayedConfigurationDialog()
        {
            LastTransacter.Commmit();
        }

        public void CancelLastDelayedConfigurationDialog()
        {
            LastTransacter.Cancel();
        }

        /// <summary>
        /// Pushes a transacter without a window; the caller disposes the returned object to pop it.
        /// </summary>
        public IDisposable SimulateOpenImmediateDialog(ITransactionManager manager)
        {
            LastManager = manager;
            LastTransacter = new ConfigurationDialogTransacter(Host, true,
                TransactionPurpose.NormalTransaction, manager);
            return LastTransacter;
        }

        private void OpenImmediateDialogTestMode(ITransactionManager manager, IDialogControl control, IList<ConfigurationTabItem> content, string title,
            Action onCommitting = null, Action onCanceling = null)
        {
            LastOnCommitting = onCommitting;
            LastOnCanceling = onCanceling;
            LastManager = manager;
            // Kept in LastTransacter so CloseLastImmediateConfigurationDialog can dispose it and
            // pop the stack.
            LastTransacter = new ConfigurationDialogTransacter(Host, true,
                TransactionPurpose.LiveEditingTransaction, manager);

            var interactiveManager = new InteractiveTransactionManager();
            // Stored so later Commit/Cancel calls end and restart the same interactive
            // transaction.
            LastInteractiveManager = interactiveManager;

            try
            {
                manager.BeginInteractiveTransaction("start configuration dialog transaction", interactiveManager);

                var configuration = (ConfigurationWindow) control;
                LastWindow = configuration;
                configuration.SetTabs(content);
                configuration.Title = title;
                configuration.ShowModal(Application.Current.MainWindow);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // On a caught failure the interactive transaction is cancelled and the transacter
                // disposed before rethrowing, so nothing is left open.
                manager.EndInteractiveTransaction(interactiveManager, true);
                LastTransacter.Dispose();
                throw;
            }
        }

        private static void DialogClosed(ConfigurationDialogTransacter transacter)
        {
            // Disposing pops the adorner's transacter off the stack when the control closes.
            transacter.Dispose();
        }

        /// <summary>
        /// Minimal owner with no per-transaction state.
        /// </summary>
        private class InteractiveTransactionManager : IInteractiveTransactionOwner
        {
            /// <summary>
            /// No work is done when the transaction completes.
            /// </summary>
            public void CompleteTransaction(bool cancel) { }

            public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
            {
                // A new interactive transaction may start, with this one committed first.
                return TransactionTransferPolicy.AllowButCommitOldTransaction;
            }
        }
    }
}
