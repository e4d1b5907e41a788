using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The ways a designer lets its selection be moved (a service of <see cref="IDesignerLayoutBehavior"/>).
    /// </summary>
    public interface IDesignerMovementBehavior
    {
        /// <summary>Gets whether the arrow keys move the selection.</summary>
        bool IsKeyboardMovementSupported(IEnumerable<IViewModel> selection);

        /// <summary>Gets whether moving the selection may push other elements aside.</summary>
        bool IsMakeSpaceSupported(IEnumerable<IViewModel> selection);

        /// <summary>Gets whether guide lines show while the selection moves.</summary>
        bool AreGuideLinesSupported(IEnumerable<IViewModel> selection);

        /// <summary>Gets whether a movement handle shows beside the selection (for touch, where a press scrolls).</summary>
        bool IsMoveHandleSupported(IEnumerable<IViewModel> selection);
    }

    /// <summary>
    /// The designer's movement: a selection with a moveable element moves by the keys, makes space and shows guide
    /// lines; no movement handle shows (none of this assembly's designers has one).
    /// </summary>
    public class DesignerMovementBehavior : IDesignerMovementBehavior
    {
        /// <inheritdoc />
        public virtual bool IsKeyboardMovementSupported(IEnumerable<IViewModel> selection) => GetMoveableViewElements(selection).Any();

        /// <inheritdoc />
        public virtual bool IsMakeSpaceSupported(IEnumerable<IViewModel> selection) => GetMoveableViewElements(selection).Any();

        /// <inheritdoc />
        public virtual bool AreGuideLinesSupported(IEnumerable<IViewModel> selection) => GetMoveableViewElements(selection).Any();

        /// <inheritdoc />
        public virtual bool IsMoveHandleSupported(IEnumerable<IViewModel> selection) => false;

        /// <summary>Gets the view elements of the selection's moveable view models.</summary>
        protected IEnumerable<IViewElement> GetMoveableViewElements(IEnumerable<IViewModel> selection)
        {
            return selection.OfType<IViewElementViewModel>().Where(viewModel => viewModel.Moveable && viewModel.ViewElement != null)
                .Select(viewModel => viewModel.ViewElement);
        }
    }
}
