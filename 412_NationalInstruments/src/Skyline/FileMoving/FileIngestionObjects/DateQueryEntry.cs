/*
 * Holds one date condition for a query: a key, a DateTime value and an operator, used for the
 * start and end dates of FileMetadataQuery.
 */
using System;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.FileMoving.FileIngestionObjects
{
    public class DateQueryEntry
    {
        [JsonConstructor]
        public DateQueryEntry()
        {
        }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("value")]
        public DateTime Value { get; set; }

        [JsonProperty("operation")]
        public QueryOperator Operation { get; set; }
    }
}
