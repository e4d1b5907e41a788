/*
 * Holds the JSON body of the download-or-get-file reply: a flag saying whether the file is
 * present, and its path.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.FileFetcher.FileFetcherMessages
{
    public class FileFetcherDownloadOrGetFileResponseBody
    {
        /// <summary>
        /// Defaults to false when the key is missing from the JSON.
        /// </summary>
        [JsonProperty("fileIsPresent")]
        public Boolean FileIsPresent { get; set; }

        [JsonProperty("path")]
        public string Path { get; set; }
    }
}
