/*
 * Pairs a QueryOperation with a whole-number comparison value under the keys operation and
 * comparisonValue; long keeps the full 64-bit range.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages
{
    using Newtonsoft.Json;

    public class IntegerQuery
    {
        [JsonConstructor]
        public IntegerQuery()
        {
        }

        [JsonProperty("operation")]
        public QueryOperation Operation { get; set; }

        /// <summary>
        /// Value used in query
        /// </summary>
        [JsonProperty("comparisonValue")]
        public long ComparisonValue { get; set; }
    }
}
