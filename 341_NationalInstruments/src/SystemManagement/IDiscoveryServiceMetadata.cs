using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The metadata of an exported discovery service: the resource tags it handles (written new:
    /// DiscoveryServiceMetadataImplementation implements it).
    /// </summary>
    [MetadataViewImplementation(typeof(DiscoveryServiceMetadataImplementation))]
    public interface IDiscoveryServiceMetadata
    {
        IEnumerable<string> SupportedTags { get; }
    }
}
