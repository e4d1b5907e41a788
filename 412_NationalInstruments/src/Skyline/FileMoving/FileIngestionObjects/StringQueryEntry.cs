/*
 * Holds one text condition for a query: a key, a string value and an operator, used by
 * FileMetadataQuery for id, path, extension and property checks.
 */
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.FileMoving.FileIngestionObjects
{
    public class StringQueryEntry
    {
        [JsonConstructor]
        public StringQueryEntry()
        {
        }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("operation")]
        public QueryOperator Operation { get; set; }
    }
}
