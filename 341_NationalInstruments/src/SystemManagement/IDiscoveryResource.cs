using System.Collections.Generic;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// A resource a discovery back end found (written new: its implementers, NetworkConfigurationResource and the System
    /// API's resources, give the tags by which the discovery services find it).
    /// </summary>
    public interface IDiscoveryResource
    {
        /// <summary>Gets the tags that tell which discovery services handle this resource.</summary>
        IEnumerable<string> Tags { get; }
    }
}
