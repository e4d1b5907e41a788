/*
 * Describes a filter over user data items: string lists for ids, users, applications, categories
 * and names; typed comparison lists for value, revision and both timestamps; a visibility flag;
 * sort definitions; and a projection of fields. Every member is a nullable or reference type, so
 * any of them can be left unset.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    public class UserDataItemQuery
    {
        [JsonConstructor]
        public UserDataItemQuery()
        {
        }

        [JsonProperty("ids")]
        public List<string> Ids { get; set; }

        [JsonProperty("users")]
        public List<string> Users { get; set; }

        [JsonProperty("applications")]
        public List<string> Applications { get; set; }

        [JsonProperty("categories")]
        public List<string> Categories { get; set; }

        [JsonProperty("names")]
        public List<string> Names { get; set; }

        /// <summary>
        /// Each entry pairs an operation with a comparison value; revision entries take a long and
        /// timestamp entries a DateTime.
        /// </summary>
        [JsonProperty("valueQuery")]
        public List<JsonQuery> ValueQuery { get; set; }

        [JsonProperty("visibleToOthers")]
        public bool? VisibleToOthers { get; set; }

        [JsonProperty("revisionQuery")]
        public List<IntegerQuery> RevisionQuery { get; set; }

        [JsonProperty("createdAtQuery")]
        public List<TimeQuery> CreatedAtQuery { get; set; }

        [JsonProperty("updatedAtQuery")]
        public List<TimeQuery> UpdatedAtQuery { get; set; }

        /// <summary>
        /// Kept in list order; each entry names one field and whether to order it descending.
        /// </summary>
        [JsonProperty("sortBy")]
        public List<UserDataItemSortDefinition> SortBy { get; set; }

        [JsonProperty("projection")]
        public List<UserDataItemField> Projection { get; set; }
    }
}
