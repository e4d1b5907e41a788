using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Dfir;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;
using DragDropEffects = System.Windows.DragDropEffects;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Base for a class to represent an unplaced item on the cutomize control design view.
    /// </summary>
    public abstract class UnplacedItemViewModel : PaletteItemViewModelBase
    {
        private readonly IViewElement _viewElement;

        /// <summary>
        /// Gets the palette view model.
        /// </summary>
        private DockedUnplacedItemsPaletteViewModel PaletteViewModel { get; set; }

        /// <summary>
        /// Gets the edit control view model.
        /// </summary>
        private DesignerEditControlViewModel ActiveDesignerViewModel
        {
            get { return this.PaletteViewModel.EditControlViewModel.Designer; }
        }

        internal IViewElement Element
        {
            get
            {
                return this._viewElement;
            }
        }

        /// <summary>
        /// Finds the corresponding view model for the underlying view element.
        /// </summary>
        /// <returns>The view model that matches the underlying view element.</returns>
        private ViewElementViewModel GetViewModelForViewElement()
        {
            if (this._viewElement is Element element)
            {
                // Only model elements can get a view model; the designer may be absent, and then
                // no view model and so no custom image are produced.
                return ActiveDesignerViewModel?.FindOrCreateViewModelForModel(null, element) as ViewElementViewModel;
            }

            return null;
        }

        internal abstract DataItem DataItem { get; }

        /// <summary>
        /// Lets the palette refresh the displayed name when the underlying binding or documentation
        /// name changes.
        /// </summary>
        internal void UpdateName()
        {
            NotifyPropertyChanged(nameof(Name));
        }

        /// <summary>
        /// Constructor for <see cref="UnplacedItemViewModel"/>.
        /// </summary>
        /// <param name="paletteViewModel"> The palette view model.</param>
        /// <param name="viewElement">View element in the block diagram to place on the unplaced component palette.</param>
        protected UnplacedItemViewModel(DockedUnplacedItemsPaletteViewModel paletteViewModel, IViewElement viewElement)
        {
            this.PaletteViewModel = paletteViewModel;
            this._viewElement = viewElement;
            this.Model = viewElement;
        }

        /// <inheritdoc />
        public override bool HandleDragging => true;

        /// <inheritdoc />
        public override ImageSource Image
        {
            get
            {
                var viewElementViewModel = this.GetViewModelForViewElement();
                if (viewElementViewModel is not null)
                {
                    // The item's icon is rendered at 40 by 40 for the palette; without a view
                    // model the base palette image is shown.
                    return RenderData.NineGridToImage(viewElementViewModel.IconData, new SMSize(40, 40));
                }

                return base.Image;
            }
        }

        /// <inheritdoc />
        public override Task StartDraggingAsync(bool clickPlacement, UIPosition position)
        {
            // When a placement tool is active the drag starts from its view, otherwise from the
            // designer's own view.
            var placementViewModel = PlacementViewModel.GetPlacementTool(this.ActiveDesignerViewModel);
            var view = placementViewModel != null ? placementViewModel.View : this.ActiveDesignerViewModel.View;
            var dragData = new ReparentingElementDataInfo(this.Element as Element, this.ActiveDesignerViewModel.DocumentEditControlViewModel.ClipboardDataFormat);
            var dataObject = new DataObject(PlacementViewModel.ReparentingElementDataFormat, dragData);
            DragDrop.ClickPlacement = clickPlacement;

            // The returned task completes only when the drop callback reports the final drag
            // effects, so callers awaiting it wait for the whole drag operation.
            var taskCompletionSource = new TaskCompletionSource<object>();
            DragDrop.PlatformDoDragDrop(view, dataObject, DragDropEffects.Scroll | DragDropEffects.Move | DragDropEffects.Copy, (effects) => taskCompletionSource.SetResult(effects));

            // Marks the unplaced items palette as the source of the current selection, keyed by
            // this item's element id.
            DesignerPalette.SetSelectedPaletteElementsSource(PaletteElementSourceInfo.MakePaletteElementSourceInfoForUnplacedItems(this.ElementId));

            return taskCompletionSource.Task;
        }
    }
}
