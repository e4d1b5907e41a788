using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    /// <summary>
    /// JSON body of a step query. Skip is applied first, then Take limits how many steps are
    /// returned. For example, skip 10 and take 5 returns the 11th to the 15th matches. When the
    /// fields are missing, both are 0.
    /// </summary>
    public class TestMonitorQueryStepsRequestBody
    {
        /// <summary>
        /// Gets or sets the queries.
        /// </summary>
        /// <value>
        /// The query.
        /// </value>
        [JsonProperty("query")]
        public StepQuery Query { get; set; }

        /// <summary>
        ///The number of steps to skip from the beginning of the list of steps returned.
        /// </summary>
        [JsonProperty("skip")]
        public int Skip { get; set; }

        /// <summary>
        /// the number of steps to return after processing the skip parameter.
        /// </summary>
        [JsonProperty("take")]
        public int Take { get; set; }
    }
}
