using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Request message body definition
    /// </summary>
    public class SaltCancelJobRequestBody {
        /// <summary>
        /// Request data
        /// </summary>
        [JsonProperty("requestData")]
        public List<CancelJobRequestData> RequestData { get; set; }
    }

    /// <summary>
    /// Request Message of SaltCancelJob
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltCancelJobRequest : RequestMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "SaltCancelJobRequest";
        /// <summary>
        /// Fixed routing parameter used for every cancel request.
        /// </summary>
        private const string RoutingParam = "Salt";
        /// <summary>
        /// These converters decide the standard JSON shape of the CancelJobRequestData items.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Filled on the first access to MessageBody and reused afterwards.
        /// </summary>
        private SaltCancelJobRequestBody _body;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        public SaltCancelJobRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor for messages
        /// </summary>
        /// <param name="requestData"></param>
        public SaltCancelJobRequest(List<CancelJobRequestData> requestData) : base(Name, "application/json", RoutingParam)
        {
            // The list reference is stored as given. A null list gives a body whose requestData is
            // null.
            RequestData = requestData;
        }

        /// <summary>
        /// Request data
        /// </summary>
        [JsonIgnore]
        public List<CancelJobRequestData> RequestData
        {
            // The getter hands back the body's own list, so changes made through it show up in
            // later serialization.
            get { return MessageBody.RequestData; }
            set { MessageBody.RequestData = value; }
        }

        /// <summary>
        /// Request message body definition
        /// </summary>
        [JsonIgnore]
        private SaltCancelJobRequestBody MessageBody
        {
            get
            {
                // The body is parsed once; later edits to BodyString are not reflected.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body string gives a body with a null list, not an empty list, so
                    // callers must handle null.
                    _body = string.IsNullOrEmpty(bodyString) ? new SaltCancelJobRequestBody() : JsonConvert.DeserializeObject<SaltCancelJobRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Get body as bytes
        /// </summary>
        /// <returns></returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // The cached body, including any list changes, is what gets encoded as UTF-8 JSON.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Convert message to LabVIEW defined type.
        /// LabVIEW controls and indicators are represented differently across the networks and LabVIEW deserialization does not work correctly.
        /// Because of that we need to convert LabVIEW specific types.
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // The list is read with the default converters and then rewritten with the LabVIEW
            // converter; the order is required.
            var body = JsonConvert.DeserializeObject<SaltCancelJobRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert message from LabVIEW defined type.
        /// LabVIEW controls and indicators are represented differently across the networks and LabVIEW deserialization does not work correctly.
        /// Because of that we need to convert LabVIEW specific types to the standard ones that could be used in C# services.
        /// </summary>
        /// <param name="generic">Generic network message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // The inverse of ToLv: it parses the LabVIEW-form list and writes the standard form
            // back into the message.
            var body = JsonConvert.DeserializeObject<SaltCancelJobRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get body log
        /// </summary>
        public string GetBodyLogString()
        {
            // The list is formatted with its ToString, so only the collection type appears, not
            // the individual items.
            return string.Empty
                    + string.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData)
                ;
                    }
    }
}
