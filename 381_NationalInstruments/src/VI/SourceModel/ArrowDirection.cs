using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Specifies an arrow direction.
    /// </summary>
    public enum ArrowDirection
    {
        /// <summary>
        /// Arrow points left.
        /// </summary>
        Left,

        /// <summary>
        /// Arrow points right.
        /// </summary>
        Right
    }
}
