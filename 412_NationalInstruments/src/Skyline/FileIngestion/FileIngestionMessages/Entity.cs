using Newtonsoft.Json;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// An entity that a broadcast message is about.
    /// </summary>
    public class Entity
    {
        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        [JsonConstructor]
        public Entity()
        {
        }

        /// <summary>
        /// Gets or sets the name of the entity.
        /// </summary>
        [JsonProperty("name")]
        public string Name
        { get; set; }

        /// <summary>
        /// Gets or sets the id of the entity.
        /// </summary>
        [JsonProperty("id")]
        public string Id
        { get; set; }
    }
}
