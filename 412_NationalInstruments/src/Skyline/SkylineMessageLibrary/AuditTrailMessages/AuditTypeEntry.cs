/*
 * Audit type definition: a short name and a description, serialized under the keys "shortName" and
 * "description".
 */
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AuditTrailMessages
{
    /// <summary>
    /// Audit type entry.
    /// </summary>
    public class AuditTypeEntry
    {
        [JsonConstructor]
        public AuditTypeEntry()
        {
        }

        [JsonProperty("shortName")]
        public string ShortName { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Assigns both fields from the source entry. A null entry throws NullReferenceException.
        /// </summary>
        protected AuditTypeEntry(AuditTypeEntry entry)
        {
            ShortName = entry.ShortName;
            Description = entry.Description;
        }

        /// <summary>
        /// Fills in a fixed placeholder description, so entries built this way never have a null
        /// Description.
        /// </summary>
        protected AuditTypeEntry(string shortName)
        {
            ShortName = shortName;
            Description = @"<no description>";
        }
    }
}
