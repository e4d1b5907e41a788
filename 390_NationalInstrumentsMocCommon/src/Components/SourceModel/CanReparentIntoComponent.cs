namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Describes whether an envoy can be moved into a component.
    /// </summary>
    public enum CanReparentIntoComponent
    {
        /// <summary>
        /// The envoy can be moved.
        /// </summary>
        Yes = 0,

        /// <summary>
        /// The envoy is unsaved.
        /// </summary>
        EnvoyIsUnsaved = 1,

        /// <summary>
        /// The envoy is running.
        /// </summary>
        EnvoyIsRunning = 2,

        /// <summary>
        /// The envoy is locked.
        /// </summary>
        EnvoyIsLocked = 3,

        /// <summary>
        /// The envoy cannot be moved.
        /// </summary>
        No = 4
    }
}
