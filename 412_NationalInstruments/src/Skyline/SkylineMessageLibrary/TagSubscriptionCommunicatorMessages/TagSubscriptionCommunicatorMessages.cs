using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json.Bson;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagSubscriptionCommunicatorMessages
{
    /// <summary>
    /// These are plain JSON body shapes with no bus wrapper or LabVIEW conversion of their own. The
    /// JsonProperty names are the wire keys and must match what the subscription service sends and
    /// expects. Renaming a C# property is harmless, but changing a key silently leaves that field
    /// at its default when the message is read. Keys missing from a message deserialise to their
    /// defaults: false for UpdatesOnly, 0 for BatchIntervalSeconds and null for the lists and
    /// strings. Readers must therefore handle null Updates, CreatedTags, DeletedTags and
    /// NonexistentTags rather than expect empty lists.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "The messages themselves do not need documentation, but the object structs do.")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileNameMustMatchTypeName", Justification = "Messages format <service>.<message>, ex: TagSubscriptionCommunicatorSubscribeRequestBody.cs")]
    /// <summary> Options for subscribing to tag values.</summary>
    public class SubscriptionOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubscriptionOptions"/> class.
        /// 
        /// Defines the json constructor to use for deserialization.
        /// </summary>
        [JsonConstructor]
        public SubscriptionOptions()
        {
        }

        /// <summary> Gets or sets updateMode</summary>
        [JsonProperty("updateMode")]
        public UpdateMode UpdateMode { get; set; }

        /// <summary> Gets or sets updates</summary>
        [JsonProperty("updatesOnly")]
        public bool UpdatesOnly { get; set; }

        /// <summary> Gets or sets batchInterval</summary>
        [JsonProperty("batchIntervalSeconds")]
        public int BatchIntervalSeconds { get; set; }
    }

    /// <summary> A subscription update broadcast body</summary>
    public class SubscriptionUpdate
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubscriptionUpdate"/> class.
        /// 
        /// Defines the json constructor to use for deserialization.
        /// </summary>
        [JsonConstructor]
        public SubscriptionUpdate()
        {
        }

        /// <summary> Gets or sets subscriptionId</summary>
        [JsonProperty("subscriptionId")]
        public string SubscriptionId { get; set; }

        /// <summary> Gets or sets alias</summary>
        [JsonProperty("alias")]
        public string Alias { get; set; }

        /// <summary> Gets or sets updates</summary>
        [JsonProperty("updates")]
        public List<UpdateWithAggregatesAndMetadata> Updates { get; set; }

        /// <summary> A list of tags that match the channel and whose status has changed to created</summary>
        [JsonProperty("createdTags")]
        public List<string> CreatedTags { get; set; }

        /// <summary> A list of tags that match the channel and whose status has changed to deleted</summary>
        [JsonProperty("deletedTags")]
        public List<string> DeletedTags { get; set; }

        /// <summary> A list of provided tags that don't exist</summary>
        [JsonProperty("nonexistentTags")]
        public List<string> NonexistentTags { get; set; }

        /// <summary> The workspace the update relates to. Can be nil if workspace source is null</summary>
        [JsonProperty("workspace")]
        public string Workspace { get; set; }
    }
    
    /// <summary>
    /// Body of message TagSubscriptionCommunicatorSubscribeRequest
    /// </summary>
    public class TagSubscriptionCommunicatorSubscribeRequestBody
    {
        /// <summary>  The name to refer to this subscription with.  If no alias is provided, 
        /// one will be generated from the options message id</summary>
        [JsonProperty("alias")]
        public string Alias { get; set; }

        /// <summary> Options to control how this subscription behaves.</summary>
        [JsonProperty("options")]
        public SubscriptionOptions Options { get; set; }

        /// <summary>  A list of tag paths to be subscribed to.  Auto-wildcards the last fragment in each 
        /// path, to subscribe to all tags that begin with that path.</summary>
        [JsonProperty("tags")]
        public List<string> Tags { get; set; }

        /// <summary> The workspace the subscription must exists in to subscribe to predictive tags</summary>
        [JsonProperty("workspace")]
        public string Workspace { get; set; }
    }
}
