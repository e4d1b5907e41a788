using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A point in the coordinates of a view element (its own space, whose origin is its top left corner): where a drop,
    /// an insertion or a make-space starts.
    /// </summary>
    public struct ModelPosition
    {
        /// <summary>
        /// Creates the position.
        /// </summary>
        /// <param name="viewElement">The view element whose coordinates the point is in (null: the root's).</param>
        /// <param name="position">The point.</param>
        public ModelPosition(IViewElement viewElement, SMPoint position)
        {
            ViewElement = viewElement;
            Position = position;
        }

        /// <summary>Gets the view element whose coordinates the point is in.</summary>
        public IViewElement ViewElement { get; }

        /// <summary>Gets the point.</summary>
        public SMPoint Position { get; }

        /// <summary>Gets the point (the name the designer's callers read it by).</summary>
        public SMPoint Point => Position;

        /// <summary>Gets the point in the coordinates of another view element (null: the root's).</summary>
        public SMPoint GetPosition(IViewElement viewElement)
        {
            var rect = ViewElement.TransformRect(new SMRect(Position.X, Position.Y, 0, 0), viewElement);
            return new SMPoint(rect.X, rect.Y);
        }
    }
}
