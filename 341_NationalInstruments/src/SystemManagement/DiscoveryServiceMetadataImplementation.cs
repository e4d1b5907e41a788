/*
 * Presents a dictionary of metadata values as an IDiscoveryServiceMetadata view, built on
 * MetadataViewBase.
 */
using System.Collections.Generic;

using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    internal sealed class DiscoveryServiceMetadataImplementation : MetadataViewBase, IDiscoveryServiceMetadata
    {
        /// <summary>
        /// The constructor hands the dictionary directly to the base class and does nothing else.
        /// </summary>
        public DiscoveryServiceMetadataImplementation(IDictionary<string, object> metadataValues) : base(metadataValues)
        {
        }

        public IEnumerable<string> SupportedTags { get; private set; }
    }
}
