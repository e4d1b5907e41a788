using System.Windows;

using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Implements the IAsyncTransactionCreator and adds
    /// functionality related to resizing things.
    /// </summary>
    public interface IResizeAdornerHelper : IAsyncTransactionCreator
    {
        /// <summary>
        /// Provides a hook to let the sizing controller know that the resize operation
        /// has been started.  It also provides it with the location of the mouse when 
        /// the drag operation was initiated.
        /// </summary>
        /// <param name="direction">The direction in which the current resize is moving.</param>
        /// <param name="currentPosition">The relative position of the mouse.</param>
        void StartDrag(ResizeDirection direction, Point currentPosition);

        /// <summary>
        /// Called everytime the user has moved the mouse while trying to resize the model element.
        /// Implementers of this interface will want to play with the element's size here.
        /// </summary>
        /// <param name="mousePosition">The position of the mouse relative to the model element adorner.</param>
        /// <param name="direction">The direction in which this delta is moving.</param>
        /// <param name="currentPosition">The position of the mouse relative to the model element.</param>
        /// <param name="minWidth">The minimum width this element can currently have.</param>
        /// <param name="minHeight">The minimum height this element can have.</param>
        void DoDragDelta(Point mousePosition, ResizeDirection direction, Point currentPosition, double minWidth, double minHeight);
    }
}
