/*
 * Holds a list of result records under the fixed JSON name results, in the same shape as the
 * created-broadcast body.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Exceptions;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    public class TestMonitorResultsUpdatedBroadcastBody
    {
        [JsonProperty("results")]
        public List<ResultResponse> Results { get; set; }
    }
}
