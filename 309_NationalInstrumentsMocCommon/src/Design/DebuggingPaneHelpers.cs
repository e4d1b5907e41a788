using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Helper methods for working with IDebuggingPane.
    /// </summary>
    public static class DebuggingPaneHelpers
    {
        /// <summary>
        /// Get the view model for a model element. Creates a view model for the model element if needed.
        /// </summary>
        /// <param name="debuggingPane">Debug Panel.</param>
        /// <param name="modelElement">The model element.</param>
        /// <param name="options">Options how the view model should be found/created.</param>
        /// <returns>Task awaiting a view model which may be null.</returns>
        public static Task<IViewModel> FindViewModelForModelElementAsync(
            this IDebuggingPane debuggingPane,
            Element modelElement,
            FindViewModelOptions options)
        {
            // Wraps the callback as a Task; it only completes when the pane invokes the callback,
            // and SetResult throws if it is called twice.
            var resultFindVm = new TaskCompletionSource<IViewModel>();
            debuggingPane.FindViewModelForModelElement(
                modelElement,
                options,
                viewModel => resultFindVm.SetResult(viewModel));
            return resultFindVm.Task;
        }

        /// <summary>
        /// Gets the debugging pane from the document edit's site.  If the pane doesn't exist, first create
        /// the pane using <see cref="DebuggingCommands.RunCommand"/>.
        /// </summary>
        /// <param name="editSite">Edit site from which the pane will be retrieved.</param>
        /// <param name="createIfNeeded">True, if debugging pane should be created if needed.</param>
        /// <param name="activate">True, if tool window is to become active.</param>
        /// <returns>Task awaiting the DebuggingPane or null if the tool doesn't exist and is not created.</returns>
        public static async Task<IDebuggingPane> GetDebuggingPaneAsync(this DocumentEditSite editSite, bool createIfNeeded, bool activate)
        {
            IDebuggingPane paneDebug = null;
            // Shows the window either when creation is requested or when it already exists,
            // otherwise returns null.
            if (createIfNeeded || editSite.ToolWindowExists(DebuggingCommands.DebuggingWindowId))
            {
                // Returns null if the shown window's data context is not an IDebuggingPane.
                paneDebug = (await editSite.ShowToolWindowAsync(DebuggingCommands.DebuggingWindowId, activate)).DataContext as IDebuggingPane;
            }
            return paneDebug;
        }
    }
}
