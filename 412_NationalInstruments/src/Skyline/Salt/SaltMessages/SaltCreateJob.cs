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
    #region SaltCreateJobRequest

    /// <summary>
    /// Message class for SaltCreateJobMessage request
    /// </summary>
    [Message(Name = Name)]
    public class SaltCreateJobRequest : RequestMessage
    {
        /// <summary>
        /// The bus matches incoming messages to this class by this name through the Message
        /// attribute, so renaming it breaks delivery of messages already in flight.
        /// </summary>
        public const string Name = "SaltCreateJobRequest";
        /// <summary>
        /// Every request here is routed with this same parameter, so all four request types reach
        /// the same handler.
        /// </summary>
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Converters for messages with no custom structure
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.GetCustomConverters(new JsonObjectConverter());

        /// <summary>
        /// The message body.
        /// </summary>
        private SaltCreateJobRequestBody _body;

        /// <summary>
        /// Create a new GenericMessage to hold this message
        /// Used by messaging infrastructure to unpack into message
        /// </summary>
        /// <param name="message"></param>
        public SaltCreateJobRequest(GenericMessage message)
            : base(message)
        {
            //do nothing
        }

        /// <summary>
        /// Public constructor for a SaltCreateJobRequest
        /// </summary>
        /// <param name="requestData"></param>
        public SaltCreateJobRequest(CreateJobRequestData requestData)
            : base(Name, "application/json", RoutingParam)
        {
            // Setting through the property builds the body lazily; with no body string yet, a
            // fresh empty body is created and the data stored in it.
            RequestData = requestData;
        }
        
        #region Payload Properties

        /// <summary>
        /// RequestData object
        /// </summary>
        [JsonIgnore]
        public CreateJobRequestData RequestData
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
        private SaltCreateJobRequestBody MessageBody
        {
            get
            {
                // The body is parsed once and cached; later changes to BodyString are not seen
                // after the first access.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // An empty or null body string yields an empty body, so RequestData reads as
                    // null instead of throwing.
                    _body = string.IsNullOrEmpty(bodyString) ?
                        new SaltCreateJobRequestBody() :
                        JsonConvert.DeserializeObject<SaltCreateJobRequestBody>(bodyString, _converters);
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
            // Serializes the cached body, so values set through the properties are what go on the
            // wire.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Convert C# to LabVIEW-Friendly Json
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Reads the bytes with the C# converters and rewrites them in LabVIEW form; the two
            // converter sets must describe the same fields or data is lost in the round trip.
            SaltCreateJobRequestBody body = JsonConvert.DeserializeObject<SaltCreateJobRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert LabVIEW-Friendly Json to C#
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv: parse LabVIEW-form JSON, then write it back with the C#
            // converters.
            SaltCreateJobRequestBody body = JsonConvert.DeserializeObject<SaltCreateJobRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get the string representation of the body contents
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            // Invariant culture keeps log text the same on every machine locale; a null
            // RequestData prints as an empty value.
            var result = String.Empty
                + String.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData)
                ;
            return result;
        }
    }

    #endregion SaltCreateJobRequest
    #region SaltCreateJobResponse

    /// <summary>
    /// Message body container for SaltCreateJobMessage
    /// </summary>
    public class SaltCreateJobResponseBody
    {
        /// <summary>
        /// These JSON names are the wire contract shared with LabVIEW callers; changing them breaks
        /// both directions.
        /// </summary>
        [JsonProperty("responseData")]
        public CreateJobResponseData ResponseData { get; set; }
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Message Response class for SaltCreateJobMessage
    /// </summary>
    [Message(Name = Name)]
    public class SaltCreateJobResponse : ResponseMessage
    {
        /// <summary>
        /// Must stay unique among message names, since the Message attribute registers the class
        /// under it.
        /// </summary>
        public const string Name = "SaltCreateJobResponse";

        /// <summary>
        /// The Message Body
        /// </summary>
        private SaltCreateJobResponseBody _body;

        /// <summary>
        /// Create a new GenericMessage to hold this message
        /// Used by messaging infrastructure to unpack into message
        /// </summary>
        /// <param name="message"></param>
        public SaltCreateJobResponse(GenericMessage message)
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
        public SaltCreateJobResponse(IRoutingSource routingSource, CreateJobResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id lets the requester pair this response with its request.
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
        public SaltCreateJobResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // This path leaves ResponseData and Status unset, so the body serializes with both
            // null.
            Error = error;
        }

        #region Properties

        /// <summary>
        /// The response data
        /// </summary>
        [JsonIgnore]
        public CreateJobResponseData ResponseData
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
        /// Status For SaltCreateJob Response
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
        private SaltCreateJobResponseBody MessageBody
        {
            get
            {
                // Same lazy parse as the request: once cached, the body is never reparsed.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ?
                        new SaltCreateJobResponseBody() :
                        JsonConvert.DeserializeObject<SaltCreateJobResponseBody>(bodyString, _converters);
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
            SaltCreateJobResponseBody body = JsonConvert.DeserializeObject<SaltCreateJobResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert LabVIEW-Friendly Json to C#
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            SaltCreateJobResponseBody body = JsonConvert.DeserializeObject<SaltCreateJobResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get the string representation of the body contents
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            // Each field ends with " | ", so a response with data "x" and status "ok" logs as
            // "ResponseData=x | Status=ok | ".
            var result = String.Empty 
                + String.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData)
                + String.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status)
   ;   
            return result;
        }
    }

    #endregion SaltCreateJobResponse
}
