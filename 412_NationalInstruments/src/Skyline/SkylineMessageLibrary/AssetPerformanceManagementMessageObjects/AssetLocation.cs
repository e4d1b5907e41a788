using System;
using Newtonsoft.Json;

#pragma warning disable 618
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    /// <summary>
    /// Object representing an asset's physical location
    /// </summary>
    public class AssetLocation
    {
        /// <summary>
        /// Constructor required for Newtonsoft.
        /// </summary>
        [JsonConstructor]
        public AssetLocation()
        {
        }

        /// <summary>
        /// Id of the AMI server hosting the asset
        /// </summary>
        [JsonProperty("minionId")]
        public string MinionId { get; set; }

        /// <summary>
        /// The location of the asset. Root level assets will have this property set to empty string.
        /// </summary>
        [JsonProperty("parent")]
        public string Parent { get; set; }

        /// <summary>
        /// The resource URI used by the minion for this asset. Modular assets will have the same URI as their parent chassis
        /// </summary>
        [JsonProperty("resourceUri")]
        public string ResourceUri { get; set; }

        /// <summary>
        /// The asset's slot number. Optional.
        /// </summary>
        [JsonProperty("slotNumber")]
        public int? SlotNumber { get; set; }

        /// <summary>
        /// The system to which the asset belongs
        /// </summary>
        [JsonProperty("systemName")]
        public string SystemName { get; set; }

        /// <summary>
        /// Object representing the state of an asset
        /// </summary>
        [JsonProperty("state")]
        public AssetState State { get; set; }
    }
}
#pragma warning restore 618
