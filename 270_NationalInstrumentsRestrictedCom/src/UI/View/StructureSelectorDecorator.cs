/*
 * Draws a case-selector overlay with change markers on the stacked structures of one side of a
 * diagram comparison. Initialize hooks the side's virtual canvas, and each time its visuals settle
 * while the control is visible, it schedules Refresh on the UI. Refresh builds a dictionary that
 * marks each element's modification type, narrows the match results to nested diagrams and stacked
 * structures, and then visits every stacked structure in the side's model-to-view-model mapping. A
 * structure that differs gets an adorner, created once and cached per side by weak reference, or
 * has its existing selector refreshed. A structure that does not differ is dimmed or shown at full
 * opacity, depending on the decoration option.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.View;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.Restricted.Comparison.VICompare.UI.ViewModel;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using StackedStructure = NationalInstruments.VI.SourceModel.StackedStructure;
using DiagramModificationTypeDictionary = System.Collections.Generic.IDictionary<NationalInstruments.SourceModel.Element, NationalInstruments.Restricted.Comparison.VICompare.UI.ViewModel.ModificationType>;
using Structure = NationalInstruments.SourceModel.Structure;

namespace NationalInstruments.Restricted.Comparison.VICompare.UI.View
{
    /// <summary>
    /// The decorator added for stacked structures.
    /// </summary>
    [Export(typeof(ICompareViewDecorator))]
    public class StructureSelectorDecorator : ICompareViewDecorator
    {
        /// <summary>
        /// Total width of the case status image.
        /// </summary>
        const int CaseStatusImageTotalWidth = 16;

        /// <summary>
        /// Initialize the decoration.
        /// </summary>
        /// <param name="compareDocument">The compare document.</param>
        /// <param name="subEditControl">The edit control.</param>
        /// <param name="side">The side of the view.</param>
        /// <remarks>Subscribes to the visuals changed event of the canvas and refreshes when the canvas is done.</remarks>
        public void Initialize(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            // Refresh the file after the layout is done
            VirtualCanvas virtualCanvas = CompareViewDecorationUtilities.FindVirtualCanvas(subEditControl);
            // Without a virtual canvas no handler is attached, so this side is never refreshed
            // from here.
            if (virtualCanvas != null)
            {
                // The handler runs on every visuals change, and the lambda captures the document,
                // control and side given to Initialize.
                virtualCanvas.VisualsChanged += (sender, args) =>
                {
                  // Refreshing only once the canvas reports it is done keeps the mapping walk from
                  // running on a half-built layout. The work is queued as a normal-priority UI
                  // activity, and its predicate turns false once the host is disposed.
                  if (subEditControl.IsVisible && virtualCanvas.IsDone)
                     {
                        // Refresh
                        AsyncHelpers.IgnoreAwait(compareDocument.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync(
                           AsyncTaskPriority.Normal, "Refresh", () => !compareDocument.Host.IsDisposed, () => {Refresh(compareDocument, subEditControl, side);}));
                     }
                };
            }
        }

        /// <summary>
        /// Refresh the case selector decorations.
        /// </summary>
        /// <param name="compareDocument">The compare document.</param>
        /// <param name="subEditControl">The edit control.</param>
        /// <param name="side">The side of the view.</param>
        public void Refresh(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            // No comparison result set yet means there is nothing to decorate.
            SideBySideViewModelSet resultSet = compareDocument.CompareResultViewModelSet;
            if (resultSet == null)
            {
                return;
            }

            // A direct cast, so this throws if the last active editor is not a
            // CompareDocumentEditControl.
            CompareDocumentEditControl documentEditControl = (CompareDocumentEditControl)compareDocument.LastActiveEditor;

            VirtualCanvas virtualCanvas = CompareViewDecorationUtilities.FindVirtualCanvas(subEditControl);
            // The assert only flags a missing canvas in debug builds; the check below returns
            // quietly in every build.
            Debug.Assert(virtualCanvas != null);
            if (virtualCanvas == null)
            {
                return;
            }

            // Show differences
            bool isShowDifferCase = (compareDocument.DecorationOptionsViewModel.DecorationOption !=
                                     DecorationOption.FinalView);

            // Source side?
            bool isSource = side.Equals(CompareSide.Source);

            // Show left file if
            // - this is source side with no reverse display option
            //   OR
            // - this is target side with reverse display option
            bool isLeft = (isSource ^ compareDocument.ReverseDisplayResults);

            // Get modification details
            ICollection<OneSideGroupViewModel> groupedResultViewModels =
                resultSet.TryGetViewModels<OneSideGroupViewModel>(isSource);

            // TryGetViewModels can return null, and in that case the whole decoration pass is
            // skipped.
            if (groupedResultViewModels != null)
            {
                #region Get match results and diagram modification type

                // Get one side result
                OneSideGroupViewModel oneSideResult = (OneSideGroupViewModel)groupedResultViewModels.FirstOrDefault();

                // Get source match result for the diagram part
                MatchResultSet<Content> sourceDiagramMatchResult;
                // Only the first group is used, and its match set is looked up by the runtime type
                // of the group's owner.
                IMatchResultSet originalMatchResultSet;
                if (oneSideResult != null)
                {
                    originalMatchResultSet =
                        oneSideResult.GroupedResultViewModel.OverviewCompareResult.DefinitionCompareResult.
                        GetMatchResultSet(oneSideResult.GroupOwner.GetType());
                    // The match set is narrowed to nested-diagram and stacked-structure pairs,
                    // which is what FindMatchedItem needs further down.
                    sourceDiagramMatchResult = GetSourceModelMatchResultSet(originalMatchResultSet);
                }
                else
                {
                    // With no group result there is no match data, so no selector is touched.
                    return;
                }

                // Get changes of diagrams
                DiagramModificationTypeDictionary diagramModificationTypeDictionary =
                    CreateDiagramModificationTypeDictionary(groupedResultViewModels, originalMatchResultSet, isSource);

                // Hittest the source control we calculated for locations 
                Dictionary<Element, IViewModel> subEditControlModelToViewModelMapping =
                    isSource
                        ? documentEditControl.SourceFileModelToViewModelMapping
                        : documentEditControl.TargetFileModelToViewModelMapping;

                // Update Model To ShellObject Mapping In Source Control
                CompareViewDecorationUtilities.UpdateModelToViewModelMapping(
                    CompareViewDecorationUtilities.GetModelAndViewModelListOfCurrentEditControl(subEditControl),
                    subEditControlModelToViewModelMapping);
                #endregion

                #region Add or remove case selector decorator view models according to changes
                // The mapping was just brought up to date from the sub edit control, so the keys
                // match the elements currently shown on this side.
                foreach (Element element in subEditControlModelToViewModelMapping.Keys)
                {
                    // If model is a stacked structure, create one and add it as an SSVM
                    if (element is StackedStructure && subEditControlModelToViewModelMapping[element] != null)
                    {
                        // The as-cast yields null when the view model is not a StructureEditor,
                        // and the null check below then skips the element.
                        StructureEditor structureModel =
                            subEditControlModelToViewModelMapping[element] as StructureEditor;

                        //Query the Stacked Structure ViewModel
                        IStackedStructureViewModel structureViewModel = structureModel as IStackedStructureViewModel;

                        //Protective Code for query and cast
                        if (structureModel != null && structureViewModel != null)
                        {
                            // isDifferent can be set three ways: by a direct compare result, by a
                            // changed nested diagram, or by a case count mismatch. hasItemChanged
                            // is set only by the nested-diagram case, and it controls the dotted
                            // outline and the selector refresh.
                            bool isDifferent = false;
                            bool hasItemChanged = false;
                            // An entry in ModelToResultMapping means the structure itself has a
                            // compare result.
                            if (documentEditControl.ModelToResultMapping.ContainsKey(element))
                            {
                                isDifferent = true;
                            }

                            // The loop stops at the first nested diagram with a type other than
                            // None. For example, with diagrams marked [None, NestedDiagramAdded],
                            // both flags become true at the second diagram.
                            foreach (ViewElementParentViewModel nestedDiagramViewModel in structureModel.NestedDiagrams)
                            {
                                ModificationType modificationType = ModificationType.None;
                                if (
                                    diagramModificationTypeDictionary.TryGetValue(
                                        (Element)nestedDiagramViewModel.Element, out modificationType))
                                {
                                    if (modificationType != ModificationType.None)
                                    {
                                        isDifferent = true;
                                        hasItemChanged = true;
                                        break;
                                    }
                                }
                            }

                            // The matched counterpart comes from the narrowed match set. If the
                            // two sides have different case counts, for example 3 against 4, the
                            // structure counts as different even when no single diagram was
                            // flagged.
                            StackedStructure otherStructure =
                                sourceDiagramMatchResult.FindMatchedItem(element as Content) as StackedStructure;
                            if (otherStructure != null && otherStructure.NestedDiagrams.Count() !=
                                structureModel.NestedDiagrams.Count())
                            {
                                isDifferent = true;
                            }

                            if (isDifferent)
                            {
                                // In the final view a different structure is left untouched: no
                                // opacity change and no adorner.
                                if (isShowDifferCase)
                                {
                                    // The case structure should be show differences with this case structure is different(if not, we can't set opacity to 1)
                                    structureViewModel.CaseSelectorOpacity = 1;

                                    // Adorners are attached only when the structure's view is a
                                    // StackedStructureControl.
                                    StackedStructureControl control =
                                        structureModel.View.AsFrameworkElement as StackedStructureControl;
                                    if (control != null)
                                    {
                                        Adorner adorner;
                                        // Each side keeps its own cache keyed by control. Reusing
                                        // a cached adorner keeps repeated refreshes from stacking
                                        // more adorners on the same control.
                                        Dictionary<object, WeakReference<Adorner>> adornersCache = isSource
                                                ? documentEditControl.SourceAdornersCache
                                                : documentEditControl.TargetAdornersCache;
                                        if (!adornersCache.TryGetAdorner(control, out adorner))
                                        {
                                            // WPF returns null when no adorner layer exists above
                                            // the control in the visual tree. Nothing is cached
                                            // then, so a later refresh tries again.
                                            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(control);
                                            if (adornerLayer != null)
                                            {
                                                // The zoom of the matching side's editor scales the
                                                // adorner's offset and outline size.
                                                double zoomLevel = isSource
                                                    ? documentEditControl.SourceEditor.WindowZoom
                                                    : documentEditControl.TargetEditor.WindowZoom;
                                                // hasItemChanged is passed as the createDottedLine
                                                // flag, so only structures whose nested diagrams
                                                // changed get an outline.
                                                adorner = CreateSelectorAdorner(structureViewModel, control, resultSet,
                                                    isSource, isLeft, sourceDiagramMatchResult,
                                                    diagramModificationTypeDictionary,
                                                    compareDocument, zoomLevel, adornerLayer, hasItemChanged);

                                                // Adorners for every structure share the object
                                                // border layer.
                                                adornerLayer.Add(adorner,
                                                    CompareViewAdornerLayers.ObjectBorderLayer);

                                                // Keep the adorner reference by source
                                                adornersCache[control] = new WeakReference<Adorner>(adorner);
                                            }
                                        }
                                        else
                                        {
                                            // Refresh adorner if the CaseSelectorControl is existed.
                                            if (hasItemChanged)
                                            {
                                                // This relies on the layout built by
                                                // CreateSelectorAdorner, a GenericAdorner whose
                                                // child is a Grid holding the selector. A cached
                                                // adorner of any other type makes the cast throw.
                                                CompareWindowCaseSelectorControl selectorControl =
                                                    (((GenericAdorner)adorner).Child.AsFrameworkElement as Grid)
                                                    .Children.OfType<CompareWindowCaseSelectorControl>().FirstOrDefault();
                                                if (selectorControl != null)
                                                {
                                                    // Refreshing the editor lets the reused selector
                                                    // show the newly changed nested diagrams.
                                                    selectorControl.Editor.Refresh();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // When differences are shown, unchanged selectors are dimmed to
                                // half opacity. In the final view they stay fully opaque.
                                structureViewModel.CaseSelectorOpacity = isShowDifferCase ? 0.5 : 1;
                            }
                        }
                    }
                }
                #endregion
            }
        }
        
        /// <summary>
        /// Updates the control bounds
        /// </summary>
        /// <param name="elementViewModel">The element view model</param>
        /// <param name="oneSideObjectViewModel">The one side object view model</param>
        /// <param name="editControl">The document edit control</param>
        /// <param name="modelToViewModelMapping">The mapping of model to view model</param>
        /// <param name="rootElementOffset">The offset to update from.</param>
        /// <remarks>
        /// Not implemented since this decorator does not need this logic.
        /// </remarks>
        public void UpdateBounds(IViewModel elementViewModel, OneSideObjectViewModel oneSideObjectViewModel, DocumentEditControl editControl, Dictionary<Element, IViewModel> modelToViewModelMapping, SMPoint rootElementOffset)
        {
        }

        /// <summary>
        /// Whether the decorator should render dotted line for the element view model.
        /// </summary>
        /// <param name="element">The element.</param>
        public bool HasDottedBorder(Element element)
        {
            // This decorator never asks for dotted borders through this hook; its outline is drawn
            // inside its own adorner instead.
            return false;
        }

        /// <summary>
        /// Called when two diagrams are matched with each other.
        /// </summary>
        /// <param name="compareEditControl">The source diagram edit control.</param>
        public void OnNavigation(
            CompareDocumentEditControl compareEditControl)
        {
        }

        /// <summary>
        /// Create a dictionary with modification type to element for this diagram.
        /// For a given modified item, we will mark its ModificationType to ContainsModifiedElements
        /// in the dictioanry recursively up to the diagram.
        /// </summary>
        /// <param name="groupedResultViewModels">The grouped result view model.</param>
        /// <param name="matchResult">The match result of the two diagrams.</param>
        /// <param name="isSource">if set to <c>true</c> if it's source side.</param>
        /// <returns>The modification dictionary.</returns>
        private IDictionary<Element, ModificationType> CreateDiagramModificationTypeDictionary(IEnumerable<OneSideGroupViewModel> groupedResultViewModels,
            IMatchResultSet matchResult, bool isSource)
        {
            // The dictionary ends up holding ContainsModifiedElement for ancestors of changes,
            // NestedDiagramAdded or NestedDiagramDeleted for cases, and
            // StackedStructureUserSelectorAdded or StackedStructureUserSelectorDeleted for whole
            // structures.
            var modificationTypeDictionary = new Dictionary<Element, ModificationType>();
            foreach (OneSideGroupViewModel groupedViewModel in groupedResultViewModels)
            {
                foreach (OneSideObjectViewModel objectResult in groupedViewModel.ObjectResults)
                {
                    // The walk starts at the owner of the modified content, not at the content, so
                    // the content's own entry is left for the stacked-structure step below to set.
                    Element modifiedObjectElement = (objectResult.ContentWrapper == null) ? 
                        null: objectResult.ContentWrapper.Content.Owner;
                    
                    // A null start is harmless because the ancestor walk does not loop on null.
                    UpdateAllParentModificationStatus(modifiedObjectElement,
                        modificationTypeDictionary);

                    // Updates matched items' parent element.
                    var otherSideContentWrapper = objectResult.OtherSideObjectViewModel.ContentWrapper;
                    if (otherSideContentWrapper != null)
                    {
                        var otherSideModifiedObjectElement = otherSideContentWrapper.Owner;
                        if (otherSideModifiedObjectElement != null)
                        {
                            // The other side's owner is translated to its counterpart on this
                            // side, so containers on this side that match changed containers on
                            // the other side are also marked.
                            var matchedItem = groupedViewModel.Side.Equals(CompareSide.Source)
                                                  ? matchResult.FindMatchedSource(otherSideModifiedObjectElement)
                                                  : matchResult.FindMatchedTarget(otherSideModifiedObjectElement);
                            if (matchedItem != null)
                            {
                                UpdateAllParentModificationStatus(matchedItem.Element, modificationTypeDictionary);
                            }
                        }
                    }
                    // Ancestors are marked first, and the specific types are written afterwards
                    // with the indexer, so they replace any ContainsModifiedElement already stored
                    // for the same element.
                    UpdateStackedStructureTypeAndNestedDiagramsModificationType(objectResult, modificationTypeDictionary,
                        isSource);
                }
            }
            return modificationTypeDictionary;
        }

        /// <summary>
        /// Put a Element and its parents' type into a dictionary.
        /// If one of the element's parent has been updated, the rest parents can skip.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="modificationTypes"></param>
        private void UpdateAllParentModificationStatus(Element parent, IDictionary<Element, ModificationType> modificationTypes)
        {
            // The walk climbs the Owner chain until it reaches null or an element that already has
            // an entry. For example, the first call from A, in the chain A, B, C, marks all three;
            // a later call from D, owned by B, marks D and stops at B.
            Element modifiedObjectElement = parent;
            while (modifiedObjectElement != null)
            {
                // Stopping at an existing key leaves any specific type already set there in place,
                // and it assumes that key's ancestors were marked when it was added.
                if (modificationTypes.ContainsKey(modifiedObjectElement))
                {
                    break;
                }
                // Every element passed through gets the generic ContainsModifiedElement type.
                modificationTypes[modifiedObjectElement] = ModificationType.ContainsModifiedElement;
                modifiedObjectElement = modifiedObjectElement.Owner;
            }
        }

        /// <summary>
        /// Updates the adorner types.
        /// </summary>
        /// <param name="oneSideObjectResult">The single content result holder.</param>
        /// <param name="diagramModificationTypeDictionary">The diagram modification type dictionary.</param>
        /// <param name="isSource">If set to <c>true</c> indicates this is the source diagram.</param>
        private void UpdateNestedDiagramsModificationType(
            OneSideObjectViewModel oneSideObjectResult,
            IDictionary<Element, ModificationType> diagramModificationTypeDictionary,
            bool isSource)
        {
            // Only modified-object results carry per-property results; results of any other kind
            // add nothing here.
            SingleObjectModifiedCompareResultViewModel modifiedObjectResultViewModel =
                    oneSideObjectResult.ObjectResult as SingleObjectModifiedCompareResultViewModel;
            if (modifiedObjectResultViewModel != null)
            {
                foreach (SinglePropertyCompareResultViewModel propertyResult in
                    modifiedObjectResultViewModel.PropertiesCompareResults)
                {
                    Element element = null;
                    // The source side looks for deleted property results and takes their source
                    // element. The target side looks for added results and takes their target
                    // element.
                    if (isSource)
                    {
                        CompareResultDeleted deletedPropertyResult =
                            propertyResult.Model as CompareResultDeleted;
                        if (deletedPropertyResult != null)
                        {
                            element = deletedPropertyResult.Source.Element;
                        }
                    }
                    else
                    {
                        CompareResultAdded addedPropertyResult =
                            propertyResult.Model as CompareResultAdded;
                        if (addedPropertyResult != null)
                        {
                            element = addedPropertyResult.Target.Element;
                        }
                    }
                    if (element != null)
                    {
                        // isSource XOR ReverseDisplayResults picks the label. The source side
                        // gives Deleted and the target side gives Added, and reversal swaps them:
                        // isSource true with reverse true gives false, so Added.
                        diagramModificationTypeDictionary[element] =
                            (isSource ^ oneSideObjectResult.ReverseDisplayResults)
                                ? ModificationType.NestedDiagramDeleted
                                : ModificationType.NestedDiagramAdded;
                        // The walk starts at the owner because the element itself already holds
                        // its specific type.
                        UpdateAllParentModificationStatus(element.Owner, diagramModificationTypeDictionary);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the adorner types of stacked structures and the ModificationType of NestedDiagram.
        /// </summary>
        /// <param name="oneSideObjectResult">The single object result holder.</param>
        /// <param name="diagramModificationTypeDictionary">The diagram modification type dictionary.</param>
        /// <param name="isSource">If set to <c>true</c> indicates this is the source diagram.</param>
        private void UpdateStackedStructureTypeAndNestedDiagramsModificationType(
            OneSideObjectViewModel oneSideObjectResult,
            IDictionary<Element, ModificationType> diagramModificationTypeDictionary, bool isSource)
        {
            // modifiedObject is null unless this side's content is a StackedStructure.
            StackedStructure modifiedObject = (oneSideObjectResult.ContentWrapper == null) ? null :
                oneSideObjectResult.ContentWrapper.Content as StackedStructure;
            Content otherSideObject = (oneSideObjectResult.OtherSideObjectViewModel.ContentWrapper == null) ? null :
                oneSideObjectResult.OtherSideObjectViewModel.ContentWrapper.Content;
            // When this side is a stacked structure and the other side is missing or is some other
            // content, the whole selector is treated as added or deleted, and every case is
            // marked.
            if (modifiedObject != null && !(otherSideObject is StackedStructure))
            {
                foreach (NestedDiagram nestedDiagram in modifiedObject.NestedDiagrams)
                {
                    diagramModificationTypeDictionary[nestedDiagram] =
                        (isSource ^ oneSideObjectResult.ReverseDisplayResults)
                            ? ModificationType.NestedDiagramDeleted
                            : ModificationType.NestedDiagramAdded;
                }
                // The structure's own entry is what CreateSelectorAdorner reads to choose the
                // outline's change type.
                diagramModificationTypeDictionary[modifiedObject] = (isSource ^ oneSideObjectResult.ReverseDisplayResults)
                                ? ModificationType.StackedStructureUserSelectorDeleted
                                : ModificationType.StackedStructureUserSelectorAdded;
            }
            // This step runs in every case, so added or deleted cases found in property results
            // are recorded even when both sides are stacked structures.
            UpdateNestedDiagramsModificationType(oneSideObjectResult,
                diagramModificationTypeDictionary, isSource);
        }

        /// <summary>
        /// Get the match result between source Models of ElementWrapper.
        /// </summary>
        /// <param name="originalMatchResultSet">The original match result set.</param>
        /// <returns></returns>
        private MatchResultSet<Content> GetSourceModelMatchResultSet(IMatchResultSet originalMatchResultSet)
        {
            // Only same-kind pairs are copied: nested diagram with nested diagram, or stacked
            // structure with stacked structure. Mixed pairs are dropped, and a null input gives an
            // empty set.
            var sourceDiagramMatchResult = new MatchResultSet<Content>();
            if (originalMatchResultSet != null)
            {
                foreach (KeyValuePair<ElementWrapper, ElementWrapper> oneMatchedPair in originalMatchResultSet
                    .MatchedPairs)
                {
                    // The pair's key is the source element and its value is the target element,
                    // and UpdateMatchedResult keeps that order.
                    NestedDiagram sourceMatchedContent = oneMatchedPair.Key.Element as NestedDiagram;
                    NestedDiagram targetMatchedContent = oneMatchedPair.Value.Element as NestedDiagram;
                    if (sourceMatchedContent != null && targetMatchedContent != null)
                    {
                        sourceDiagramMatchResult.UpdateMatchedResult(sourceMatchedContent,
                            targetMatchedContent);
                    }
                    else
                    {
                        StackedStructure sourceStructure = oneMatchedPair.Key.Element as StackedStructure;
                        StackedStructure targetStackedStructure = oneMatchedPair.Value.Element as StackedStructure;
                        if (sourceStructure != null && targetStackedStructure != null)
                        {
                            sourceDiagramMatchResult.UpdateMatchedResult(sourceStructure, targetStackedStructure);
                        }
                    }
                }
            }
            return sourceDiagramMatchResult;
        }

        /// <summary>
        /// Builds a Grid that holds an optional dotted outline and the case-selector control. It
        /// binds the selector to a StackedStructureViewModelDecorator that is either reused or
        /// newly created and registered on both sides. It returns a GenericAdorner positioned at
        /// the structure's selector rectangle scaled by the zoom.
        /// </summary>
        private Adorner CreateSelectorAdorner(IStackedStructureViewModel structureViewModel, StackedStructureControl stackedStructureView, SideBySideViewModelSet viewModelSet, bool isSource, bool isLeft, MatchResultSet<Content> matchResult, DiagramModificationTypeDictionary diagramModificationType, Document document, double zoomLevel, AdornerLayer adornerLayer, bool createDottedLine)
        {
            Grid grid = new Grid();

            //Generate Dotted Line
            if (createDottedLine)
            {
                // The outline covers the selector plus the 16-unit status image, scaled by zoom,
                // with 10 pixels added. For a 40 by 12 selector at zoom 1.5, that is
                // (40+16)*1.5+10 = 94 wide and 12*1.5+10 = 28 high.
                ObjectDottedLineControl dottedLineControl = new ObjectDottedLineControl
                {
                    Width = (structureViewModel.UserSelectorRect.Width + CaseStatusImageTotalWidth) * zoomLevel + 10,
                    Height = structureViewModel.UserSelectorRect.Height * zoomLevel + 10,
                    IsHitTestVisible = false,
                    IsSelected = false,
                    ChangeType = CompareResultChangeType.Modified
                };

                // The outline keeps Modified unless the whole selector was
                // added or deleted.
                ModificationType modificationType;
                // Direct casts, so this throws if the structure view model is not a
                // StackedStructureViewModel or its Model is not an Element.
                if (diagramModificationType.TryGetValue((Element)((StackedStructureViewModel)structureViewModel).Model, out modificationType))
                {
                    switch (modificationType)
                    {
                        case ModificationType.StackedStructureUserSelectorAdded:
                            dottedLineControl.ChangeType = CompareResultChangeType.Added;
                            break;
                        case ModificationType.StackedStructureUserSelectorDeleted:
                            dottedLineControl.ChangeType = CompareResultChangeType.Deleted;
                            break;
                    }
                }
                // Setting the control as its own DataContext lets its template bind to its own
                // IsSelected and ChangeType.
                dottedLineControl.DataContext = dottedLineControl;
                grid.Children.Add(dottedLineControl);
            }

            // Width and height are given in unscaled selector units, plus the status image width,
            // and the zoom is handed to the constructor separately.
            CompareWindowCaseSelectorControl caseSelectorControl = new CompareWindowCaseSelectorControl(zoomLevel)
            {
                Width = structureViewModel.UserSelectorRect.Width + CaseStatusImageTotalWidth,
                Height = structureViewModel.UserSelectorRect.Height
            };

            caseSelectorControl.HorizontalAlignment = HorizontalAlignment.Center;
            caseSelectorControl.VerticalAlignment = VerticalAlignment.Center;

            ICollection<StackedStructureViewModelDecorator> collectedStackedStructureViewModels =
                viewModelSet.TryGetViewModels<StackedStructureViewModelDecorator>(isSource);
            var structureModel = (Content)((ViewElementViewModel)structureViewModel).Model;
            StackedStructureViewModelDecorator createdStackedStructureViewModel = null;
            if (collectedStackedStructureViewModels != null)
            {
                // A decorator left from an earlier adorner for the same structure model is reused,
                // so there is never more than one per structure on this side.
                createdStackedStructureViewModel =
                    collectedStackedStructureViewModels.FirstOrDefault(
                        decorator => decorator.SourceModel == structureModel);
                }

            if (createdStackedStructureViewModel == null)
            {
                // A new decorator is registered on this side, and its counterpart is registered on
                // the opposite side, so lookups from either side find the pair.
                createdStackedStructureViewModel = StackedStructureViewModelDecorator.Create(
                    structureViewModel, diagramModificationType, document, matchResult,
                    isSource ? CompareSide.Source : CompareSide.Target, isLeft);
                viewModelSet.AddViewModel(createdStackedStructureViewModel, isSource);
                viewModelSet.AddViewModel(createdStackedStructureViewModel.OtherSideStackedStructureViewModelDecorator,
                    !isSource);
            }
            else
            {
                // A reused decorator is reinitialized with the current dictionary and match result
                // instead of being added to the set again.
                createdStackedStructureViewModel.Initialized(structureViewModel, diagramModificationType,
                    matchResult,
                    isSource ? CompareSide.Source : CompareSide.Target);
            }

            caseSelectorControl.DataContext = createdStackedStructureViewModel;
            grid.Children.Add(caseSelectorControl);

            SMPoint point;
            // With an outline, the offset moves 5 pixels up and left so that the extra 10 pixels
            // are split evenly. For example, X 100 at zoom 2 gives 195.
            if(createDottedLine)
            { 
                point = new SMPoint((float)(structureViewModel.UserSelectorRect.X * zoomLevel - 5),
                   (float)((structureViewModel.UserSelectorRect.Y) * zoomLevel - 5));
            }
            else
            { 
                point = new SMPoint((float)(structureViewModel.UserSelectorRect.X * zoomLevel),
                    (float)((structureViewModel.UserSelectorRect.Y) * zoomLevel));
            }

            // The grid becomes the adorner's child on the stacked-structure control, with
            // dynamic-link placement at the computed offset.
            return new GenericAdorner(stackedStructureView, grid, true, adornerLayer, null)
            {
                AdornerPlacement = AdornerPlacementType.DynamicLink,
                OffsetPoint = point
            };
        }
    }
}
