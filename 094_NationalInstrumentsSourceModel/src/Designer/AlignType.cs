using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Edges to which elements can be aligned.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "TODO")]
    [Flags]
    public enum AlignType
    {
        /// <summary>
        /// No alignment.
        /// </summary>
        None = 0,

        /// <summary>
        /// Align to the top edge.
        /// </summary>
        Top = 1,

        /// <summary>
        /// Align to the bottom edge.
        /// </summary>
        Bottom = 2,

        /// <summary>
        /// Align to the left edge.
        /// </summary>
        Left = 4,

        /// <summary>
        /// Align to the right edge.
        /// </summary>
        Right = 8,
    }
}
