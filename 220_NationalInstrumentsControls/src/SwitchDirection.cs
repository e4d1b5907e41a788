namespace NationalInstruments.Controls
{
    /// <summary>
    /// Determines the orientation of switch
    /// </summary>
    public enum SwitchDirection
    {
        /// <summary>
        /// Slider switch is vertical
        /// </summary>
        Vertical,

        /// <summary>
        /// Slider switch is horizontal
        /// </summary>
        Horizontal
    }
}
