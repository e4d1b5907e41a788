/*
 * Holds the query parameters of an asset utilization history request as a plain class whose
 * properties are each bound to a camelCase JSON name by their JsonProperty attribute.
 */
using System.ComponentModel.Composition;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    /// <summary>
    /// Take and OrderByDescending are value types, so a JSON body that leaves them out deserializes
    /// to 0 and false, while the four string properties stay null when absent.
    /// </summary>
    public class AssetPerformanceManagementQueryAssetUtilizationHistoryRequestBody
    {
        /// <summary>
        /// <inheritdoc cref="UtilizationFilter" />
        /// </summary>
        [JsonProperty("utilizationFilter")]
        public string UtilizationFilter { get; set; }

        /// <summary>
        /// <inheritdoc cref="AssetFilter" />
        /// </summary>
        [JsonProperty("assetFilter")]
        public string AssetFilter { get; set; }

        /// <summary>
        /// <inheritdoc cref="ContinuationToken" />
        /// </summary>
        [JsonProperty("continuationToken")]
        public string ContinuationToken { get; set; }

        /// <summary>
        /// <inheritdoc cref="Take" />
        /// </summary>
        [JsonProperty("take")]
        public int Take { get; set; }

        /// <summary>
        /// <inheritdoc cref="OrderBy" />
        /// </summary>
        [JsonProperty("orderBy")]
        public string OrderBy { get; set; }

        /// <summary>
        /// <inheritdoc cref="OrderByDescending" />
        /// </summary>
        [JsonProperty("orderByDescending")]
        public bool OrderByDescending { get; set; }
    }
}
