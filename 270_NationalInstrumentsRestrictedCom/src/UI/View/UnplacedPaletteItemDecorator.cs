/*
 * Marks the unplaced-items category of a compare side's docked palette, and the unplaced items
 * inside it, with outline adorners that reflect comparison results; nothing happens unless the
 * new-palette feature toggle is on. Initialize hides the category's tooltip and hooks Refresh to
 * the palette's child-visual creation, so decorations are reapplied whenever palette visuals
 * appear. Refresh gathers the side's group results and keeps the object results owned by diagram
 * or front panel unplaced items under the edit control's root. It then outlines the category, dims
 * the category's children and outlines the differing ones. Adorners are recorded in the last
 * active compare editor's per-side cache, keyed by adorned element, and an element already in that
 * cache is not adorned again.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Restricted.Comparison.VICompare.Design;
using NationalInstruments.Shell;
using NationalInstruments.VI.Design;
using System;
using System.Collections.Generic;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Comparison.View;
using NationalInstruments.SourceModel;
using System.Windows;
using System.Windows.Documents;
using NationalInstruments.Comparison.ViewModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.UI.View
{
    /// <summary>
    /// Provides the capability of adding an overlay graphic like colors or outlines on the
    /// unplaced item category from the VI palette. The category will turn top the first entity in the different unplaced item results then if any have been selected. 
    /// This should not be done if <see cref="PaletteItemButton"/> are not the visualization of the <see cref="IPaletteItemViewModel"/> that you are trying to write your logic for.
    /// </summary>
    [Export(typeof(ICompareViewDecorator))]
    public class UnplacedPaletteItemDecorator : ICompareViewDecorator
    {
        /// <inheritdoc/>
        public void Initialize(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            if (PlatformFrameworkFeatureToggles.IsNewPaletteEnabled)
            {
                // The `as` cast means a category of any other view model type gets neither the
                // tooltip change nor the Refresh subscription.
                var unplacedItemCategoryViewModel = GetUnplacedItemPaletteCategory(subEditControl) as DockedPaletteItemViewModel;

                if (unplacedItemCategoryViewModel != null)
                {
                    //we need to hide the tool tip because we show the difference status 
                    unplacedItemCategoryViewModel.SetShowUnplacedItemsToolTip(false);
                    var paletteViewModel = GetPaletteControl(subEditControl)?.ViewModel as PaletteControlViewModel;
                    if (paletteViewModel != null)
                    {
                        // The lambda captures this call's document, edit control and side, so
                        // every new palette child visual reruns Refresh for exactly this side;
                        // items that only get visuals later, such as sub-palette entries, are
                        // decorated when they appear.
                        paletteViewModel.ChildVisualCreated += (s, a) => Refresh(compareDocument, subEditControl, side);
                    }
                }
            }
        }

        /// <inheritdoc/>
        public void Refresh(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side)
        {
            if (PlatformFrameworkFeatureToggles.IsNewPaletteEnabled)
            {
                // CompareSide.Source selects the source-side view models and caches; any other
                // side uses the target ones.
                var isSource = side.Equals(CompareSide.Source);
                var allGroupResultForSide = compareDocument.CompareResultViewModelSet?.TryGetViewModels<OneSideGroupViewModel>(isSource);
                // A null result set, or a missing palette or category below, ends the refresh with
                // nothing changed.
                if (allGroupResultForSide == null)
                {
                    return;
                }

                var paletteControl = GetPaletteControl(subEditControl);
                if (paletteControl == null)
                {
                    return;
                }

                var unplacedItemCategoryViewModel = GetUnplacedItemPaletteCategory(subEditControl);
                if (unplacedItemCategoryViewModel == null)
                {
                    return;
                }

                // The adorner cache is taken from the last active editor, which is assumed to be a
                // CompareDocumentEditControl; the cast throws otherwise.
                var editControlAdorners = isSource
                    ? ((CompareDocumentEditControl)compareDocument.LastActiveEditor).SourceAdornersCache
                    : ((CompareDocumentEditControl)compareDocument.LastActiveEditor).TargetAdornersCache;

                var unplacedItemDifferences = GetUnplacedItemDifferences(subEditControl, allGroupResultForSide);

                AttachAdornerToUnplacedItemCategory(paletteControl, unplacedItemCategoryViewModel, editControlAdorners, unplacedItemDifferences);

                // Any decoration option other than NoDecoration counts as decorated, which
                // controls the dimming and item outlines below.
                bool hasDecoration = compareDocument.DecorationOptionsViewModel.DecorationOption != DecorationOption.NoDecoration;

                AttachAdornerToUnplacedItem(paletteControl, unplacedItemCategoryViewModel, editControlAdorners, unplacedItemDifferences, hasDecoration);
            }
        }

        /// <summary>
        /// Outlines the category button itself, but only when the category has children and at
        /// least one difference was found, and only if the button has no adorner in the cache yet.
        /// </summary>
        private void AttachAdornerToUnplacedItemCategory(PaletteControl paletteControl, IPaletteItemViewModel unplacedItemCategoryViewModel,
            Dictionary<object, WeakReference<Adorner>> adorners,
            List<OneSideObjectViewModel> unplacedItemDifferences)
        {
            // we just show a category edit outline if there are any differences in the result.
            if (!unplacedItemCategoryViewModel.Children.Any() || unplacedItemDifferences.Any() == false)
            {
                return;
            }

            if (paletteControl.TryGetVisualForViewModel(unplacedItemCategoryViewModel, out FrameworkElement paletteItemControl))
            {
                // paletteButton is null when the visual is not a PaletteItemButton, and is passed
                // on to the outline control as is.
                var paletteButton = paletteItemControl as PaletteItemButton;

                if (!adorners.TryGetAdorner(paletteItemControl, out _))
                {
                    var unplacedItemPaletteCategoryOutlineControl
                        = new UnplacedItemPaletteCategoryOutlineControl((PaletteControlViewModel)paletteControl.ViewModel, paletteButton);
                    AddAdorner(paletteItemControl, unplacedItemPaletteCategoryOutlineControl, adorners);
                }
            }
        }

        /// <summary>
        /// Dims and disables every child visual of the category, then restores and outlines the
        /// ones with differences; this requires the sub-palette to be open, because only then do
        /// the children have visuals.
        /// </summary>
        private void AttachAdornerToUnplacedItem(PaletteControl paletteControl, IPaletteItemViewModel unplacedItemCategoryViewModel, Dictionary<object, WeakReference<Adorner>> adorners,
            List<OneSideObjectViewModel> unplacedItemDifferences, bool hasDecoration)
        {
            if (((IPaletteViewModel)paletteControl.ViewModel).IsSubPaletteVisible == false)
            {
                return;
            }

            var enabledChildrenPalette = unplacedItemCategoryViewModel.Children;
            if (!enabledChildrenPalette.Any())
            {
                return;
            }

            var gridView = paletteControl.SubPalette.PaletteGridViewControl;
            if (gridView == null)
            {
                return;
            }

            // The grid's smash button is hidden whenever the sub-palette is shown during
            // comparison, whether or not decoration is on.
            gridView.ShowSmashButton = false;

            foreach (var childPalette in enabledChildrenPalette)
            {
                if (paletteControl.TryGetVisualForViewModel(childPalette, out FrameworkElement paletteItemControl) == false)
                {
                    // This returns rather than skipping, so the first child without a visual stops
                    // the loop; later children keep their previous opacity and no item outlines
                    // are attached on this pass.
                    return;
                }

                // With decoration on, every child drops to 0.5 and the differing ones are set back
                // to 1 below, so for three children with one difference, two stay at 0.5 and one
                // ends at 1. Turning it off restores 1. Hit testing stays off in both cases, so
                // the items cannot be interacted with.
                paletteItemControl.Opacity = hasDecoration ? 0.5 : 1;
                paletteItemControl.IsHitTestVisible = false;
            }

            // Without decoration the children are left at full opacity and no per-item outline is
            // added.
            if (!hasDecoration)
            {
                return;
            }

            foreach (var unplacedItemResult in unplacedItemDifferences)
            {
                var paletteItemControl = GetUnplacedItemVisual(unplacedItemCategoryViewModel, paletteControl, unplacedItemResult);

                if (paletteItemControl != null)
                {
                    paletteItemControl.Opacity = 1;

                    AttachAdornerToUnplacedItemVisual(paletteItemControl, unplacedItemResult, adorners);
                }
            }
        }

        /// <summary>
        /// Adds an UnplacedItemOutlineControl for this result unless the cache already holds an
        /// adorner for the visual, so repeated refreshes do not stack outlines.
        /// </summary>
        private static void AttachAdornerToUnplacedItemVisual(
            FrameworkElement paletteItemControl, 
            OneSideObjectViewModel unplacedItemResult,
            Dictionary<object, WeakReference<Adorner>> adorners)
        {
            if (adorners.TryGetAdorner(paletteItemControl, out _) == false)
            {
                var paletteOutlineControl = new UnplacedItemOutlineControl(unplacedItemResult);
                AddAdorner(paletteItemControl, paletteOutlineControl, adorners);
            }
        }

        /// <summary>
        /// Wraps adornerControl in a non-hit-testable GenericAdorner that fills the adorned element
        /// and records it in the cache. If the element has no adorner layer yet, nothing is added
        /// or recorded, so a later refresh can try again.
        /// </summary>
        private static void AddAdorner(FrameworkElement adornedElement,
            UIElement adornerControl, 
            Dictionary<object, WeakReference<Adorner>> adorners)
        {
            var adornerLayer = AdornerLayer.GetAdornerLayer(adornedElement);

            if (adornerLayer != null)
            {
                adornerLayer.Clear(adornedElement);

                var genericAdorner = new GenericAdorner(adornedElement, adornerControl, false, adornerLayer, null)
                {
                    AdornerPlacement = AdornerPlacementType.Filled,
                    SizeToAdornedElement = true,
                    IsHitTestVisible = false
                };
                var adorner = genericAdorner;
                // Placed on the compare view's object border layer.
                adornerLayer.Add(adorner, CompareViewAdornerLayers.ObjectBorderLayer);

                // A weak reference keeps the cache from holding the adorner alive, and the indexer
                // replaces any earlier entry for the same element.
                adorners[adornedElement] = new WeakReference<Adorner>(adorner);
            }
        }

        /// <summary>
        /// Maps a result's element, which must be a Content or the cast throws, to its palette item
        /// inside the category and returns that item's visual. It returns null when the palette has
        /// no visual for it, so callers must check.
        /// </summary>
        internal static FrameworkElement GetUnplacedItemVisual(IPaletteItemViewModel unplacedItemCategoryViewModel, PaletteControl paletteControl, OneSideObjectViewModel unplacedItemResult)
        {
            var element = unplacedItemResult.ContentWrapper.Element;
            var unplacedPaletteItem = unplacedItemCategoryViewModel.GetUnplacedPaletteItem((Content)element);

            paletteControl.TryGetVisualForViewModel(unplacedPaletteItem, out FrameworkElement paletteItemControl);
            return paletteItemControl;
        }

        /// <summary>
        /// Keeps groups whose root is linked to this edit control's root element, then flattens
        /// their object results to those owned by DiagramUnplacedItems or FrontPanelUnplacedItems.
        /// For example, one matching group with a wire result and one unplaced-item result yields a
        /// single-entry list.
        /// </summary>
        private static List<OneSideObjectViewModel> GetUnplacedItemDifferences(DocumentEditControl editControl, ICollection<OneSideGroupViewModel> oneSideGroupViewModels)
        {
            // The null-conditional chain drops results that have no content wrapper or owner
            // instead of throwing.
            return oneSideGroupViewModels.Where(x => x.GroupOwner.IsGroupRootElementLinkedWithRootElementOfEditInfo(editControl.EditorInfo.RootElement))
                .SelectMany(x => x.ObjectResults.Where(r => r.ContentWrapper?.Owner?.Element is DiagramUnplacedItems || r.ContentWrapper?.Owner?.Element is FrontPanelUnplacedItems))
                .ToList();
        }

        /// <summary>
        /// Gets the paletteControl associated with the <see cref="DocumentEditControl"/>
        /// </summary>
        /// <param name="editControl">The given DocumentEditControl.</param>
        private PaletteControl GetPaletteControl(DocumentEditControl editControl)
        {
            // The direct cast throws if the docked palette is not a PaletteControl; a null docked
            // palette yields null.
            return (PaletteControl)editControl.Designer.DockedPaletteControl;
        }

        /// <inheritdoc/>
        public void UpdateBounds(IViewModel elementViewModel, OneSideObjectViewModel oneSideObjectViewModel, DocumentEditControl editControl,
            Dictionary<Element, IViewModel> modelToViewModelMapping, SMPoint rootElementOffset)
        {
        }

        /// <inheritdoc/>
        public bool HasDottedBorder(Element element)
        {
            var uiModel = element as UIModel;
            // True for any UIModel element; every other element gets no dotted border.
            return uiModel != null;
        }

        /// <inheritdoc/>
        public void OnNavigation(CompareDocumentEditControl compareEditControl)
        {
        }

        /// <summary>
        /// Looks up the category once per edit control and serves later calls from the weak table.
        /// A null lookup result is cached too, so it is not retried for that edit control.
        /// </summary>
        private IPaletteItemViewModel GetUnplacedItemPaletteCategory(DocumentEditControl editControl)
        {
            if (editControl.Designer?.DockedPaletteControl == null)
            {
                return null;
            }

            IPaletteItemViewModel unplacedItemsCategory;
            if (_unplacedItemsCategoryDictionary.TryGetValue(editControl, out unplacedItemsCategory))
            {
                return unplacedItemsCategory;
            }

            unplacedItemsCategory = editControl.Designer.DockedPaletteControl.ViewModel.GetUnplacedPaletteCategory();
            _unplacedItemsCategoryDictionary.Add(editControl, unplacedItemsCategory);
            return unplacedItemsCategory;
        }

        //Cache to save the special unplaced item category since we look for it a lot in Diff, but it changes only on new/open of VI.
        //weak table is used to allow the editControl to be GC-ed if needed.
        private ConditionalWeakTable<DocumentEditControl, IPaletteItemViewModel> _unplacedItemsCategoryDictionary = new ConditionalWeakTable<DocumentEditControl, IPaletteItemViewModel>();
    }
}
