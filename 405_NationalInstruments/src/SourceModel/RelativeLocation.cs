using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Sides of an element, combined as flags: where <see cref="DiagramHelpers.FindOpenSpace"/> looks for room and
    /// where <see cref="DiagramHelpers.WireBetweenAndAlign"/> places an element. Written new: declared in no part of
    /// this generation (094 holds the older generation's copy, in its Layout namespace).
    /// </summary>
    [Flags]
    public enum RelativeLocation
    {
        /// <summary>No side.</summary>
        None = 0,
        /// <summary>To the left.</summary>
        Left = 1,
        /// <summary>To the right.</summary>
        Right = 2,
        /// <summary>Above.</summary>
        Above = 4,
        /// <summary>Below.</summary>
        Below = 8,
        /// <summary>Centred: the node's middle level with the other terminal, on the side the data flows to (381's
        /// float-to-fixed converter places a coercion node so; a plain value).</summary>
        Middle = 16,
        /// <summary>The name 309's data accessors use for <see cref="Left"/>.</summary>
        LeftOf = Left,
        /// <summary>The name 309's data accessors use for <see cref="Right"/>.</summary>
        RightOf = Right
    }
}
