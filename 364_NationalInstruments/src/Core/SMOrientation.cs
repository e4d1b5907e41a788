namespace NationalInstruments.Core
{
    /// <summary>
    /// Specifies the control orientation used for splitting the view.
    /// </summary>
    public enum SMOrientation
    {
        /// <summary>
        /// Horizontal orientation.
        /// </summary>
        Horizontal,
        /// <summary>
        /// Vertical orientation.
        /// </summary>
        Vertical
    }
}
