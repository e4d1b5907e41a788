// Written new: the systems as the message-bus API (version 0) gives them, which the tree lacks; MinionEntryConverter
// fills them from the stored systems.
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.V0
{
    /// <summary>
    /// The connection part of a version-0 system entry: when it was last updated and its state.
    /// </summary>
    public class MinionConnection
    {
        /// <summary>
        /// This name, last_update_timestamp, differs from the last_updated_timestamp used by the
        /// other parts. Each name is exactly what appears in the serialized message, so they must
        /// stay as written.
        /// </summary>
        [JsonPropertyName("last_update_timestamp")]
        public DateTime LastUpdateTimestamp { get; set; }

        /// <summary>
        /// The stored connection state's number.
        /// </summary>
        [JsonPropertyName("state")]
        public int State { get; set; }
    }
}

namespace NationalInstruments.SystemsManagementService.Model.API.Amqp.V0
{
    using NationalInstruments.SystemsManagementService.WebApi.Communication.V0;

    /// <summary>
    /// The license named inside activation data.
    /// </summary>
    public class LicenseData
    {
        [JsonPropertyName("name")]
        public string Name { get; set; }

        [JsonPropertyName("version")]
        public string Version { get; set; }
    }

    /// <summary>
    /// Whether the system is activated and with which license, plus when that was last updated.
    /// </summary>
    public class ActivationData
    {
        [JsonPropertyName("last_updated_timestamp")]
        public DateTime LastUpdatedTimestamp { get; set; }

        [JsonPropertyName("activated")]
        public bool Activated { get; set; }

        [JsonPropertyName("license")]
        public LicenseData License { get; set; }
    }

    /// <summary>
    /// A timestamped dictionary section. MinionEntry uses this shape for grains, packages and
    /// feeds.
    /// </summary>
    public class MinionDictionaryDataProperty
    {
        [JsonPropertyName("last_updated_timestamp")]
        public DateTime LastUpdatedTimestamp { get; set; }

        [JsonPropertyName("data")]
        public Dictionary<string, object> Data { get; set; }
    }

    /// <summary>
    /// A timestamped list of strings, used for groups.
    /// </summary>
    public class MinionStringListDataProperty
    {
        [JsonPropertyName("last_updated_timestamp")]
        public DateTime LastUpdatedTimestamp { get; set; }

        [JsonPropertyName("data")]
        public List<string> Data { get; set; }
    }

    /// <summary>
    /// A timestamped list of objects of any shape, used for sysapi.
    /// </summary>
    public class MinionObjectListDataProperty
    {
        [JsonPropertyName("last_updated_timestamp")]
        public DateTime LastUpdatedTimestamp { get; set; }

        [JsonPropertyName("data")]
        public List<object> Data { get; set; }
    }

    /// <summary>
    /// A system as version-0 replies carry it. Each section keeps its own last-updated timestamp
    /// beside the entry's.
    /// </summary>
    public class MinionEntry
    {
        [JsonPropertyName("id")]
        public string Id { get; set; }

        [JsonPropertyName("created_timestamp")]
        public DateTime CreatedTimestamp { get; set; }

        [JsonPropertyName("last_updated_timestamp")]
        public DateTime LastUpdatedTimestamp { get; set; }

        [JsonPropertyName("connected")]
        public MinionConnection Connected { get; set; }

        [JsonPropertyName("activation")]
        public ActivationData Activation { get; set; }

        [JsonPropertyName("grains")]
        public MinionDictionaryDataProperty Grains { get; set; }

        [JsonPropertyName("packages")]
        public MinionDictionaryDataProperty Packages { get; set; }

        [JsonPropertyName("feeds")]
        public MinionDictionaryDataProperty Feeds { get; set; }

        [JsonPropertyName("sysapi")]
        public MinionObjectListDataProperty SysApi { get; set; }

        [JsonPropertyName("groups")]
        public MinionStringListDataProperty Groups { get; set; }

        /// <summary>
        /// Keywords and Properties are plain values with no timestamp of their own, unlike the
        /// sections above.
        /// </summary>
        [JsonPropertyName("keywords")]
        public List<string> Keywords { get; set; }

        [JsonPropertyName("properties")]
        public Dictionary<string, string> Properties { get; set; }
    }
}
