using System;
using Newtonsoft.Json;

#pragma warning disable 618
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    /// <summary>
    /// Object representing the state of an asset in AssetPerformanceManagement.
    /// </summary>
    public class AssetState
    {
        /// <summary>
        /// Constructor required for Newtonsoft.
        /// </summary>
        [JsonConstructor]
        public AssetState()
        {
        }

        /// <summary>
        /// The asset's system connection status.
        /// </summary>
        [JsonProperty("systemConnection")]
        public SystemConnectionState? SystemConnection { get; set; }

        /// <summary>
        /// The asset's presence status.
        /// </summary>
        [JsonProperty("assetPresence")]
        public AssetPresenceStatus? AssetPresence { get; set; }
    }
}
#pragma warning restore 618
