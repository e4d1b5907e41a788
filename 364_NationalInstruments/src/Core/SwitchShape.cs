namespace NationalInstruments.Core
{
    /// <summary>
    /// Allows you to define the look of the boolean switch
    /// </summary>
    public enum SwitchShape
    {
        /// <summary>
        /// The boolean switch is shaped as a slider
        /// </summary>
        Slider,
        /// <summary>
        /// The boolean switch is shaped as a round button
        /// </summary>
        Round,
        /// <summary>
        /// The boolean switch is shaped as a power plug
        /// </summary>
        Power
    }
}
