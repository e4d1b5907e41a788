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
    public class FileGetServerPathResponseBody
    {
        /// <summary>
        /// The path to the file, if it exists.
        /// </summary>
        [JsonProperty("path")]
        public string Path { get; set; }

    }

    /// <summary>
    /// Response for finding the file server path for a file.
    /// </summary>
    [Message(Name = "FileGetServerPathResponse")]
    public class FileGetServerPathResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public const string Name = "FileGetServerPathResponse";
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private FileGetServerPathResponseBody _body;
        
        /// <summary>
        /// The constructor in charge of creating an incoming message from a generic message.
        /// </summary>
        /// <param name="message">The generic message.</param>
        public FileGetServerPathResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Sets up a new request or response where applicable
        /// </summary>
        /// <param name="routingSource">The source information</param>
		/// <param name="path">The path to the file, if it exists.</param>
        public FileGetServerPathResponse(IRoutingSource routingSource, string path)
            : base("FileGetServerPathResponse", "application/json", routingSource.ReplyTo)
        {
            // The request's CorrelationId is carried over so the caller can pair this response
            // with its request.
            CorrelationId = routingSource.CorrelationId;
            Path = path;
        }

        /// <summary>
        /// Error response: Path is never set, so it reads as null once the body is created.
        /// </summary>
        public FileGetServerPathResponse(IRoutingSource routingSource, Error error)
            : base("FileGetServerPathResponse", "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// The path to the file, if it exists.
        /// </summary>
        [JsonIgnore]
        public string Path
        {
            get => MessageBody.Path; set => MessageBody.Path = value;
        }

        #region Internal message handling
        [JsonIgnore]
        private FileGetServerPathResponseBody MessageBody
        {
            get
            {
                // The body is cached after the first access so the setter and serializer share one
                // object.
                if(_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body string gives a default body with a null Path.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new FileGetServerPathResponseBody() : JsonConvert.DeserializeObject<FileGetServerPathResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }
        #endregion
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region LabVIEW converters
		/// <summary>
        /// LabVIEW converter for messages from task execution (desktop) to application server (web).
		/// </summary>
		/// <param name="generic">The generic message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // The body is re-encoded in place, from default JSON to LabVIEW JSON.
            var body = JsonConvert.DeserializeObject<FileGetServerPathResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);        
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// LabVIEW converter for messages from task execution (web) to application server (desktop).
        /// </summary>
        /// <param name="generic">The generic message.</param>
		public static void FromLv(GenericMessage generic)
        {
            // The body is re-encoded in place, from LabVIEW JSON back to default JSON.
            var body = JsonConvert.DeserializeObject<FileGetServerPathResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        #endregion LabVIEW converters

        public string GetBodyLogString()
        {
            var bodyString = string.Empty;
            // A null Path shows up in the log as an empty value after "Path=".
            bodyString += string.Format(CultureInfo.InvariantCulture, "Path={0} | ", Path);
            return bodyString;
        }

    }

}
