/*
 * Holds one integer condition for a query: a key, an int value and an operator, used for the size
 * bounds of FileMetadataQuery.
 */
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.FileMoving.FileIngestionObjects
{
    public class IntQueryEntry
    {
        [JsonConstructor]
        public IntQueryEntry()
        {
        }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("value")]
        public int Value { get; set; }

        [JsonProperty("operation")]
        public QueryOperator Operation { get; set; }
    }
}
