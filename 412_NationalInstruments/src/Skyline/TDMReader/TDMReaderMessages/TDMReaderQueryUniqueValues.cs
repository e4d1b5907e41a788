using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
    /// <summary>
    /// MaxNumberOfUniqueValues is a plain int, so an absent JSON field deserializes as 0, which the
    /// field's own description reads as "return all".
    /// </summary>
    public class TDMReaderQueryUniqueValuesRequestBody
    {
        /// <summary>
        /// Name: channelSpecifications
        /// Longname: [][]"List of channel(s) to query.  Group and channel names are case sensitive.", ""
        /// </summary>
        [JsonProperty("channelSpecifications")]
        public List<OneChannelSpecifier> ChannelSpecifications { get; set; }

        /// <summary>
        /// Name: maxNumberOfUniqueValues
        /// Longname: Max Number of Unique Values
        /// Longname: [][]"The maximum number of unique values to return for each channel (leave 0 to return all)", ""
        /// Default Value: 0.0
        /// </summary>
        [JsonProperty("maxNumberOfUniqueValues")]
        public int MaxNumberOfUniqueValues { get; set; }

    }
    /// <summary>
    /// Longname:Query Unique Values
    /// </summary>
    [Message(Name = "TDMReaderQueryUniqueValuesRequest")]
    public class TDMReaderQueryUniqueValuesRequest : RequestMessage
    {

        #region Statics

        /// <summary>
        /// The topics
        /// 
        /// This publish only message command is used to request unique data for a list of
        /// channels from an open file. The channels must be in the same file.
        /// </summary>
        public const string Name = "TDMReaderQueryUniqueValuesRequest";
        /// <summary>
        /// Used both to parse BodyString and to serialize the body, keeping the two directions
        /// consistent.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private const string RoutingParam = "TDMReader";

        #endregion

        #region Constructors

        /// <summary>
        /// Copy Constructor for TDMReaderQueryUniqueValuesRequest from message
        /// </summary>
        /// <param name="message"></param>
        public TDMReaderQueryUniqueValuesRequest(GenericMessage message) : base(message)
        {

        }

        
        /// <summary>
        /// Message Constructor for TDMReaderQueryUniqueValuesRequest from parameters
        /// </summary>
          /// <param name="channelSpecifications">List of channel(s) to query.  Group and channel names are case sensitive.</param>
          /// <param name="maxNumberOfUniqueValues">The maximum number of unique values to return for each channel (leave 0 to return all)</param>

        public TDMReaderQueryUniqueValuesRequest(
            List<OneChannelSpecifier> channelSpecifications, 
            int maxNumberOfUniqueValues
            ) : base(Name, "application/json", RoutingParam)
        {
            // Both assignments go through MessageBody; the first one creates the empty cached body
            // that the second then fills.
            this.ChannelSpecifications = channelSpecifications;
            this.MaxNumberOfUniqueValues = maxNumberOfUniqueValues;
            

        }

        #endregion


        /// <summary>
        /// Cached body, created on first property access and reused for every later get and set.
        /// </summary>
        private TDMReaderQueryUniqueValuesRequestBody _body;

        #region Properties

        /// <summary>
        /// Name: channelSpecifications
        ///Longname: Channel Specifications
        ///Longname: [][]"List of channel(s) to query.  Group and channel names are case sensitive.", ""
        /// </summary>
        [JsonIgnore]
        public List<OneChannelSpecifier> ChannelSpecifications
        {
            get => MessageBody.ChannelSpecifications; set => MessageBody.ChannelSpecifications = value;
            
        }

        /// <summary>
        /// Name: maxNumberOfUniqueValues
        ///Longname: Max Number of Unique Values
        ///Longname: [][]"The maximum number of unique values to return for each channel (leave 0 to return all)", ""
        ///Default Value: 0.0
        /// </summary>
        [JsonIgnore]
        public int MaxNumberOfUniqueValues
        {
            // A value of 0 stands for no limit, per the field's description, and any negative
            // value is passed through unchecked.
            get => MessageBody.MaxNumberOfUniqueValues; set => MessageBody.MaxNumberOfUniqueValues = value;
            
        }

  
        [JsonIgnore]
        private TDMReaderQueryUniqueValuesRequestBody MessageBody
        {
            get
            {
                // Parses once; an empty BodyString yields a body with a null list and a limit of
                // 0.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TDMReaderQueryUniqueValuesRequestBody() : JsonConvert.DeserializeObject<TDMReaderQueryUniqueValuesRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        #endregion

        /// <summary>
        /// Writes the cached body as UTF-8 JSON, so a message decoded from bytes is re-serialized
        /// rather than forwarded byte for byte.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region Converters

        /// <summary>
        /// Converts the message body from JSON to LV-encoded JSON for TDMReaderQueryUniqueValuesRequest
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Parse then re-emit; any field not declared on the body class is lost in this
            // conversion.
            var body = JsonConvert.DeserializeObject<TDMReaderQueryUniqueValuesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
            // Body JSON doesn't need to be modified (has no fields in common with LabVIEW), but does need to be
            // altered in order to continue through LabVIEW (which uses its own to/from JSON mechanism).
        }

        /// <summary>
        /// Converts the message body from LV-encoded JSON to JSON for TDMReaderQueryUniqueValuesRequest
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // Reverse direction: LabVIEW format in, default-converter JSON out, overwriting
            // BodyBytes.
            var body = JsonConvert.DeserializeObject<TDMReaderQueryUniqueValuesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body,_converters));
        }
        #endregion

        #region LogString Helper

        /// <summary>
        /// Formatting in the invariant culture keeps the limit's digits stable across locales; the
        /// list logs through its ToString.
        /// </summary>
        public string GetBodyLogString()
        {
            return "" +
                string.Format(System.Globalization.CultureInfo.InvariantCulture, "ChannelSpecifications={0} | ", ChannelSpecifications) +
                string.Format(System.Globalization.CultureInfo.InvariantCulture, "MaxNumberOfUniqueValues={0} | ", MaxNumberOfUniqueValues)
                ;
        }

        #endregion

    }
    /// <summary>
    /// Response body; TimeUtcOffsetHours defaults to 0 when the JSON omits it.
    /// </summary>
    public class TDMReaderQueryUniqueValuesResponseBody
    {
        /// <summary>
        /// Name: uniqueValues
        /// Longname: Unique Values
        /// </summary>
        [JsonProperty("uniqueValues")]
        public List<OneChannelData> UniqueValues { get; set; }

        /// <summary>
        /// Name: timeUtcOffsetHours
        /// Longname: Time UTC Offset Hours
        /// </summary>
        [JsonProperty("timeUtcOffsetHours")]
        public double TimeUtcOffsetHours { get; set; }

    }
    /// <summary>
    /// Longname:Query Unique Values Response
    /// </summary>
    [Message(Name = "TDMReaderQueryUniqueValuesResponse")]
    public class TDMReaderQueryUniqueValuesResponse : ResponseMessage
    {

        #region Statics

        /// <summary>
        /// The topics
        /// 
        /// This publish only message command is used to request unique data for a list of
        /// channels from an open file. The channels must be in the same file.
        /// </summary>
        public const string Name = "TDMReaderQueryUniqueValuesResponse";
        /// <summary>
        /// Same converter set for the lazy parse and for output.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        #endregion

        #region Constructors

        /// <summary>
        /// Copy Constructor for TDMReaderQueryUniqueValuesResponse from message
        /// </summary>
        /// <param name="message"></param>
        public TDMReaderQueryUniqueValuesResponse(GenericMessage message) : base(message)
        {

        }

       /// <summary>
        /// Routing source through Message for TDMReaderQueryUniqueValuesResponse response
        /// This constructor should be used to respond to the message from which the
        /// routingSource came.
        /// </summary>
        /// <param name="routingSource">the remote routing source</param>
       
        /// <param name="uniqueValues">All unique values for each channel</param>
        /// <param name="timeUtcOffsetHours">The UTC offset of the TimeStamps channel (0 if no TimeStamps channel).  Only available for TDMS files.</param>
        public TDMReaderQueryUniqueValuesResponse(IRoutingSource routingSource,
            List<OneChannelData> uniqueValues, 
            double timeUtcOffsetHours
            ) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id ties the reply to the original request; the reply is addressed to
            // its ReplyTo.
            this.CorrelationId = routingSource.CorrelationId;
            this.UniqueValues = uniqueValues;
            this.TimeUtcOffsetHours = timeUtcOffsetHours;
        }
        /// <summary>
        /// Constructor for where the outcome of the TDMReaderQueryUniqueValues command is an error
        /// </summary>
        /// <param name="routingSource">the remote source routing information</param>
        /// <param name="error">the error that occured during TDMReaderQueryUniqueValues execution</param>
        public TDMReaderQueryUniqueValuesResponse(IRoutingSource routingSource, Error error) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error path sets neither values nor offset, so the body serializes a null list
            // and an offset of 0.
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;

        }

        #endregion


        private TDMReaderQueryUniqueValuesResponseBody _body;

        #region Properties

        /// <summary>
        /// Name: uniqueValues
        /// Longname: Unique Values
        /// </summary>
        [JsonIgnore]
        public List<OneChannelData> UniqueValues
        {
            // Setting this creates the cached body on first use if no body exists yet.
            get => MessageBody.UniqueValues; set => MessageBody.UniqueValues = value;
            
        }

        /// <summary>
        /// Name: timeUtcOffsetHours
        /// Longname: Time UTC Offset Hours
        /// </summary>
        [JsonIgnore]
        public double TimeUtcOffsetHours
        {
            get => MessageBody.TimeUtcOffsetHours; set => MessageBody.TimeUtcOffsetHours = value;
            
        }

  
        [JsonIgnore]
        private TDMReaderQueryUniqueValuesResponseBody MessageBody
        {
            get
            {
                // Parsed once; an empty BodyString gives a default body with a null list and an
                // offset of 0.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TDMReaderQueryUniqueValuesResponseBody() : JsonConvert.DeserializeObject<TDMReaderQueryUniqueValuesResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        #endregion

        /// <summary>
        /// Emits the cached body as UTF-8 JSON.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }


        #region Converters

        /// <summary>
        /// Converts the message body from JSON to LV-encoded JSON for TDMReaderQueryUniqueValuesResponse
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts by parsing into the typed body, so only declared fields survive.
            var body = JsonConvert.DeserializeObject<TDMReaderQueryUniqueValuesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
            // Body JSON doesn't need to be modified (has no fields in common with LabVIEW), but does need to be
            // altered in order to continue through LabVIEW (which uses its own to/from JSON mechanism).
        }

        /// <summary>
        /// Converts the message body from LV-encoded JSON to JSON for TDMReaderQueryUniqueValuesResponse
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // LabVIEW format in, default JSON out; BodyBytes is replaced.
            var body = JsonConvert.DeserializeObject<TDMReaderQueryUniqueValuesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body,_converters));
        }
        #endregion

        #region LogString Helper

        /// <summary>
        /// Values use the invariant culture, so the offset always logs with a dot decimal
        /// separator.
        /// </summary>
        public string GetBodyLogString()
        {
            return "" +
                string.Format(System.Globalization.CultureInfo.InvariantCulture, "UniqueValues={0} | ", UniqueValues) +
                string.Format(System.Globalization.CultureInfo.InvariantCulture, "TimeUtcOffsetHours={0} | ", TimeUtcOffsetHours)
                ;
        }

        #endregion

    }
}
