using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Handles resize behavior for selections within a ControlPanelModel designer.
    /// </summary>
    public class PanelDesignerResizeBehavior : DesignerResizeBehavior
    {
        /// <summary>
        /// Returns the resize directions for a viewmodel.
        /// </summary>
        /// <param name="viewModel">IViewModel.</param>
        /// <returns>ResizeDirections</returns>
        public override ResizeDirections GetResizeDirections(IViewElementViewModel viewModel)
        {
            // If the parent of the ViewModel is a viewer model which doesn't support resizing children, disable
            // resize operations.
            if (!ShouldEnableChildResizeAdorner(viewModel.ParentViewModel))
            {
                // Zero means no resize directions, so no resize adorner is shown.
                return 0;
            }

            var resizeBehavior = GetModelResizeBehavior(viewModel);
            if (resizeBehavior == null)
            {
                // Falls back to the base directions when the layout has no resize behavior.
                return base.GetResizeDirections(viewModel);
            }

            // First throws if the view model has no resizable item while a resize behavior exists.
            var resizableItem = viewModel.QueryService<IResizableItem>().First();
            return resizeBehavior.GetResizeDirections(resizableItem);
        }

        /// <inheritdoc />
        public override bool CanMaintainCenterWhenResizing(IViewElementViewModel viewModel)
        {
            var resizeBehavior = GetModelResizeBehavior(viewModel);
            // Uses the layout rule when there is one, else the base class answer.
            return resizeBehavior?.CanMaintainCenterWhenResizing(viewModel.ViewElement) ?? base.CanMaintainCenterWhenResizing(viewModel);
        }

        private IResizeBehavior GetModelResizeBehavior(IViewElementViewModel viewModel)
        {
            return viewModel.ViewElement.LogicalModel.GetLayoutBehavior().QueryService<IResizeBehavior>().FirstOrDefault();
        }
    }
}
