using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// A class for serializing the fields for a file updated broadcast.
    /// </summary>
    public class FileUpdatedBroadcastBody
    {
        /// <summary>
        /// Gets or sets Entity that the broadcast message is about.
        /// </summary>
        [JsonProperty("entity")]
        public Entity Entity
        { get; set; }

        /// <summary>
        /// Gets or sets FileIngestionMetadata.
        /// </summary>
        [JsonProperty("metadata")]
        public FileIngestionMetadata Metadata
        { get; set; }
    }

    /// <summary>
    /// A broadcast that a file has already been ingested, and is about to be updated with some new information (MetadataOnly ingested file properties).
    /// </summary>
    [Message(Name = Name)]
    public class FileUpdatedBroadcast : BroadcastMessage
    {
        /// <summary>
        /// The name of the <see cref="FileUpdatedBroadcast"/> message.
        /// </summary>
        public const string Name = "FileUpdatedBroadcast";

        /// <summary>
        /// An empty routing parameter sends the update to every listener, with no routing filter.
        /// </summary>
        private const string RoutingParam = "";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private FileUpdatedBroadcastBody _body;

        /// <summary>
        /// Constructor to create a <see cref="FileUpdatedBroadcast"/> message used internally by the <see cref="MessageQueue"/>.
        /// </summary>
        /// <param name="message">
        /// A <see cref="GenericMessage"/> instance of the message.
        /// </param>
        public FileUpdatedBroadcast(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor to create a specific <see cref="FileUpdatedBroadcast"/> message.
        /// </summary>
        /// <param name="entity">
        /// Entity that the broadcast message is about.
        /// </param>
        /// <param name="metadata">
        /// The metadata for the target file in refer to.
        /// </param>
        public FileUpdatedBroadcast(Entity entity, FileIngestionMetadata metadata)
            : base(Name, "application/json", RoutingParam)
        {
            // Assignment order does not matter: both setters write to the same cached body, which
            // is built when the first setter runs.
            Entity = entity;
            Metadata = metadata;
        }

        ///<inheritdoc cref="FileUpdatedBroadcastBody.Entity"/>
        [JsonIgnore]
        public Entity Entity
        {
            get { return MessageBody.Entity; }
            set { MessageBody.Entity = value; }
        }

        ///<inheritdoc cref="FileUpdatedBroadcastBody.Metadata"/>
        [JsonIgnore]
        public FileIngestionMetadata Metadata
        {
            get { return MessageBody.Metadata; }
            set { MessageBody.Metadata = value; }
        }

        /// <summary>
        /// Gets the body of the message. This will keep the body in memory and deserialized instead
        /// of having to parse the body each time a parameter is accessed internally by this class.
        /// </summary>
        [JsonIgnore]
        private FileUpdatedBroadcastBody MessageBody
        {
            get
            {
                // Only occurs the first time a property is accessed after constructor
                if (null == _body)
                {
                    string jsonObjectBody = BodyString;

                    // A missing body produces a body with null Entity and null Metadata, so
                    // listeners must allow for both being null.
                    _body = string.IsNullOrEmpty(jsonObjectBody) ? new FileUpdatedBroadcastBody() : JsonConvert.DeserializeObject<FileUpdatedBroadcastBody>(jsonObjectBody, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Internal method used to get bytes of the message body.
        /// </summary>
        /// <returns>Returns an array of bytes of the message body.</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            string fileUpdatedBodyString = JsonConvert.SerializeObject(MessageBody, _converters);
            return Encoding.UTF8.GetBytes(fileUpdatedBodyString);
        }

        /// <summary>
        /// Transforms the message body so that it can be deserialized by Labview.
        /// </summary>
        /// <param name="generic">
        /// Contains the JSON body string of the message.
        /// </param>
        public static void ToLv(GenericMessage generic)
        {
            // This is the same conversion pair as the other file broadcasts; the JSON names
            // "entity" and "metadata" are what LabVIEW clients see and must not change in one
            // message alone.
            FileUpdatedBroadcastBody body = JsonConvert.DeserializeObject<FileUpdatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            string bodyString = JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }

        /// <summary>
        /// Transforms the message body from the Labview format back to the default format.
        /// </summary>
        /// <param name="generic">
        /// Contains the JSON body string of the message.
        /// </param>
        public static void FromLv(GenericMessage generic)
        {
            FileUpdatedBroadcastBody body = JsonConvert.DeserializeObject<FileUpdatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            string bodyString = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }

        /// <summary>
        /// Compose a string summarizing the message body for logging.
        /// </summary>
        /// <returns>Returns a string of values passed in message body.</returns>
        public string GetBodyLogString()
        {
            return string.Empty +
                   string.Format(CultureInfo.InvariantCulture, "Entity={0} | ", Entity) +
                   string.Format(CultureInfo.InvariantCulture, "Metadata={0} | ", Metadata);
        }
    }
}
