using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel
{
    /// <summary>
    /// Updates the editor's input bindings in response to execution state changes.
    /// </summary>
    public class ViewModelExecutionStateUpdater : IWeakEventListener
    {
        private IExecutionMonitor _executionMonitor;
        private readonly TextCodeNodeDocumentViewModel _viewModel;
        private bool _isRunning;
        private bool _isListening;
        /// <summary>
        /// Key bindings count as debugging shortcuts when their command's UniqueId starts with this
        /// prefix, compared ignoring case.
        /// </summary>
        private const string DebuggingCommandPrefix = "NI.DebuggingCommands";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel"><see cref="TextCodeNodeDocumentViewModel"/> for which this updater is associated</param>
        public ViewModelExecutionStateUpdater(TextCodeNodeDocumentViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Receives events from the centralized event table.
        /// </summary>
        /// <param name="managerType">The type of the <see cref="T:System.Windows.WeakEventManager" /> calling this method.</param>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        /// <returns>
        /// true if the listener handled the event. It is considered an error by the <see cref="T:System.Windows.WeakEventManager" /> handling in WPF to register a listener for an event that the listener does not handle. Regardless, the method should return false if it receives an event that it does not recognize or handle.
        /// </returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only execution-position changes trigger a state check, but the method returns true
            // for whatever manager calls it.
            if (managerType == typeof(ExecutionPositionChangedEventManager))
                OnExecutionStateChanged();

            return true;
        }

        /// <summary>
        /// Starts listening for events delivered by <see cref="ExecutionPositionChangedEventManager"/>
        /// </summary>
        /// <param name="executionMonitor">The <see cref="IExecutionMonitor"/> events of which to listen to</param>
        public void StartListening(IExecutionMonitor executionMonitor)
        {
            lock (this)
            {
                // lock to prevent race conditions 
                ExecutionPositionChangedEventManager.AddListener(executionMonitor, this);
                // The monitor is kept so that StopListening removes the listener from the same
                // source it was added to.
                _executionMonitor = executionMonitor;
                _isListening = true;
            }
        }

        /// <summary>
        /// Stops listening for events delivered by <see cref="ExecutionPositionChangedEventManager"/>
        /// </summary>
        public void StopListening()
        {
            lock (this)
            {
                // lock to prevent race conditions                 
                if (!_isListening)
                    return;
                ExecutionPositionChangedEventManager.RemoveListener(_executionMonitor, this);
                _isListening = false;
            }
        }

        /// <summary>
        /// Returns whether this class is listening to any execution state changes.
        /// </summary>
        /// <returns> true if it is, false if it is not.</returns>
        public bool IsListening()
        {
            return _isListening;
        }

        #region Private Methods
        /// <summary>
        /// Handles the case where the execution state is about to change
        /// </summary>
        private void OnExecutionStateChanged()
        {
            // With no envoy or no function execution service there is nothing to track, so the
            // bindings are left as they are.
            var asEnvoy = Envoy.GetEnvoy(_viewModel.Model);
            var executionService = asEnvoy?.QueryService<IFunctionExecutionService>().FirstOrDefault();
            if (executionService == null)
                return;
            // With no document editor the master executable is used. Otherwise the clone path
            // picks the executable that belongs to this editor's clone.
            var executable = _viewModel.DocumentEditor == null ?
                executionService.MasterExecutable :
                ((ICloneDocumentEditControl)_viewModel.DocumentEditor).ClonePath.GetExecutableFromClonePath(executionService.MasterExecutable, out _);

            if (executable == null)
                return;
            var state = executable.CurrentSimpleExecutionState as DefaultExecutionState;
            if (state == null)
                return;
            // _isRunning records which transition has already happened. Repeated position changes
            // while running remove bindings only once, and restoring runs only on the
            // running-to-stopped edge.
            lock (this)
            {
                // lock to prevent race conditions 
                if (!_isRunning && state.IsRunning())
                {
                    RemoveRuntimeBindings();
                    _isRunning = true;
                }
                else if (_isRunning && !state.IsRunning())
                {
                    RestoreRuntimeBindings();
                    _isRunning = false;
                }
            }
        }

        /// <summary>
        /// Removes any runtime bindings from the editor
        /// </summary>
        private void RemoveRuntimeBindings()
        {
            // Debugging shortcuts are read from the parent view's bindings. If that view is not a
            // ContentControl, nothing is removed.
            var view = _viewModel.ParentViewModel.View.AsType<ContentControl>();
            if (view == null)
                return;
            var debugKeyBindings = view.InputBindings.OfType<KeyBinding>().Where(b => b.Command is ShellRoutedCommand cmd && cmd.UniqueId != null && cmd.UniqueId.StartsWith(DebuggingCommandPrefix, StringComparison.OrdinalIgnoreCase)).ToList();
            var editorInputBindings = _viewModel.ActiveEditorView.SyntaxEditor.InputBindings;
            // ToList takes a snapshot so that bindings can be removed from the live collection
            // during the loop. An editor binding is removed when its key and modifiers match a
            // debugging binding, whatever its command is.
            foreach (var binding in editorInputBindings.OfType<KeyBinding>().ToList())
            {
                if (debugKeyBindings.Any(dkb => dkb.Key == binding.Key && dkb.Modifiers == binding.Modifiers))
                    editorInputBindings.Remove(binding);
            }
        }

        /// <summary>
        /// Restores runtime bindings on the editor
        /// </summary>
        private void RestoreRuntimeBindings()
        {
            // The editor's bindings are reset as a whole rather than re-adding the removed ones
            // one by one.
            _viewModel.ActiveEditorView.SyntaxEditor.ResetInputBindings();
        }
        #endregion
    }
}
