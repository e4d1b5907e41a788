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
    public class FileListAvailableFilesRequestBody
    {
        /// <summary>
        /// The list of file IDs to return, if selective.
        /// </summary>
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }

        /// <summary>
        /// The field name to sort by, sent as given; this class does not check it.
        /// </summary>
        [JsonProperty("orderBy")]
        public string OrderBy { get; set; }

        [JsonProperty("orderByDescending")]
        public bool OrderByDescending { get; set; }

        /// <summary>
        /// Skip and Take are plain ints, so an unset value travels as 0 rather than being left out.
        /// </summary>
        [JsonProperty("skip")]
        public int Skip { get; set; }

        [JsonProperty("take")]
        public int Take { get; set; }

    }

    /// <summary>
    /// Request a list of available files from the file ingestion system. Can include ordering, skip, and page parameters.
    /// </summary>
    [Message(Name = "FileListAvailableFilesRequest")]
    public class FileListAvailableFilesRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public const string Name = "FileListAvailableFilesRequest";
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// Requests built here are addressed with this routing parameter instead of a reply-to
        /// taken from a routing source.
        /// </summary>
        private const string RoutingParam = "FileIngestion";
        private FileListAvailableFilesRequestBody _body;
        
        /// <summary>
        /// The constructor in charge of creating an incoming message from a generic message.
        /// </summary>
        /// <param name="message">The generic message.</param>
        public FileListAvailableFilesRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Sets up a new request or response where applicable
        /// </summary>
        /// <param name="ids">The list of file IDs to return, if selective.</param>
        public FileListAvailableFilesRequest(List<string> ids, string orderBy, bool orderByDescending, int skip, int take)
            : base("FileListAvailableFilesRequest", "application/json", RoutingParam)
        {
            // Each assignment lazily creates the body through MessageBody on the first one, then
            // all of them write into that same cached instance.
            Ids = ids;
            OrderBy = orderBy;
            OrderByDescending = orderByDescending;
            Skip = skip;
            Take = take;
        }

        /// <summary>
        /// The list of file IDs to return, if selective.
        /// </summary>
        [JsonIgnore]
        public List<string> Ids
        {
            get => MessageBody.Ids; set => MessageBody.Ids = value;
        }

        [JsonIgnore]
        public string OrderBy
        {
            get => MessageBody.OrderBy; set => MessageBody.OrderBy = value;
        }

        [JsonIgnore]
        public bool OrderByDescending
        {
            get => MessageBody.OrderByDescending; set => MessageBody.OrderByDescending = value;
        }

        [JsonIgnore]
        public int Skip
        {
            get => MessageBody.Skip; set => MessageBody.Skip = value;
        }

        [JsonIgnore]
        public int Take
        {
            get => MessageBody.Take; set => MessageBody.Take = value;
        }

        #region Internal message handling
        [JsonIgnore]
        private FileListAvailableFilesRequestBody MessageBody
        {
            get
            {
                // The parsed body is cached so that the property setters and GetMessageBodyAsBytes
                // work on one shared instance.
                if(_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body string gives a default body: Ids is null, Skip and Take are 0
                    // and OrderByDescending is false.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new FileListAvailableFilesRequestBody() : JsonConvert.DeserializeObject<FileListAvailableFilesRequestBody>(bodyString, _converters);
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
            // Overwrites BodyBytes in place, turning default-converter JSON into LabVIEW JSON.
            var body = JsonConvert.DeserializeObject<FileListAvailableFilesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);        
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// LabVIEW converter for messages from task execution (web) to application server (desktop).
        /// </summary>
        /// <param name="generic">The generic message.</param>
		public static void FromLv(GenericMessage generic)
        {
            // Reads LabVIEW JSON and writes default-converter JSON back into the same message.
            var body = JsonConvert.DeserializeObject<FileListAvailableFilesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        #endregion LabVIEW converters

        public string GetBodyLogString()
        {
            var bodyString = string.Empty;
            // Ids is a List, so this logs the list's type name rather than the IDs it holds.
            bodyString += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);
            bodyString += string.Format(CultureInfo.InvariantCulture, "OrderBy={0} | ", OrderBy);
            bodyString += string.Format(CultureInfo.InvariantCulture, "OrderByDescending={0} | ", OrderByDescending);
            bodyString += string.Format(CultureInfo.InvariantCulture, "Skip={0} | ", Skip);
            bodyString += string.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take);
            return bodyString;
        }

    }

}
