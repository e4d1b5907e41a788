using System.Collections.Generic;
using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// The response message for a <see cref="FileQueryAvailableFilesRequest" />.
    /// </summary>
    [Message(Name = Name)]
    public class FileQueryAvailableFilesResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the query available files response message.
        /// </summary>
        public const string Name = "FileQueryAvailableFilesResponse";

        /// <summary>
        /// Every instance shares this one converter array, and the same set is used for the body
        /// cache, for GetMessageBodyAsBytes and for the default side of ToLv and FromLv, so the
        /// wire format stays the same on all paths.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private FileQueryAvailableFilesResponseBody _body;

        /// <summary>
        /// Constructor to create a <see cref="FileQueryAvailableFilesResponse" /> message used internally by the <see cref="MessageQueue" />.
        /// </summary>
        /// <param name="message">
        /// A <see cref="GenericMessage" /> instance of the message.
        /// </param>
        public FileQueryAvailableFilesResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor to create a specific <see cref="FileQueryAvailableFilesResponse" /> message.
        /// </summary>
        /// <param name="routingSource">
        /// Contains "ReplyTo" and "CorrelationId" that the Source. Typically you can pass a response the original request.
        /// </param>
        /// <param name="availableFiles">
        /// The array of files that are available for file ingestion corresponding to the request filter.
        /// </param>
        /// <param name="totalCount">
        /// The total count of available files after applying query filters. (This is used for pagination, so you may see fewer files here than the total count if pagination is enabled).
        /// </param>
        public FileQueryAvailableFilesResponse(IRoutingSource routingSource, List<FileIngestionMetadata> availableFiles, int totalCount)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The CorrelationId is copied from the request so the requester can match this
            // response to its query; the body itself carries no link back to the request.
            CorrelationId = routingSource.CorrelationId;

            // Setting AvailableFiles goes through MessageBody, which builds an empty body first
            // because a newly built message has no BodyString yet.
            AvailableFiles = availableFiles;
            // TotalCount is the count before paging, so it can be larger than
            // AvailableFiles.Count; a client that compares the two to decide whether to fetch more
            // pages depends on this.
            TotalCount = totalCount;
        }

        /// <summary>
        /// Constructor to create a specific <see cref="FileQueryAvailableFilesResponse" /> message.
        /// </summary>
        /// <param name="routingSource">
        /// Contains "ReplyTo" and "CorrelationId" that the Source. Typically you can pass a response the original request.
        /// </param>
        /// <param name="error">
        /// Error message for bad responses message.
        /// </param>
        public FileQueryAvailableFilesResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            // An error response never sets AvailableFiles or TotalCount, so the serialized body
            // holds a null list and a TotalCount of zero.
            Error = error;
        }

        ///<inheritdoc cref="FileQueryAvailableFilesResponseBody.AvailableFiles"/>
        [JsonIgnore]
        public List<FileIngestionMetadata> AvailableFiles
        {
            get
            {
                return MessageBody.AvailableFiles;
            }
            set
            {
                MessageBody.AvailableFiles = value;
            }
        }

        ///<inheritdoc cref="FileQueryAvailableFilesResponseBody.TotalCount"/>
        [JsonIgnore]
        public int TotalCount
        {
            get
            {
                return MessageBody.TotalCount;
            }
            set
            {
                MessageBody.TotalCount = value;
            }
        }

        /// <summary>
        /// Gets the body of the message. This will keep the body in memory and deserialized instead
        /// of having to parse the body each time a parameter is accessed internally by this class.
        /// </summary>
        [JsonIgnore]
        private FileQueryAvailableFilesResponseBody MessageBody
        {
            get
            {
                // Only occurs the first time a property is accessed after constructor
                if (null == _body)
                {
                    string jsonObjectBody = BodyString;

                    // An empty or null BodyString gives a fresh body with every property at its
                    // default instead of a deserialization failure. After this the cached _body is
                    // the only copy that setters change, and it is serialized again each time the
                    // bytes are requested.
                    _body = string.IsNullOrEmpty(jsonObjectBody) ? new FileQueryAvailableFilesResponseBody() : JsonConvert.DeserializeObject<FileQueryAvailableFilesResponseBody>(jsonObjectBody, _converters);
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
            string fileQueryAvailableFilesResponseBodyString = JsonConvert.SerializeObject(MessageBody, _converters);
            return Encoding.UTF8.GetBytes(fileQueryAvailableFilesResponseBodyString);
        }

        /// <summary>
        /// Transforms the message body so that it can be deserialized by Labview.
        /// </summary>
        /// <param name="generic">
        /// Contains the JSON body string of the message.
        /// </param>
        public static void ToLv(GenericMessage generic)
        {
            // ToLv reads the body in the default format and writes it again with the LabVIEW
            // converter. FromLv does the reverse, so each pair has to stay exact inverses or a
            // round trip will change the message.
            FileQueryAvailableFilesResponseBody body = JsonConvert.DeserializeObject<FileQueryAvailableFilesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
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
            FileQueryAvailableFilesResponseBody body = JsonConvert.DeserializeObject<FileQueryAvailableFilesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            string bodyString = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }

        /// <summary>
        /// Compose a string summarizing the message body for logging.
        /// </summary>
        /// <returns>Returns a string of values passed in message body.</returns>
        public string GetBodyLogString()
        {
            // AvailableFiles is formatted as a whole object, so the log shows the list type name
            // and no entries; a null list shows as an empty value.
            return string.Empty +
                   string.Format(CultureInfo.InvariantCulture, "AvailableFiles={0} | ", AvailableFiles) +
                   string.Format(CultureInfo.InvariantCulture, "TotalCount={0} | ", TotalCount);
        }
    }
}
