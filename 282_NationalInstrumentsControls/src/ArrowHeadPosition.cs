// Written new: declared nowhere in the tree; the point annotation uses both members.

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies where an annotation's arrow ends.
    /// </summary>
    public enum ArrowHeadPosition
    {
        ShapeCenter,
        RectangleEdge
    }
}
