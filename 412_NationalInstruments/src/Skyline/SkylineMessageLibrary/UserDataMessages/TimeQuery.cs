/*
 * Pairs a QueryOperation with a DateTime comparison value; the value is not nullable, so a missing
 * comparisonValue key leaves DateTime.MinValue.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages
{
    using System;

    using Newtonsoft.Json;

    public class TimeQuery
    {
        [JsonConstructor]
        public TimeQuery()
        {
        }

        [JsonProperty("operation")]
        public QueryOperation Operation { get; set; }

        /// <summary>
        /// Value used in query
        /// </summary>
        [JsonProperty("comparisonValue")]
        public DateTime ComparisonValue { get; set; }
    }
}
