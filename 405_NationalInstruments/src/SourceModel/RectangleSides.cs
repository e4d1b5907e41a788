using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Sides of a rectangle (the sides a guide lets a border node dock on).
    /// Written new: declared in no part of this generation; the names 351's structures use.
    /// </summary>
    [Flags]
    public enum RectangleSides
    {
        /// <summary>No side.</summary>
        None = 0,

        /// <summary>The left side.</summary>
        Left = 1,

        /// <summary>The top side.</summary>
        Top = 2,

        /// <summary>The right side.</summary>
        Right = 4,

        /// <summary>The bottom side.</summary>
        Bottom = 8,

        /// <summary>All four sides.</summary>
        All = Left | Top | Right | Bottom,
    }
}
