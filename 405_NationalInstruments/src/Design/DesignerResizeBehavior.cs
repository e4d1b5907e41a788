using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// How a designer lets an element be resized (a service of <see cref="IDesignerLayoutBehavior"/>).
    /// </summary>
    public interface IDesignerResizeBehavior
    {
        /// <summary>Gets the edges and corners by which the element may be resized.</summary>
        ResizeDirections GetResizeDirections(IViewElementViewModel viewModel);

        /// <summary>Gets whether the element may be resized about its center.</summary>
        bool CanMaintainCenterWhenResizing(IViewElementViewModel viewModel);
    }

    /// <summary>
    /// The designer's resizing: an element resizes by the directions its resizable item (the view model's, else the
    /// model's) allows; one that has none is not resizable.
    /// </summary>
    public class DesignerResizeBehavior : IDesignerResizeBehavior
    {
        /// <inheritdoc />
        public virtual ResizeDirections GetResizeDirections(IViewElementViewModel viewModel)
        {
            return viewModel.QueryService<IResizableItem>().FirstOrDefault()?.ResizeDirections ?? ResizeDirections.None;
        }

        /// <inheritdoc />
        public virtual bool CanMaintainCenterWhenResizing(IViewElementViewModel viewModel) => true;

        /// <summary>
        /// Gets whether the children of a view model show resize adorners: those of a view model do unless it says
        /// otherwise (<see cref="IEnableChildResizeAdorner"/>); an element with no parent view model (the designer's root)
        /// shows none.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        protected bool ShouldEnableChildResizeAdorner(IViewModel parentViewModel)
        {
            return parentViewModel != null && (parentViewModel as IEnableChildResizeAdorner)?.EnableChildResizeAdorner != false;
        }
    }
}
