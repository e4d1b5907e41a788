using Newtonsoft.Json;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Globalization;
using System.Text;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// The wrapper object around the actual message data.
    /// </summary>
    public class FileListAvailableFilesResponseBody
    {
        /// <summary>
        /// The list of metadata for available files.
        /// </summary>
        [JsonProperty("availableFiles")]
        public List<FileIngestionMetadata> AvailableFiles { get; set; }

        /// <summary>
        /// The total number of available files. Useful for paging.
        /// </summary>
        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }

    }

    /// <summary>
    /// The list of available files returned by a FileListAvailableFilesRequest.
    /// </summary>
    [Message(Name = "FileListAvailableFilesResponse")]
    public class FileListAvailableFilesResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public const string Name = "FileListAvailableFilesResponse";
        /// <summary>
        /// The same converters serve the cached body and the default side of the LabVIEW
        /// conversion.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private FileListAvailableFilesResponseBody _body;
        
        /// <summary>
        /// The constructor in charge of creating an incoming message from a generic message.
        /// </summary>
        /// <param name="message">The generic message.</param>
        public FileListAvailableFilesResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Sets up a new request or response where applicable
        /// </summary>
        /// <param name="routingSource">The source information</param>
		/// <param name="availableFiles">The list of metadata for available files.</param>
		/// <param name="totalCount">The total number of available files. Useful for paging.</param>
        public FileListAvailableFilesResponse(IRoutingSource routingSource, List<FileIngestionMetadata> availableFiles, int totalCount)
            : base("FileListAvailableFilesResponse", "application/json", routingSource.ReplyTo)
        {
            // Copying the request's CorrelationId lets the requester match this reply to its
            // request.
            CorrelationId = routingSource.CorrelationId;
            AvailableFiles = availableFiles;
            TotalCount = totalCount;
        }

        /// <summary>
        /// For failures: only Error and CorrelationId are set, so AvailableFiles stays null and
        /// TotalCount stays 0 when the body is created.
        /// </summary>
        public FileListAvailableFilesResponse(IRoutingSource routingSource, Error error)
            : base("FileListAvailableFilesResponse", "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// The list of metadata for available files.
        /// </summary>
        [JsonIgnore]
        public List<FileIngestionMetadata> AvailableFiles
        {
            // TotalCount is separate from AvailableFiles, so a single page can hold fewer items
            // than the total.
            get => MessageBody.AvailableFiles; set => MessageBody.AvailableFiles = value;
        }

        /// <summary>
        /// The total number of available files. Useful for paging.
        /// </summary>
        [JsonIgnore]
        public int TotalCount
        {
            get => MessageBody.TotalCount; set => MessageBody.TotalCount = value;
        }

        #region Internal message handling
        [JsonIgnore]
        private FileListAvailableFilesResponseBody MessageBody
        {
            get
            {
                // The parsed body is cached, so values set after construction are the ones
                // GetMessageBodyAsBytes serializes.
                if(_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body string gives a default body with null AvailableFiles and a
                    // TotalCount of 0.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new FileListAvailableFilesResponseBody() : JsonConvert.DeserializeObject<FileListAvailableFilesResponseBody>(bodyString, _converters);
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
            // Rewrites BodyBytes in place from default JSON to LabVIEW JSON; the message is not
            // copied.
            var body = JsonConvert.DeserializeObject<FileListAvailableFilesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);        
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// LabVIEW converter for messages from task execution (web) to application server (desktop).
        /// </summary>
        /// <param name="generic">The generic message.</param>
		public static void FromLv(GenericMessage generic)
        {
            // The inverse of ToLv, again overwriting the same message's bytes.
            var body = JsonConvert.DeserializeObject<FileListAvailableFilesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        #endregion LabVIEW converters

        public string GetBodyLogString()
        {
            var bodyString = string.Empty;
            // The list is formatted through its ToString, so the log shows the type name and not
            // the file entries.
            bodyString += string.Format(CultureInfo.InvariantCulture, "AvailableFiles={0} | ", AvailableFiles);
            bodyString += string.Format(CultureInfo.InvariantCulture, "TotalCount={0} | ", TotalCount);
            return bodyString;
        }

    }

}
