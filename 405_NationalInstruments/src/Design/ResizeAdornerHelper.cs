using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (094's AdornerHelpers hold an older one): the helper a resize adorner resizes its element through, in
    // one transaction a drag; 341's hardware and 362's meters override ConvertBounds to keep parts of the bounds.

    /// <summary>
    /// Resizes the element of a view model as a resize adorner's thumb is dragged: the bounds at the start of the drag,
    /// moved by the drag at the dragged edges, kept at the element's minimum size, in one transaction.
    /// </summary>
    public class ResizeAdornerHelper
    {
        private IActiveTransaction _transaction;
        private SMRect _startBounds;

        /// <summary>Initializes a new instance of the <see cref="ResizeAdornerHelper"/> class.</summary>
        /// <param name="editControl">The designer.</param>
        /// <param name="viewModel">The view model whose element is resized.</param>
        public ResizeAdornerHelper(DesignerEditControlViewModel editControl, IViewElementViewModel viewModel)
        {
            EditControl = editControl;
            ViewModel = viewModel;
        }

        /// <summary>Gets the designer.</summary>
        public DesignerEditControlViewModel EditControl { get; }

        /// <summary>Gets the view model whose element is resized.</summary>
        public IViewElementViewModel ViewModel { get; }

        /// <summary>Gets whether a resize is under way.</summary>
        public bool IsResizing => _transaction != null;

        /// <summary>Gets the element's current bounds.</summary>
        /// <returns>The bounds (empty without an element).</returns>
        public virtual SMRect GetCurrentRect()
        {
            return ViewModel?.ViewElement?.Bounds ?? default(SMRect);
        }

        /// <summary>Gives the bounds the element takes for the bounds a drag asks for: the asked bounds by default.</summary>
        /// <param name="rect">The bounds the drag asks for.</param>
        /// <param name="direction">The edges dragged.</param>
        /// <returns>The bounds to take.</returns>
        public virtual SMRect ConvertBounds(SMRect rect, ResizeDirections direction)
        {
            return rect;
        }

        /// <summary>Gives the drag the resize takes for the drag of the given edges: the drag itself by default (362's
        /// pointers keep it along their scale).</summary>
        /// <param name="offset">The drag from the start of the resize.</param>
        /// <param name="directions">The edges dragged.</param>
        /// <returns>The drag to take.</returns>
        protected virtual SMPoint CoerceOffset(SMPoint offset, ResizeDirections directions)
        {
            return offset;
        }

        /// <summary>Starts a resize: a transaction is opened and the element's bounds noted.</summary>
        public virtual void BeginResize()
        {
            _startBounds = GetCurrentRect();
            _transaction = ViewModel?.ViewElement is Element element && element.TransactionManager != null
                ? element.TransactionManager.BeginTransaction("Resize", TransactionPurpose.User)
                : null;
        }

        /// <summary>Resizes the element by a drag of the given edges from the start of the resize.</summary>
        /// <param name="direction">The edges dragged.</param>
        /// <param name="deltaX">The horizontal drag.</param>
        /// <param name="deltaY">The vertical drag.</param>
        public virtual void Resize(ResizeDirections direction, float deltaX, float deltaY)
        {
            var viewElement = ViewModel?.ViewElement;
            if (viewElement == null)
            {
                return;
            }
            var offset = CoerceOffset(new SMPoint(deltaX, deltaY), direction);
            deltaX = offset.X;
            deltaY = offset.Y;
            float left = _startBounds.Left, top = _startBounds.Top, right = _startBounds.Right, bottom = _startBounds.Bottom;
            var minimum = ViewModel.MinimumSize;
            float minimumWidth = minimum.IsEmpty ? 1 : System.Math.Max(1, minimum.Width);
            float minimumHeight = minimum.IsEmpty ? 1 : System.Math.Max(1, minimum.Height);
            if ((direction & ResizeDirections.Left) != 0)
            {
                left = System.Math.Min(left + deltaX, right - minimumWidth);
            }
            if ((direction & ResizeDirections.Right) != 0)
            {
                right = System.Math.Max(right + deltaX, left + minimumWidth);
            }
            if ((direction & ResizeDirections.Top) != 0)
            {
                top = System.Math.Min(top + deltaY, bottom - minimumHeight);
            }
            if ((direction & ResizeDirections.Bottom) != 0)
            {
                bottom = System.Math.Max(bottom + deltaY, top + minimumHeight);
            }
            SetNewRect(ConvertBounds(new SMRect(left, top, right - left, bottom - top), direction));
        }

        /// <summary>Gives the element the bounds a drag resized it to (381's multi-frame helper moves the frame's diagram instead).</summary>
        /// <param name="newRect">The new bounds.</param>
        public virtual void SetNewRect(SMRect newRect)
        {
            ViewModel.ViewElement.Bounds = newRect;
        }

        /// <summary>Ends a resize: its transaction is committed, or cancelled when the drag was.</summary>
        /// <param name="canceled">Whether the drag was cancelled.</param>
        public virtual void EndResize(bool canceled)
        {
            var transaction = _transaction;
            _transaction = null;
            if (transaction == null)
            {
                return;
            }
            if (canceled)
            {
                transaction.Cancel();
            }
            else
            {
                transaction.Commit();
            }
        }
    }
}
