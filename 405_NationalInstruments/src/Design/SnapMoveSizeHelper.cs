using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation; 094 holds the older one): the offsets a movement keeps
    // between the pointer and each moved element, which MovementHelper moves the elements by. 309's array constant
    // takes them again after it changed the moved elements (BeginSnapMoveElements), 351's VI reference reads them.

    /// <summary>The offset of each moved element's top left corner from the pointer, taken when a movement begins.</summary>
    public class SnapMoveSizeHelper
    {
        /// <summary>Gets the offset of each moved element's view model: the pointer's position less the element's top
        /// left corner, both in the root's coordinates.</summary>
        public IDictionary<IViewElementViewModel, SMPoint> StartOffset { get; } = new Dictionary<IViewElementViewModel, SMPoint>();

        /// <summary>Takes the offsets of elements from a pointer position (the moved elements' offsets are taken anew).</summary>
        /// <param name="position">The pointer's position.</param>
        /// <param name="viewModels">The view models of the moved elements.</param>
        public void BeginSnapMoveElements(UIPosition position, IEnumerable<IViewElementViewModel> viewModels)
        {
            foreach (var viewModel in viewModels)
            {
                var designer = (viewModel as ElementViewModel)?.EditControl;
                if (designer != null)
                {
                    BeginSnapMoveElements(position.GetPosition(designer.EditPanel), new[] { viewModel });
                }
            }
        }

        /// <summary>Takes the offsets of elements from a point of the designer's surface (the root's coordinates).</summary>
        /// <param name="pointer">The pointer's position.</param>
        /// <param name="viewModels">The view models of the moved elements.</param>
        internal void BeginSnapMoveElements(SMPoint pointer, IEnumerable<IViewElementViewModel> viewModels)
        {
            foreach (var viewModel in viewModels)
            {
                var viewElement = viewModel.ViewElement;
                if (viewElement == null)
                {
                    continue;
                }
                var rootBounds = viewElement.GetParent().TransformRect(viewElement.Bounds, null);
                StartOffset[viewModel] = new SMPoint(pointer.X - rootBounds.X, pointer.Y - rootBounds.Y);
            }
        }
    }
}
