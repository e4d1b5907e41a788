namespace NationalInstruments.Design
{
    /// <summary>
    /// Defines the scrolling speed of the design ruler.
    /// </summary>
    public enum RulerScrollingSpeed
    {
        /// <summary>
        /// Indicates no indicator should be shown.
        /// </summary>
        None,

        /// <summary>
        /// Indicates slow speed.
        /// </summary>
        Slow,

        /// <summary>
        /// Indicated medium speed.
        /// </summary>
        Medium,

        /// <summary>
        /// Indicates fast speed.
        /// </summary>
        Fast
    }
}
