namespace NationalInstruments.SystemModel
{
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Defines metadata associated with internals.
    /// </summary>
    public sealed class InternalsMetadata
    {
        /// <summary>
        /// Gets the internals kind.
        /// </summary>
        public KindInfo InternalsKind { get; }

        /// <summary>
        /// Searches the specified metadata for <see cref="InternalsMetadata"/> information and, if found, returns it.
        /// </summary>
        /// <param name="metadata">The metadata.</param>
        /// <returns>If found, the <see cref="InternalsMetadata"/> from the specified metadata; otherwise, <see langword="null"/>.</returns>
        public static InternalsMetadata GetFrom(IMetadataDictionary metadata)
        {
            // A null dictionary is treated the same as one without the key, so callers get null
            // instead of an exception.
            if (metadata == null)
            {
                return null;
            }

            // The metadata is only present when the internals kind key resolves to a kind; without
            // it the whole result is null.
            if (!metadata.TryGetKind(InternalsMetadataKeys.InternalsKind, out KindInfo internalsKindInfo))
            {
                return null;
            }

            return new InternalsMetadata(internalsKindInfo);
        }

        /// <summary>
        /// Instances are only built by GetFrom, so InternalsKind is never null on a returned
        /// object.
        /// </summary>
        private InternalsMetadata(KindInfo internalsKind)
        {
            this.InternalsKind = internalsKind;
        }
    }
}
