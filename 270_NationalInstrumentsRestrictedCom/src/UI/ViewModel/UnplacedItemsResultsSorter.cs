/*
 * Reorders comparison result groups so that single-result groups whose element lies in a diagram
 * or front panel unplaced-items container move to the end, ordered as the unplaced-items palette
 * lists them. Groups are split into three lists: target-side unplaced items, groups with no target
 * whose source lies in such a container, and everything else. The last list keeps its input order,
 * and the other two are appended after it in that order. Palette order comes from the source or
 * target editor of the document's last active edit control, read from the new palette or the
 * docked palette depending on a feature toggle. A document that is not a CompareDocument is
 * returned unchanged.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.ViewModel.ResultsSorter;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.UI.ViewModel
{
    /// <summary>
    /// Exported through MEF as an IResultsSorter; Weight always reports 2.
    /// </summary>
    [Export(typeof (IResultsSorter))]
    public class UnplacedItemsResultsSorter : IResultsSorter
    {
        public IList<OneSideGroupViewModel> SortResults(Document document, IList<OneSideGroupViewModel> unsortedResults, IMatchResultSet matchResult, Element rootComponent)
        {
            var vicDocument = document as CompareDocument;
            if (vicDocument == null)
            {
                return unsortedResults;
            }

            var unplacedItemsResults = new List<OneSideGroupViewModel>();
            var addedUnplacedItemsResults = new List<OneSideGroupViewModel>();
            var otherResults = new List<OneSideGroupViewModel>();

            foreach (var result in unsortedResults)
            {
                // Only groups holding exactly one object result are candidates; groups with
                // several results stay in otherResults.
                if (result.ObjectResults.Count == 1)
                {
                    var compareResult = result.ObjectResults[0].ObjectResult.CompareResult;
                    Element targetOwner = compareResult.Target?.Owner?.Element;
                    Element sourceOwner = compareResult.Source?.Owner?.Element;

                    // The target owner is checked first, so a group whose target lies in an
                    // unplaced container goes to the first list whatever its source is.
                    if (targetOwner is DiagramUnplacedItems || targetOwner is FrontPanelUnplacedItems)
                    {
                        unplacedItemsResults.Add(result);
                    }
                    else if (compareResult.Target == null
                                    && (sourceOwner is DiagramUnplacedItems || sourceOwner is FrontPanelUnplacedItems))
                    {
                        addedUnplacedItemsResults.Add(result);
                    }
                    else
                    {
                        otherResults.Add(result);
                    }
                }
                else
                {
                    otherResults.Add(result);
                }
            }
            
            // editControl is null when the last active editor is not a CompareDocumentEditControl;
            // the helpers then find no palette items and both lists keep their order.
            CompareDocumentEditControl editControl = vicDocument.LastActiveEditor as CompareDocumentEditControl;
            // false reads the target editor and target wrappers; true reads the source editor and
            // source wrappers.
            IList<OneSideGroupViewModel> sortedUnplacedItemsResult = SortUnplacedItemsResults(unplacedItemsResults, editControl, false, rootComponent);
            IList<OneSideGroupViewModel> sortedAddedUnplacedItemsResult = SortUnplacedItemsResults(addedUnplacedItemsResults, editControl, true, rootComponent);

            // Appending after the other results puts all unplaced-item groups last, with
            // target-side groups before the groups that have no target.
            otherResults.AddRange(sortedUnplacedItemsResult);
            otherResults.AddRange(sortedAddedUnplacedItemsResult);

            return otherResults;
        }

        public double Weight
        {
            get { return 2d; }
        }

        private IList<OneSideGroupViewModel> SortUnplacedItemsResults(List<OneSideGroupViewModel> unsortedUnplacedItemsResults, CompareDocumentEditControl editControl, bool isSource, Element rootElement)
        {
            // retVal is the same list object as the input, so the moves below reorder the caller's
            // list in place.
            var retVal = unsortedUnplacedItemsResults;

            // there is no root element to sort by
            if (rootElement == null)
            {
                return retVal;
            }

            var viewModels = GetUnplacedItemViewModels(editControl, isSource, rootElement);

            foreach (var unplacedItem in viewModels)
            {

                // Find returns the first group whose element matches this palette item, or null
                // when none does.
                var matchedResult = unsortedUnplacedItemsResults.Find(
                                    delegate(OneSideGroupViewModel result)
                                    {
                                        // Every group in these lists has a non-null wrapper on the
                                        // chosen side, because it was placed there by that side's
                                        // owner.
                                        var wrapper = isSource ? result.ObjectResults[0].ObjectResult.CompareResult.Source : result.ObjectResults[0].ObjectResult.CompareResult.Target;
                                        // With the new palette, groups match by the palette item
                                        // id computed from the element. Otherwise the element is
                                        // compared with the model of the first ViewModelBase the
                                        // palette item exposes through its query service.
                                        if (PlatformFrameworkFeatureToggles.IsNewPaletteEnabled)
                                        {
                                            string viewModelId = UnplacedItemsPaletteUtilities.GetUnplacedPaletteItemId((Content)wrapper.Element);
                                            return unplacedItem.UniqueId == viewModelId;
                                        }
                                        return ((object)wrapper.Element).Equals(((IQueryService)unplacedItem).QueryService<ViewModelBase>().FirstOrDefault()?.Model);
                                    });

                if (matchedResult != null)
                {
                    // Moving each match to the end in palette order leaves unmatched groups at the
                    // front in their original order, with matched ones behind them. Groups A, B, C
                    // with palette order C, A become B, C, A.
                    retVal.Remove(matchedResult);
                    retVal.Add(matchedResult);
                }
            }

            return retVal;
        }

        private IEnumerable<IPaletteItemViewModel> GetUnplacedItemViewModels(CompareDocumentEditControl editControl, bool isSource, Element rootElement)
        {
            // The new-palette path ignores rootElement and returns the children of the
            // unplaced-items category. The docked path picks front panel or diagram items by the
            // root element's type.
            if (PlatformFrameworkFeatureToggles.IsNewPaletteEnabled)
            {
                var moccurAndDiagramUnplacedItemsPaletteCategory = GetUnplacedItemPaletteViewModel(isSource ? editControl?.SourceEditor : editControl?.TargetEditor);
                if (moccurAndDiagramUnplacedItemsPaletteCategory != null)
                {
                    return moccurAndDiagramUnplacedItemsPaletteCategory.Children;
                }

                return Enumerable.Empty<IPaletteItemViewModel>();
            }

            DockedUnplacedItemsPaletteViewModel unplacedItems = GetDockedUnplacedItemsViewModel(isSource ? editControl?.SourceEditor : editControl?.TargetEditor);
            if (unplacedItems != null)
            {
                if (rootElement is FrontPanel)
                {
                    return unplacedItems.FrontPanelUnplacedItems;
                }
                else if (rootElement is BlockDiagram)
                {
                    return unplacedItems.DiagramUnplacedItems;
                }
            }
            // Other root element types, or a missing docked palette, give no items, so the order
            // stays unchanged.
            return Enumerable.Empty<IPaletteItemViewModel>();
        }

        private DockedUnplacedItemsPaletteViewModel GetDockedUnplacedItemsViewModel(DocumentEditControl editControl)
        {
            // The palette control is found by searching the editor's visual tree.
            var dockedUnplacedItemsPaletteControl = editControl?.FindVisualChild<DockedUnplacedItemsPaletteControl>();

            return dockedUnplacedItemsPaletteControl?.ViewModel;
        }

        private IPaletteItemViewModel GetUnplacedItemPaletteViewModel(DocumentEditControl editControl)
        {
            var paletteControl = editControl?.FindVisualChild<PaletteControl>();
            // Null when the editor has no palette control or the control has no view model.
            return paletteControl?.ViewModel == null ? null : UnplacedItemsPaletteUtilities.GetUnplacedPaletteCategory(paletteControl.ViewModel);
        }
    }
}
