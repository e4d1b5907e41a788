/*
 * Pairs a QueryOperation with a comparison value of any JSON type; ComparisonValue is object, so
 * Json.NET fills it with whatever value the message holds.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages
{
    using Newtonsoft.Json;

    public class JsonQuery
    {
        [JsonConstructor]
        public JsonQuery()
        {
        }

        [JsonProperty("operation")]
        public QueryOperation Operation { get; set; }

        /// <summary>
        /// Value used in query
        /// </summary>
        [JsonProperty("comparisonValue")]
        public object ComparisonValue { get; set; }
    }
}
