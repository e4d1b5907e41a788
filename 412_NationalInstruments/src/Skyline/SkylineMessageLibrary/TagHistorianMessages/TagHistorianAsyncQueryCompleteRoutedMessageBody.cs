using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHistorianMessages
{
    /// <summary>
    /// The body for TagHistorianAsyncQueryCompleteRoutedMessage
    /// </summary>
    public class TagHistorianAsyncQueryCompleteRoutedMessageBody
    {
        /// <summary>
        /// Gets or sets QueryJobs.    
        /// One per queried tag.</summary>
        [JsonProperty("queryJobs")]
        public List<HistoricalTagAsyncQueryJob> QueryJobs { get; set; }
    }
}
