namespace NationalInstruments.Design
{
    // Written new (no part declares it): the part metadata keys the exported view-model providers carry.

    /// <summary>
    /// Keys of MEF part metadata.
    /// </summary>
    public static class PartMetadataConstants
    {
        /// <summary>
        /// A part with this metadata lives in the composition set's root container (011's CompositionSet).
        /// </summary>
        public const string RootContainer = "RootContainer";
    }
}
