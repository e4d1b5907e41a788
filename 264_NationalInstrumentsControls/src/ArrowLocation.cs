// Written new: declared nowhere in the tree; LineArrowDrawHelper names them (273 and the MEF caches as NationalInstruments.Core.ArrowLocation/ArrowShape).
namespace NationalInstruments.Core
{
    /// <summary>
    /// The ends of a line that carry an arrow head (see <see cref="NationalInstruments.Controls.LineArrowDrawHelper"/>).
    /// </summary>
    public enum ArrowLocation
    {
        /// <summary>No arrow head.</summary>
        None,

        /// <summary>An arrow head at the start.</summary>
        Start,

        /// <summary>An arrow head at the end.</summary>
        End,

        /// <summary>Arrow heads at both ends.</summary>
        Both
    }

    /// <summary>
    /// The shape of a line's arrow head.
    /// </summary>
    public enum ArrowShape
    {
        /// <summary>An open arrow head (two strokes).</summary>
        Open,

        /// <summary>A closed, filled triangle.</summary>
        Closed,

        /// <summary>A diamond.</summary>
        Diamond
    }
}
