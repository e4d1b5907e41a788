using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Shell
{
    /// <summary>
    /// Abstract class to run code around screen captures (giving instructions within the application to highlight elements and create screen captures)
    /// </summary>
    public abstract class ScreenCaptureExecutor
    {
        /// <summary>
        /// The definition for the VI we are executing on
        /// </summary>
        public Element RootElement { get; }
        /// <summary>
        /// The changed content for the current extension
        /// </summary>
        protected IList<ContentWrapper> ContentWrappers { get; }
        /// <param name="rootElement">the root element for the file</param>
        /// <param name="contentWrappers">
        /// all the content wrappers that should be considered here. Changes to elements contained within
        /// a wrapper other than the root will be handled.
        /// </param>
        /// <param name="generator">the class that saves screen captures to file</param>
        protected ScreenCaptureExecutor(Element rootElement, IEnumerable<ContentWrapper> contentWrappers, ScreenCaptureGenerator generator)
        {
            RootElement = rootElement;
            // The wrappers are copied once here. Later changes to the caller's sequence are not
            // seen, and a lazy sequence is enumerated only once.
            ContentWrappers = contentWrappers.ToList();
            ScreenCaptureGenerator = generator;
        }

        protected ScreenCaptureGenerator ScreenCaptureGenerator { get; }
        /// <summary>
        /// Execute Highlight elements and screen captures
        /// </summary>
        /// <param name="tasks">tasks to execute</param>
        /// <param name="subEditor">The editor for the sub-vi to do the screenCapture on</param>
        /// <returns>an empty task for async/await patterns</returns>
        public virtual async Task ExecuteAllScreenCaptureTasksAsync(IEnumerable<ScreenCaptureTask> tasks, DocumentEditControl subEditor)
        {
            // Tasks run strictly one after another. Each task's opacity changes and capture finish
            // before the next task starts, so they never mix.
            foreach (var task in tasks)
                await this.FindViewModelAndExecuteTaskAsync(task, subEditor);
        }

        /// <summary>
        /// Execute Highlight elements and screen captures
        /// </summary>
        /// <param name="task">task to execute</param>
        /// <param name="viewModel">view model (must be a view model for the element referred in the task)</param>
        /// <returns>an empty task for async/await patterns</returns>
        public virtual Task ExecuteOneScreenCaptureTaskAsync(ScreenCaptureTask task, IViewModel viewModel)
        {
            // By default the whole view of the element is captured, at its own size.
            return this.ScreenCaptureGenerator.GenerateScreenCaptureForSingleElementAsync(viewModel.View.AsFrameworkElement, task.ScreenCapturePath);
        }

        private async Task FindViewModelAndExecuteTaskAsync(ScreenCaptureTask task, DocumentEditControl subEditor)
        {
            //handle the elements and execute task
            var element = task.ElementWrappers.First().HighlightElement;
            // Turns the callback-based lookup into something awaitable. The callback must fire
            // exactly once: a second SetResult throws, and no call leaves this await pending
            // forever.
            var vmTaskCompletionSource = new TaskCompletionSource<IViewModel>();

            subEditor.FindViewModelForModelElement(element, new FindViewModelOptions(true, false, true), vm => vmTaskCompletionSource.SetResult(vm));
            var viewModel = await vmTaskCompletionSource.Task;
            var frameworkElement = viewModel?.View.AsFrameworkElement;
            // A missing view model, a missing view or a view with zero height or width is logged,
            // and the task is skipped with no capture written.
            if (frameworkElement == null || frameworkElement.ActualHeight <= 0 || frameworkElement.ActualWidth <= 0)
            {
                Log.ReportErrorInternal(3849833241u, $@"failed to find view for {element}");
                return;
            }

            // Opacity is applied from the task's wrappers, with duplicates removed by the set,
            // before the capture so that the image reflects it.
            var changedContentsWithComponents = ScreenCaptureUtilities.GetChangedContentsWithComponents(task.ElementWrappers.ToHashSet());
            ScreenCaptureUtilities.SetOpacityForElements(subEditor, changedContentsWithComponents);
            await this.ExecuteOneScreenCaptureTaskAsync(task, viewModel);
        }
    }
}
