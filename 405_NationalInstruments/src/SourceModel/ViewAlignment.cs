namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How a view element is aligned at the place its owner gives it (a cluster grows around centered content, a data
    /// accessor is aligned to the side its terminal is on).
    /// </summary>
    public enum ViewAlignment
    {
        /// <summary>The element gives no alignment.</summary>
        Unspecified,

        /// <summary>The element is not aligned.</summary>
        None,

        /// <summary>The element is aligned at its top left corner.</summary>
        TopLeft,

        /// <summary>The element is aligned at its left side.</summary>
        Left,

        /// <summary>The element is centered.</summary>
        Center,

        /// <summary>The element is aligned at its right side.</summary>
        Right
    }
}
