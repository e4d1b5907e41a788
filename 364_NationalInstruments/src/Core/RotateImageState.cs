namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents the states an SVG image can experience.
    /// </summary>
    public enum RotateImageState
    {
        /// <summary>
        /// None 
        /// </summary>
        None,
        /// <summary>
        /// Start to spin the image.
        /// </summary>
        Start,
        /// <summary>
        /// Pause the animation of the image.
        /// </summary>
        Pause,
        /// <summary>
        /// Resume the pause spinning animation of the image.
        /// </summary>
        Resume,
        /// <summary>
        /// Stop the image from spinning.
        /// </summary>
        Stop
    }
}
