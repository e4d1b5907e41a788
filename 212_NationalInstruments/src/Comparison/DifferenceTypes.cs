using System;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// The kinds of change a difference description stands for. A description may carry several
    /// (the wrappers combine them, e.g. VisualChanged | SizeChanged); the filters test each flag.
    /// </summary>
    [Flags]
    public enum DifferenceTypes
    {
        /// <summary>No kind given.</summary>
        Unspecified = 0,

        /// <summary>A change of what the code does.</summary>
        FunctionalChanged = 1,

        /// <summary>A change of how an element looks.</summary>
        VisualChanged = 2,

        /// <summary>A change of a comment.</summary>
        CommentChanged = 4,

        /// <summary>An element moved.</summary>
        PositionChanged = 8,

        /// <summary>An element was resized.</summary>
        SizeChanged = 16,

        /// <summary>A change with no effect on the code or its look.</summary>
        Cosmetic = 32,

        /// <summary>An element that stands on both sides was modified.</summary>
        ModificationOfExistingElement = 64
    }
}
