/*
 * Gives a typed view of the export metadata for distribution output type content providers. The
 * interface's three string entries use the same names as the three properties that
 * ExportDistributionOutputTypeContentProviderAttribute records, and the sealed class implements
 * the interface over a metadata dictionary.
 */
using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>Metadata interface.</summary>
    internal interface IDistributionOutputTypeContentProviderInfo
    {
        /// <summary>Identifier of a pluin architecture.</summary>
        string DistributionOutputTypeIdentifier { get; }

        /// <summary>Identifier of a associated build job.</summary>
        string BuildQueueJobIdentifier { get; }

        /// <summary>Display name for the associated build job.</summary>
        string BuildQueueJobDisplayName { get; }
    }

    internal sealed class DistributionOutputTypeContentProviderInfo : MetadataViewBase, IDistributionOutputTypeContentProviderInfo
    {
        public DistributionOutputTypeContentProviderInfo(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        { }

        /// <summary>
        /// Nothing in this class assigns these properties, and their setters are private, so any
        /// filling-in is left to MetadataViewBase working from metadataValues.
        /// </summary>
        public string DistributionOutputTypeIdentifier { get; private set; }

        public string BuildQueueJobIdentifier { get; private set; }

        public string BuildQueueJobDisplayName { get; private set; }
    }
}
