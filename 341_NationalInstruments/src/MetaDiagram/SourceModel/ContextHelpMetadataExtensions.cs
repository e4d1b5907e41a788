using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram;

namespace NationalInstruments.MetaDiagram.SourceModel
{
    /// <summary>
    /// Metadata extensions for setting context help info.
    /// </summary>
    /// For settings the metadata using export attributes, see <see cref="WithContextHelpMetadataAttribute"/>.
    public static class ContextHelpMetadataExtensions
    {
        /// <summary>
        /// Sets the metadata value for <see cref="ContextHelpMetadataKeys.Id">ContextHelpMetadataKeys.HelpId</see>.
        /// </summary>
        /// <param name="builder"><see cref="MetadataCacheBuilder"/>.</param>
        /// <param name="contextHelpId"><see cref="ContextHelpMetadataKeys.Id">Help ID</see> to set.</param>
        public static void AddContextHelpMetadata(this IMetadataCacheBuilder builder, string contextHelpId)
        {
            // Only the Id is written; GetFrom then returns empty strings for Domain, Moc and
            // Differentiator.
            builder.AddMetadataValue(ContextHelpMetadataKeys.Id, contextHelpId);
        }

        /// <summary>
        /// Sets the metadata value for <see cref="ContextHelpMetadataKeys.Domain"/> and <see cref="ContextHelpMetadataKeys.Id"/>.
        /// </summary>
        /// <param name="builder"><see cref="MetadataCacheBuilder"/>.</param>
        /// <param name="contextHelpDomain"><see cref="ContextHelpMetadataKeys.Domain">Help Domain</see> to set</param>
        /// <param name="contextHelpId"><see cref="ContextHelpMetadataKeys.Id">Help ID</see> to set.</param>
        public static void AddContextHelpMetadata(
            this IMetadataCacheBuilder builder,
            string contextHelpDomain,
            string contextHelpId)
        {
            // Domain is written before Id; both go into the same builder, so the order only
            // matters if the builder treats it differently.
            builder.AddMetadataValue(ContextHelpMetadataKeys.Domain, contextHelpDomain);
            builder.AddMetadataValue(ContextHelpMetadataKeys.Id, contextHelpId);
        }

        /// <summary>
        /// Sets the metadata value for <see cref="ContextHelpMetadataKeys.Domain"/> and
        ///     <see cref="ContextHelpMetadataKeys.Id"/>, <see cref="ContextHelpMetadataKeys.Moc"/>, and
        ///     <see cref="ContextHelpMetadataKeys.Differentiator"/>.
        /// </summary>
        /// <param name="builder"><see cref="MetadataCacheBuilder"/>.</param>
        /// <param name="contextHelpDomain"><see cref="ContextHelpMetadataKeys.Domain">Help Domain</see> to set</param>
        /// <param name="contextHelpId"><see cref="ContextHelpMetadataKeys.Id">Help ID</see> to set.</param>
        /// <param name="contextHelpMoc"><see cref="ContextHelpMetadataKeys.Moc">Help Moc</see> to set.</param>
        /// <param name="contextHelpDifferentiator"><see cref="ContextHelpMetadataKeys.Differentiator">Help Differentiator</see> to set.</param>
        public static void AddContextHelpMetadata(
            this IMetadataCacheBuilder builder,
            string contextHelpDomain,
            string contextHelpId,
            string contextHelpMoc,
            string contextHelpDifferentiator)
        {
            // All four keys are written, including null or empty arguments, which GetFrom passes
            // through unchanged for the optional ones.
            builder.AddMetadataValue(ContextHelpMetadataKeys.Domain, contextHelpDomain);
            // An empty Id here still makes GetFrom fall back to legacy metadata.
            builder.AddMetadataValue(ContextHelpMetadataKeys.Id, contextHelpId);
            builder.AddMetadataValue(ContextHelpMetadataKeys.Moc, contextHelpMoc);
            builder.AddMetadataValue(ContextHelpMetadataKeys.Differentiator, contextHelpDifferentiator);
        }
    }
}
