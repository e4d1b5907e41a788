namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The axis along which a docked border node slides on its structure's border.
    /// Written new: declared in no part of this generation (the older generation's 094 holds the same enum); the VI
    /// model's structure rules (351) move border nodes along it.
    /// </summary>
    public enum BorderNodeDockingAxis
    {
        /// <summary>Not docked on a side.</summary>
        None,

        /// <summary>Slides along a horizontal side (docked on the top or the bottom).</summary>
        Horizontal,

        /// <summary>Slides along a vertical side (docked on the left or the right).</summary>
        Vertical,

        /// <summary>Same as <see cref="None"/> (the older generation's name).</summary>
        Unknown = None,
    }
}
