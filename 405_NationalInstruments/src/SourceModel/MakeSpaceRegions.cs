using System;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the sides of an element a point lies toward (IMakeSpace).

    /// <summary>
    /// The sides of an element, from its midpoint, that a point lies toward.
    /// </summary>
    [Flags]
    public enum MakeSpaceRegions
    {
        /// <summary>None.</summary>
        None = 0,

        /// <summary>Left of the midpoint.</summary>
        Left = 1,

        /// <summary>Right of the midpoint (or on it).</summary>
        Right = 2,

        /// <summary>Above the midpoint.</summary>
        Top = 4,

        /// <summary>Below the midpoint (or on it).</summary>
        Bottom = 8,
    }
}
