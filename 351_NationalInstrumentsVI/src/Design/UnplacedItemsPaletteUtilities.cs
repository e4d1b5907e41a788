using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Design;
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
