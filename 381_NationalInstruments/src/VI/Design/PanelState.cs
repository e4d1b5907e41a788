namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Defines the states a panel can be in.
    /// </summary>
    public enum PanelState
    {
        /// <summary>
        /// The panel has not been initialized yet.
        /// </summary>
        Uninitialized,

        /// <summary>
        /// The panel is being designed.
        /// </summary>
        Design,

        /// <summary>
        /// The panel is read only.
        /// </summary>
        ReadOnly,

        /// <summary>
        /// The panel is running.
        /// </summary>
        Run
    }
}
