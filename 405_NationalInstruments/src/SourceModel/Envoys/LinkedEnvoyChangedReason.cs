namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The reason for a changed notification, used when the changed event is raised.
    /// </summary>
    public enum LinkedEnvoyChangedReason
    {
        /// <summary>
        /// The envoy was added to the linked envoy.
        /// </summary>
        EnvoyAdded,

        /// <summary>
        /// The envoy was removed from the linked envoy.
        /// </summary>
        EnvoyRemoved,

        /// <summary>
        /// The envoy's name was changed.
        /// </summary>
        NameOrPathChanged,
    }
}
