namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies the horizontal orientation of a control.
    /// </summary>
    public enum HorizontalLocation
    {
        /// <summary>
        /// Control is positioned on the left of reference.
        /// </summary>
        Left,

        /// <summary>
        /// Control is positioned on the right of reference.
        /// </summary>
        Right
    }
}
