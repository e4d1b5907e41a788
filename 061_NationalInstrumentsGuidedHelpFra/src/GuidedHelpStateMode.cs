namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Mode that the guided help is in.
    /// </summary>
    public enum GuidedHelpStateMode
    {
        /// <summary>
        /// None.
        /// </summary>
        None,

        /// <summary>
        /// Edit mode.
        /// </summary>
        SlideEditMode,

        /// <summary>
        /// View mode.
        /// </summary>
        SlideViewMode
    }
}
