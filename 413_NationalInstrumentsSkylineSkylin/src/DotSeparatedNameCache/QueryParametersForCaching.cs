/*
 * Turns a query's filter, depth, skip and take into a JSON string that DsnCache uses as the key
 * for cached responses, so identical parameters map to one cached entry.
 */
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineUtilities.DotSeparatedNameCache
{
    /// <summary>
    /// Used to cache each set of original queries with a unique cache ID.
    /// </summary>
    class QueryParametersForCaching
    {
        /// <summary>
        /// Single-letter names keep the key short, and JsonProperty makes Newtonsoft.Json serialize
        /// these private properties.
        /// </summary>
        [JsonProperty("N")]
        private string NameFilter { get; set; }

        [JsonProperty("M")]
        private int MaxDepth { get; set; }

        [JsonProperty("S")]
        private int Skip { get; set; }

        [JsonProperty("T")]
        private int Take { get; set; }

        [JsonConstructor]
        public QueryParametersForCaching()
        {
        }
            
        /// <summary>
        /// For multi-filter queries, DsnCache passes the filters joined with "|".
        /// </summary>
        public QueryParametersForCaching(string nameFilter, int maxDepth, int skip, int take)
        {
            NameFilter = nameFilter;
            MaxDepth = maxDepth;
            Skip = skip;
            Take = take;
        }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
