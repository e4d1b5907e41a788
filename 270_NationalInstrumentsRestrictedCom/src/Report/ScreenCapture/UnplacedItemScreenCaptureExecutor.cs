using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Comparison.VICompare.Report.ScreenCapture
{
    /// <summary>
    /// Contains logic that is specific to the unplaced items palette, used to execute screen capture tasks
    /// </summary>
    public class UnplacedItemScreenCaptureExecutor : ScreenCaptureExecutor
    {
        /// <summary>
        /// Constructor for the class
        /// </summary>
        /// <param name="rootElement">The top-level selected element</param>
        /// <param name="contentWrappers">A collection of contentWrappers for elements that have changes/have sub element changes</param>
        /// <param name="generator">The current screen capture generator</param>
        public UnplacedItemScreenCaptureExecutor(Element rootElement, IEnumerable<ContentWrapper> contentWrappers, ScreenCaptureGenerator generator)
            : base(rootElement, contentWrappers, generator)
        {
        }

        /// <summary>
        /// Begins the execution of all given screen capture tasks
        /// </summary>
        public override Task ExecuteAllScreenCaptureTasksAsync(IEnumerable<ScreenCaptureTask> tasks, DocumentEditControl subEditor)
        {
            // With the new palette, each task looks up its item through the designer's docked
            // palette. Otherwise the older docked unplaced-items palette control must already be
            // in the visual tree.
            if (NationalInstruments.FeatureToggles.PlatformFrameworkFeatureToggles.IsNewPaletteEnabled)
            {
                // Task.WhenAll starts all captures together, and a failure in any one faults the
                // returned task.
                return Task.WhenAll(tasks.Select(t => GenerateScreenCaptureAsync(t, subEditor)));
            }
            else
            {
                DockedUnplacedItemsPaletteControl unplacedItemsPaletteControl = subEditor.FindVisualChild<DockedUnplacedItemsPaletteControl>();
                DockedUnplacedItemsPaletteViewModel unplacedItemsViewModel = unplacedItemsPaletteControl?.ViewModel;
                // Unplaced item palettes are lazily showed, so if subEditor.DockedUnplacePalette is null, we can just skip this step
                if (unplacedItemsViewModel == null)
                {
                    // With no palette control or view model, every task is skipped and the call
                    // still completes successfully, writing no files.
                    return Task.CompletedTask;
                }
                // The presenters are collected once and shared by all tasks instead of searching
                // the tree per task.
                IEnumerable<ContentPresenter> allUnplacedItems = GetUnplacedItemsOnPaletteControl(unplacedItemsPaletteControl);
                return Task.WhenAll(tasks.Select(t => GenerateScreenCaptureAsync(t, unplacedItemsViewModel, allUnplacedItems)));
            }
        }

        /// <summary>
        /// This is used when the new palette is not enabled.
        ///
        /// Generate slideshow pictures for an individual element
        /// </summary>
        /// <param name="task">Single object that is supposed to highlight a single element in the source editor</param>
        /// <param name="unplacedItemsViewModel">Unplaced item's viewModel</param>
        /// <param name="allUnplacedItems">items inside current unplaced items palette</param>
        /// <returns>Task that represent the capturing of a screen shot for a single element in an editor</returns>
        private Task GenerateScreenCaptureAsync(ScreenCaptureTask task,
            DockedUnplacedItemsPaletteViewModel unplacedItemsViewModel,
            IEnumerable<ContentPresenter> allUnplacedItems)
        {
            // Only the first wrapper of each task is used. An empty ElementWrappers makes First
            // throw.
            Element uninspectedElement = task.ElementWrappers.First().HighlightElement;
            var options = new FindViewModelOptions();
            var paletteItemViewModel = unplacedItemsViewModel.FindViewModelForModelElement(uninspectedElement, options, null);
            // The presenter is matched by reference equality between its DataContext and the found
            // view model. No match means no picture for this task, not an error.
            var selectedItemPresenter = allUnplacedItems.FirstOrDefault(item => item.DataContext == paletteItemViewModel);
            if (selectedItemPresenter == null)
            {
                return Task.CompletedTask;
            }

            // A scale of 1.0 captures the item at its natural size.
            return ScreenCaptureGenerator.GenerateScreenCaptureForSingleElementAsync(selectedItemPresenter,
                task.ScreenCapturePath,
                1.0
                );
        }
        /// <summary>
        /// Generate slideshow pictures for an individual unplaced item
        /// </summary>
        /// <param name="task">Single object that is supposed to highlight a single element in the source editor</param>
        /// <param name="editControl">The editor whose palette holds the unplaced item</param>
        /// <returns>Task that represent the capturing of a screen shot for a single unplaced item in an editor</returns>
        private async Task GenerateScreenCaptureAsync(ScreenCaptureTask task, DocumentEditControl editControl)
        {
            Element inspectingElement = task.ElementWrappers.First().HighlightElement;
            var options = new FindViewModelOptions();
            // The returned view model is not used. Awaiting only delays the capture until the
            // lookup callback runs or 10 seconds pass.
            await FindViewModelForModelElementAsync(editControl, inspectingElement, options);
            // The visual is looked up only after palette animations finish.
            await WaitForPaletteAnimationToCompleteAsync(editControl);

            // The cast throws if the highlighted element is not Content.
            FrameworkElement unplacedPaletteItemVisual = GetUnplacedPaletteItemVisual(editControl, (Content)inspectingElement);

            if (unplacedPaletteItemVisual == null)
            {
                // If no visual is found, the task ends without writing a capture.
                return;
            }

            await ScreenCaptureGenerator.GenerateScreenCaptureForSingleElementAsync(unplacedPaletteItemVisual,
                task.ScreenCapturePath, 1.0
                );
        }

        private async Task<IViewModel> FindViewModelForModelElementAsync(DocumentEditControl editControl, Element element, FindViewModelOptions options)
        {
            // Any crazy sequences of events can happen that we cannot guarantee a palette item model will have been found.
            // Having additional timeout logic to make sure palette items are eventually "found".
            // Default timeout here is 10 seconds.

            var tcs = new NITaskCompletionSource<IViewModel>("FindViewModelForModelElementAsync");
            // The callback completes the task source with whatever view model the editor reports,
            // including null.
            editControl.FindViewModelForModelElement(element, options, vm => { tcs.SetResult(vm); });

            // The delay is 10000 ms, which is 10 seconds. If it wins, null is returned, while the
            // lookup callback may still fire later.
            var timeoutTask = Task.Delay(10000);
            await Task.WhenAny(tcs.Task, timeoutTask);
            return tcs.Task.IsCompleted ? tcs.Task.Result : null;
        }

        private static IEnumerable<ContentPresenter> GetUnplacedItemsOnPaletteControl(DockedUnplacedItemsPaletteControl unplacedItemsPaletteControl)
        {
            // Only presenters whose DataContext is a PaletteItemViewModelBase count as unplaced
            // items.
            return VisualTreeWalker.FindVisualChildren<ContentPresenter>(unplacedItemsPaletteControl.UnplacedItemsPalette, control => control.DataContext is PaletteItemViewModelBase);
        }

        private IPaletteItemViewModel GetUnplacedPaletteItem(DocumentEditControl editControl, Content unplacedItem)
        {
            return UnplacedItemsPaletteUtilities.GetUnplacedPaletteItem(
                UnplacedItemsPaletteUtilities.GetUnplacedPaletteCategory(editControl.Designer.DockedPaletteControl.ViewModel),
                unplacedItem);
        }

        private Task WaitForPaletteAnimationToCompleteAsync(DocumentEditControl editControl)
        {
            return ((PaletteControl)editControl.Designer.DockedPaletteControl).WaitForAnimationsToCompleteAsync();
        }

        private FrameworkElement GetUnplacedPaletteItemVisual(DocumentEditControl editControl, Content unplacedItem)
        {
            // A direct cast, so a docked palette that is not a PaletteControl throws.
            PaletteControl paletteControl = (PaletteControl)editControl.Designer.DockedPaletteControl;
            IPaletteItemViewModel unplacedItemViewModel = GetUnplacedPaletteItem(editControl, unplacedItem);
            FrameworkElement unplacedItemVisual;
            // The Try result is ignored, and whatever the out parameter holds is returned. The
            // caller treats null as nothing to capture.
            paletteControl.TryGetVisualForViewModel(unplacedItemViewModel, out unplacedItemVisual);
            return unplacedItemVisual;
        }

        private IPaletteItemViewModel GetUnplacedItemPaletteCategory(DocumentEditControl editControl)
        {
            return UnplacedItemsPaletteUtilities.GetUnplacedPaletteCategory(editControl.Designer.DockedPaletteControl.ViewModel);
        }
    }
}
