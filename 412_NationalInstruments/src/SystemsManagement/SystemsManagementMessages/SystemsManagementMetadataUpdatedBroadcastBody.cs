namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using System;
    using Newtonsoft.Json;
    using NationalInstruments.Skyline.MessageBus;
    using System.ComponentModel.Composition;
    using NationalInstruments.SystemsManagement.MessageObjects;


    /// <summary>
    /// Message body class for the SystemsManagementMetadataUpdatedBroadcast message.
    /// </summary>
    public class SystemsManagementMetadataUpdatedBroadcastBody
    {
        /// <summary>
        /// Metadata Update Object containing update operation and metadata values
        /// </summary>
        [JsonProperty("metadata_update")]
        public MetadataUpdateData MetadataUpdate { get; set; }
    }
}
