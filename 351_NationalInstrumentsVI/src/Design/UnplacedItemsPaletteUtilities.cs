using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Design;
using NationalInstruments.Restricted.VI.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using DragDropEffects = System.Windows.DragDropEffects;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Helpers of the unplaced items palettes (the docked palette and the one on context menus).
    /// </summary>
    public static class UnplacedItemsPaletteUtilities
    {
        /// <summary>
        /// Places all the items of an unplaced items palette on the context menu (the command's parameter is the
        /// palette's category view model): one drag of all its items' elements onto the designer its items place on.
        /// </summary>
        public static readonly ICommandEx OnPlaceAllUnplacedItemsCommand = new ShellRelayCommand(OnPlaceAllUnplacedItems)
        {
            UniqueId = "NI.UnplacedItemsPaletteUtilities:OnPlaceAllUnplacedItemsCommand"
        };

        /// <summary>
        /// Gets the identifier of an unplaced item's palette leaf (its palette element's unique id): the content's own
        /// identifier, so the leaf of an item is found again from the item.
        /// </summary>
        /// <param name="content">The unplaced item.</param>
        /// <returns>The identifier.</returns>
        public static string GetUnplacedPaletteItemId(this Content content)
        {
            return content.Identifier.ToString();
        }

        /// <summary>
        /// Gets the view model of a palette's unplaced items category (the item whose palette element is an
        /// <see cref="UnplacedItemsPaletteCategory"/>), among the item view models the palette has made; null when it holds none.
        /// </summary>
        /// <param name="palette">The palette's view model (the palette control's or the docked palette's).</param>
        /// <returns>The category's view model, or null.</returns>
        public static IPaletteItemViewModel GetUnplacedPaletteCategory(this IDockedPaletteViewModel palette)
        {
            var items = (palette as PaletteControlViewModel)?.AllPaletteItems ?? (palette as DockedPaletteViewModel)?.ModelToViewModelMap.Values;
            return items?.OfType<PaletteItemViewModelBase>().FirstOrDefault(item => item.ElementModel is UnplacedItemsPaletteCategory);
        }

        /// <summary>
        /// Gets the leaf of an unplaced item in the unplaced items category's view model: the child whose id is the item's
        /// <see cref="GetUnplacedPaletteItemId"/>; null when it holds none.
        /// </summary>
        /// <param name="unplacedItemsCategory">The category's view model.</param>
        /// <param name="unplacedItem">The unplaced item.</param>
        /// <returns>The leaf's view model, or null.</returns>
        public static IPaletteItemViewModel GetUnplacedPaletteItem(this IPaletteItemViewModel unplacedItemsCategory, Content unplacedItem)
        {
            var id = unplacedItem.GetUnplacedPaletteItemId();
            return unplacedItemsCategory?.Children.FirstOrDefault(child => child.UniqueId == id);
        }

        private static void OnPlaceAllUnplacedItems(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var items = (parameter?.Parameter as PaletteItemViewModelBase)?.Children.OfType<UnplacedContextPaletteItemViewModel>().ToList();
            if (items == null || items.Count == 0)
            {
                return;
            }
            StartDraggingUnplacedPaletteItemAsync(items[0].ActiveDesignerViewModel, true, items.Select(item => item.Element).ToList(), items[0].ElementId);
        }

        /// <summary>
        /// Starts dragging one unplaced item onto the designer, as an unplaced item of the docked palette does
        /// (UnplacedItemViewModel.StartDraggingAsync's steps): the element goes into a reparenting drag, and the
        /// returned task completes when the drop reports its effects.
        /// </summary>
        public static Task StartDraggingUnplacedPaletteItemAsync(DesignerEditControlViewModel designerViewModel, bool clickPlacement, Element element, string elementId)
        {
            return StartDraggingUnplacedPaletteItemAsync(designerViewModel, clickPlacement, new[] { element }, elementId);
        }

        /// <summary>
        /// Starts dragging several unplaced items at once onto the designer (placing all of a palette's items): one
        /// reparenting drag of all the elements, which the drop places at their offsets from the first as they were laid out.
        /// </summary>
        public static Task StartDraggingUnplacedPaletteItemAsync(DesignerEditControlViewModel designerViewModel, bool clickPlacement, IEnumerable<Element> elements, string elementId)
        {
            var placementViewModel = PlacementViewModel.GetPlacementTool(designerViewModel);
            var view = placementViewModel != null ? placementViewModel.View : designerViewModel.View;
            var dragData = new ReparentingElementDataInfo(elements, designerViewModel.DocumentEditControlViewModel.ClipboardDataFormat);
            var dataObject = new DataObject(PlacementViewModel.ReparentingElementDataFormat, dragData);
            DragDrop.ClickPlacement = clickPlacement;

            var taskCompletionSource = new TaskCompletionSource<object>();
            DragDrop.PlatformDoDragDrop(view, dataObject, DragDropEffects.Scroll | DragDropEffects.Move | DragDropEffects.Copy, (effects) => taskCompletionSource.SetResult(effects));

            DesignerPalette.SetSelectedPaletteElementsSource(PaletteElementSourceInfo.MakePaletteElementSourceInfoForUnplacedItems(elementId));

            return taskCompletionSource.Task;
        }
    }
}
