/*
 * Groups the conditions of a file metadata search, and FileMovingRule.RuleMatchingMetadata holds
 * one of these. Any single entry is left null when its key is missing from the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.FileMoving.FileIngestionObjects
{
    public class FileMetadataQuery
    {
        [JsonConstructor]
        public FileMetadataQuery()
        {
        }

        [JsonProperty("idQuery")]
        public StringQueryEntry IdQuery { get; set; }

        [JsonProperty("pathQuery")]
        public StringQueryEntry PathQuery { get; set; }

        [JsonProperty("extensionQuery")]
        public StringQueryEntry ExtensionQuery { get; set; }

        /// <summary>
        /// The size bounds are two separate int-valued entries, one for the maximum and one for the
        /// minimum.
        /// </summary>
        [JsonProperty("sizeMaxQuery")]
        public IntQueryEntry SizeMaxQuery { get; set; }

        [JsonProperty("sizeMinQuery")]
        public IntQueryEntry SizeMinQuery { get; set; }

        [JsonProperty("startDate")]
        public DateQueryEntry StartDate { get; set; }

        [JsonProperty("endDate")]
        public DateQueryEntry EndDate { get; set; }

        /// <summary>
        /// Property conditions come as a list, unlike the single-entry fields above.
        /// </summary>
        [JsonProperty("propertiesQuery")]
        public List<StringQueryEntry> PropertiesQuery { get; set; }
    }
}
