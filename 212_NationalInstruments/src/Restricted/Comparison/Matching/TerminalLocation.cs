using System;

namespace NationalInstruments.Restricted.Comparison.Matching
{
/// <summary>
/// Records where a terminal is located on the edge of a VI in the screen
/// </summary>
public enum TerminalLocation
{
    /// <summary>
    /// Located on the left edge of a VI
    /// </summary>
    Left,

    /// <summary>
    /// Located on the right edge of a VI
    /// </summary>
    Right,

    /// <summary>
    /// Located on the top edge of a VI
    /// </summary>
    Top,

    /// <summary>
    /// Located on the bottom edge of a VI
    /// </summary>
    Bottom,

    /// <summary>
    /// Not on any edge of a VI
    /// </summary>
    NotOnBoundary,
}
}
