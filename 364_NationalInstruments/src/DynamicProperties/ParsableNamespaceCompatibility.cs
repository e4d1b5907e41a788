namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// The compatibility of persisted content with a namespace.
    /// </summary>
    public enum ParsableNamespaceCompatibility
    {
        /// <summary>
        /// Numeric order is not a ranking: the incompatible values sit at 1 and 5.
        /// </summary>
        Missing = 0,
        IncompatibleWithFutureContent = 1,
        CompatibleWithUnknownContent = 2,
        Identical = 3,
        CompatibleWithForwardMutations = 4,
        IncompatibleWithPastContent = 5,
    }
}
