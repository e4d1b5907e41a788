namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Actions that can be invoked by Javascript in navigate guided help events.
    /// </summary>
    public enum NavigateGuidedHelpActions
    {
        /// <summary>
        /// Nothing.
        /// </summary>
        Nothing,

        /// <summary>
        /// Go to the previous slide.
        /// </summary>
        GoToPreviousSlide,

        /// <summary>
        /// Go to the next slide.
        /// </summary>
        GoToNextSlide,

        /// <summary>
        /// Navigate to a specific slide.
        /// </summary>
        GoToNamedSlide,
    }
}
