using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>The directions of functional node's arrow.</summary>
    public enum ArrowDirection
    {
        /// <summary>The arrow points to the left.</summary>
        Left,

        /// <summary>The arrow points to the right.</summary>
        Right
    }
}
