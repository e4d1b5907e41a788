using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// This class decorates the controls on the panel
    /// </summary>
    [Export(typeof(ICompareViewDecorator))]
    public class PanelControlDecorator : ICompareViewDecorator
    {
        /// <summary>
        /// No other decorator has to run before this one.
        /// </summary>
        public IEnumerable<System.Type> DependentDecoratorTypes
        {
            get { return Enumerable.Empty<System.Type>(); }
        }
        
        /// <inheritdoc/>
        public void Initialize(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            // Initialization and refresh do the same work.
            Refresh(compareDocument, subEditControl, side);
        }

        /// <inheritdoc/>
        public void Refresh(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            // Only handle front panel editors
            if (!CompareViewDecorationUtilities.IsPanel(subEditControl))
            {
                return;
            }

            // Panel adorners use a zero offset and the dotted-line adorner for every side.
            CompareViewDecorationUtilities.AddAdornersAndSetOpacity(compareDocument,
                side,
                SMPoint.Empty,
                CompareViewDecorationUtilities.CreateGenericAdornerWithDottedLineControl,
                null);

            foreach (var tabControl in VisualTreeWalker.FindVisualChildren<LVTabControl>(subEditControl))
            {
                Selector control = tabControl;
                // Removing before adding keeps exactly one handler per tab control across repeated
                // Refresh calls. Otherwise each refresh would add one more and multiply the tab
                // refresh work.
                control.SelectionChanged -= RefreshTabControl;
                control.SelectionChanged += RefreshTabControl;
            }
        }

        /// <inheritdoc/>
        public void UpdateBounds(IViewModel elementViewModel, OneSideObjectViewModel oneSideObjectViewModel, DocumentEditControl editControl, Dictionary<Element, IViewModel> modelToViewModelMapping, SMPoint rootElementOffset)
        {
            // RootFrame isn't loaded, stop here
            if (rootElementOffset.IsInvalid)
            {
                // An invalid offset means the root frame is not loaded yet; bounds keep their
                // previous values.
                return;
            }

            var panelControlViewModel = elementViewModel as PanelControlViewModel;
            if (panelControlViewModel != null)
            {
                var bounds = GetViewModelBounds(panelControlViewModel, editControl, rootElementOffset);
                // An empty rect means the view is not realised or is hidden. The object keeps its
                // previous bounds instead of getting empty ones.
                if (bounds != SMRect.EmptySMRect)
                {
                    var followerBounds = GetFollowerBounds(oneSideObjectViewModel.ElementWrapper, editControl, modelToViewModelMapping, rootElementOffset);
                    // BoundsWithComponents covers the control plus every follower reached
                    // recursively.
                    oneSideObjectViewModel.SetBoundsAndBoundsWithComponents(bounds, SMRect.Union(bounds, followerBounds));
                }
            }
        }

        /// <summary>
        /// Gets the bounds of an element view model.
        /// </summary>
        private SMRect GetViewModelBounds(IViewModel elementViewModel, DocumentEditControl editControl, SMPoint frontPanelOffset)
        {
            // Only check if it's visible since there are cases where the view will be not null but the content was not realized yet.
            var view = elementViewModel.View;
            // Hidden or collapsed views yield an empty rect.
            if (view != null && view.Visibility == PlatformVisibility.Visible)
            {
                var uiElement = view.AsUIElement;
                var frameworkElement = view.AsFrameworkElement;
                if (uiElement != null && frameworkElement != null)
                {
                    try
                    {
                        // Make sure uiElement wasn't cleared on us.
                        if (uiElement.TransformToVisual(editControl) != null)
                        {
                            var location = view.Location;
                            // The location is made relative to the panel offset. Example: location
                            // (120,80), offset (20,10) and size 50×30 give (100,70,50,30).
                            return new SMRect((location.X - frontPanelOffset.X), (location.Y - frontPanelOffset.Y), frameworkElement.ActualWidth, frameworkElement.ActualHeight);
                        }
                    }
                    catch (System.InvalidOperationException)
                    {
                        // Element's view has been 'recycled' for another purpose
                    }
                }
            }
            return SMRect.EmptySMRect;
        }

        /// <summary>
        /// Gets the bounds of a wrapper's followers.
        /// </summary>
        private SMRect GetFollowerBounds(ElementWrapper elementWrapper, DocumentEditControl editControl, Dictionary<Element, IViewModel> modelToViewModelMapping, Point frontPanelOffset)
        {
            var bounds = SMRect.EmptySMRect;
            // Recurses through followers of followers; a wrapper with no followers gives an empty
            // rect.
            foreach (var follower in elementWrapper.Followers)
            {
                // Check to make sure this is not circular
                if (follower.Owner != elementWrapper)
                {
                    IViewModel followerViewModel;
                    // Followers without a mapped view model contribute nothing.
                    modelToViewModelMapping.TryGetValue(follower.Element, out followerViewModel);
                    if (followerViewModel != null)
                    {
                        var currentBounds = GetViewModelBounds(followerViewModel, editControl, (SMPoint)frontPanelOffset);
                        var followerBounds = GetFollowerBounds(follower, editControl, modelToViewModelMapping, frontPanelOffset);
                        currentBounds.Union(followerBounds);
                        bounds.Union(currentBounds);
                    }
                }
            }
            return bounds;
        }

        /// <summary>
        /// Get a Boolean value indicating whether the element is drawn with a dotted border.
        /// </summary>
        /// <param name="element">element needs to be checked.</param>
        /// <returns>True, if it's a UIModel; false, otherwise. </returns>
        public bool HasDottedBorder(Element element)
        {
            // Only UIModel elements get the dotted border.
            return element is UIModel;
        }

        /// <summary>
        /// Operation to invoke when a navigation within this document to a remote environment
        /// (navigated into a.vi inside an .lvlib which is open in a compare) occurs.
        /// </summary>
        /// <param name="compareEditControl">The editControl containing this dependent diagram decorator.</param>
        public void OnNavigation(CompareDocumentEditControl compareEditControl)
        {
        }

        /// <summary>
        /// Invoked when the tab control selection changes.
        /// </summary>
        /// <param name="sender">The tab control.</param>
        /// <param name="args">The event arguments.</param>
        private void RefreshTabControl(object sender, System.EventArgs args)
        {
            // Tab controls outside an edit control are left alone.
            var panelControl = VisualTreeWalker.FindAncestorOfType<DocumentEditControl>(sender as UIElement);
            if (panelControl == null)
            {
                return;
            }

            // The re-decoration runs later at low priority through the edit control's activity
            // manager, not inside the selection handler. The condition always allows it to run.
            AsyncHelpers.IgnoreAwait2(panelControl.ScheduledActivityManager.RunUIActivityAsync(
                AsyncTaskPriority.Low,
                "Add tab adorner",
                () => true,
                () =>
                {
                    var compareEditControl = VisualTreeWalker.FindAncestorOfType<CompareDocumentEditControl>(panelControl);
                    if (compareEditControl != null)
                    {
                        // The source editor is VersionA; any other editor in the compare control
                        // is treated as VersionB.
                        var side = compareEditControl.SourceEditor == panelControl ? CompareSide.VersionA : CompareSide.VersionB;
                        Refresh(compareEditControl.CompareDocument, panelControl, side);
                    }
                }));
        }
    }
}
