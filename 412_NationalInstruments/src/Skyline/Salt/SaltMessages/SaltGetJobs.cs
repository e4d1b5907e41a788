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
    #region SaltGetJobsRequest

    /// <summary>
    /// Message body container for SaltGetJobsMessage
    /// </summary>
    public class SaltGetJobsRequestBody
    {
        [JsonProperty("requestData")]
        public GetJobsRequestData RequestData { get; set; }
    }

    /// <summary>
    /// Message class for SaltGetJobsMessage request
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetJobsRequest : RequestMessage
    {
        /// <summary>
        /// The bus resolves this class from this name; it must not change while senders use it.
        /// </summary>
        public const string Name = "SaltGetJobsRequest";
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Converters for messages with no custom structure
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.GetCustomConverters(new JsonObjectConverter());

        /// <summary>
        /// The message body.
        /// </summary>
        private SaltGetJobsRequestBody _body;

        /// <summary>
        /// Create a new GenericMessage to hold this message
        /// Used by messaging infrastructure to unpack into message
        /// </summary>
        /// <param name="message"></param>
        public SaltGetJobsRequest(GenericMessage message)
            : base(message)
        {
            //do nothing
        }

        /// <summary>
        /// Public constructor for a SaltGetJobsRequest
        /// </summary>
        /// <param name="requestData"></param>
        public SaltGetJobsRequest(GetJobsRequestData requestData)
            : base(Name, "application/json", RoutingParam)
        {
            // Goes through the lazily created body, which starts empty when no body string exists.
            RequestData = requestData;
        }
        
        #region Payload Properties

        /// <summary>
        /// RequestData object
        /// </summary>
        [JsonIgnore]
        public GetJobsRequestData RequestData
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
        private SaltGetJobsRequestBody MessageBody
        {
            get
            {
                // Parsed once and cached; edits to BodyString after first access are ignored.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // Empty or null body text gives an empty body with RequestData null.
                    _body = string.IsNullOrEmpty(bodyString) ?
                        new SaltGetJobsRequestBody() :
                        JsonConvert.DeserializeObject<SaltGetJobsRequestBody>(bodyString, _converters);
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
            // Both converter sets must agree on the fields, or values are dropped when converting
            // to LabVIEW form.
            SaltGetJobsRequestBody body = JsonConvert.DeserializeObject<SaltGetJobsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert LabVIEW-Friendly Json to C#
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // Inverse of ToLv; the result is rewritten with the C# converters.
            SaltGetJobsRequestBody body = JsonConvert.DeserializeObject<SaltGetJobsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get the string representation of the body contents
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            // Invariant culture keeps the log line stable across locales.
            var result = String.Empty
                + String.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData)
                ;
            return result;
        }
    }

    #endregion SaltGetJobsRequest
    #region SaltGetJobsResponse

    /// <summary>
    /// Message body container for SaltGetJobsMessage
    /// </summary>
    public class SaltGetJobsResponseBody
    {
        /// <summary>
        /// Wire names shared with LabVIEW callers; renaming breaks existing peers.
        /// </summary>
        [JsonProperty("responseData")]
        public GetJobsResponseData ResponseData { get; set; }
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Message Response class for SaltGetJobsMessage
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetJobsResponse : ResponseMessage
    {
        public const string Name = "SaltGetJobsResponse";

        /// <summary>
        /// The Message Body
        /// </summary>
        private SaltGetJobsResponseBody _body;

        /// <summary>
        /// Create a new GenericMessage to hold this message
        /// Used by messaging infrastructure to unpack into message
        /// </summary>
        /// <param name="message"></param>
        public SaltGetJobsResponse(GenericMessage message)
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
        public SaltGetJobsResponse(IRoutingSource routingSource, GetJobsResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id ties this reply to the original request.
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
        public SaltGetJobsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // The error path sets no ResponseData or Status; both serialize as null.
            Error = error;
        }

        #region Properties

        /// <summary>
        /// The response data
        /// </summary>
        [JsonIgnore]
        public GetJobsResponseData ResponseData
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
        /// Status For SaltGetJobs Response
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
        private SaltGetJobsResponseBody MessageBody
        {
            get
            {
                // The body is cached on first access and not reparsed later.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ?
                        new SaltGetJobsResponseBody() :
                        JsonConvert.DeserializeObject<SaltGetJobsResponseBody>(bodyString, _converters);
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
            SaltGetJobsResponseBody body = JsonConvert.DeserializeObject<SaltGetJobsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert LabVIEW-Friendly Json to C#
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            SaltGetJobsResponseBody body = JsonConvert.DeserializeObject<SaltGetJobsResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get the string representation of the body contents
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            // Fields are separated by " | " so log lines can be split on that marker.
            var result = String.Empty 
                + String.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData)
                + String.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status)
   ;   
            return result;
        }
    }

    #endregion SaltGetJobsResponse
}
