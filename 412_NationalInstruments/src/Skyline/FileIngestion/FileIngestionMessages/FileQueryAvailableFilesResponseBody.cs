using Newtonsoft.Json;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// The wrapper object around the actual message data.
    /// </summary>
    public class FileQueryAvailableFilesResponseBody
    {
        /// <summary>
        /// The list of metadata for available files.
        /// </summary>
        [JsonProperty("availableFiles")]
        public List<FileIngestionMetadata> AvailableFiles { get; set; }

        /// <summary>
        /// The total number of available files. Useful for paging.
        /// </summary>
        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }

    }
}
