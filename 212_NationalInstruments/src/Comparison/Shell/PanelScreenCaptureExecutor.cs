using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Shell
{
    /// <summary>
    /// Class to create diffs on panels
    /// </summary>
    public abstract class PanelScreenCaptureExecutor : ScreenCaptureExecutor
    {
        /// <param name="rootElement">the root element for the file</param>
        /// <param name="contentWrappers">
        /// all the content wrappers that should be considered here. Changes to elements contained within
        /// a wrapper other than the root will be handled.
        /// </param>
        /// <param name="generator">the class that saves screen captures to file</param>
        protected PanelScreenCaptureExecutor(Element rootElement, IEnumerable<ContentWrapper> contentWrappers, ScreenCaptureGenerator generator)
            : base(rootElement, contentWrappers, generator)
        {
        }

        /// <summary>
        /// Set on each ExecuteAllScreenCaptureTasksAsync call and read by
        /// ExecuteOneScreenCaptureTaskAsync. A single-task call therefore uses the container from
        /// the most recent accepted run.
        /// </summary>
        private FrameworkElement Panel { get; set; }
        protected abstract FrameworkElement GetRootVisualContainer(DocumentEditControl editor);
        protected abstract bool IsSupportedEditorType(DocumentEditControl editControl);

        /// <inheritdoc />
        public override Task ExecuteAllScreenCaptureTasksAsync(IEnumerable<ScreenCaptureTask> tasks, DocumentEditControl subEditor)
        {
            // Only panel editors that the subclass accepts are captured. Others complete without
            // capturing anything, and Panel is left unchanged.
            if (CompareViewDecorationUtilities.IsPanel(subEditor) && IsSupportedEditorType(subEditor))
            {
                // This must be assigned before the base runs the tasks, because every capture
                // reads it.
                this.Panel = GetRootVisualContainer(subEditor);
                return base.ExecuteAllScreenCaptureTasksAsync(tasks, subEditor);
            }
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public override Task ExecuteOneScreenCaptureTaskAsync(ScreenCaptureTask task, IViewModel viewModel)
        {
            // Only the first wrapper's bounds, followers included, are used, so ElementWrappers
            // must be non-empty. The area is cut from the panel container, not from the view
            // model's own view.
            var bounds = task.ElementWrappers.First().GetAbsoluteBoundsWithFollowers();
            return this.ScreenCaptureGenerator.GenerateScreenCaptureForCertainAreaOfEditorAsync(this.Panel, bounds, task.ScreenCapturePath, SMRect.EmptySMRect);
        }
    }
}
