using Newtonsoft.Json;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// The wrapper object around the actual message data.
    /// </summary>
    public class FileGetServerPathRequestBody
    {
        /// <summary>
        /// The ID of the file to retrieve a server path for.
        /// </summary>
        [JsonProperty("id")]
        [BsonRepresentation(BsonType.ObjectId)]
        [BsonId]
        public string Id { get; set; }

    }

    /// <summary>
    /// Request the file server path for the specified file.
    /// </summary>
    [Message(Name = "FileGetServerPathRequest")]
    public class FileGetServerPathRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public const string Name = "FileGetServerPathRequest";
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// Requests are addressed with this routing parameter, not with a routing source's
        /// reply-to.
        /// </summary>
        private const string RoutingParam = "FileIngestion";
        private FileGetServerPathRequestBody _body;
        
        /// <summary>
        /// The constructor in charge of creating an incoming message from a generic message.
        /// </summary>
        /// <param name="message">The generic message.</param>
        public FileGetServerPathRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Sets up a new request or response where applicable
        /// </summary>
		/// <param name="id">The ID of the file to retrieve a server path for.</param>
        public FileGetServerPathRequest(string id)
            : base("FileGetServerPathRequest", "application/json", RoutingParam)
        {
            // The Id setter creates an empty cached body through MessageBody first, because a new
            // message has no body string.
            Id = id;
        }

        /// <summary>
        /// The ID of the file to retrieve a server path for.
        /// </summary>
        [JsonIgnore]
        public string Id
        {
            get => MessageBody.Id; set => MessageBody.Id = value;
        }

        #region Internal message handling
        [JsonIgnore]
        private FileGetServerPathRequestBody MessageBody
        {
            get
            {
                // Parsing once and caching keeps Id edits visible to GetMessageBodyAsBytes.
                if(_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body string gives a default body whose Id is null.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new FileGetServerPathRequestBody() : JsonConvert.DeserializeObject<FileGetServerPathRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }
        #endregion
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes the cached body, including any Id changed after construction.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region LabVIEW converters
		/// <summary>
        /// LabVIEW converter for messages from task execution (desktop) to application server (web).
		/// </summary>
		/// <param name="generic">The generic message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites this message's bytes in place, converting default JSON to LabVIEW JSON.
            var body = JsonConvert.DeserializeObject<FileGetServerPathRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);        
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// LabVIEW converter for messages from task execution (web) to application server (desktop).
        /// </summary>
        /// <param name="generic">The generic message.</param>
		public static void FromLv(GenericMessage generic)
        {
            // Converts LabVIEW JSON back to default JSON in the same message.
            var body = JsonConvert.DeserializeObject<FileGetServerPathRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        #endregion LabVIEW converters

        public string GetBodyLogString()
        {
            var bodyString = string.Empty;
            bodyString += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
            return bodyString;
        }

    }

}
