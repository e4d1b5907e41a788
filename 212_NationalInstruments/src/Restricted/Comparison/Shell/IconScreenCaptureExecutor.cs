using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.Shell
{
    /// <summary>
    /// Helper class for excuting screen capture while compare connector/front panel sub-editor.
    /// </summary>
    public class IconScreenCaptureExecutor : NationalInstruments.Comparison.Shell.ScreenCaptureExecutor
    {
        /// <summary>
        /// Scale used when the first element of a task is a connector pane terminal. Every other
        /// capture uses 1.
        /// </summary>
        private const double ConnectorPaneScale = 3;
        private NodeListViewControl _listView;
        #region Public Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="IconScreenCaptureExecutor" /> class.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="contentWrappers">The content wrappers.</param>
        /// <param name="generator">The generator.</param>
        public IconScreenCaptureExecutor(Element rootElement, IEnumerable<ContentWrapper> contentWrappers,
            ScreenCaptureGenerator generator)
            : base(rootElement, contentWrappers, generator)
        { }
        #endregion

        /// <summary>
        /// Executes all screen capture task.
        /// </summary>
        /// <param name="tasks">The tasks.</param>
        /// <param name="subEditor">The sub editor</param>
        /// <returns>The task of this function</returns>
        public override Task ExecuteAllScreenCaptureTasksAsync(IEnumerable<ScreenCaptureTask> tasks, DocumentEditControl subEditor)
        {
            // The list view is looked up once per batch and reused by every task in that batch.
            _listView = subEditor.FindVisualChild<NodeListViewControl>();
            return base.ExecuteAllScreenCaptureTasksAsync(tasks, subEditor);
        }

        /// <summary>
        /// Executes the screen capture task.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="viewModel">The view model.</param>
        /// <returns></returns>
        public override async Task ExecuteOneScreenCaptureTaskAsync(ScreenCaptureTask task, IViewModel viewModel)
        {
            double scale = task.ElementWrappers.FirstOrDefault()?.Element
                is ConnectorPaneTerminal
                ? ConnectorPaneScale
                : 1;

            PlatformVisual visual = viewModel.View;
            var cpEditorViewModel = viewModel as ConnectorPaneEditorViewModel;
            // Changes that need the list view switch the editor to it, and that control is
            // captured instead of the editor view.
            if (cpEditorViewModel != null && ConnectorPaneCompareEngine.ContainsListViewChanged(task.CompareResult))
            {
                cpEditorViewModel.IsListView = true;
                visual = _listView;
            }

            await ScreenCaptureGenerator.GenerateScreenCaptureForSingleElementAsync((FrameworkElement)visual, task.ScreenCapturePath, scale);
            // The editor returns to its normal view after the capture completes, so the next task
            // starts from that view.
            if (cpEditorViewModel != null)
            {
                cpEditorViewModel.IsListView = false;
            }
        }
    }
}
