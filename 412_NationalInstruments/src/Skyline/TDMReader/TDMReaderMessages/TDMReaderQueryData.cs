using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
    /// <summary>
    /// One element of the response data: a single x channel paired with any number of y channels,
    /// tagged with the index of the request it answers.
    /// </summary>
    public class XYData
    {
        /// <summary>
        /// Parameterless constructor marked for Json.NET so deserialization always goes through it
        /// and leaves unset properties at their defaults.
        /// </summary>
        [JsonConstructor]
        public XYData() { }
        /// <summary>
        /// Name: x
        /// </summary>
        [JsonProperty("x")]
        public OneChannelData X { get; set; }

        /// <summary>
        /// Name: y    
        /// Longname: Y Columns
        /// </summary>
        [JsonProperty("y")]
        public List<OneChannelData> Y { get; set; }

        /// <summary>
        /// Name: request index
        /// </summary>
        [JsonProperty("requestIndex")]
        public int RequestIndex { get; set; }
    }

    /// <summary>
    /// Longname: Per Group Error
    /// </summary>
    public class PerGroupErrorEntry
    {
        /// <summary>
        /// Json.NET builds the entry through this constructor, so Code stays null and Group stays 0
        /// when the JSON omits them.
        /// </summary>
        [JsonConstructor]
        public PerGroupErrorEntry() { }
        /// <summary>
        /// Name: name
        /// Longname: Name
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Name: code
        /// Longname: Code
        /// </summary>
        [JsonProperty("code")]
        public int? Code { get; set; }

        /// <summary>
        /// Name: message
        /// Longname: Message
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// Name: args
        /// Longname: Args
        /// </summary>
        [JsonProperty("args")]
        public List<string> Args { get; set; }

        /// <summary>
        /// Name: group
        /// </summary>
        [JsonProperty("group")]
        public int Group { get; set; }
    }

    /// <summary>
    /// Longname: Error
    /// </summary>
    public class ErrorEntry
    {
        /// <summary>
        /// Code is nullable, so an entry without a code round-trips as null rather than as 0.
        /// </summary>
        [JsonConstructor]
        public ErrorEntry() { }
        /// <summary>
        /// Name: name
        /// Longname: Name
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Name: code
        /// Longname: Code
        /// </summary>
        [JsonProperty("code")]
        public int? Code { get; set; }

        /// <summary>
        /// Name: message
        /// Longname: Message
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// Name: args
        /// Longname: Args
        /// </summary>
        [JsonProperty("args")]
        public List<string> Args { get; set; }

        /// <summary>
        /// Name: innerErrors
        /// Longname: Internal Error
        /// Longname: [][] "Only return detailed errors for the first n channels"
        /// Default Value: 50.0
        /// </summary>
        [JsonProperty("innerErrors")]
        public List<PerGroupErrorEntry> InnerErrors { get; set; }
    }
    /// <summary>
    /// Payload of the query data response: the per-request XY data plus an optional error for the
    /// whole query.
    /// </summary>
    public class ReturnedXYData
    {
        /// <summary>
        /// TimeUtcOffsetHours has no JsonProperty attribute, so Json.NET uses the property name
        /// itself as the key, unlike the lower-case keys of its siblings.
        /// </summary>
        [JsonConstructor]
        public ReturnedXYData() { }
        /// <summary>
        /// Name: data
        /// Longname: Data
        /// </summary>
        [JsonProperty("data")]
        public List<XYData> Data { get; set; }

        /// <summary>
        /// Longname: Time UTC Offset Hours
        /// </summary>
        public double TimeUtcOffsetHours { get; set; }

        /// <summary>
        /// Name: error
        /// Longname: Error
        /// </summary>
        [JsonProperty("error")]
        public ErrorEntry Error { get; set; }
    }

    /// <summary>
    /// Request body as it travels on the bus; the message class exposes its single field through a
    /// JsonIgnore property that forwards here.
    /// </summary>
    public class TDMReaderQueryDataRequestBody
    {
        /// <summary>
        /// Name: channelSpecifications
        /// Longname: Channel Specifications
        /// Longname: [][]"List of channel(s) to query.  Group and channel names are case sensitive.", ""
        /// </summary>
        [JsonProperty("channelSpecifications")]
        public ChannelSpecifications ChannelSpecifications { get; set; }

    }
    /// <summary>
    /// Longname:Query Data
    /// </summary>
    [Message(Name = "TDMReaderQueryDataRequest")]
    public class TDMReaderQueryDataRequest : RequestMessage
    {

        #region Statics

        /// <summary>
        /// The topic
        /// 
        /// This publish only message command is used to request measured data for a list of
        /// channels from an open file. The channels must be in the same file.  The output is
        /// an array of wavecharts.
        /// </summary>
        public const string Name = "TDMReaderQueryDataRequest";
        /// <summary>
        /// Shared by the lazy body parse and by serialization, so both directions use the same
        /// converter set.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Routing parameter handed to the base constructor; every request message in these files
        /// passes the same value.
        /// </summary>
        private const string RoutingParam = "TDMReader";

        #endregion

        #region Constructors

        /// <summary>
        /// Copy Constructor for TDMReaderQueryDataRequest from message
        /// </summary>
        /// <param name="message"></param>
        public TDMReaderQueryDataRequest(GenericMessage message) : base(message)
        {

        }

        
        /// <summary>
        /// Message Constructor for TDMReaderQueryDataRequest from parameters
        /// </summary>
          /// <param name="channelSpecifications">List of channel(s) to query.  Group and channel names are case sensitive.</param>

        public TDMReaderQueryDataRequest(
            ChannelSpecifications channelSpecifications
            ) : base(Name, "application/json", RoutingParam)
        {
            // The assignment goes through MessageBody, so the first set creates an empty body
            // object because BodyString has nothing to parse yet.
            this.ChannelSpecifications = channelSpecifications;
            

        }

        #endregion


        /// <summary>
        /// Cached body; null until the first property access, and reused after that so every change
        /// lands on the same object.
        /// </summary>
        private TDMReaderQueryDataRequestBody _body;

        #region Properties

        /// <summary>
        /// Name: channelSpecifications
        ///Longname: Channel Specifications
        ///Longname: [][]"List of channel(s) to query.  Group and channel names are case sensitive.", ""
        /// </summary>
        [JsonIgnore]
        public ChannelSpecifications ChannelSpecifications
        {
            // Reads and writes go through the cached body, so a value set here is what
            // GetMessageBodyAsBytes later serializes.
            get => MessageBody.ChannelSpecifications; set => MessageBody.ChannelSpecifications = value;
            
        }

  
        /// <summary>
        /// Lazily parses BodyString once; an empty or null string gives a fresh body with default
        /// values instead of a parse.
        /// </summary>
        [JsonIgnore]
        private TDMReaderQueryDataRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // Once _body is set it is never reparsed, so a later change to the raw body
                    // bytes is not reflected in the properties.
                    _body = string.IsNullOrEmpty(bodyString) ? new TDMReaderQueryDataRequestBody() : JsonConvert.DeserializeObject<TDMReaderQueryDataRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        #endregion

        /// <summary>
        /// Serializes the cached body, not the incoming bytes, so a message built from a
        /// GenericMessage and never read re-emits its body after parsing and re-serializing it.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // UTF-8 matches the decoding used in ToLv and FromLv.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region Converters

        /// <summary>
        /// Converts the message body from JSON to LV-encoded JSON for TDMReaderQueryDataRequest
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Parses standard JSON with the message's converters, then re-emits it through the
            // LabVIEW converter for the LabVIEW side.
            var body = JsonConvert.DeserializeObject<TDMReaderQueryDataRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
            // Body JSON doesn't need to be modified (has no fields in common with LabVIEW), but does need to be
            // altered in order to continue through LabVIEW (which uses its own to/from JSON mechanism).
        }

        /// <summary>
        /// Converts the message body from LV-encoded JSON to JSON for TDMReaderQueryDataRequest
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // Inverse of ToLv: the body is read in the LabVIEW format and written back with the
            // default converters, replacing BodyBytes in place.
            var body = JsonConvert.DeserializeObject<TDMReaderQueryDataRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body,_converters));
        }
        #endregion

        #region LogString Helper

        /// <summary>
        /// Values go through the invariant culture so numbers log the same on every machine; a
        /// reference-type value logs through its ToString.
        /// </summary>
        public string GetBodyLogString()
        {
            return "" +
                string.Format(System.Globalization.CultureInfo.InvariantCulture, "ChannelSpecifications={0} | ", ChannelSpecifications)
                ;
        }

        #endregion

    }
    /// <summary>
    /// Response body; the Data wrapper holds both the XY results and an optional error entry.
    /// </summary>
    public class TDMReaderQueryDataResponseBody
    {
        public TDMReaderQueryDataResponseBody() { }
        /// <summary>
        /// Name: data
        /// Longname: Data
        /// </summary>
        [JsonProperty("data")]
        public ReturnedXYData Data { get; set; }

    }
    /// <summary>
    /// Longname:Query Data Response
    /// </summary>
    [Message(Name = "TDMReaderQueryDataResponse")]
    public class TDMReaderQueryDataResponse : ResponseMessage
    {

        #region Statics

        /// <summary>
        /// The topic
        /// 
        /// This publish only message command is used to request measured data for a list of
        /// channels from an open file. The channels must be in the same file.  The output is
        /// an array of wavecharts.
        /// </summary>
        public const string Name = "TDMReaderQueryDataResponse";
        /// <summary>
        /// Same converter set in both directions keeps the lazy parse and GetMessageBodyAsBytes
        /// symmetric.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        #endregion

        #region Constructors

        /// <summary>
        /// Copy Constructor for TDMReaderQueryDataResponse from message
        /// </summary>
        /// <param name="message"></param>
        public TDMReaderQueryDataResponse(GenericMessage message) : base(message)
        {

        }

       /// <summary>
        /// Routing source through Message for TDMReaderQueryDataResponse response
        /// This constructor should be used to respond to the message from which the
        /// routingSource came.
        /// </summary>
        /// <param name="routingSource">the remote routing source</param>
       
        /// <param name="data">Array of XY data that represents the requested measured channels</param>
        public TDMReaderQueryDataResponse(IRoutingSource routingSource,
            ReturnedXYData data
            ) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id lets the requester match this reply to its request; the
            // reply goes to the requester's ReplyTo address.
            this.CorrelationId = routingSource.CorrelationId;
            this.Data = data;
        }
        /// <summary>
        /// Constructor for where the outcome of the TDMReaderQueryData command is an error
        /// </summary>
        /// <param name="routingSource">the remote source routing information</param>
        /// <param name="error">the error that occured during TDMReaderQueryData execution</param>
        public TDMReaderQueryDataResponse(IRoutingSource routingSource, Error error) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error path leaves Data unset; the body then serializes with a null data field.
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;

        }

        #endregion


        private TDMReaderQueryDataResponseBody _body;

        #region Properties

        /// <summary>
        /// Name: data
        /// Longname: Data
        /// </summary>
        [JsonIgnore]
        public ReturnedXYData Data
        {
            get => MessageBody.Data; set => MessageBody.Data = value;
            
        }

  
        [JsonIgnore]
        private TDMReaderQueryDataResponseBody MessageBody
        {
            get
            {
                // Parses BodyString only on first access; an empty string yields a default body.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TDMReaderQueryDataResponseBody() : JsonConvert.DeserializeObject<TDMReaderQueryDataResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        #endregion

        /// <summary>
        /// Emits the cached body as UTF-8 JSON, re-serialized even if it was only parsed.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }


        #region Converters

        /// <summary>
        /// Converts the message body from JSON to LV-encoded JSON for TDMReaderQueryDataResponse
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Round-trips the body through the typed class, so fields unknown to
            // TDMReaderQueryDataResponseBody are dropped in the conversion.
            var body = JsonConvert.DeserializeObject<TDMReaderQueryDataResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
            // Body JSON doesn't need to be modified (has no fields in common with LabVIEW), but does need to be
            // altered in order to continue through LabVIEW (which uses its own to/from JSON mechanism).
        }

        /// <summary>
        /// Converts the message body from LV-encoded JSON to JSON for TDMReaderQueryDataResponse
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // Reads the LabVIEW format and rewrites BodyBytes with the default converters.
            var body = JsonConvert.DeserializeObject<TDMReaderQueryDataResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body,_converters));
        }
        #endregion

        #region LogString Helper

        public string GetBodyLogString()
        {
            return "" +
                string.Format(System.Globalization.CultureInfo.InvariantCulture, "Data={0} | ", Data)
                ;
        }

        #endregion

    }
}
