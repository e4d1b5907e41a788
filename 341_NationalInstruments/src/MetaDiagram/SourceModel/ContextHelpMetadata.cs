using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using PADPaletteDisplayInfoMetadataKeys = NationalInstruments.SystemDiagram.SourceModel.PaletteDisplayInfoMetadataKeys;

namespace NationalInstruments.MetaDiagram.SourceModel
{
    /// <summary>
    /// Provides access to strongly typed context help metadata
    /// </summary>
    [StableApi]
    public sealed class ContextHelpMetadata
    {
        private ContextHelpMetadata(string contextHelpId)
        {
            Id = contextHelpId;
        }

        /// <summary>
        /// Gets the strongly typed context help metadata from a metadata dictionary
        /// </summary>
        /// <param name="metadata">The metadata dictionary to query.</param>
        /// <returns>The <see cref="ContextHelpMetadata"/> instance or null</returns>
        public static ContextHelpMetadata GetFrom(IMetadataDictionary metadata)
        {
            // A null dictionary yields null rather than throwing, so callers can pass metadata
            // straight from an export that may have none.
            if (metadata == null)
            {
                return null;
            }

            string contextHelpId;
            // A missing or empty Id sends the lookup to the legacy display info, which is the only
            // source of help values when the new keys are absent.
            if (!TryGetRequiredContextHelpValuesFromMetadata(metadata, out contextHelpId))
            {
                // Try to look up values from legacy metadata.
                return GetLegacyContextHelpInfoOrDefault(metadata);
            }

            ContextHelpMetadata contextHelpMetadata = new ContextHelpMetadata(contextHelpId);
            // Optional values are read only once a usable Id exists; each missing one becomes an
            // empty string here, not null.
            InitializeOptionalValues(metadata, contextHelpMetadata);

            return contextHelpMetadata;
        }

        private static ContextHelpMetadata GetLegacyContextHelpInfoOrDefault(IMetadataDictionary metadata)
        {
            // Create a Context Help Info 1.0 if legacy display info metadata is available.
            object legacyDisplayInfo;
            // Without legacy display info either, there is no help information and the result is
            // null.
            if (!metadata.TryGetValue(PADPaletteDisplayInfoMetadataKeys.LegacyItemKey, out legacyDisplayInfo))
            {
                return null;
            }
            
            // A legacy value of any other type is treated the same as a missing one.
            var displayInfo = legacyDisplayInfo as ICatalogItemDisplayInfo;
            return displayInfo == null
                ? null
#pragma warning disable 0612 // Calling obsolete but supported stuff.
                : new ContextHelpMetadata(displayInfo.ContextHelpId)
                {
                    Differentiator = displayInfo.ContextHelpDifferentiator,
                    Domain = displayInfo.ContextHelpDomain,
                    Moc = displayInfo.ContextHelpMoc
                };
#pragma warning restore 0612
        }
        
        private static bool TryGetRequiredContextHelpValuesFromMetadata(IMetadataDictionary metadata, out string contextHelpId)
        {
            // The out value is cleared first so a failed lookup never leaves a stale Id for the
            // caller.
            contextHelpId = null;
            Boolean successfullyRetrievedMetadata = true;
            if (!metadata.TryGetValue(ContextHelpMetadataKeys.Id, out contextHelpId))
            {
                successfullyRetrievedMetadata = false;
                contextHelpId = null;
            }

            // An Id stored as an empty string counts as absent, so GetFrom falls back to legacy
            // metadata.
            return successfullyRetrievedMetadata && !String.IsNullOrEmpty(contextHelpId);
        }

        private static void InitializeOptionalValues(IMetadataDictionary metadata, ContextHelpMetadata contextHelpMetadata)
        {
            string metadataValue;
            // Each optional key is read on its own, so any subset may be present.
            contextHelpMetadata.Domain = metadata.TryGetValue(ContextHelpMetadataKeys.Domain, out metadataValue) ? metadataValue : String.Empty;
            contextHelpMetadata.Moc = metadata.TryGetValue(ContextHelpMetadataKeys.Moc, out metadataValue) ? metadataValue : String.Empty;
            contextHelpMetadata.Differentiator = metadata.TryGetValue(ContextHelpMetadataKeys.Differentiator, out metadataValue) ? metadataValue : String.Empty;
        }

        /// <summary>
        /// Gets the context help Differentiator value from metadata, as set with <see cref="WithContextHelpMetadataAttribute"/>
        /// </summary>
        /// <value>
        /// The Context Help Differentiator, or null if not set or if helpId is not set.
        /// </value>
        public String Differentiator { get; private set; }

        /// <summary>
        /// Gets the context help domain from metadata, as set with <see cref="WithContextHelpMetadataAttribute"/>.
        /// </summary>
        /// <value>
        /// The Context Help Domain, or null if not set or if helpId is not set.
        /// </value>
        public String Domain { get; private set; }

        /// <summary>
        /// Gets the unique help identifier from metadata, as set with <see cref="WithContextHelpMetadataAttribute"/>.
        /// </summary>
        /// <value>
        /// The Context Help Id, or null if not set.
        /// </value>
        public String Id { get; }

        /// <summary>
        /// Gets the Context Help Moc category from metadata, as set with <see cref="WithContextHelpMetadataAttribute"/>.
        /// </summary>
        /// <value>
        /// The Context Help Moc, or null if not set or if helpId is not set.
        /// </value>
        public String Moc { get; private set; }
    }
}
