namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// How unique the name of a new envoy must be.
    /// </summary>
    public enum NameUniqueness
    {
        /// <summary>The name need not be unique.</summary>
        None,

        /// <summary>The name must be unique among the envoys of its scope.</summary>
        LocalToScope,

        /// <summary>The name must be unique in the whole project.</summary>
        GloballyUnique,
        /// <summary>The name the type definition helpers use for <see cref="LocalToScope"/>: unique in the new envoy's
        /// context.</summary>
        RequireContextUnique = LocalToScope
    }
}
