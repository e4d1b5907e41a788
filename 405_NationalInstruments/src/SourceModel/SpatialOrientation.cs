namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The direction in which a wire segment runs.
    /// </summary>
    public enum SpatialOrientation
    {
        /// <summary>Its two ends are one point.</summary>
        None,

        /// <summary>Its ends share a Y coordinate.</summary>
        Horizontal,

        /// <summary>Its ends share an X coordinate.</summary>
        Vertical,

        /// <summary>Neither.</summary>
        Diagonal
    }
}
