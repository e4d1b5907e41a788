using System;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
/// <summary>
/// This enum lets you select view options for object decorations.
/// </summary>
public enum DecorationOption
{
    /// <summary>
    /// Displays group and object information when an object has no added, deleted, or changed information beneath it.
    /// </summary>
    DisplayGroupAndObject,

    /// <summary>
    /// Displays only object information when an object has no added, deleted, or changed information beneath it.
    /// </summary>
    DisplayObject,

    /// <summary>
    /// Displays no decorations for objects with no added, deleted, or changed information under them.
    /// </summary>
    NoDecoration,
}
}
