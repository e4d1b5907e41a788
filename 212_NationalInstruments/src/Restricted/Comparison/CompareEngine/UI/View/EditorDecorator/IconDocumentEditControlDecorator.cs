using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator
{
    /// <summary>
    /// Decorator for the icon document edit control.
    /// </summary>
    [Export(typeof(ICompareViewDecorator))]
    public class IconDocumentEditControlDecorator : ICompareViewDecorator
    {
        /// <summary>
        /// Gets the dependent decorators for this decorator
        /// </summary>
        public IEnumerable<Type> DependentDecoratorTypes => Enumerable.Empty<Type>();

        /// <summary>
        /// Initializes the decorator with the specified sub edit control
        /// </summary>
        /// <param name="compareDocument">The compare document containing the editor control to initialize with.</param>
        /// <param name="subEditControl">The VI snippet edit control that this decorator will modify. In this case the subEditControl is a <see cref="IconDocumentEditControl"/></param>
        /// <param name="side">Which side of the comparison is being decorated.</param>
        public void Initialize(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            // The connector-pane view model is looked up first. When it exists, a refresh follows
            // every switch between the list view and the graphic view, because the two views are
            // decorated differently.
            ViewModelBase connectorPaneEditorViewModel = CompareViewDecorationUtilities.GetConnectorPaneEditorViewModel(subEditControl);
            // The edit control is made read-only on every path, including controls that are
            // neither connector-pane nor icon editors.
            subEditControl.IsReadOnly = true;
            // Only connector-pane editors and icon editors get an initial refresh. Any other
            // control is just made read-only.
            if (connectorPaneEditorViewModel != null)
            {
                connectorPaneEditorViewModel.PropertyChanged +=
                    (s, a) =>
                    {
                        if (a.PropertyName.Equals(ConnectorPaneEditorViewModel.IsListViewPropertyName))
                        {
                            Refresh(compareDocument, subEditControl, side);
                        }
                    };
                Refresh(compareDocument, subEditControl, side);
            }
            else if (subEditControl is IconAndConnectorPaneDocumentEditControl)
            {
                ((IconAndConnectorPaneDocumentEditControl)subEditControl).ViewModel.IsReadOnly = true;
                Refresh(compareDocument, subEditControl, side);
            }
        }

        /// <summary>
        /// Performs a once over refresh of the VIs.
        /// </summary>
        /// <param name="compareDocument">The compare document containing the editor control to initialize with.</param>
        /// <param name="subEditControl">The VI snippet edit control that this decorator will modify. In this case the subEditControl is a <see cref="IconDocumentEditControl"/></param>
        /// <param name="side">Which side of the comparison is being decorated.</param>
        public void Refresh(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            // Comparison results may not exist yet. Nothing can be decorated until they do, so the
            // method returns early.
            SideBySideViewModelSet comparisonResults = compareDocument.CompareResultViewModelSet;
            if (comparisonResults == null)
                return;

            if (subEditControl != null)
            {
                // Icon group editors are skipped unless they are backed by an
                // IconDocumentEditViewModel.
                if (IconWrapper.IconGroupType.IsInstanceOfType(subEditControl.EditorInfo.DataContext) && !(subEditControl.DataContext is IconAndConnectorPaneDocumentEditViewModel))
                {
                    return;
                }

                bool isSource = side.Equals(CompareSide.Source);
                // isSource selects which side's group results are used, so each side is decorated
                // from its own results.
                ICollection<OneSideGroupViewModel> groupResults = comparisonResults.TryGetViewModels<OneSideGroupViewModel>(isSource);
                if (groupResults != null &&
                    subEditControl.ViewModel is IconAndConnectorPaneDocumentEditViewModel)
                {
                    // Precondition: LastActiveEditor must be a CompareDocumentEditControl here, or
                    // the cast throws.
                    CompareDocumentEditControl compareDocumentEditControl = (CompareDocumentEditControl)compareDocument.LastActiveEditor;
                    // This side's adorners are cleared before new ones are added, so each refresh
                    // starts from an empty set instead of stacking on earlier adorners.
                    CompareViewDecorationUtilities.ClearCacheAndRemoveFromLayer(compareDocumentEditControl, side);

                    // In list view, the whole list gets a single marker instead of one marker per
                    // terminal.
                    if (subEditControl.ViewModel is IconAndConnectorPaneDocumentEditViewModel documentEditViewModel &&
                        documentEditViewModel.ConnectorPaneEditorViewModel.IsListView)
                    {
                        // This finds the first object in any group whose compare result contains a
                        // list-view change. Later matches are ignored.
                        OneSideObjectViewModel oneSideObjectViewModel = null;
                        foreach (var oneSideGroupViewModel in groupResults)
                        {
                            foreach (var oneSideObject in oneSideGroupViewModel.ObjectResults)
                            {
                                if (ConnectorPaneCompareEngine.ContainsListViewChanged(oneSideObject.ObjectResult.CompareResult))
                                {
                                    oneSideObjectViewModel = oneSideObject;
                                    break;
                                }
                            }

                            // The inner break only leaves the object loop, so this break stops the
                            // group loop too.
                            if (oneSideObjectViewModel != null)
                            {
                                break;
                            }
                        }

                        NodeListViewControl nodeListView = VisualTreeWalker.FindVisualChild<NodeListViewControl>(subEditControl);
                        if (nodeListView != null)
                        {
                            bool isDecorated = compareDocument.DecorationOptionsViewModel.DecorationOption != DecorationOption.NoDecoration;
                            if (oneSideObjectViewModel != null)
                            {
                                // A changed list is drawn at full opacity and outlined across its
                                // whole area. An unchanged list is faded to 0.5, but only while
                                // decorations are switched on.
                                nodeListView.Opacity = 1.0;
                                // The bounds start at (0, 0) because they are relative to the list
                                // control. The zoom is copied so the adorner scales with the
                                // editor.
                                oneSideObjectViewModel.SetBounds(new SMRect(0, 0, nodeListView.ActualWidth, nodeListView.ActualHeight));
                                oneSideObjectViewModel.ZoomLevel = subEditControl.WindowZoom;
                                if (isDecorated)
                                {
                                    // Each side has its own adorner cache. Using the wrong one
                                    // would attach the marker to the other side.
                                    var cache = isSource ? compareDocumentEditControl.SourceAdornersCache : compareDocumentEditControl.TargetAdornersCache;
                                    CompareViewDecorationUtilities.AddDottedLineAdorner(oneSideObjectViewModel, cache, compareDocument, subEditControl, nodeListView);
                                }
                            }
                            else
                            {
                                nodeListView.Opacity = isDecorated ? 0.5 : 1.0;
                            }
                        }
                    }
                    else
                    {
                        // In graphic view, generic dotted-line adorners are used with no offset
                        // and no border modifier.
                        CompareViewDecorationUtilities.AddAdornersAndSetOpacity(compareDocument, side, SMPoint.Empty, CompareViewDecorationUtilities.CreateGenericAdornerWithDottedLineControl, null);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the bounds of the <see cref="OneSideObjectViewModel"/> produced by <see cref="CompareDocumentEditControl"/> for the given <see cref="IViewModel"/>.
        /// </summary>
        /// Additional bounds adjustments beyond what is supported by IModelCompareProvider should be made here.
        /// <param name="elementViewModel">The view model for the underlying <see cref="Element"/>.</param>
        /// <param name="oneSideObjectViewModel">The object view model to update bounds for.</param>
        /// <param name="editControl">The edit control used for determining which side to provide bounds for.</param>
        /// <param name="modelToViewModelMapping">The model to view model mapping.</param>
        /// <param name="rootElementOffset">The offset to the visible diagram region to be compared.</param>
        public void UpdateBounds(IViewModel elementViewModel, OneSideObjectViewModel oneSideObjectViewModel, DocumentEditControl editControl, Dictionary<NationalInstruments.SourceModel.Element, IViewModel> modelToViewModelMapping, SMPoint rootElementOffset)
        {
            SMRect bounds = oneSideObjectViewModel.AbsoluteBounds;
            // This fallback applies only when the bounds are invalid or both dimensions are zero.
            // A 0×10 rectangle counts as already set.
            if (bounds.IsInvalid || (bounds.Width == 0 && bounds.Height == 0))
            {
                if (elementViewModel is ConnectorPaneTerminalViewModel viewModel)
                {
                    if (viewModel.View.AsUIElement is System.Windows.Controls.Control control)
                    {
                        // A terminal's bounds are its control's rendered size at the origin, so
                        // they are relative to the control itself.
                        oneSideObjectViewModel.SetBounds(new SMRect(0, 0, control.ActualWidth, control.ActualHeight));
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the given element has a dotted border wrapper
        /// </summary>
        /// <param name="element">The visual element</param>
        /// <returns>True, if it could have a dotted border wrapper; otherwise false</returns>
        public bool HasDottedBorder(NationalInstruments.SourceModel.Element element)
        {
            return element is NationalInstruments.SourceModel.Icon || element is NationalInstruments.SourceModel.ConnectorPaneTerminal;
        }

        /// <summary>
        /// Called every time before the user navigates to next/previous diff. This can be used to adjust the navigation behavior.
        /// </summary>
        /// <param name="compareEditControl"></param>
        public void OnNavigation(CompareDocumentEditControl compareEditControl) { }
    }
}
