using NationalInstruments.Skyline.MessageBus;
using Newtonsoft.Json;
using System;
using System.Text;
using System.Globalization;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    /// <summary>
    /// Reply to the file-ingestion query. The body is held as a typed object that is built on first
    /// access and written back out as JSON when the message is sent.
    /// </summary>
    [Message(Name = AssetPerformanceManagementQueryAssetsForFileIngestionResponse.Name)]
    public class AssetPerformanceManagementQueryAssetsForFileIngestionResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message type
        /// </summary>
        public const string Name = "AssetPerformanceManagementQueryAssetsForFileIngestionResponse";

        /// <summary>
        /// Stays null until MessageBody is first read. After that, every property reads and writes
        /// this instance rather than the raw body bytes.
        /// </summary>
        private AssetPerformanceManagementQueryAssetsForFileIngestionResponseBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;


        /// <summary>
        /// Constructor used for creating a new AssetPerformanceManagementQueryAssetsForFileIngestionResponse message for sending
        /// </summary>
        /// <param name="message">An existing, generic message who's properties are copied.</param>
        public AssetPerformanceManagementQueryAssetsForFileIngestionResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor used for creating a new AssetPerformanceManagementQueryAssetsForFileIngestionResponse message for sending
        /// </summary>
        /// <param name="routingSource">An object that contains routing information, eg the IRoutingSource that was provided with a request message.</param>
        /// <param name="fileId">The ID of the file that was ingested.</param>
        public AssetPerformanceManagementQueryAssetsForFileIngestionResponse(IRoutingSource routingSource, string fileId) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply carries the request's correlation id and goes to its ReplyTo address, so
            // the sender can match this reply to its request.
            CorrelationId = routingSource.CorrelationId;

            FileId = fileId;
        }

        /// <summary>
        /// Constructor used for creating a new AssetPerformanceManagementQueryAssetsForFileIngestionResponse message for sending
        /// </summary>
        /// <param name="routingSource">An object that contains routing information, eg the IRoutingSource that was provided with a request message.</param>
        /// <param name="error">An error message to be returned to the sender.</param>
        public AssetPerformanceManagementQueryAssetsForFileIngestionResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            // Only Error is set here. The body stays empty, so FileId reads back as null.
            Error = error;
        }

        /// <summary>
        /// The ID of the file that was ingested.
        /// </summary>
        [JsonIgnore]
        public string FileId
        {
            get { return MessageBody.FileId; }
            set { MessageBody.FileId = value; }
        }

        [JsonIgnore]
        private AssetPerformanceManagementQueryAssetsForFileIngestionResponseBody MessageBody
        {
            get
            {
                // Deserialization is lazy and happens once. A message built by the GenericMessage
                // constructor parses its incoming body here. A newly built message, with an empty
                // body string, starts from a blank body instead.
                if (_body == null)
                {
                    var json = this.BodyString;
                    _body = string.IsNullOrEmpty(json) ? new AssetPerformanceManagementQueryAssetsForFileIngestionResponseBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsForFileIngestionResponseBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // The whole typed body is serialized on send. Values set through the properties
            // therefore reach the wire even though BodyString was never updated.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts an existing message to a labview-friendly representation for use with LabVIEW NXG.
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // ToLv reads the standard JSON form and rewrites it in the LabVIEW form, replacing the
            // message bytes in place. Running it twice would feed LabVIEW-form JSON to the
            // standard converters.
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsForFileIngestionResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
#pragma warning disable CS0618 // Type or member is obsolete
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>
        /// Converts a labview-friendly representation to the format expected by the library for use with LabVIEW NXG.
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            // FromLv is the inverse of ToLv. Its input must already be in the LabVIEW form.
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsForFileIngestionResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
#pragma warning restore CS0618 // Type or member is obsolete
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            string bodyString = string.Empty;

            // Calling this forces the body to be parsed if it has not been parsed already.
            bodyString += string.Format(CultureInfo.InvariantCulture, "FileId={0} | ", FileId);

            return bodyString;
        }

    }
}
