namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Why the envoys linked to an envoy changed.
    /// </summary>
    public enum LinkedEnvoysChangedReason
    {
        /// <summary>A linked envoy was added.</summary>
        EnvoyAdded,

        /// <summary>A linked envoy was removed.</summary>
        EnvoyRemoved,

        /// <summary>Several linked envoys were added.</summary>
        EnvoysAdded,

        /// <summary>The name or storage path of the linked envoys changed.</summary>
        NameOrPathChanged,

        /// <summary>The linked envoys were loaded.</summary>
        Load,

        /// <summary>A linked envoy was resolved.</summary>
        Resolved,

        /// <summary>The link identifiers changed.</summary>
        AfterLinkIdChanges,

        /// <summary>The linked envoys finished loading.</summary>
        AfterLoadLinkedEnvoys
    }
}
