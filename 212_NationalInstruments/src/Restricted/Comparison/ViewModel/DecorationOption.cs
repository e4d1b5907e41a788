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

    /// <summary>
    /// Displays the final version only: no differences are marked (the stacked structures' case selectors show no change status).
    /// </summary>
    FinalView,

    /// <summary>
    /// Decorates objects by their attributes (the unplaced items' palette marks each changed item).
    /// </summary>
    AttributeBased,
}
}
