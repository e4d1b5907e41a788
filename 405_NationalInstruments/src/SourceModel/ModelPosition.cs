using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A point in the coordinates of a model element (where a drop or an insertion starts in a panel, say).
    /// </summary>
    public struct ModelPosition
    {
        /// <summary>
        /// Creates the position.
        /// </summary>
        /// <param name="element">The element whose coordinates the point is in.</param>
        /// <param name="position">The point.</param>
        public ModelPosition(Element element, SMPoint position)
        {
            Element = element;
            Position = position;
        }

        /// <summary>Gets the element whose coordinates the point is in.</summary>
        public Element Element { get; }

        /// <summary>Gets the point.</summary>
        public SMPoint Position { get; }
    }
}
