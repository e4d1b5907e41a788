namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Whether an envoy can be moved into a component.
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
        EnvoyIsUnsaved = 1
    }
}
