/*
 * Defines a bus request that asks the file ingestion side for available files matching a set of
 * query entries, with optional paging. The message keeps its data in a separate body object that
 * is created lazily. The first read or write of any public property either parses the base
 * message's body string or starts an empty body, then caches it. Every property reads and writes
 * that cached body, and that body is what gets serialized into bytes when the message is sent. Two
 * static helpers rewrite a generic message's body bytes between the default JSON converters and
 * the LabVIEW converter.
 */
using Newtonsoft.Json;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.FileIngestion;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// The wrapper object around the actual message data.
    /// </summary>
    public class FileQueryAvailableFilesRequestBody
    {
        /// <summary>
        /// The query on file IDs, if selective.
        /// </summary>
        [JsonProperty("idQuery")]
        public StringQueryEntry IdQuery { get; set; }

        /// <summary>
        /// The JSON names in these attributes are the wire contract, so renaming one changes what
        /// senders and both LabVIEW conversions must use.
        /// </summary>
        [JsonProperty("pathQuery")]
        public StringQueryEntry PathQuery { get; set; }

        [JsonProperty("extensionQuery")]
        public StringQueryEntry ExtensionQuery { get; set; }

        /// <summary>
        /// Upper and lower size bounds travel as two independent entries of the same type, so each
        /// can be set or left null on its own.
        /// </summary>
        [JsonProperty("sizeMaxQuery")]
        public IntQueryEntry SizeMaxQuery { get; set; }

        [JsonProperty("sizeMinQuery")]
        public IntQueryEntry SizeMinQuery { get; set; }

        [JsonProperty("createdQuery")]
        public DateQueryEntry CreatedQuery { get; set; }

        /// <summary>
        /// Unlike the single entries above, this is a list, so several property conditions can be
        /// sent in one request.
        /// </summary>
        [JsonProperty("propertiesQuery")]
        public List<StringQueryEntry> PropertiesQuery { get; set; }

        /// <summary>
        /// Skip and Take are nullable, unlike the int paging fields of the list request, so a
        /// sender can leave paging unset rather than sending zero.
        /// </summary>
        [JsonProperty("skip")]
        public int? Skip { get; set; }

        [JsonProperty("take")]
        public int? Take { get; set; }

    }

    /// <summary>
    /// Request a list of available files from the file ingestion system based on a query.
    /// </summary>
    [Message(Name = "FileQueryAvailableFilesRequest")]
    public class FileQueryAvailableFilesRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public const string Name = "FileQueryAvailableFilesRequest";
        /// <summary>
        /// The same default converters both parse the cached body and serialize it, so reading and
        /// writing agree on format.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// New requests pass this fixed routing value to the base constructor, whereas responses
        /// route to the caller's ReplyTo.
        /// </summary>
        private const string RoutingParam = "FileIngestion";
        /// <summary>
        /// Stays null until MessageBody is first read.
        /// </summary>
        private FileQueryAvailableFilesRequestBody _body;
        
        /// <summary>
        /// The constructor in charge of creating an incoming message from a generic message.
        /// </summary>
        /// <param name="message">The generic message.</param>
        public FileQueryAvailableFilesRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Sets up a new request or response where applicable
        /// </summary>
        /// <param name="idQuery">The query on file IDs, if selective.</param>
        public FileQueryAvailableFilesRequest(StringQueryEntry idQuery, StringQueryEntry pathQuery, StringQueryEntry extensionQuery, IntQueryEntry sizeMaxQuery, IntQueryEntry sizeMinQuery, DateQueryEntry createdQuery, List<StringQueryEntry> propertiesQuery, int? skip, int? take)
            : base("FileQueryAvailableFilesRequest", "application/json", RoutingParam)
        {
            // Each assignment goes through MessageBody, so the first one creates the cached body
            // and the rest write into that same instance.
            IdQuery = idQuery;
            PathQuery = pathQuery;
            ExtensionQuery = extensionQuery;
            SizeMaxQuery = sizeMaxQuery;
            SizeMinQuery = sizeMinQuery;
            CreatedQuery = createdQuery;
            PropertiesQuery = propertiesQuery;
            Skip = skip;
            Take = take;
        }

        /// <summary>
        /// The query on file IDs, if selective.
        /// </summary>
        [JsonIgnore]
        public StringQueryEntry IdQuery
        {
            get => MessageBody.IdQuery; set => MessageBody.IdQuery = value;
        }

        [JsonIgnore]
        public StringQueryEntry PathQuery
        {
            get => MessageBody.PathQuery; set => MessageBody.PathQuery = value;
        }

        [JsonIgnore]
        public StringQueryEntry ExtensionQuery
        {
            get => MessageBody.ExtensionQuery; set => MessageBody.ExtensionQuery = value;
        }

        [JsonIgnore]
        public IntQueryEntry SizeMaxQuery
        {
            get => MessageBody.SizeMaxQuery; set => MessageBody.SizeMaxQuery = value;
        }

        [JsonIgnore]
        public IntQueryEntry SizeMinQuery
        {
            get => MessageBody.SizeMinQuery; set => MessageBody.SizeMinQuery = value;
        }

        [JsonIgnore]
        public DateQueryEntry CreatedQuery
        {
            get => MessageBody.CreatedQuery; set => MessageBody.CreatedQuery = value;
        }

        [JsonIgnore]
        public List<StringQueryEntry> PropertiesQuery
        {
            get => MessageBody.PropertiesQuery; set => MessageBody.PropertiesQuery = value;
        }

        [JsonIgnore]
        public int? Skip
        {
            get => MessageBody.Skip; set => MessageBody.Skip = value;
        }

        [JsonIgnore]
        public int? Take
        {
            get => MessageBody.Take; set => MessageBody.Take = value;
        }

        #region Internal message handling
        [JsonIgnore]
        private FileQueryAvailableFilesRequestBody MessageBody
        {
            get
            {
                // The body is parsed only once, and later calls return the cached instance, so
                // edits made through the properties survive until serialization.
                if(_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string yields a blank body with every entry null, so a
                    // fresh request can be filled without any parsing.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new FileQueryAvailableFilesRequestBody() : JsonConvert.DeserializeObject<FileQueryAvailableFilesRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }
        #endregion
        protected override byte[] GetMessageBodyAsBytes()
        {
            // This serializes the cached body rather than the original body string, so the values
            // set through the properties are what goes out.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region LabVIEW converters
		/// <summary>
        /// LabVIEW converter for messages from task execution (desktop) to application server (web).
		/// </summary>
		/// <param name="generic">The generic message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts the body from default JSON to the LabVIEW format with a full parse and
            // reserialize, replacing generic.BodyBytes in place.
            var body = JsonConvert.DeserializeObject<FileQueryAvailableFilesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);        
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// LabVIEW converter for messages from task execution (web) to application server (desktop).
        /// </summary>
        /// <param name="generic">The generic message.</param>
		public static void FromLv(GenericMessage generic)
        {
            // Reverses ToLv by reading LabVIEW-format JSON and writing it back with the default
            // converters, using the same body type so fields round-trip.
            var body = JsonConvert.DeserializeObject<FileQueryAvailableFilesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        #endregion LabVIEW converters

        /// <summary>
        /// Builds a one-line log summary in which each value goes through string.Format, so nulls
        /// print as empty text; for example, Skip 5 with Take null gives "Skip=5 | Take= | ".
        /// </summary>
        public string GetBodyLogString()
        {
            var bodyString = string.Empty;
            bodyString += string.Format(CultureInfo.InvariantCulture, "IdQuery={0} | ", IdQuery);
            bodyString += string.Format(CultureInfo.InvariantCulture, "PathQuery={0} | ", PathQuery);
            bodyString += string.Format(CultureInfo.InvariantCulture, "ExtensionQuery={0} | ", ExtensionQuery);
            bodyString += string.Format(CultureInfo.InvariantCulture, "SizeMaxQuery={0} | ", SizeMaxQuery);
            bodyString += string.Format(CultureInfo.InvariantCulture, "SizeMinQuery={0} | ", SizeMinQuery);
            bodyString += string.Format(CultureInfo.InvariantCulture, "CreatedQuery={0} | ", CreatedQuery);
            bodyString += string.Format(CultureInfo.InvariantCulture, "PropertiesQuery={0} | ", PropertiesQuery);
            bodyString += string.Format(CultureInfo.InvariantCulture, "Skip={0} | ", Skip);
            bodyString += string.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take);
            return bodyString;
        }

    }

}
