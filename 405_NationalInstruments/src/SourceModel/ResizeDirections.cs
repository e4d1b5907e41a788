using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The edges and corners by which an element of a view may be resized.
    /// </summary>
    [Flags]
    public enum ResizeDirections
    {
        /// <summary>Not resizable.</summary>
        None = 0,

        /// <summary>By its left edge.</summary>
        Left = 1,

        /// <summary>By its top edge.</summary>
        Top = 2,

        /// <summary>By its right edge.</summary>
        Right = 4,

        /// <summary>By its bottom edge.</summary>
        Bottom = 8,

        /// <summary>By its top left corner.</summary>
        TopLeft = Top | Left,

        /// <summary>By its top right corner.</summary>
        TopRight = Top | Right,

        /// <summary>By its bottom left corner.</summary>
        BottomLeft = Bottom | Left,

        /// <summary>By its bottom right corner.</summary>
        BottomRight = Bottom | Right,

        /// <summary>By its left and right edges.</summary>
        Horizontal = Left | Right,

        /// <summary>By its top and bottom edges.</summary>
        Vertical = Top | Bottom,

        /// <summary>By every edge and corner.</summary>
        All = Horizontal | Vertical,

        /// <summary>By every edge and corner.</summary>
        Any = All,

        /// <summary>By its top edge (as a compass point).</summary>
        North = Top,

        /// <summary>By its bottom edge (as a compass point).</summary>
        South = Bottom,

        /// <summary>By its right edge (as a compass point).</summary>
        East = Right,

        /// <summary>By its left edge (as a compass point).</summary>
        West = Left,

        /// <summary>By its top left corner (as a compass point).</summary>
        NorthWest = TopLeft,

        /// <summary>By its top right corner (as a compass point).</summary>
        NorthEast = TopRight,

        /// <summary>By its bottom left corner (as a compass point).</summary>
        SouthWest = BottomLeft,

        /// <summary>By its bottom right corner (as a compass point).</summary>
        SouthEast = BottomRight,

        /// <summary>Named by 219's slider and radio button group (an in-process value).</summary>
        Default = 1 << 4,

        /// <summary>Named by 219's drop-down and list box selectors (an in-process value).</summary>
        Custom = 1 << 5,
    }
}
