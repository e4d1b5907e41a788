namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Available pause button states.
    /// </summary>
    public enum PauseImageState
    {
        /// <summary>
        /// Pause button is in a ready to pause state.
        /// </summary>
        Pause,
        /// <summary>
        /// Pause button is in a ready to resume state.
        /// </summary>
        Resume,
    }
}
