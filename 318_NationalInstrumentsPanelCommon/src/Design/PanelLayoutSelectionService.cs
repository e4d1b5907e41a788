using System;
using System.Linq;
using System.Windows;
using System.Windows.Shapes;
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
	/// <summary>
	/// Service for selecting controls along a <see cref="LayoutInsertionEdge"/> during
	/// a drag-drop operation and for selecting controls along a split when the split is hovered.
	/// </summary>
	public abstract class PanelLayoutSelectionService : IPanelLayoutSelectionService, IQueryService
    {
        /// <summary>
        /// The list of currently highlighted controls
        /// </summary>
        private List<PanelLayoutSelectionInfo> _selectedItems = new List<PanelLayoutSelectionInfo>();

        /// <inheritdoc/>
        public void SelectControlsAlongInsertionEdge(PanelLayoutToolViewModel panelLayoutTool, LayoutInsertionEdge insertionEdge)
        {
            // Only soft-selected (hover) entries are dropped here; hard selection from a selection
            // change stays in the list and is passed to the finder as the current selection.
            ClearHoverSelectedVisuals(panelLayoutTool);
            //Note: we do not check if the _selectedItems count > 0 because we could have a vertical set of items and could
            //then select all of them on left or right insertion edge then have a horizontal set of items.
            //In general if we check for count > 0 we end up being too aggressive in clearing, but if we don't check
            //we end up finding the controls to clear twice for left or right on vertical layout and DragDropManippulations' 
            //Dragster doesn't call this method on "gutters" being entered or exited.
            IEnumerable<PanelLayoutSelectionInfo> itemsToSelect = FindItemsToSelectAlongInsertionEdge(panelLayoutTool.Designer, insertionEdge, _selectedItems);
            // The list is replaced rather than appended, so whatever the finder returns, including
            // any merged current items, becomes the whole tracked selection.
            _selectedItems = itemsToSelect.ToList();
            // Items the finder returns that were already tracked are added to the adorner again
            // here.
            panelLayoutTool.AddElementsToSelection(_selectedItems);
        }

        /// <inheritdoc/>
        public void OnPreviewMouseMove(PanelLayoutToolViewModel panelLayoutTool, DesignerHitTest hitTest)
        {
            // Hover highlights from the previous move are removed first so that each move shows
            // only the items under the current hit test.
            ClearHoverSelectedVisuals(panelLayoutTool);

            IEnumerable<PanelLayoutSelectionInfo> itemsToSelect = FindItemsForMouseMoveEvent(hitTest);
            PanelLayoutControlViewModel adjacentControlToSelect;

            // The service queries itself, so a resize thumb manager exists only when a derived
            // class also implements IResizeThumbManager or overrides QueryService.
            IResizeThumbManager resizeThumbManager = QueryService<IResizeThumbManager>().FirstOrDefault();
            if (resizeThumbManager != null && resizeThumbManager.TryDrawResizeThumb(hitTest, panelLayoutTool.PanelLayoutAdorner.ResizeThumb, out adjacentControlToSelect))
            {
                // When a resize thumb is drawn, the adjacent control's selection infos replace the
                // hover items found from the hit test.
                itemsToSelect = GetAdjacentSelectionInfos(adjacentControlToSelect, itemsToSelect);
            }
            panelLayoutTool.AddElementsToSelection(itemsToSelect);
            // Appended, not replaced, so hard selections kept by ClearHoverSelectedVisuals remain
            // tracked alongside the new hover items.
            _selectedItems.AddRange(itemsToSelect);
        }

        /// <inheritdoc/>
        public void OnSelectionChanged(PanelLayoutToolViewModel panelLayoutTool, SelectionGroupChangedEventArgs selectionArgs)
        {
            // Every tracked item, hard or soft, is cleared before rebuilding, so a selection
            // change never leaves stale highlights.
            ClearAllSelectedVisuals(panelLayoutTool);
            // A null or empty selection leaves nothing tracked and nothing drawn.
            if (selectionArgs.SelectedItems != null && selectionArgs.SelectedItems.Any())
            {
                IEnumerable<PanelLayoutSelectionInfo> itemsToSelect = FindItemsForSelectionChangedEvent(selectionArgs.SelectedItems);
                panelLayoutTool.AddElementsToSelection(itemsToSelect);
                _selectedItems.AddRange(itemsToSelect);
            }
        }

        /// <inheritdoc/>
        public void ClearHoverSelectedVisuals(PanelLayoutToolViewModel panelLayoutTool)
        {
            // The filter is copied into a new list first because entries are removed from
            // _selectedItems inside the loop, and enumerating it lazily while removing would
            // throw.
            foreach (var selectedItem in new List<PanelLayoutSelectionInfo>(_selectedItems.Where(x => x.IsSoftSelected)))
            {
                panelLayoutTool.ClearSelectedVisual(selectedItem);
                _selectedItems.Remove(selectedItem);
            }
        }

        /// <summary>
        /// When overriden by derived classes, finds the items for a given selection operation because of an insertion edge event.
        /// </summary>
        /// <param name="designer">The designer to use to gather view models</param>
        /// <param name="insertionEdge">The edge containing insertion information</param>
        /// <param name="currentlySelectedItems">The items currently selected in another service, which may need to be merged with any additional items found because of the insertion edge.</param>
        /// <returns>An IEnumerable of PanelLayoutSelectionInfos including items that must be selected via soft selection</returns>
        protected abstract IEnumerable<PanelLayoutSelectionInfo> FindItemsToSelectAlongInsertionEdge(DesignerEditControlViewModel designer, LayoutInsertionEdge insertionEdge, IEnumerable<PanelLayoutSelectionInfo> currentlySelectedItems);

        /// <summary>
        /// When overriden by derived classes, finds the items for a given selection operation because of mouse hover/move event.
        /// </summary>
        /// <param name="hitTest">The hitTest information from the mouse event.</param>
        /// <returns>An IEnumerable of PanelLayoutSelectionInfos including items that must be selected via soft selection</returns>
        protected abstract IEnumerable<PanelLayoutSelectionInfo> FindItemsForMouseMoveEvent(DesignerHitTest hitTest);

        /// <summary>
        /// When overriden by derived classes, finds the items for selection based on any view model.
        /// This method should examine both hard and soft selection.
        /// </summary>
        /// <param name="currentlySelectedItems">The item or items that are currently selected.</param>
        /// <returns>An IEnumerable of PanelLayoutSelectionInfos for any soft selection item to add to our selection list</returns>
        /// <remarks>
        /// It may only contain items which will be selected in the FindItems method(s).
        /// </remarks>
        protected abstract IEnumerable<PanelLayoutSelectionInfo> FindItemsForSelectionChangedEvent(IEnumerable<IViewModel> currentlySelectedItems);

        /// <summary>
        /// When overriden by derived classes, get the items that are adjacent that are currently selected.
        /// </summary>
        /// <param name="parentViewModel">The parent.</param>
        /// <param name="currentSelectionInfos">The current selection infos.</param>
        /// <returns>IEnumerable of PanelLayoutSelectionInfos for any soft selection item to add to our selection list</returns>
        /// <remarks>
        /// It may only contain items which will be in the selection from the FindItems methods.
        /// </remarks>
        protected abstract IEnumerable<PanelLayoutSelectionInfo> GetAdjacentSelectionInfos(PanelLayoutControlViewModel parentViewModel, IEnumerable<PanelLayoutSelectionInfo> currentSelectionInfos);

        /// <summary>
        /// Clears the visuals of all the items previously selected.
        /// </summary>
        /// <param name="panelLayoutTool">The panel layout tool.</param>
        private void ClearAllSelectedVisuals(PanelLayoutToolViewModel panelLayoutTool)
        {
            // The visuals are cleared before the list is emptied; clearing the list first would
            // leave orphaned rectangles on the adorner.
            foreach (PanelLayoutSelectionInfo selectedItem in _selectedItems)
            {
                panelLayoutTool.ClearSelectedVisual(selectedItem);
            }
            _selectedItems.Clear();
        }

        /// <summary>
        /// Creates a <see cref="PanelLayoutSelectionInfo"/> for the given model
        /// </summary>
        /// <param name="elementViewModel">The model to add selection information for</param>
        /// <param name="softSelected">Whether the selection is soft</param>
        /// <param name="customizeSelectionRect">An optional function to customize the selection rectangle</param>
        /// <returns>The SelectionInfo created.</returns>
        protected PanelLayoutSelectionInfo CreateSelectionInfo(IElementViewModel elementViewModel, bool softSelected, Action<IElementViewModel, Rectangle> customizeSelectionRect)
        {
            // The selection tool supplies the corner radius and both brushes so panel highlights
            // match the standard selection look.
            SelectionToolViewModel selectionTool = SelectionToolViewModel.GetSelectionTool(elementViewModel);
            // Fill is null and hit testing is off, so the highlight shows only a 2-pixel outline
            // and never captures mouse input meant for the control beneath.
            Rectangle selectedRect = new Rectangle
            {
                RadiusX = selectionTool.CornerRadius,
                RadiusY = selectionTool.CornerRadius,
                Fill = null,
                IsHitTestVisible = false,
                StrokeThickness = 2,
                Stroke = softSelected ? selectionTool.SoftSelectionBrush : selectionTool.SelectionBrush
            };
            // The callback runs after the defaults are set, so it can override any of them, such
            // as the stroke or the radius.
            if (customizeSelectionRect != null)
            {
                customizeSelectionRect(elementViewModel, selectedRect);
            }
            return new PanelLayoutSelectionInfo(elementViewModel, selectedRect, softSelected);
        }

        /// <inheritdoc/>
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            // Returns this service when it implements T, otherwise a result wrapping null; callers
            // use FirstOrDefault and check for null.
            return new QueryResult<T>(this as T);
        }
    }
}
