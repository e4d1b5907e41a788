/*
 * Decorates the source and target editors of a compare document so that differences stand out.
 * Unchanged elements are dimmed, a model-to-view-model mapping is refreshed, element bounds are
 * updated through every composed ICompareViewDecorator, and outline and group-border adorners are
 * placed into the editor's adorner layer. AddAdornersAndSetOpacity drives this for one side. It
 * picks that side's editor, mapping and adorner cache, sets opacity and the mapping first, then
 * updates bounds, and only then builds adorners, because adorner placement looks up views through
 * the mapping. The per-side mappings and adorner caches live on CompareDocumentEditControl and are
 * shared across calls. ClearCacheAndRemoveFromLayer removes every adorner still alive in a cache
 * and empties it. Smaller helpers supply cursors, a short refresh timer and the free space around
 * a control within the viewport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Comparison.View;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator
{
    /// <summary>
    /// Utility functions for setting the correct opacity for the diagram elements.
    /// </summary>
    public static class CompareViewDecorationUtilities
    {
        /// <summary>
        /// Delay for the timer built by CreateRefreshTimer; it fills the milliseconds argument of
        /// the TimeSpan constructor, so the timer fires after 100 ms.
        /// </summary>
        private static readonly int TimerInterval = 100;

        #region Public Functions

        /// <summary>
        /// Gets a clickable cursor
        /// </summary>
        public static Cursor ClickableCursor
        {
            get
            {
                // The WPF hand cursor is passed through the platform cursor conversion and cast
                // back to a WPF Cursor on every read of this property.
                return (Cursor)PlatformCursor.FromPlatformSpecificCursor(Cursors.Hand);
            }
        }

        /// <summary>
        /// Gets a normal cursor
        /// </summary>
        public static Cursor NormalCursor
        {
            get
            {
                return (Cursor)PlatformCursor.Arrow;
            }
        }

        /// <summary>
        /// Gets the move cursor
        /// </summary>
        public static Cursor MoveCursor
        {
            get { return NationalInstruments.Core.DragDrop.MoveCursor; }
        }

        /// <summary>
        /// Gets the edit control which should be decorated
        /// </summary>
        /// <param name="document">The current document</param>
        /// <param name="fileType">The specified type</param>
        /// <returns>Return the editor which should be decorated</returns>
        public static DocumentEditControl GetOneSideEditControl(Document document, CompareSide fileType)
        {
            Verifier.VerifyArgumentIsNotNull(document, "document");

            // The compare document is looked up as a service of the given document; when none is
            // found the method returns null rather than failing, so callers must handle a null
            // editor.
            var compareDocument = document.QueryService<CompareDocument>().FirstOrDefault();
            if (compareDocument == null)
            {
                return null;
            }

            // The last active editor is cast directly, so the compare document's last active
            // editor must be a CompareDocumentEditControl. CompareSide.Source selects the source
            // editor and any other side selects the target editor.
            var compareDocumentEditControl = (CompareDocumentEditControl)compareDocument.LastActiveEditor;
            return fileType == CompareSide.Source ? compareDocumentEditControl.SourceEditor : compareDocumentEditControl.TargetEditor;
        }

        /// <summary>
        /// Gets the <see cref="IconAndConnectorPaneDocumentEditViewModel.ConnectorPaneEditorViewModel"/> from editControl's <see cref="Document"/>
        /// </summary>
        /// <param name="editControl">The editControl being decorated</param>
        /// <returns>The top connector pane viewModel or null if editControl doesn't contain a connector pane viewModel</returns>
        public static ViewModelBase GetConnectorPaneEditorViewModel(DocumentEditControl editControl)
        {
            // Two different data contexts are checked: the editor info's data context must be of
            // the icon group type, and the control's own DataContext must be an
            // IconAndConnectorPaneDocumentEditViewModel; if either test fails the result is null.
            if (editControl != null && IconWrapper.IconGroupType.IsInstanceOfType(editControl.EditorInfo.DataContext))
            {
                var iconEditViewModel = (editControl as FrameworkElement).DataContext as IconAndConnectorPaneDocumentEditViewModel;

                if (iconEditViewModel != null)
                {
                    return iconEditViewModel.ConnectorPaneEditorViewModel;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets a bool value indicating whether editControl is panel
        /// </summary>
        /// <param name="editControl"> The editControl being decorated</param>
        /// <returns>The result</returns>
        public static bool IsPanel(DocumentEditControl editControl)
        {
            // A panel is recognized only by the editor info's data context being a
            // ControlPanelModel; a null control yields false.
            if (editControl != null && editControl.EditorInfo.DataContext is ControlPanelModel)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get the visual tree's panel for the given astFile.
        /// </summary>
        /// <param name="editControl"> The editor control being decorated</param>
        /// <returns>The panel</returns>
        public static VirtualCanvas GetVirtualCanvas(DocumentEditControl editControl)
        {
            if (editControl != null)
            {
                // Returns the VirtualCanvas that VisualTreeWalker finds below the edit control, or
                // null for a null control; FindVirtualCanvas performs the same lookup.
                return VisualTreeWalker.FindVisualChild<VirtualCanvas>(editControl);
            }

            return null;
        }

        /// <summary>
        /// Create the generic adorner with the dotted line outline control.
        /// </summary>
        /// <param name="viewModel">The view model being decorated</param>
        /// <param name="document">The current document</param>
        /// <param name="adornedElement">Which element should be decorated</param>
        /// <param name="adornerLayer">The layer which the adorner will be added to</param>
        /// <param name="forcedOffset">The forced offset for adorner</param>
        /// <param name="adornedElementModifier">The Interface to Modifies the Presentation of adorned elements</param>
        /// <returns>The generic adorner with the dotted line outline control</returns>
        public static GenericAdorner CreateGenericAdornerWithDottedLineControl(OneSideObjectViewModel viewModel, Document document, UIElement adornedElement, AdornerLayer adornerLayer, SMPoint forcedOffset, IAdornedElementModifier adornedElementModifier)
        {
            // Its parameter list fits the call AddAdornerInnerControl makes through its
            // adorner-creating delegate, which afterwards sets the custom placement and offset on
            // the returned adorner and adds it to the layer.
            var control = new ObjectOutlineControl(viewModel, document, false, adornerLayer);

            return new GenericAdorner(adornedElement, control, false, adornerLayer, adornedElementModifier);
        }

        /// <summary>
        /// Create the growable adorner with the change type control.
        /// </summary>
        /// <param name="viewModel">The view model being decorated</param>
        /// <param name="document">The current document</param>
        /// <param name="adornedElement">Which element should be decorated</param>
        /// <param name="adornerLayer">The layer which the adorner will be added to</param>
        /// <param name="forcedOffset">The forced offset for adorner</param>
        /// <param name="adornedElementModifier">The Interface to Modifies the Presentation of adorned elements</param>
        /// <returns>The growable adorner with the change type control</returns>
        public static GrowableAdorner CreateGrowableAdornerWithChangeTypeControl(OneSideObjectViewModel viewModel, Document document, UIElement adornedElement, AdornerLayer adornerLayer, SMPoint forcedOffset, IAdornedElementModifier adornedElementModifier)
        {
            // Unlike the dotted-line factory, this one hands the view model and forcedOffset to
            // the GrowableAdorner, and gives the change-type control the adorned element and
            // modifier as well.
            var control = new ChangeTypeOutlineControl(viewModel, document, false, adornerLayer, adornedElement, adornedElementModifier);

            return new GrowableAdorner(adornedElement, viewModel, control, false, adornerLayer, forcedOffset, adornedElementModifier);
        }

        /// <summary>
        /// Create the IAdornedElementModifier which converts element's border fill's brush to white.
        /// </summary>
        /// <returns>The born IAdornedElementModifier</returns>
        public static IAdornedElementModifier CreateBorderToWhiteModifier()
        {
            // Fits the modifier-creating delegate, which AddAdornerInnerControl calls with no
            // arguments once for each new adorner it builds.
            return new BorderToWhiteModifier();
        }

        /// <summary>
        /// Reports how much room lies on each side of the adorner control inside the editor's
        /// visible content area, measured from the control's top-left corner in scroll-viewer
        /// coordinates. When no designer or edit control is found, all four outputs are zero.
        /// </summary>
        internal static void GetEditorControlFreeToShowRect(PlatformVisual adornerControl, out double widthFromCanvasLeftToControlLeft, out double widthFromControlRightToCanvasRight, out double heightFromCanvasTopToControlTop, out double heightFromControlBottomToCanvasBottom)
        {
            var designerEditControlViewModel = DesignerEditControl.GetDesigner(adornerControl);
            if (designerEditControlViewModel != null && designerEditControlViewModel.EditControl != null)
            {
                var scrollViewer = designerEditControlViewModel.EditControl.ScrollViewer;
                var viewportContentSize = designerEditControlViewModel.EditControl.ViewportContentSize;
                // Mapping the control's origin into the scroll viewer gives the top-left corner
                // that all four distances are measured from.
                var adornedControlPoint = new UIPosition(adornerControl, new SMPoint()); // Initialize a UIPosition with the origin point.
                var positionRelativeToScrollViewer = adornedControlPoint.GetPosition(scrollViewer);
                double paletteLeftBorderActualWidth = 0.0;
                // The palette border is the first FrameworkElement, searched breadth-first under
                // the edit control's parent, whose DataContext is a PaletteItemViewModelBase; its
                // width is subtracted only from the left distance.
                var paletteLeftBorder = VisualTreeWalker.FindVisualChildrenBreadthFirst<FrameworkElement>(designerEditControlViewModel.EditControl.Parent, a => a.DataContext is PaletteItemViewModelBase, false, null).FirstOrDefault();
                if (paletteLeftBorder != null)
                {
                    paletteLeftBorderActualWidth = paletteLeftBorder.ActualWidth;
                }

                // Example: the control sits at X=300 in the scroll viewer, the palette is 40 wide,
                // the viewport content is 1000 wide and the control is 100 wide, giving 300-40=260
                // on the left and 1000-300-100=600 on the right. A control reaching past the
                // viewport gives a negative value.
                widthFromCanvasLeftToControlLeft = positionRelativeToScrollViewer.X - paletteLeftBorderActualWidth;
                widthFromControlRightToCanvasRight = viewportContentSize.Width - positionRelativeToScrollViewer.X - adornerControl.AsFrameworkElement.ActualWidth;

                // The vertical distances get no palette correction. Example: Y=50, viewport height
                // 800 and control height 30 give 50 above and 800-50-30=720 below.
                heightFromCanvasTopToControlTop = positionRelativeToScrollViewer.Y;

                heightFromControlBottomToCanvasBottom = viewportContentSize.Height - positionRelativeToScrollViewer.Y - adornerControl.AsFrameworkElement.ActualHeight;
            }
            else
            {
                // All four out parameters must be assigned on every path, so the fallback sets
                // them to zero in one chained assignment.
                widthFromCanvasLeftToControlLeft = widthFromControlRightToCanvasRight = heightFromCanvasTopToControlTop = heightFromControlBottomToCanvasBottom = 0.0;
            }
        }

        #region Adorners Functions

        /// <summary>
        /// Add adorners to each object in the document for differences and set the opacity for each object if the document is Document
        /// </summary>
        /// <param name="compareDocument"> The root compare document</param>
        /// <param name="side"> The side of the compare document</param>
        /// <param name="offset"> The forced offset for adorner</param>
        /// <param name="createGenericAdorner">Delegate which generates the adorner for an element.</param>
        /// <param name="createAdornedElement">Delegate which generates the IAdornedElementModifier for an element</param>
        public static void AddAdornersAndSetOpacity(CompareDocument compareDocument, CompareSide side, SMPoint offset, CreateGenericAdorner createGenericAdorner, CreateAdornedElementModifier createAdornedElement)
        {
            // A null compare document is rejected before anything is read from it.
            Verifier.VerifyArgumentIsNotNull(compareDocument, "compareDocument");

            var isDocumentSource = side == CompareSide.Source;
            // Same cast precondition as GetOneSideEditControl: the last active editor must be a
            // CompareDocumentEditControl.
            var compareDocumentEditControl = (CompareDocumentEditControl)compareDocument.LastActiveEditor;
            var editControl = isDocumentSource ? compareDocumentEditControl.SourceEditor : compareDocumentEditControl.TargetEditor;
            // If the chosen side's editor or the decoration options are missing, the method
            // returns before changing opacity, the mapping or any adorner.
            if (editControl == null || compareDocument.DecorationOptionsViewModel == null)
            {
                return;
            }

            var compareResult = compareDocument.CompareResultViewModelSet;
            var decorationOption = compareDocument.DecorationOptionsViewModel.DecorationOption;
            if (compareResult == null)
            {
                return;
            }

            // Fetches this side's group view models; a null result means there is nothing to
            // decorate.
            var curFileModelResults = compareResult.TryGetViewModels<OneSideGroupViewModel>(isDocumentSource);
            if (curFileModelResults == null)
            {
                return;
            }

            // This side's mapping from model elements to view models. The opacity step below fills
            // it, and UpdateBounds and adorner placement read it, so it must be refreshed first.
            // Otherwise highlight elements that have just come into view would not be found and
            // would get no adorner.
            var modelToViewModelMapping = isDocumentSource ? compareDocumentEditControl.SourceFileModelToViewModelMapping : compareDocumentEditControl.TargetFileModelToViewModelMapping;

            // Set opacity for all elements in editController.
            SetOpacityAndUpdateModelToViewModelMapping(editControl, GetChangedContentsOrTopElement(curFileModelResults), modelToViewModelMapping, decorationOption);

            // Update bounds in each element's wrapper.
            UpdateBounds(compareDocument.Host, curFileModelResults, modelToViewModelMapping, editControl);

            // This side's adorner cache, keyed by group or object view model and holding weak
            // references. An object already present here gets no new outline, which keeps repeated
            // calls from stacking adorners.
            Dictionary<object, WeakReference<Adorner>> generatedAdorners = isDocumentSource ? compareDocumentEditControl.SourceAdornersCache : compareDocumentEditControl.TargetAdornersCache;
            foreach (var currentModelResult in curFileModelResults)
            {
                // Each group takes the editor's current zoom before its adorners are built;
                // AddGroupAndObjectAdorner sets the same zoom on each of the group's objects.
                currentModelResult.ZoomLevel = editControl.WindowZoom;
                AddGroupAndObjectAdorner(currentModelResult, generatedAdorners, compareDocument, editControl, modelToViewModelMapping, offset, createGenericAdorner, createAdornedElement);
            }

            // Invalidating arrange on the shared layer makes every adorner re-place itself against
            // the current offsets and zoom.
            var layer = GetAdornerLayer(editControl);
            if (layer != null)
            {
                layer.InvalidateArrange();
            }
        }

        #endregion

        /// <summary>
        /// Create a timer that executes at the specified time in milliseconds. Sets the timer with the timer instance
        /// </summary>
        /// <param name="setTimerAction">The function to store the timer.</param>
        /// <param name="executeAction">The function to execute.</param>
        public static void CreateRefreshTimer(Action<PlatformDispatcherTimer> setTimerAction, Action executeAction)
        {
            // The tick handler first clears the caller's stored timer by passing null to
            // setTimerAction, then runs executeAction. Both delegates go through InvokeIfNotNull,
            // so either may be null.
            var dispatcherTimer = new PlatformDispatcherTimer(new TimeSpan(0, 0, 0, 0, TimerInterval), (sender, args) =>
            {
                DelegateHelpers.InvokeIfNotNull(setTimerAction, null);
                DelegateHelpers.InvokeIfNotNull(executeAction);
            });
            // The caller receives the timer before it starts, so it can keep or replace the
            // reference while the 100 ms delay runs.
            DelegateHelpers.InvokeIfNotNull(setTimerAction, dispatcherTimer);
            dispatcherTimer.Start();
        }

        /// <summary>
        /// Find the PaletteCanvas
        /// </summary>
        /// <param name="editControl">The editor to find palette canvas</param>
        /// <returns>The PaletteCanvas</returns>
        public static VirtualCanvas FindVirtualCanvas(DocumentEditControl editControl)
        {
            // Same lookup as GetVirtualCanvas: the VirtualCanvas below the edit control, or null
            // when the control is null.
            if (editControl != null)
            {
                return VisualTreeWalker.FindVisualChild<VirtualCanvas>(editControl);
            }

            return null;
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Builds a dotted outline for one object around the given view, shifted by the negated
        /// control offsets. For example, LeftOffset 4 and TopOffset 3 give an OffsetPoint of
        /// (-4,-3). The adorner goes into the object border layer and replaces any cached entry for
        /// the same object view model; without an adorner layer nothing happens.
        /// </summary>
        internal static void AddDottedLineAdorner(OneSideObjectViewModel objectResultViewModel, Dictionary<object, WeakReference<Adorner>> adorners, Document document, DocumentEditControl editControl, UIElement view)
        {
            var layer = GetAdornerLayer(editControl);
            if (layer == null)
            {
                return;
            }

            var control = new ObjectOutlineControl(objectResultViewModel, document, false, layer);
            var currentObjectResult = new GenericAdorner(view, control, false, layer, null)
            {
                AdornerPlacement = AdornerPlacementType.Custom,
                OffsetPoint = new SMPoint(-control.LeftOffset, -control.TopOffset)
            };

            AdornerLayerZOrderExtension.Add(layer, currentObjectResult, CompareViewAdornerLayers.ObjectBorderLayer);
            adorners[objectResultViewModel] = new WeakReference<Adorner>(currentObjectResult);
        }

        internal static void ClearCacheAndRemoveFromLayer(CompareDocumentEditControl editControl, CompareSide side)
        {
            // Source selects the source cache and any other side selects the target cache.
            ClearCacheAndRemoveFromLayer(side.Equals(CompareSide.Source) ? editControl.SourceAdornersCache : editControl.TargetAdornersCache);
        }

        #region Adorners Functions
        /// <summary>
        /// Removes every GenericAdorner that is still alive from the layer it reports, then empties
        /// the whole cache. Entries whose adorner was already collected, or that are not
        /// GenericAdorners, are only dropped from the dictionary.
        /// </summary>
        internal static void ClearCacheAndRemoveFromLayer(Dictionary<object, WeakReference<Adorner>> generatedAdorners)
        {
            foreach (var adorner in generatedAdorners)
            {
                Adorner target;
                if (adorner.Value.TryGetTarget(out target))
                {
                    var genericAdorner = target as GenericAdorner;
                    if (genericAdorner != null && genericAdorner.AdornerLayer != null)
                    {
                        genericAdorner.AdornerLayer.Remove(target);
                    }
                }
            }

            generatedAdorners.Clear();
        }

        internal static void SetOpacityAndUpdateModelToViewModelMapping(DocumentEditControl editControl, HashSet<Element> changedContents, Dictionary<Element, IViewModel> modelToViewModelMapping, DecorationOption decorationOption)
        {
            // One snapshot of model and view-model pairs is used for both steps, so opacity and
            // the mapping cover exactly the same elements.
            var modelAndViewModelList = GetModelAndViewModelListOfCurrentEditControl(editControl);
            SetOpacity(modelAndViewModelList, changedContents, decorationOption);
            UpdateModelToViewModelMapping(modelAndViewModelList, modelToViewModelMapping);
        }

        /// <summary>
        /// Update mapping in editcontrol model view model dictionary.
        /// </summary>
        /// <param name="modelAndViewModelList">The tuple list</param>
        /// <param name="modelToViewModelMapping">The mapping in editcontrol</param>
        public static void UpdateModelToViewModelMapping(IList<Tuple<Element, IElementViewModel>> modelAndViewModelList, Dictionary<Element, IViewModel> modelToViewModelMapping)
        {
            // Each pair adds or overwrites the entry for its model; entries for elements not in
            // the list are kept. A null mapping is ignored.
            if (modelToViewModelMapping != null)
            {
                foreach (var item in modelAndViewModelList)
                {
                    modelToViewModelMapping[item.Item1] = item.Item2;
                }
            }
        }

        /// <summary>
        /// Get a list of models and the view models contained in the current EditControl
        /// </summary>
        /// <param name="editControl">The editor childrens to change opacity</param>
        /// <returns>The list</returns>
        public static IList<Tuple<Element, IElementViewModel>> GetModelAndViewModelListOfCurrentEditControl(DocumentEditControl editControl)
        {
            // Pairs come from one of two sources. If a VirtualCanvas exists, only the children
            // currently in view that are ViewElementViewModels are taken. Otherwise all of the
            // designer's view models are used. If neither is available the list is empty.
            var list = new List<Tuple<Element, IElementViewModel>>();
            var canvas = FindVirtualCanvas(editControl);
            if (canvas != null)
            {
                foreach (var item in canvas.GetChildrenInView())
                {
                    var viewModel = item as ViewElementViewModel;
                    if (viewModel != null)
                    {
                        // The cast requires every ViewElementViewModel on the canvas to carry a
                        // Content model.
                        var content = (Content)viewModel.Model;
                        list.Add(new Tuple<Element, IElementViewModel>(content, viewModel));
                    }
                }
            }
            else
            {
                if (editControl.Designer != null)
                {
                    foreach (var viewModel in editControl.Designer.ViewModel.ViewModels)
                    {
                        var element = viewModel.Model as Element;
                        // Canvas models are left out unless they are also icon panel models; every
                        // other element is kept.
                        if (!(element is CanvasModel) || element is IconPanelModel)
                        {
                            list.Add(new Tuple<Element, IElementViewModel>(element, viewModel));
                        }
                    }
                }
            }

            return list;
        }

        private static void SetOpacity(IList<Tuple<Element, IElementViewModel>> modelAndViewModelList, HashSet<Element> changedContents, DecorationOption decorationOption)
        {
            foreach (var item in modelAndViewModelList)
            {
                var model = item.Item1;
                var viewModel = item.Item2;
                // Because && binds tighter than ||, the test reads "changed, or a parent view
                // model that is not a literal parent". Those elements get 1.0 and all others get
                // 0.5. For example, an unchanged literal parent is dimmed to 0.5.
                var opacity = changedContents.Contains(model) || viewModel is ViewElementParentViewModel && !(viewModel is LiteralParentViewModel) ? 1.0 : 0.5;
                // With NoDecoration nothing is dimmed: every element is forced back to full
                // opacity.
                opacity = decorationOption == DecorationOption.NoDecoration ? 1 : opacity;
                // Structures dim only their border through BorderOpacity; every other view model
                // changes its whole Opacity.
                var label = viewModel as StructureViewModel;
                if (label != null)
                {
                    label.BorderOpacity = opacity;
                }
                else
                {
                    viewModel.Opacity = opacity;
                }
            }
        }

        /// <summary>
        /// Collects the elements that stay fully opaque. An object result with a content wrapper
        /// adds that wrapper's element and its follower subtree; otherwise its element wrapper's
        /// element is added; a result with neither adds nothing. The HashSet drops duplicates
        /// shared between groups.
        /// </summary>
        private static HashSet<Element> GetChangedContentsOrTopElement(IEnumerable<OneSideGroupViewModel> groupedResultViewModels)
        {
            var resultSet = new HashSet<Element>();
            foreach (var currentGroup in groupedResultViewModels)
            {
                foreach (var objResult in currentGroup.ObjectResults)
                {
                    if (objResult.ContentWrapper != null)
                    {
                        AddElementWrapperAndDescendantsToHashSet(resultSet, objResult.ContentWrapper);
                    }
                    else if (objResult.ElementWrapper != null)
                    {
                        resultSet.Add(objResult.ElementWrapper.Element);
                    }
                }
            }

            return resultSet;
        }

        /// <summary>
        /// Recursion walks the followers but stops at DiagramWrapper followers. For example, a
        /// structure whose follower is a diagram adds the structure itself, but neither the diagram
        /// nor anything under it.
        /// </summary>
        internal static void AddElementWrapperAndDescendantsToHashSet(HashSet<Element> elements, ElementWrapper elementWrapper)
        {
            elements.Add(elementWrapper.Element);
            foreach (var follower in elementWrapper.Followers)
            {
                if (!(follower is DiagramWrapper))
                {
                    AddElementWrapperAndDescendantsToHashSet(elements, follower);
                }
            }
        }

        private static void AddGroupAndObjectAdorner(OneSideGroupViewModel groupResultViewModel, Dictionary<object, WeakReference<Adorner>> adorners, CompareDocument document, DocumentEditControl editControl, Dictionary<Element, IViewModel> modelToViewModelMapping, SMPoint offset, CreateGenericAdorner createGenericAdorner, CreateAdornedElementModifier createAdornedElementModifier)
        {
            // Groups whose owner is not linked to the root element this editor shows are skipped,
            // so only this editor's diagram is decorated.
            if (!DifferenceViewModelUtilities.IsGroupRootElementLinkedWithRootElementOfEditInfo(groupResultViewModel.GroupOwner, editControl.EditorInfo.RootElement))
            {
                return;
            }

            var decorationOption = document.DecorationOptionsViewModel.DecorationOption;
            // A group border is wanted only when the group owner is of the diagram type and the
            // option is DisplayGroupAndObject.
            var addGroupBorder = DiagramWrapper.DiagramType.IsInstanceOfType(groupResultViewModel.GroupOwner) && decorationOption == DecorationOption.DisplayGroupAndObject;
            foreach (var objectResultViewModel in groupResultViewModel.ObjectResults)
            {
                objectResultViewModel.ZoomLevel = editControl.WindowZoom;
                Adorner currentAdorner;
                // For an object already in the cache, no new outline is built; only the group
                // border can still be added, provided the highlight element has a visible view.
                if (adorners.TryGetAdorner(objectResultViewModel, out currentAdorner))
                {
                    var highlightElement = objectResultViewModel.ElementWrapper.HighlightElement;
                    if (highlightElement != null && modelToViewModelMapping.ContainsKey(highlightElement) && modelToViewModelMapping[highlightElement] != null && modelToViewModelMapping[highlightElement].View != null)
                    {
                        var currentObjectResult = objectResultViewModel;
                        GetAdornerLayerAndUpdateGroupBorder(modelToViewModelMapping[highlightElement], groupResultViewModel, currentObjectResult, adorners, document, editControl, addGroupBorder);
                    }
                }
                else
                {
                    // New adorners are built only for objects with non-empty absolute bounds whose
                    // highlight element maps to a view model that has a view.
                    if (objectResultViewModel.AbsoluteBounds != SMRect.EmptySMRect)
                    {
                        var highlightElement = objectResultViewModel.ElementWrapper.HighlightElement;
                        if (highlightElement != null && modelToViewModelMapping.ContainsKey(highlightElement) && modelToViewModelMapping[highlightElement] != null && modelToViewModelMapping[highlightElement].View != null)
                        {
                            // Three cases follow. If a decorator reports a dotted border, the
                            // adorner comes from the caller's delegate. Structures and wires get
                            // an empty outline. Anything else gets only the group border. The
                            // first two are skipped under NoDecoration.
                            if (HasDottedBorder(document.Host, highlightElement))
                            {
                                if (decorationOption != DecorationOption.NoDecoration)
                                {
                                    AddAdornerInnerControl(modelToViewModelMapping[highlightElement], groupResultViewModel, objectResultViewModel, adorners, document, editControl, addGroupBorder, offset, createGenericAdorner, createAdornedElementModifier);
                                }
                            }
                            else
                            {
                                if (objectResultViewModel.IsStructureOrWire)
                                {
                                    if (decorationOption != DecorationOption.NoDecoration)
                                    {
                                        AddEmptyAdorner(modelToViewModelMapping[highlightElement], groupResultViewModel, objectResultViewModel, adorners, document, editControl, addGroupBorder);
                                    }
                                }
                                else
                                {
                                    GetAdornerLayerAndUpdateGroupBorder(modelToViewModelMapping[highlightElement], groupResultViewModel, objectResultViewModel, adorners, document, editControl, addGroupBorder);
                                }
                            }
                        }
                    }
                }
            }
        }

        private static bool HasDottedBorder(ICompositionHost host, Element element)
        {
            // The border is dotted if any composed ICompareViewDecorator reports it for the
            // element.
            return host.GetExports<ICompareViewDecorator>().Any(decorator => decorator.Value.HasDottedBorder(element));
        }

        /// <summary>
        /// Update the bounds field of wrappers
        /// </summary>
        /// <param name="host">The composition host</param>
        /// <param name="sourceSideGroupedResultViewModels">The grouped result view models</param>
        /// <param name="modelToViewModelMapping">The model to view model mapping</param>
        /// <param name="editControl">The root editor control</param>
        private static void UpdateBounds(ICompositionHost host, ICollection<OneSideGroupViewModel> sourceSideGroupedResultViewModels, Dictionary<Element, IViewModel> modelToViewModelMapping, DocumentEditControl editControl)
        {
            // Get all panel exports which will need to handle the bounds of visible elements.
            var compareViewDecorators = from lazy in host.GetExports<ICompareViewDecorator>()
                                        select lazy.Value;

            // This is the root element's origin in edit-control coordinates, and it is passed to
            // every decorator. It stays InvalidSMPoint when there is no designer, the root has no
            // view, or the transform fails.
            SMPoint rootElementBoundsToCompareEditControl = SMPoint.InvalidSMPoint;
            if (editControl.Designer != null)
            {
                // The root's view model is the first designer view model whose Element equals the
                // designer's RootModel.
                var rootElementParentViewModel = editControl.Designer.ViewModel.ViewModels.Where(x => x.Element.Equals(editControl.Designer.ViewModel.RootModel)).FirstOrDefault();
                UIElement currentRootElmentUIElement = rootElementParentViewModel?.View.AsUIElement;
                if (currentRootElmentUIElement != null)
                {
                    try
                    {
                        // TransformToVisual throws InvalidOperationException when the two visuals
                        // share no common ancestor; that case is caught below, and the point stays
                        // invalid.
                        var transform = currentRootElmentUIElement.TransformToVisual(editControl);
                        if (transform != null)
                        {
                            rootElementBoundsToCompareEditControl = (SMPoint)transform.Transform(new Point(0, 0));
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // Don't care about the exception for the moment.
                    }
                }
            }

            // Every decorator gets UpdateBounds for every object result whose highlight element
            // maps to a non-null view model. The decorator query is deferred LINQ, so it is
            // enumerated again for each such object.
            foreach (var currentModelResult in sourceSideGroupedResultViewModels)
            {
                foreach (var objResult in currentModelResult.ObjectResults)
                {
                    if (objResult.ElementWrapper != null)
                    {
                        var highlightModel = objResult.ElementWrapper.HighlightElement;
                        if (highlightModel != null)
                        {
                            IViewModel viewModel;
                            modelToViewModelMapping.TryGetValue(highlightModel, out viewModel);

                            if (viewModel != null)
                            {
                                foreach (var compareViewDecorator in compareViewDecorators)
                                {
                                    compareViewDecorator.UpdateBounds(viewModel, objResult, editControl, modelToViewModelMapping, rootElementBoundsToCompareEditControl);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an empty adorner
        /// </summary>
        /// <param name="viewModel">The view model to decorate</param>
        /// <param name="groupResultViewModel">The group result view model</param>
        /// <param name="objectResultViewModel">The object result view model</param>
        /// <param name="adorners">The dictionary that mapping object result view model to adorner</param>
        /// <param name="document">The document root</param>
        /// <param name="editControl">The editor control</param>
        /// <param name="addGroupBorder">The flag indicating if group border should be added</param>
        private static void AddEmptyAdorner(IViewModel viewModel, OneSideGroupViewModel groupResultViewModel, OneSideObjectViewModel objectResultViewModel, Dictionary<object, WeakReference<Adorner>> adorners, Document document, DocumentEditControl editControl, bool addGroupBorder)
        {
            // Any needed group border is added before the object outline, and a null layer means
            // neither is added.
            var layer = GetAdornerLayerAndUpdateGroupBorder(viewModel, groupResultViewModel, objectResultViewModel, adorners, document, editControl, addGroupBorder);
            if (layer != null)
            {
                var highlightBounds = objectResultViewModel.AbsoluteBounds;
                var originalBounds = objectResultViewModel.AbsoluteBoundsWithFollowers;
                // The outline's upper-left point is the bottom-left corner of the bounds with
                // followers, taken relative to the highlight bounds and scaled by zoom. Example:
                // highlight at (10,20), followers bounds X=5, Y=15, height 50, zoom 2 give
                // ((5-10)*2, (15+50-20)*2) = (-10,90).
                var control = new ObjectOutlineControl(objectResultViewModel, document, true, layer)
                {
                    CustomAdornerUpperLeftPoint = new SMPoint((float)((originalBounds.X - highlightBounds.X) * editControl.WindowZoom), (float)((originalBounds.Y + originalBounds.Height - highlightBounds.Y) * editControl.WindowZoom))
                };
                var currentObjectResult = new GenericAdorner(viewModel.View, control, false, layer, null)
                {
                    AdornerPlacement = AdornerPlacementType.Custom
                };
                AdornerLayerZOrderExtension.Add(layer, currentObjectResult, CompareViewAdornerLayers.ObjectBorderLayer);
                adorners[objectResultViewModel] = new WeakReference<Adorner>(currentObjectResult);
            }
        }

        private static void AddAdornerInnerControl(IViewModel viewModel, OneSideGroupViewModel groupResultViewModel, OneSideObjectViewModel objectResultViewModel, Dictionary<object, WeakReference<Adorner>> adorners, Document document, DocumentEditControl editControl, bool addGroupBorder, SMPoint forcedOffset, CreateGenericAdorner createGenericAdorner, CreateAdornedElementModifier createAdornedElementModifier)
        {
            // The layer comes back null when the view model has no view or no adorner layer
            // exists; in that case nothing is added.
            var layer = GetAdornerLayerAndUpdateGroupBorder(viewModel, groupResultViewModel, objectResultViewModel, adorners, document, editControl, addGroupBorder);
            if (layer != null)
            {
                // The modifier is optional. The adorner delegate itself may return null, and then
                // nothing is placed or cached.
                var adornedElementModifier = createAdornedElementModifier != null ? createAdornedElementModifier() : null;
                var offset = createGenericAdorner(objectResultViewModel, document, viewModel.View, layer, forcedOffset, adornedElementModifier);
                if (offset == null)
                {
                    return;
                }

                var offsetControl = offset.Child.AsFrameworkElement as IOffsetControl;
                offset.AdornerPlacement = AdornerPlacementType.Custom;
                // The offset is set only for adorners that do not size themselves to the adorned
                // element. With no forced offset, it is the gap between the followers and
                // highlight origins scaled by zoom, minus the control's own offsets. Example: 5-10
                // at zoom 1.5 with LeftOffset 4 gives -7.5-4 = -11.5.
                if (!offset.SizeToAdornedElement)
                {
                    if (forcedOffset == SMPoint.Empty)
                    {
                        var highlightBounds = objectResultViewModel.AbsoluteBounds;
                        var originalBounds = objectResultViewModel.AbsoluteBoundsWithFollowers;
                        offset.OffsetPoint = new SMPoint((float)((originalBounds.X - highlightBounds.X) * editControl.WindowZoom - (offsetControl != null ? offsetControl.LeftOffset : 0.0)), (float)((originalBounds.Y - highlightBounds.Y) * editControl.WindowZoom - (offsetControl != null ? offsetControl.TopOffset : 0.0)));
                    }
                    else
                    {
                        // A forced offset replaces the bounds difference and is scaled by zoom.
                        // Example: forced (10,0), zoom 2 and offsets (3,3) give (17,-3).
                        offset.OffsetPoint = new SMPoint(forcedOffset.X * editControl.WindowZoom - (offsetControl != null ? offsetControl.LeftOffset : 0.0), forcedOffset.Y * editControl.WindowZoom - (offsetControl != null ? offsetControl.TopOffset : 0.0));
                    }
                }

                AdornerLayerZOrderExtension.Add(layer, offset, CompareViewAdornerLayers.ObjectBorderLayer);
                adorners[objectResultViewModel] = new WeakReference<Adorner>(offset);
            }
        }

        private static AdornerLayer GetAdornerLayerAndUpdateGroupBorder(IViewModel viewModel, OneSideGroupViewModel groupResultViewModel, OneSideObjectViewModel objectResultViewModel, Dictionary<object, WeakReference<Adorner>> adorners, Document document, DocumentEditControl editControl, bool addGroupBorder)
        {
            if (viewModel != null && viewModel.View != null)
            {
                var layer = GetAdornerLayer(editControl);
                if (layer == null)
                {
                    return null;
                }

                Adorner groupResult;
                // The cache check keeps each group to a single border, even when several of its
                // objects pass through here.
                if (addGroupBorder && !adorners.TryGetAdorner(groupResultViewModel, out groupResult))
                {
                    AddGroupBorder(layer, groupResultViewModel, objectResultViewModel, viewModel.View, adorners, document, editControl.WindowZoom);
                }

                return layer;
            }

            return null;
        }

        private static AdornerLayer GetAdornerLayer(DocumentEditControl editControl)
        {
            // All compare adorners use the layer above the tool panel of the first
            // DesignerEditControl found below the editor; without one there is no layer and no
            // decoration.
            var designer = VisualTreeWalker.FindVisualChild<DesignerEditControl>(editControl);
            if (designer != null && designer.ToolPanel != null)
            {
                return AdornerLayer.GetAdornerLayer((Visual)designer.ToolPanel);
            }

            return null;
        }

        /// <summary>
        /// The group outline is attached to the object's view and shifted by the gap between the
        /// group's and the object's top-left corners, scaled by zoom, then moved 15 left and up.
        /// Example: group left 0, object left 20, zoom 1 give -20-15 = -35.
        /// </summary>
        private static void AddGroupBorder(AdornerLayer layer, OneSideGroupViewModel groupViewModel, OneSideObjectViewModel objectViewModel, PlatformVisual adornedElement, Dictionary<object, WeakReference<Adorner>> adorners, Document document, double zoomLevel)
        {
            if (layer == null)
            {
                return;
            }

            var highlightBounds = objectViewModel.AbsoluteBounds;
            var originalBounds = groupViewModel.AbsoluteBounds;
            var control = new GroupOutlineControl(groupViewModel, document, layer);
            var genericAdorner = new GenericAdorner(adornedElement.AsFrameworkElement, control, false, layer, null)
            {
                AdornerPlacement = AdornerPlacementType.Custom,
                OffsetPoint = new SMPoint((float)((originalBounds.Left - highlightBounds.Left) * zoomLevel - 15.0), (float)((originalBounds.Top - highlightBounds.Top) * zoomLevel - 15.0))
            };

            // Group borders use their own z-order layer, separate from object outlines. The border
            // is cached under the group view model so later objects in the same group find it and
            // add no second one.
            AdornerLayerZOrderExtension.Add(layer, genericAdorner, CompareViewAdornerLayers.GroupBorderLayer);
            adorners[groupViewModel] = new WeakReference<Adorner>(genericAdorner);
        }
        #endregion
        #endregion
    }
}
