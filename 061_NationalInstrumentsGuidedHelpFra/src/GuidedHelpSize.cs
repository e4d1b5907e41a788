namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// The sizes of guided help and its slide.
    /// </summary>
    public enum GuidedHelpSize
    {
        /// <summary>
        /// Large / full size.
        /// </summary>
        Large,

        /// <summary>
        /// Small horizontal.
        /// </summary>
        SmallHorizontal,

        /// <summary>
        /// Small vertical.
        /// </summary>
        SmallVertical,

        /// <summary>
        /// Full size.
        /// </summary>
        Full
    }
}
