namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// The level of intent with which a given name will be translated to a qualified name.
    /// </summary>
    public enum NameTranslationIntent
    {
        /// <summary>
        /// Despite having a name, this item can't be resolved to a qualified name.
        /// </summary>
        None = 0,

        /// <summary>
        /// Resolution by name is not possible, because we can't differentiate between multiple mappings.
        /// </summary>
        Ambiguous,

        /// <summary>
        /// This name can be resolved through the qualified name system, but perhaps not to a convertible type.
        /// </summary>
        Convertible,

        /// <summary>
        /// This name can be resolved through the qualified name system to a type with an explicit global mapping defined.
        /// </summary>
        MappedGlobally,

        /// <summary>
        /// This name can be resolved through the qualified name system to a type with an explicit add-on mapping defined.
        /// </summary>
        MappedInAddon
    }

    /// <summary>
    /// Whether a name can or can't be successfully resolved to a qualified name.
    /// </summary>
    public enum QualifiedNameResolutionResult
    {
        /// <summary>
        /// Name could not be resolved to a qualified name.
        /// </summary>
        Unresolved = 0,

        /// <summary>
        /// Name could be resolved to more than one qualified name, and there is no good way to differentiate.
        /// </summary>
        Ambiguous,

        /// <summary>
        /// Name could be successfully resolved with unambiguous results.
        /// </summary>
        Resolved
    }
}
