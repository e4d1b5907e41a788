#region Using directives
using NationalInstruments.Comparison.View;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using System.Windows.Controls.Primitives;
using NationalInstruments.VI;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using System.Windows.Documents;
#endregion

namespace NationalInstruments.Restricted.Comparison.VICompare.UI.View
{
    /// <summary>
    /// This class is used to draw adorners around the unplaced items in the block diagram and the front panel associated with the compare element on the other side.
    /// </summary>
    [Export(typeof(ICompareViewDecorator))]
    public class UnplacedItemDecorator : ICompareViewDecorator
    {
        /// <summary>
        /// Initializes dependencies.
        /// </summary>
        /// <param name="compareDocument">The compare document.</param>
        /// <param name="subEditControl">The subordinate edit control for the corresponding side of the diff.</param>
        /// <param name="side">The side of the diff this is applicable to.</param>
        public void Initialize(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            // The decorator only works with the older docked palette. When the new palette toggle
            // is on, no handler is attached here and Refresh does nothing.
            if (!PlatformFrameworkFeatureToggles.IsNewPaletteEnabled)
            {
                //Do this after the Unplaced items tip visibility is updated.
                DockedUnplacedItemsPaletteControl unplacedItemsControl = GetUnplacedItemPaletteControl(subEditControl);
                if (unplacedItemsControl != null)
                {
                    // This is the only place the tip is switched off for this edit control, and it
                    // happens before the handler below is attached.
                    unplacedItemsControl.ShowUnplacedItemsTip = false;
                    //Some decorators add a click event handler to the subpalette's IsSubPaletteVisible property. So, we need to just add a property changed handler to the palette's viewmodel.
                    var viewModel = unplacedItemsControl.ViewModel;
                    if (viewModel != null)
                    {
                        //Updates this adorner based on the visibility of the subpalette.
                        viewModel.PropertyChanged += (s, a) =>
                        {
                            // Only changes to the sub-palette's visibility trigger a redraw.
                            // Refresh returns early while the sub-palette is hidden, so opening it
                            // is what builds the adorners.
                            if (a.PropertyName.Equals(nameof(DockedUnplacedItemsPaletteViewModel.IsSubPaletteVisible)))
                            {
                                // The handler captures the arguments given to Initialize, so every
                                // later refresh uses this document, edit control and side.
                                Refresh(compareDocument, subEditControl, side);
                            }
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes any visuals. 
        /// </summary>
        /// <param name="compareDocument">The compare document.</param>
        /// <param name="subEditControl">The subordinate edit control for the corresponding side of the diff.</param>
        /// <param name="side">The side of the diff this is applicable to.</param>
        public void Refresh(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            if (!PlatformFrameworkFeatureToggles.IsNewPaletteEnabled)
            {
                //Add the adorners per the comparison result.
                var compareResult = compareDocument.CompareResultViewModelSet;
                if (compareResult is null)
                {
                    return;
                }
                // Only attribute-based decoration leaves every item fully opaque and skips
                // outlines. Any other option fades unchanged items.
                var isHighlightingDocumentElement = compareDocument.DecorationOptionsViewModel.DecorationOption != DecorationOption.AttributeBased;
                // The cast throws if the last active editor is not a CompareDocumentEditControl.
                var compareControl = (CompareDocumentEditControl)compareDocument.LastActiveEditor;
                // The current base side reads the source groups and the source adorner cache. The
                // other side reads the target ones.
                var generateAdornerForUnplacedItems = side.Equals(CompareSide.Source);
                var groups = compareResult.TryGetViewModels<OneSideGroupViewModel>(generateAdornerForUnplacedItems);
                if (groups is null || subEditControl is null)
                {
                    return;
                }

                var unplacedItemsControl = VisualTreeWalker.FindVisualChild<DockedUnplacedItemsPaletteControl>(subEditControl);
                // A hidden sub-palette has nothing to decorate. The handler from Initialize calls
                // Refresh again once it becomes visible.
                if (unplacedItemsControl is null || unplacedItemsControl.ViewModel is null || !unplacedItemsControl.ViewModel.IsSubPaletteVisible)
                {
                    return;
                }

                // The buttons are materialized once because the list is searched again for every
                // changed element below.
                List<PaletteItemButton> paletteItems = VisualTreeWalker.FindVisualChildren<PaletteItemButton>(unplacedItemsControl.UnplacedItemsPalette).ToList();
                if (!paletteItems.Any())
                {
                    return;
                }

                //Show all items as faded out by default. Items with changes are shown fully opaque later.
                Dictionary<object, WeakReference<Adorner>> palteItemAdornerCache = generateAdornerForUnplacedItems ? compareControl.SourceAdornersCache : compareControl.TargetAdornersCache;
                foreach (PaletteItemButton item in paletteItems)
                {
                    // 0.5 marks an item as unchanged. Changed items are raised back to 1.0 in the
                    // pass below.
                    item.Opacity = isHighlightingDocumentElement ? 0.5 : 1.0;
                    //We want the tooltips to display if the user hovers over the element, but not to act like a button.
                    item.IsHitTestVisible = true;
                    item.IsEnabled = false;
                    System.Windows.Controls.ToolTipService.SetShowOnDisabled(item, true);
                }

                // In attribute-based mode the items have been reset to full opacity and made
                // non-interactive, and no outlines are drawn.
                if (!isHighlightingDocumentElement)
                {
                    return;
                }

                // Only groups whose owner is linked to this edit control's root element are used,
                // so changes under other roots do not mark items here.
                foreach (OneSideGroupViewModel group in groups.Where(x => DifferenceViewModelUtilities.IsGroupRootElementLinkedWithRootElementOfEditInfo(x.GroupOwner, subEditControl.EditorInfo.RootElement)))
                {
                    // Only objects owned by diagram or front-panel unplaced-items containers
                    // qualify. Their wrapped element is what the palette shows.
                    foreach (OneSideObjectViewModel element in group.ObjectResults.Where(x => x.ContentWrapper != null
                        && x.ContentWrapper.Owner != null
                        && (x.ContentWrapper.Owner.Element is NationalInstruments.MocCommon.SourceModel.DiagramUnplacedItems
                        || x.ContentWrapper.Owner.Element is FrontPanelUnplacedItems)))
                    {
                        Element parentOfUnplacedItems = element.ContentWrapper.Element;
                        var paletteItemViewModel = unplacedItemsControl.ViewModel.FindViewModelForModelElement(parentOfUnplacedItems, new FindViewModelOptions(false, false, false), null);
                        // A changed element with no palette view model has no button to mark.
                        if (paletteItemViewModel is null)
                        {
                            continue;
                        }
                        // Buttons are matched to the view model by DataContext reference equality.
                        var paletteItem = paletteItems.FirstOrDefault(x => x.DataContext == paletteItemViewModel);
                        //Update the opacity of items which are changed.
                        if (paletteItem != null)
                        {
                            paletteItem.Opacity = 1.0;

                            AdornerLayer adornerLayer;
                            Adorner outlineAdorner;
                            // If the cache already yields an adorner for this button, no second
                            // outline is stacked on repeated refreshes.
                            if (!palteItemAdornerCache.TryGetAdorner(paletteItem, out outlineAdorner))
                            {
                                // With no adorner layer, nothing is drawn or cached, so the next
                                // refresh tries again.
                                adornerLayer = AdornerLayer.GetAdornerLayer(paletteItem);
                                if (adornerLayer != null)
                                {
                                    // Any adorners already on this button are removed first, so
                                    // the new outline is the only one.
                                    adornerLayer.Clear(paletteItem);
                                    //If there is no outline adorner, create it.
                                    UnplacedItemOutlineControl outlineControl = new UnplacedItemOutlineControl(element);
                                    outlineAdorner = new GenericAdorner(paletteItem, outlineControl,
                                        true, adornerLayer)
                                    {
                                        AdornerPlacement = AdornerPlacementType.Filled,
                                        SizeToAdornedElement = true,
                                    };
                                    adornerLayer.Add(outlineAdorner, CompareViewAdornerLayers.ObjectBorderLayer);
                                    // The cache holds only a weak reference, so this entry alone
                                    // does not keep the adorner alive.
                                    palteItemAdornerCache[paletteItem] = new WeakReference<Adorner>(outlineAdorner);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// UpdateBounds does nothing in the case of this class.
        /// </summary>
        public void UpdateBounds(IViewModel elementViewModel, OneSideObjectViewModel oneSideObjectViewModel, DocumentEditControl editControl, Dictionary<Element, IViewModel> modelToViewModelMapping, SMPoint rootElementOffset)
        {
        }

        /// <summary>
        /// This returns True if the element needs dotted adorners. Which type of unplaced item needs dotted adorners is decided here.
        /// </summary>
        /// <param name="element">Source model element.</param>
        /// <returns>True if the element needs dotted adorners.</returns>
        public bool HasDottedBorder(Element element)
        {
            // Only UIModel elements get a dotted border. Every other element returns false.
            return element is UIModel;
        }
        /// <summary>
        /// The OnNavigation method hides the unplaced items subpalette in the compare control
        /// </summary>
        /// <param name="compareEditControl"></param>
        public void OnNavigation(CompareDocumentEditControl compareEditControl)
        {
            // Every docked unplaced-items palette under the compare control is hidden, not just
            // one side's.
            foreach (var unplacedItemsControl in VisualTreeWalker.FindVisualChildren<DockedUnplacedItemsPaletteControl>(compareEditControl))
            {
                unplacedItemsControl.ViewModel.IsSubPaletteVisible = false;
            }
        }

        private DockedUnplacedItemsPaletteControl GetUnplacedItemPaletteControl(DocumentEditControl editControl)
        {
            // A null control returns null, which makes Initialize skip all setup.
            if (editControl is null)
            {
                return null;
            }
            return VisualTreeWalker.FindVisualChild<DockedUnplacedItemsPaletteControl>(editControl);
        }
    }
}
