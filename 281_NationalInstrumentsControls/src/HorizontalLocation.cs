namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies the horizontal location of a component.
    /// </summary>
    public enum HorizontalLocation
    {
        /// <summary>
        /// The left side.
        /// </summary>
        Left,
        
        /// <summary>
        /// The right side.
        /// </summary>
        Right
    }
}
