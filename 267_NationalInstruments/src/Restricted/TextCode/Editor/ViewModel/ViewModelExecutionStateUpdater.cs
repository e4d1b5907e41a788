/*
 * Watches an execution monitor through a weak event. When the document's executable starts
 * running, it removes the syntax editor key bindings whose gestures clash with debugging commands
 * bound on the parent view. When execution stops, it rebuilds the editor's bindings. StopListening
 * detaches from the monitor recorded by StartListening. A running flag limits the work to actual
 * transitions between running and not running.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.MocCommon.Design;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel
{
    /// <summary>
    /// Listens for execution state changes and changes TextCodeNode DocumentEditor InputBindings
    /// to Debug commands to Run commands.
    /// </summary>
    public class ViewModelExecutionStateUpdater : IWeakEventListener
    {
        /// <summary>
        /// The monitor is kept so StopListening detaches from the same monitor that StartListening
        /// subscribed to.
        /// </summary>
        IExecutionMonitor _executionMonitor = null;
        readonly TextCodeNodeDocumentViewModel _viewModel;
        /// <summary>
        /// This is the last observed running state; bindings change only when a newly read state
        /// differs from it.
        /// </summary>
        bool _isRunning = false;
        bool _isListening = false;
        const string DebuggingCommandPrefix = "NI.DebuggingCommands";

        /// <summary>
        /// Creates an instance of <see cref="ViewModelExecutionStateUpdater"/> class.
        /// </summary>
        /// <param name="viewModel">The view model whose input bindings needs to be modified when execution state is changed.</param>
        public ViewModelExecutionStateUpdater(TextCodeNodeDocumentViewModel viewModel)
        {
            _viewModel = viewModel;
        }
        
        /// <inheritdoc />
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only execution-position events trigger a check; true is returned for any manager
            // type.
            if (managerType == typeof(ExecutionPositionChangedEventManager))
            {
                OnExecutionStateChanged();
            }
            return true;
        }

        /// <summary>
        /// Start Listening the execution events.
        /// </summary>
        /// <param name="executionMonitor">The <see cref="IExecutionMonitor"/> to listen on.</param>
        public void StartListening(IExecutionMonitor executionMonitor)
        {
            lock(this)
            {
                ExecutionPositionChangedEventManager.AddListener(executionMonitor, this);
                _executionMonitor = executionMonitor;
                _isListening = true;
            }
        }

        /// <summary>
        /// StopListening the execution events.
        /// </summary>
        public void StopListening()
        {
            lock (this)
            {
                // Stopping twice, or stopping without having started, does nothing.
                if (!_isListening)
                    return;

                ExecutionPositionChangedEventManager.RemoveListener(_executionMonitor, this);
                _isListening = false;
            }
        }

        /// <summary>
        /// Flag indicating if <see cref="ViewModelExecutionStateUpdater"/> is listening execution events.
        /// </summary>
        public bool IsListening()
        {
            return _isListening;
        }

        #region Private Members

        private void OnExecutionStateChanged()
        {
            var envoy = Envoy.GetEnvoy(_viewModel.Model as Element);
            if(envoy == null)
                return;

            // Get the IFunctionExecutionService on the Envoy
            var executionService = envoy.QueryService<IFunctionExecutionService>().FirstOrDefault();
            if (executionService == null)
                return;

            // Without a document editor, the master executable is used; otherwise the editor's
            // clone path selects the matching executable within the master one.
            var topLevelExecutable = _viewModel.DocumentEditor == null
                ? executionService.MasterExecutable
                : ((ICloneDocumentEditControl)_viewModel.DocumentEditor).ClonePath.GetExecutableFromClonePath(executionService.MasterExecutable, out _);
            var defaultExecutionState = (topLevelExecutable?.CurrentSimpleExecutionState) as DefaultExecutionState;
            if (defaultExecutionState == null)
                return;

            lock (this)
            {
                // For example, the first running event removes the bindings and sets the flag, and
                // later running events change nothing. The first non-running event then restores
                // the bindings and clears the flag.
                if (!_isRunning && defaultExecutionState.IsRunning())
                {
                    RemoveRuntimeBindings();
                    _isRunning = true;
                }
                else if (_isRunning && !defaultExecutionState.IsRunning())
                {
                    RestoreRuntimeBindings();
                    _isRunning = false;
                }
            } 
        }

        private void RemoveRuntimeBindings()
        {
            // If the parent view isn't a ContentControl, the editor's bindings are left untouched.
            var parent = _viewModel.ParentViewModel.View.AsType<ContentControl>();
            if (parent == null)
                return;

            var bindings = parent.InputBindings
                                          .OfType<System.Windows.Input.KeyBinding>()
                                          .Where(b =>
                                           {
                                               var command = (b.Command as ShellRoutedCommand);
                                               // Debugging commands are recognised by a
                                               // case-insensitive match on their UniqueId prefix.
                                               return command != null && command.UniqueId != null
                                                && command.UniqueId.StartsWith(DebuggingCommandPrefix, StringComparison.OrdinalIgnoreCase);
                                           })
                                          .ToList();

            var inputBindingCollection = _viewModel.ActiveEditorView.SyntaxEditor.InputBindings;
            // The bindings are copied to a list so entries can be removed inside the loop. Editor
            // bindings are matched by key and modifiers only, not by command, so removing them
            // lets those gestures bubble up to the parent's debugging bindings. For example, a
            // parent F10 binding removes the editor's F10 but not its Ctrl+F10.
            foreach (var binding in inputBindingCollection.OfType<System.Windows.Input.KeyBinding>().ToList())
            {
                if (bindings.Any(dkb => (dkb.Key == binding.Key) && (dkb.Modifiers == binding.Modifiers)))
                {
                    inputBindingCollection.Remove(binding);
                }
            }
        }

        private void RestoreRuntimeBindings()
        {
            // ResetInputBindings will Clear and Resetup Bindings to Syntax Editor. 
            // This will remove older runtime bindings and add ones for new runtime state.
            _viewModel.ActiveEditorView.SyntaxEditor.ResetInputBindings();
        }
        #endregion
    }
}
