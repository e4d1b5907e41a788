using System;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    #region SaltGetSystemsRequest

    /// <summary>
    /// Message body container for SaltGetSystemsMessage
    /// </summary>
    public class SaltGetSystemsRequestBody
    {
        [JsonProperty("requestData")]
        public GetSystemsRequestData RequestData { get; set; }
    }

    /// <summary>
    /// Message class for SaltGetSystemsMessage request
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetSystemsRequest : RequestMessage
    {
        /// <summary>
        /// The bus maps incoming messages to this class by this name.
        /// </summary>
        public const string Name = "SaltGetSystemsRequest";
        /// <summary>
        /// Same routing parameter as the other requests, so all go to one handler.
        /// </summary>
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Converters for messages with no custom structure
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The message body.
        /// </summary>
        private SaltGetSystemsRequestBody _body;

        /// <summary>
        /// Create a new GenericMessage to hold this message
        /// Used by messaging infrastructure to unpack into message
        /// </summary>
        /// <param name="message"></param>
        public SaltGetSystemsRequest(GenericMessage message)
            : base(message)
        {
            //do nothing
        }

        /// <summary>
        /// Public constructor for a SaltGetSystemsRequest
        /// </summary>
        /// <param name="requestData"></param>
        public SaltGetSystemsRequest(GetSystemsRequestData requestData)
            : base(Name, "application/json", RoutingParam)
        {
            // Stored through the lazily created body, which starts empty.
            RequestData = requestData;
        }
        
        #region Payload Properties

        /// <summary>
        /// RequestData object
        /// </summary>
        [JsonIgnore]
        public GetSystemsRequestData RequestData
        {
            get
            {
                return MessageBody.RequestData;
            }
            set
            {
                MessageBody.RequestData = value;
            }
        }
        #endregion Payload properties

        /// <summary>
        /// The Message Body
        /// </summary>
        [JsonIgnore]
        private SaltGetSystemsRequestBody MessageBody
        {
            get
            {
                // Parsed once and cached; later changes to BodyString are not picked up.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // Empty or null body text gives an empty body with RequestData null rather
                    // than a parse error.
                    _body = string.IsNullOrEmpty(bodyString) ?
                        new SaltGetSystemsRequestBody() :
                        JsonConvert.DeserializeObject<SaltGetSystemsRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Get body as bytes to set Generic Message BodyBytes
        /// </summary>
        /// <returns></returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Convert C# to LabVIEW-Friendly Json
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // The default and LabVIEW converter sets must cover the same fields for the conversion
            // to keep all data.
            SaltGetSystemsRequestBody body = JsonConvert.DeserializeObject<SaltGetSystemsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert LabVIEW-Friendly Json to C#
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // Inverse of ToLv, writing the result back with the C# converters.
            SaltGetSystemsRequestBody body = JsonConvert.DeserializeObject<SaltGetSystemsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get the string representation of the body contents
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            // Invariant culture keeps the log output the same on every locale.
            var result = String.Empty
                + String.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData)
                ;
            return result;
        }
    }

    #endregion SaltGetSystemsRequest
    #region SaltGetSystemsResponse

    /// <summary>
    /// Message body container for SaltGetSystemsMessage
    /// </summary>
    public class SaltGetSystemsResponseBody
    {
        /// <summary>
        /// JSON names form the contract with LabVIEW peers; keep them fixed.
        /// </summary>
        [JsonProperty("responseData")]
        public GetSystemsResponseData ResponseData { get; set; }
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Message Response class for SaltGetSystemsMessage
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetSystemsResponse : ResponseMessage
    {
        public const string Name = "SaltGetSystemsResponse";

        /// <summary>
        /// The Message Body
        /// </summary>
        private SaltGetSystemsResponseBody _body;

        /// <summary>
        /// Create a new GenericMessage to hold this message
        /// Used by messaging infrastructure to unpack into message
        /// </summary>
        /// <param name="message"></param>
        public SaltGetSystemsResponse(GenericMessage message)
            : base(message)
        {
            //do nothing
        }

        /// <summary>
        /// Master constructor.
        /// Responds with new data in routingSource.ReplyTo
        /// </summary>
        /// <param name="routingSource">Routing Source</param>
        /// <param name="responseData">Response Data</param> 
        /// <param name="status">Status</param> 
        public SaltGetSystemsResponse(IRoutingSource routingSource, GetSystemsResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id lets the requester match this response.
            CorrelationId = routingSource.CorrelationId;
            ResponseData = responseData;
            Status = status;
        }

        /// <summary>
        /// Overload constructor. 
        /// Sets ResponseMessage Error object with passed error
        /// </summary>
        /// <param name="routingSource">Routing Source</param>
        /// <param name="error">Error object</param>
        public SaltGetSystemsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // The error path leaves ResponseData and Status null in the serialized body.
            Error = error;
        }

        #region Properties

        /// <summary>
        /// The response data
        /// </summary>
        [JsonIgnore]
        public GetSystemsResponseData ResponseData
        {
            get
            {
                return MessageBody.ResponseData;
            }
            set
            {
                MessageBody.ResponseData = value;
            }
        }

        /// <summary>
        /// Status For SaltGetSystems Response
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status 
        {
            get
            {
                return MessageBody.Status;
            }
            set
            {
                MessageBody.Status = value;
            }
        }

        /// <summary>
        /// The Message Body
        /// </summary>
        [JsonIgnore]
        private SaltGetSystemsResponseBody MessageBody
        {
            get
            {
                // Cached after the first parse; BodyString changes afterwards are ignored.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ?
                        new SaltGetSystemsResponseBody() :
                        JsonConvert.DeserializeObject<SaltGetSystemsResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }
        
        #endregion

        /// <summary>
        /// Converters for messages with no custom structure
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Get body as bytes to set Generic Message BodyBytes
        /// </summary>
        /// <returns></returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Convert C# to LabVIEW-Friendly Json
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            SaltGetSystemsResponseBody body = JsonConvert.DeserializeObject<SaltGetSystemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert LabVIEW-Friendly Json to C#
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            SaltGetSystemsResponseBody body = JsonConvert.DeserializeObject<SaltGetSystemsResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get the string representation of the body contents
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            // Each field is followed by " | ", e.g. "ResponseData=a | Status=b | ".
            var result = String.Empty 
                + String.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData)
                + String.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status)
   ;   
            return result;
        }
    }

    #endregion SaltGetSystemsResponse
}
