using System;

namespace NationalInstruments.Restricted.Comparison.Shell
{
/// <summary>
/// This enum contains the predefined types of location for adorners
/// </summary>
public enum AdornerPlacementType
{
    /// <summary>
    /// Specifies that the placement of an object adorners is to the lower left corner.
    /// </summary>
    BottomLeft,
    /// <summary>
    /// Specifies that the placement of an object adorners is to the lower right corner.
    /// </summary>
    BottomRight,
    /// <summary>
    /// Specifies that the placement of an object adorners is to the upper left corner.
    /// </summary>
    UpperLeft,
    /// <summary>
    /// Specifies that the placement of an object adorners is to the upper right corner.
    /// </summary>
    UpperRight,
    /// <summary>
    /// Specifies that the placement of an object adorners is to the custom position.
    /// </summary>
    Custom,
    /// <summary>
    /// Specifies that the placement of an object adorners is at the mouse cursor (a popup opened where the user clicked).
    /// </summary>
    MouseCursor,
    /// <summary>
    /// Specifies that the placement of an object adorners is outside the lower left corner, touching it.
    /// </summary>
    TouchingOutsideEdgeBottomLeft,
    /// <summary>
    /// Specifies that the placement of an object adorners is at its offset from the adorned element's upper left corner, moving with the element.
    /// </summary>
    DynamicLink,
    /// <summary>
    /// Specifies that the object adorners fills the adorned element from its upper left corner.
    /// </summary>
    Filled
}
}
