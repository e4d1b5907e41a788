using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using System.Windows.Media;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Restricted.Design;
using NationalInstruments.Restricted.Comparison.ViewModel.ResultsSorter;
using System.Windows.Threading;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using System.Globalization;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.DataManagement.Design;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    /// <summary>
    /// The utility class for difference pane view model
    /// </summary>
    public static class DifferenceViewModelUtilities
    {
        /// <summary>
        /// Gets the documentation for the given element. If the element is a child element, we query the owner for the documentation.
        /// For example, see <see cref="VisibleItemWrapper"/> for a sample child element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The documentation.</returns>
        public static IDocumentation GetDocumentation(ElementWrapper element)
        {
            // The owner's documentation for the child takes precedence. The element's own
            // documentation is used when there is no owner or the owner returns null.
            return element?.Owner?.GetDocumentationForChild(element) ?? element.GetDocumentation();
        }

        /// <summary>
        /// Builds the object display name.
        /// </summary>
        /// <param name="documentation">The documentation.</param>
        /// <returns>System.String.</returns>
        public static string BuildObjectDisplayName(IDocumentation documentation)
        {
            if (documentation == null)
            {
                return string.Empty;
            }

            // The instance name is shown only when it is present and differs from the name.
            // Example: Name "Add" with InstanceName "Add" yields just "Add".
            if (string.IsNullOrEmpty(documentation.InstanceName) || documentation.Name == documentation.InstanceName)
            {
                return documentation.Name;
            }

            // Formatted with the invariant culture, with the name and the instance name as
            // arguments 0 and 1.
            return string.Format(CultureInfo.InvariantCulture, LocalizedStrings.DifferencePane_ComponentName, documentation.Name, documentation.InstanceName);
        }

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.String.</returns>
        public static string GetDisplayName(this Element element)
        {
            return BuildObjectDisplayName(element.Documentation);
        }

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.String.</returns>
        public static string GetDisplayName(this ElementWrapper element)
        {
            return BuildObjectDisplayName(GetDocumentation(element));
        }

        
        /// <summary>
        /// Gets the location string: where a content stands (empty for an element that is no content).
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>System.String.</returns>
        public static string GetLocationString(this ElementWrapper element)
        {
            var content = element as ContentWrapper;
            if (content == null)
            {
                return string.Empty;
            }
            var rect = content.Bounds;
            // Only the left and top of the bounds are shown.
            return string.Format(CultureInfo.InvariantCulture, LocalizedStrings.DifferencePane_LocationString, rect.Left, rect.Top);
        }

        /// <summary>
        /// Generates and sets the visual.
        /// </summary>
        /// <param name="content">The wrapper.</param>
        /// <param name="document">The document.</param>
        /// <param name="setVisualAction">The action used to set the visual if it is not null.</param>
        /// <param name="afterVisualAllFoundAction">The action we need after finished visual created.</param>
        public static void GenerateAndSetVisual(ContentWrapper content, Document document, Action<PlatformVisual> setVisualAction, Action afterVisualAllFoundAction)
        {
            GetElementAndChildrenView(
                content,
                document,
                objectVisualList =>
                {
                    // GenerateVisual returns null for an empty list, so setVisualAction may
                    // receive null.
                    Visual objectVisual = GenerateVisual(objectVisualList);
                    setVisualAction.InvokeIfNotNull(objectVisual);
                    afterVisualAllFoundAction.InvokeIfNotNull();
                });
        }

        /// <summary>
        /// Highlights the elements.
        /// </summary>
        /// <param name="elements">The elements.</param>
        /// <param name="options">The options.</param>
        /// <param name="document">The document.</param>
        /// <param name="afterHighlightAction">The action performed after all elements are highlighted.</param>
        public static void HighlightElements(IList<Tuple<Element, CompareSide>> elements, FindViewModelOptions options, Document document, Action<IList<Tuple<IViewModel, CompareSide>>> afterHighlightAction)
        {
            // An empty list or a missing document still invokes the callback, but with null rather
            // than an empty list, so callers must handle null.
            if (document == null || !elements.Any())
            {
                afterHighlightAction.InvokeIfNotNull((IList<Tuple<IViewModel, CompareSide>>)null);
                return;
            }

            // Repeats the single options once per element so the options list lines up index for
            // index with elements.
            var optionList = new List<FindViewModelOptions>();
            for (int i = 0; i < elements.Count; i++)
            {
                optionList.Add(options);
            }

            // May be null here; linked scrolling is then left untouched.
            var syncableDocument = document.QueryService<IMultipleFileDocument>().FirstOrDefault();
            // Linked scrolling is paused only when the elements span both sides. It is restored in
            // the completion callback before the caller's action runs. If the chain never
            // completes, scrolling stays disabled.
            bool allElementsOnSameSide = elements.All(x => x.Item2.Equals(CompareSide.Source)) ||
                    elements.All(x => x.Item2.Equals(CompareSide.Target));
            if (syncableDocument != null && !allElementsOnSameSide)
            {
                syncableDocument.DisableLinkedScrollingForHighlighting();
            }

            HighlightElements(elements, optionList, document, 0, x =>
            {
                if (syncableDocument != null && !allElementsOnSameSide)
                {
                    syncableDocument.EnableLinkedScrollingAfterHighlighting();
                }

                afterHighlightAction.InvokeIfNotNull(x);
            });
        }

        /// <summary>
        /// Highlights the elements.
        /// </summary>
        /// <param name="elements">The elements.</param>
        /// <param name="options">The options.</param>
        /// <param name="document">The document.</param>
        /// <param name="afterHighlightAction">The action performed after all elements are highlighted.</param>
        public static void HighlightElements(IList<Tuple<Element, CompareSide>> elements, IList<FindViewModelOptions> options, Document document, Action<IList<Tuple<IViewModel, CompareSide>>> afterHighlightAction)
        {
            // options must line up with elements by index and be at least as long.
            if (document == null || !elements.Any())
            {
                afterHighlightAction.InvokeIfNotNull((IList<Tuple<IViewModel, CompareSide>>)null);
                return;
            }

            var syncableDocument = document.QueryService<IMultipleFileDocument>().FirstOrDefault();
            bool allElementsOnSameSide = elements.All(x => x.Item2.Equals(CompareSide.Source)) ||
                    elements.All(x => x.Item2.Equals(CompareSide.Target));
            if (syncableDocument != null && !allElementsOnSameSide)
            {
                syncableDocument.DisableLinkedScrollingForHighlighting();
            }

            HighlightElements(elements, options, document, 0, x => 
            {
                if (syncableDocument != null && !allElementsOnSameSide)
                {
                    syncableDocument.EnableLinkedScrollingAfterHighlighting();
                }

                afterHighlightAction.InvokeIfNotNull(x);
            });
        }

        /// <summary>
        /// Highlights the result.
        /// </summary>
        /// <param name="groupedResult">The grouped result.</param>
        /// <param name="document">The document.</param>
        /// <param name="afterHighlightAction">The action performed after all elements are highlighted.</param>
        public static void HighlightResult(OneSideGroupViewModel groupedResult, Document document, Action<IList<Tuple<IViewModel, CompareSide>>> afterHighlightAction)
        {
            if (groupedResult == null)
            {
                return;
            }

            var elementList = new List<Tuple<Element, CompareSide>>();

            // SingleCompareResults must not be empty. Only the first result supplies the elements
            // to highlight.
            var compareResult = groupedResult.GroupedResultViewModel.SingleCompareResults.First();
            if (compareResult.CompareResult.Source?.HighlightElement != null)
            {
                elementList.Add(new Tuple<Element, CompareSide>(compareResult.CompareResult.Source.HighlightElement, CompareSide.Source));
            }

            if (compareResult.CompareResult.Target?.HighlightElement != null)
            {
                elementList.Add(new Tuple<Element, CompareSide>(compareResult.CompareResult.Target.HighlightElement, CompareSide.Target));
            }

            // The connector pane path is taken only when every result in the group has a list-view
            // change.
            if (groupedResult.GroupedResultViewModel.SingleCompareResults.All(a => ConnectorPaneCompareEngine.ContainsListViewChanged(a.CompareResult)))
            {
                var option = new FindViewModelOptions(false, false, true);
                HighlightElementsInConnectorPaneListView(elementList, option, document, afterHighlightAction);
            }
            else
            {
                var options = new FindViewModelOptions(false, false, false);

                HighlightElements(elementList, options, document, x =>
                {
                    // After the lookups finish, each side's group border is flashed. A side
                    // without a cached border adorner falls back to flashing its first
                    // highlightable object. This side is handled before the other side.
                    if (!HighlightGroupBorder(groupedResult, document))
                    {
                        HighlightFirstElementInOneSide(groupedResult, document);
                    }

                    if (!HighlightGroupBorder(groupedResult.OtherSideGroupViewModel, document))
                    {
                        HighlightFirstElementInOneSide(groupedResult.OtherSideGroupViewModel, document);
                    }

                    afterHighlightAction.InvokeIfNotNull(x);
                });
            }
        }

        /// <summary>
        /// Determines whether this instance [can switch data view] the specified view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns><c>true</c> if this instance [can switch data view] the specified view model; otherwise, <c>false</c>.</returns>
        public static bool CanSwitchDataView(this OneSidePropertyViewModel viewModel)
        {
            var sourceFactories = viewModel?.PropertyDataViewerViewModel?.SupportedDataViewFactoriesSource;
            var targetFactories = viewModel?.PropertyDataViewerViewModel?.SupportedDataViewFactoriesTarget;
            return CanSwitchDataView(sourceFactories, targetFactories);
        }

        /// <summary>
        /// Determines whether this instance [can switch data view] the specified source data view.
        /// </summary>
        /// <param name="sourceFactories">The source data view.</param>
        /// <param name="targetFactories">The target data view.</param>
        /// <returns><c>true</c> if this instance [can switch data view] the specified source data view; otherwise, <c>false</c>.</returns>
        public static bool CanSwitchDataView(IEnumerable<IDataViewFactory> sourceFactories, IEnumerable<IDataViewFactory> targetFactories)
        {
            // Switching needs more than one factory on each side, and the same factories in the
            // same order on both sides. Count() and SequenceEqual each enumerate the sequences.
            return sourceFactories != null
                && targetFactories != null
                && sourceFactories.Count() > 1
                && targetFactories.Count() > 1
                && sourceFactories.SequenceEqual(targetFactories);
        }

        private static void HighlightFirstElementInOneSide(OneSideGroupViewModel groupViewModel, Document document)
        {
            // Takes the first object that has a highlight element. If there is none, nothing is
            // highlighted.
            var firstOneSideObject = groupViewModel.ObjectResults.FirstOrDefault(a => a.ElementWrapper != null && a.ElementWrapper.HighlightElement != null);
            if (firstOneSideObject != null)
            {
                HighlightElements(new List<Tuple<Element, CompareSide>> { new Tuple<Element, CompareSide>(firstOneSideObject.ElementWrapper.HighlightElement, firstOneSideObject.Side) }, new FindViewModelOptions(false, false, true), document, (Action<IList < Tuple < IViewModel, CompareSide >>>) null);
            }
        }

        /// <summary>
        /// Returns false unless the document is a CompareDocument whose last active editor is a
        /// CompareDocumentEditControl holding a live adorner for this group. A collected weak
        /// reference counts as absent.
        /// </summary>
        private static bool HighlightGroupBorder(OneSideGroupViewModel groupViewModel, Document document)
        {
            var compareDocument = document as CompareDocument;
            if (compareDocument != null)
            {
                var documentEditControl = compareDocument.LastActiveEditor as CompareDocumentEditControl;
                if (documentEditControl != null)
                {
                    WeakReference<Adorner> weakAdorner;
                    Adorner adorner;
                    if ((groupViewModel.IsSource
                            ? documentEditControl.SourceAdornersCache
                            : documentEditControl.TargetAdornersCache).TryGetValue(groupViewModel, out weakAdorner)
                        &&
                        weakAdorner.TryGetTarget(out adorner))
                    {
                        // Cached adorners are expected to be GenericAdorner; any other type makes
                        // this cast throw.
                        DesignerNodeHelpers.FlashFrameworkElement(((GenericAdorner)adorner).Child);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Highlights the result.
        /// </summary>
        /// <param name="singleResult">The single result.</param>
        /// <param name="document">The document.</param>
        /// <param name="matchResult">The match result.</param>
        /// <param name="afterHighlightAction">The action performed after all elements are highlighted.</param>
        public static void HighlightResult(SingleObjectCompareResultViewModel singleResult, Document document, IMatchResultSet matchResult, Action<IList<Tuple<IViewModel, CompareSide>>> afterHighlightAction)
        {
            if (singleResult == null)
            {
                return;
            }

            // elementList and optionList always grow together, so entry i of each describes the
            // same element.
            var elementList = new List<Tuple<Element, CompareSide>>();
            var optionList = new List<NationalInstruments.Shell.FindViewModelOptions>();
            var option = new NationalInstruments.Shell.FindViewModelOptions(false, false, true);

            var source = singleResult.CompareResult.Source;
            var target = singleResult.CompareResult.Target;
            if (source != null && source.HighlightElement != null)
            {
                elementList.Add(new Tuple<Element, CompareSide>(source.HighlightElement, CompareSide.Source));
                optionList.Add(option);

                if (matchResult != null)
                {
                    // When the target side has no counterpart, the matched target of the nearest
                    // owning content is highlighted instead.
                    AddHighlightElementOwnerInOtherSideIfOtherSideIsNull(elementList, optionList, source, target, a => matchResult.FindMatchedTarget(a), CompareSide.Target);
                }
            }

            if (target != null && target.HighlightElement != null)
            {
                elementList.Add(new Tuple<Element, CompareSide>(target.HighlightElement, CompareSide.Target));
                optionList.Add(option);

                if (matchResult != null)
                {
                    AddHighlightElementOwnerInOtherSideIfOtherSideIsNull(elementList, optionList, target, source, a => matchResult.FindMatchedSource(a), CompareSide.Source);
                }
            }

            // This branch builds a single options value with Show set to false for every element
            // and ignores optionList.
            if (ConnectorPaneCompareEngine.ContainsListViewChanged(singleResult.CompareResult))
            {
                // If the difference represents the visible item in the connector pane, then flash the list control
                HighlightElementsInConnectorPaneListView(elementList, new FindViewModelOptions(false, false, true) { Show = false }, document, afterHighlightAction);
            }
            else
            {
                // Highlight the all the elements to be highlighted without Flashing the elements.
                HighlightElements(elementList, optionList, document, afterHighlightAction);
            }
        }

        /// <summary>
        /// Highlights the result.
        /// </summary>
        /// <param name="propertyResult">The property result.</param>
        /// <param name="document">The document.</param>
        /// <param name="afterHighlightAction">The action performed after all elements are highlighted.</param>
        public static void HighlightResult(SinglePropertyCompareResultViewModel propertyResult, Document document, Action<IList<Tuple<IViewModel, CompareSide>>> afterHighlightAction)
        {
            if (propertyResult == null)
            {
                return;
            }

            var elementList = new List<Tuple<Element, CompareSide>>();

            if (propertyResult.Source?.HighlightElement != null)
            {
                elementList.Add(new Tuple<Element, CompareSide>(propertyResult.Source.HighlightElement, CompareSide.Source));
            }

            if (propertyResult.Target?.HighlightElement != null)
            {
                elementList.Add(new Tuple<Element, CompareSide>(propertyResult.Target.HighlightElement, CompareSide.Target));
            }

            // The list-view check uses the difference description, not a compare result.
            if (ConnectorPaneCompareEngine.ContainsListViewChanged(propertyResult.DifferenceDescription))
            {
                var option = new FindViewModelOptions(false, false, true);
                HighlightElementsInConnectorPaneListView(elementList, option, document, afterHighlightAction);
            }
            else
            {
                var options = new FindViewModelOptions(false, false, true);
                HighlightElements(elementList, options, document, afterHighlightAction);
            }
        }

        /// <summary>
        /// Check the specified OneSidePropertyViewModel can be highlighted.
        /// </summary>
        /// <param name="propertyResult">The property result.</param>
        /// <returns>true if the ViewModel can be highlighted, otherwise false.</returns>
        public static bool ResultCanBeHighlighted(SinglePropertyCompareResultViewModel propertyResult)
        {
            // True when either side has a highlight element.
            return propertyResult?.Source?.HighlightElement != null || propertyResult?.Target?.HighlightElement != null;
        }

        /// <summary>
        /// Determines whether [is group root element] [the specified group owner].
        /// </summary>
        /// <param name="groupOwner">The group owner.</param>
        /// <param name="editInfoRootElement">The root element of Edit info.</param>
        /// <returns>System.Boolean.</returns>
        public static bool IsGroupRootElementLinkedWithRootElementOfEditInfo(this Element groupOwner, Element editInfoRootElement)
        {
            // Returns false when either argument is null.
            if (groupOwner != null && editInfoRootElement != null)
            {
                var owner = groupOwner as Icon;
                // An Icon matches an IconPanelModel root when the icon's Model equals that root.
                if (editInfoRootElement is IconPanelModel && owner != null)
                {
                    return owner.Model.Equals(editInfoRootElement);
                }

                var groupOwnerOfDefinition = editInfoRootElement as Definition;
                var groupOwnerOfProject = groupOwner as Project;
                // A Project matches a Definition root when both have the same referencing envoy,
                // compared with ==.
                if (groupOwnerOfDefinition != null && groupOwnerOfProject != null)
                {
                    return groupOwnerOfProject.ReferencingEnvoy == groupOwnerOfDefinition.ReferencingEnvoy;
                }

                return groupOwner.Equals(editInfoRootElement);
            }

            return false;
        }

        /// <summary>
        /// The function which sorts the results.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="unsortedResults">The unsorted results.</param>
        /// <param name="matchResult">The match result.</param>
        /// <param name="rootComponent">The root component.</param>
        /// <returns>The sorted results.</returns>
        internal static IList<OneSideGroupViewModel> SortResults(
            Document document, 
            IList<OneSideGroupViewModel> unsortedResults, 
            IMatchResultSet matchResult,
            Element rootComponent)
        {
            // Without a document the input list is returned unchanged.
            var results = unsortedResults;
            if (document != null)
            {
                // Apply every sorter in order of its weight.
                var sorters = document.Host.GetExports<IResultsSorter>().OrderBy(x => x.Value.Weight);
                // Sorters run in ascending weight, and each one receives the previous sorter's
                // output, so the heaviest sorter decides the final order. OrderBy is stable, so
                // sorters with equal weight keep their export order.
                foreach (var sorter in sorters)
                {
                    results = sorter.Value.SortResults(document, results, matchResult, rootComponent);
                }
            }

            return results;
        }

        /// <summary>
        /// Walks the owners outward from the nearest one and skips owners that are not
        /// ContentWrapper. The first owner with a match on the other side wins. If no owner
        /// matches, nothing is added.
        /// </summary>
        private static void AddHighlightElementOwnerInOtherSideIfOtherSideIsNull(IList<Tuple<Element, CompareSide>> objectsToBeHighlighted, IList<FindViewModelOptions> highlightOptions, ElementWrapper oneSideWrapper, ElementWrapper otherSideWrapper, FindMatchedItem findMatchedItem, CompareSide fileType)
        {
            // If the other side doesn't have the relative element, then try to find its owner (because there might be something change in the boundary node, we only consider the boundary node )
            if (otherSideWrapper == null && oneSideWrapper != null)
            {
                for (var owner = oneSideWrapper.Owner; owner != null; owner = owner.Owner)
                {
                    var contentWrapper = owner as ContentWrapper;
                    if (contentWrapper != null)
                    {
                        var matchElementInOtherSide = findMatchedItem(contentWrapper);
                        if (matchElementInOtherSide != null)
                        {
                            objectsToBeHighlighted.Add(new Tuple<Element, CompareSide>(matchElementInOtherSide.HighlightElement, fileType));
                            // Adds a matching options entry so the two lists stay aligned.
                            highlightOptions.Add(new FindViewModelOptions(false, false, false));
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Highlights elements strictly one after another. The next lookup starts only from the
        /// previous lookup's callback, so view models are collected in element order. If any
        /// callback never fires, afterHighlightAction never runs. With no document, the action
        /// receives null.
        /// </summary>
        private static void HighlightElements(IList<Tuple<Element, CompareSide>> elements, IList<FindViewModelOptions> options, Document document, int startIndex, Action<IList<Tuple<IViewModel, CompareSide>>> afterHighlightAction, IList<Tuple<IViewModel, CompareSide>> viewModels = null)
        {
            if (document != null)
            {
                // When the document provides no IMultipleFileDocument service, the action is
                // invoked with the view models collected so far.
                var syncableDocument = document.QueryService<IMultipleFileDocument>().FirstOrDefault();
                if (syncableDocument != null)
                {
                    if (viewModels == null)
                    {
                        viewModels = new List<Tuple<IViewModel, CompareSide>>();
                    }

                    if (startIndex < elements.Count)
                    {
                        // Keeps this call's index for the callback, because startIndex is
                        // incremented inside the callback before the recursive call.
                        var currentIndex = startIndex;
                        // options is indexed in step with elements, so it must have at least as
                        // many entries as elements.
                        syncableDocument.FindViewModelForModelElement(elements[currentIndex], options[currentIndex], y =>
                            {
                                viewModels.Add(new Tuple<IViewModel, CompareSide>(y, elements[currentIndex].Item2));
                                HighlightElements(elements, options, document, ++startIndex, afterHighlightAction, viewModels);
                            });
                        return;
                    }
                }
            }

            afterHighlightAction.InvokeIfNotNull(viewModels);
        }

        /// <summary>
        /// Content that is not an IViewElement yields EmptySMRect, which GenerateVisual replaces
        /// with the default size.
        /// </summary>
        private static SMRect GetBounds(this Content content)
        {
            var viewElement = content as IViewElement;
            if (viewElement != null)
            {
                return viewElement.Bounds;
            }
            else
            {
                return SMRect.EmptySMRect;
            }
        }

        /// <summary>
        /// Builds one canvas that contains every visual at its original relative position. Example:
        /// bounds (10,20,30,40) and (50,5,10,10) give minX 10, minY 5, maxX 60, maxY 60, so the
        /// canvas is 51 by 56. The extra 1 keeps the right and bottom edge pixels.
        /// </summary>
        private static Visual GenerateVisual(IList<Tuple<SMRect, PlatformVisual>> objectVisualList)
        {
            // Set empty bounds to default size.
            var defaultSize = new SMRect(0, 0, 100, 100);
            if (objectVisualList == null || objectVisualList.Count == 0)
            {
                return null;
            }

            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;

            foreach (var objVieTuple in objectVisualList)
            {
               // Empty bounds are swapped for the default size in both loops, so the placement
               // here matches the extents computed in the first loop.
               var bounds = (objVieTuple.Item1 == SMRect.EmptySMRect) ? defaultSize : objVieTuple.Item1;

                minX = Math.Min(bounds.X, minX);
                minY = Math.Min(bounds.Y, minY);
                maxX = Math.Max(bounds.X + bounds.Width, maxX);
                maxY = Math.Max(bounds.Y + bounds.Height, maxY);
            }

            Canvas canvasMerge = new Canvas();
            canvasMerge.Width = maxX - minX + 1;
            canvasMerge.Height = maxY - minY + 1;

            foreach (var objVieTuple in objectVisualList)
            {
                var bounds = (objVieTuple.Item1 == SMRect.EmptySMRect) ? defaultSize : objVieTuple.Item1;
                 VisualBrush visualBrush = new VisualBrush(objVieTuple.Item2.AsUIElement);
                // Stretch.None draws each visual at its natural size instead of scaling it to fill
                // the grid.
                visualBrush.Stretch = Stretch.None;
                Grid gridDrawing = new Grid();
                gridDrawing.Background = visualBrush;
                gridDrawing.Height = bounds.Height + 1;
                gridDrawing.Width = bounds.Width + 1;
                canvasMerge.Children.Add(gridDrawing);
                // Positions are offset by the minimum, so the leftmost and topmost item sits at 0.
                // Example: X 50 with minX 10 is placed at 40.
                Canvas.SetLeft(gridDrawing, bounds.X - minX);
                Canvas.SetTop(gridDrawing, bounds.Top - minY);
            }

            return canvasMerge;
        }

        private static void GetElementAndChildrenView(ElementWrapper element, Document document, Action<IList<Tuple<SMRect, PlatformVisual>>> afterVisualAllFoundAction)
        {
            var objectAndVisualList = new List<Tuple<SMRect, PlatformVisual>>();
            var elementsNeedView = new List<ElementWrapper>();

            // Followers are gathered depth-first and the element itself is added last. Later
            // canvas children draw over earlier ones, so the element's own visual ends up on top.
            GetIndependentFollowers(element, elementsNeedView);
            elementsNeedView.Add(element);
            AddModelView(objectAndVisualList, elementsNeedView, document, 0, afterVisualAllFoundAction);
        }

        // Workaround: Find all independent followers (children whose owner isn't the element being passed into this function)
        // Currently the children of a block diagram node are not put into the children of the node wrapper when performing an equivalence compare.
        private static void GetIndependentFollowers(ElementWrapper element, IList<ElementWrapper> elementsNeedView)
        {
            // Independent followers have owners that aren't equal to 'element'
            foreach (ElementWrapper child in element.Followers.Where(item => !ReferenceEquals(item.Owner, element)))
            {
                GetIndependentFollowers(child, elementsNeedView);
                elementsNeedView.Add(child);
            }
        }

        /// <summary>
        /// Looks up view models one at a time and continues only from the lookup callback. If a
        /// lookup returns null, the chain stops and afterVisualAllFoundAction is not called.
        /// </summary>
        private static void AddModelView(IList<Tuple<SMRect, PlatformVisual>> visuals, IList<ElementWrapper> models, Document document, int index, Action<IList<Tuple<SMRect, PlatformVisual>>> afterVisualAllFoundAction)
        {
            if (index >= models.Count)
            {
                afterVisualAllFoundAction.InvokeIfNotNull(visuals);
                return;
            }

            // Every entry must be a ContentWrapper; any other wrapper type makes this cast throw.
            ContentWrapper currentContent = (ContentWrapper)models[index];
            document.FindViewModelForModelElement(
                currentContent.HighlightElement,
                new FindViewModelOptions(false, false, false),
                a =>
                    {
                        if (a != null)
                        {
                            visuals.Add(new Tuple<SMRect, PlatformVisual>(GetBounds(currentContent.Content), a.View));
                            AddModelView(visuals, models, document, index + 1, afterVisualAllFoundAction);
                        }
                    });
        }

        /// <summary>
        /// Highlights the elements in connector pane list view.
        /// Flash and highlight the element one by one to make sure the elements can be completely highlighted.
        /// </summary>
        /// <param name="elements">The elements.</param>
        /// <param name="options">The options.</param>
        /// <param name="document">The document.</param>
        /// <param name="afterHighlightAction">The action performed after all elements are highlighted.</param>
        private static void HighlightElementsInConnectorPaneListView(IList<Tuple<Element, CompareSide>> elements, FindViewModelOptions options, Document document, Action<IList<Tuple<IViewModel, CompareSide>>> afterHighlightAction)
        {
            // The same options value is repeated for every element.
            HighlightElementsInConnectorPaneListView(elements, Enumerable.Repeat(options, elements.Count).ToList(), document, 0, afterHighlightAction, null);
        }
        
        /// <summary>
        /// Walks the elements one at a time, like the other recursive overload, but may also switch
        /// a connector pane editor into list view and flash its list control.
        /// </summary>
        private static void HighlightElementsInConnectorPaneListView(IList<Tuple<Element, CompareSide>> elements, IList<FindViewModelOptions> options, Document document, int startIndex, Action<IList<Tuple<IViewModel, CompareSide>>> afterHighlightAction, IList<Tuple<IViewModel, CompareSide>> viewModels)
        {
            if (document != null)
            {
                // Needs at least one IMultipleFileDocument service; First() throws when there is
                // none.
                var syncableDocument = document.QueryService<IMultipleFileDocument>().First();
                if (syncableDocument == null)
                {
                    afterHighlightAction.InvokeIfNotNull(viewModels);
                    return;
                }

                if (startIndex >= elements.Count)
                {
                    afterHighlightAction.InvokeIfNotNull(viewModels);
                    return;
                }

                // Highlight is taken off the options before the lookup. The request is instead
                // carried out by flashing the list control once the view model is known.
                var shouldHighlightListView = false;
                if (options[startIndex].Highlight)
                {
                    shouldHighlightListView = true;
                    options[startIndex].Highlight = false;
                }

                if (viewModels == null)
                {
                    viewModels = new List<Tuple<IViewModel, CompareSide>>();
                }

                syncableDocument.FindViewModelForModelElement(elements[startIndex], options[startIndex], x =>
                {
                    viewModels.Add(new Tuple<IViewModel, CompareSide>(x, elements[startIndex].Item2));

                    // Both nextIndex and startIndex now hold the next position. The deferred
                    // continuation and the fallthrough call both resume from it.
                    var nextIndex = ++startIndex;
                    var editor = x as ConnectorPaneEditorViewModel;
                    if (editor != null)
                    {
                        var editorWasAlreadyInListViewMode = false;
                        // Remembers whether list view was already showing. That decides whether
                        // the flash runs at once or is scheduled.
                        if (!editor.IsListView)
                        {
                            editor.IsListView = true;
                        }
                        else
                        {
                            editorWasAlreadyInListViewMode = true;
                        }

                        // The list control is searched for under the icon and connector pane edit
                        // control that contains the editor's view.
                        var listViewEditor = VisualTreeWalker.FindVisualChild<ListViewEditorControl>(VisualTreeWalker.FindAncestorOfType<IconAndConnectorPaneDocumentEditControl>(editor.View));
                        var nodeListViewControl = VisualTreeWalker.FindVisualChild<NodeListViewControl>(listViewEditor);

                        if (shouldHighlightListView)
                        {
                            if (editorWasAlreadyInListViewMode)
                            {
                                // Flash and then Highlight the rest of the elements
                                DesignerNodeHelpers.FlashFrameworkElement(nodeListViewControl);
                                HighlightElementsInConnectorPaneListView(elements, options, document, nextIndex, afterHighlightAction, viewModels);
                            }
                            else
                            {
                                // flash window might call back async, so we must wait for the callback before continuing to
                                // highlight the remaining list elements.
                                AsyncHelpers.IgnoreAwait(document.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync(AsyncTaskPriority.High, "Flash and highlight elements in connector pane", () =>
                                {
                                    DesignerNodeHelpers.FlashFrameworkElement(nodeListViewControl);
                                    HighlightElementsInConnectorPaneListView(elements, options, document, nextIndex, afterHighlightAction, viewModels);
                                }));
                            }
                            return;
                        }
                    }
                    // View models that are not connector pane editors, and elements without a
                    // highlight request, continue immediately with the next element.
                    HighlightElementsInConnectorPaneListView(elements, options, document, startIndex, afterHighlightAction, viewModels);
                });
                return;
            }

            afterHighlightAction.InvokeIfNotNull(viewModels);
        }

        /// <summary>
        /// Maps a wrapper on one side to its matched wrapper on the other side, or null when there
        /// is no match.
        /// </summary>
        private delegate ElementWrapper FindMatchedItem(ElementWrapper item);
    }
}
