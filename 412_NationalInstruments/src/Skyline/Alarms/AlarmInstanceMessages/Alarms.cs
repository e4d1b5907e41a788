using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System;
using System.Collections.Generic;
using System.Text;

#region AlarmInstanceQueryServiceStats message set

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    #region AlarmInstanceQueryServiceStatsRequestBody
    /// <summary>
    /// This request has no fields; the body exists so the message still serializes a JSON object.
    /// </summary>
    public class AlarmInstanceQueryServiceStatsRequestBody
    {
        /// <summary>
        /// Initializes a new instance of the AlarmInstanceQueryServiceStatsRequest class.
        /// </summary>
        public AlarmInstanceQueryServiceStatsRequestBody() { }
    }
    #endregion

    #region AlarmInstanceQueryServiceStatsRequest
    /// <summary>
    ///  Returns a map of name to value pairs indicating the service statistics.
    /// 
    /// The following sample statistics are included in the return data:
    /// 
    /// AlarmInstanceCount
    /// </summary>
    [Message(Name = AlarmInstanceQueryServiceStatsRequest.Name)]
    public class AlarmInstanceQueryServiceStatsRequest : RequestMessage
    {
        /// <summary>
        /// This constant is the wire name of the message. It is used by the Message attribute, the
        /// base constructor and the LabVIEW conversion registry, so all three must stay equal.
        /// </summary>
        public const string Name = "AlarmInstanceQueryServiceStatsRequest";
        /// <summary>
        /// The routing parameter passed to the base RequestMessage constructor.
        /// </summary>
        private const string RoutingParam = "AlarmInstance";

        /// <summary>
        /// Wraps a message that was received; the body is read from that message.
        /// </summary>
        public AlarmInstanceQueryServiceStatsRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Builds an outgoing request with a JSON body.
        /// </summary>
        public AlarmInstanceQueryServiceStatsRequest() : base(Name, "application/json", RoutingParam)
        {
        }
    }
    #endregion

    #region AlarmInstanceQueryServiceStatsResponseBody
    /// <summary>
    /// The statistics arrive as name/value strings, so numeric values such as the instance count
    /// come as text.
    /// </summary>
    public class AlarmInstanceQueryServiceStatsResponseBody
    {
        /// <summary>
        /// Contains a list of name to value pairs indicating the service statistics.
        /// </summary>
        [JsonProperty("stats")]
        public Dictionary<string, string> Stats { get; set; }

        /// <summary>
        /// Initializes a new instance of the AlarmInstanceQueryServiceStatsResponseBody class.
        /// </summary>
        public AlarmInstanceQueryServiceStatsResponseBody() { }
    }
    #endregion

    #region AlarmInstanceQueryServiceStatsResponse
    [Message(Name = AlarmInstanceQueryServiceStatsResponse.Name)]
    public class AlarmInstanceQueryServiceStatsResponse : ResponseMessage
    {
        public const string Name = "AlarmInstanceQueryServiceStatsResponse";

        /// <summary>
        /// The converters are shared by every instance and by the static LabVIEW methods, so the
        /// bus-side JSON form is defined in one place.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        public AlarmInstanceQueryServiceStatsResponse(GenericMessage message) : base(message)
        {
        }

        #region ResponseMessage Constructors
        /// <summary>
        /// A reply goes to the requester's ReplyTo address. It carries the requester's
        /// CorrelationId so the caller can match it to its request.
        /// </summary>
        public AlarmInstanceQueryServiceStatsResponse(IRoutingSource routingSource,
                                                     Dictionary<string, string> stats) : base(Name,
                                                                                              "application/json",
                                                                                              routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Stats = stats;
        }

        /// <summary>
        /// The error reply uses the same routing. Stats is not set, so the body stays empty until
        /// it is read.
        /// </summary>
        public AlarmInstanceQueryServiceStatsResponse(IRoutingSource routingSource,
                                                      Error error) : base(Name,
                                                                          "application/json",
                                                                          routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
        #endregion

        /// <summary>
        /// Contains a list of name to value pairs indicating the service statistics.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, string> Stats
        {
            // Both the getter and the setter go through MessageBody, so the body is parsed, or
            // created, on first access.
            get { return MessageBody.Stats; }
            set { MessageBody.Stats = value; }
        }

        /// <summary>
        /// Gets the MessageBody of the message
        /// </summary>
        [JsonIgnore]
        private AlarmInstanceQueryServiceStatsResponseBody MessageBody
        {
            // The body is parsed once and then cached. Later changes to BodyString are not seen
            // after the first read.
            get
            {
                if (null == _body)
                {
                    var body = BodyString;
                    // An empty or missing body yields a new empty body object rather than a parse
                    // error, so Stats is null in that case.
                    _body = string.IsNullOrEmpty(body) ?
                        new AlarmInstanceQueryServiceStatsResponseBody()
                            : JsonConvert.DeserializeObject<AlarmInstanceQueryServiceStatsResponseBody>(body, _converters);
                }
                return _body;
            }
        }
        private AlarmInstanceQueryServiceStatsResponseBody _body = null;


        /// <summary>
        /// Get the message body in an array of bytes
        /// </summary>
        /// 
        ///<returns>Byte array representation of the JSON encoded message body</returns>
        protected override byte[] GetMessageBodyAsBytes() { return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters)); }

        #region LV Conversion
        /// <summary>
        /// Converts a body in the bus JSON form into the LabVIEW form, in place. The bytes are
        /// decoded and re-encoded as UTF-8.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            AlarmInstanceQueryServiceStatsResponseBody body = JsonConvert.DeserializeObject<AlarmInstanceQueryServiceStatsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// The reverse of ToLv: it parses the LabVIEW form and writes the bus form back into
        /// BodyBytes.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            AlarmInstanceQueryServiceStatsResponseBody body = JsonConvert.DeserializeObject<AlarmInstanceQueryServiceStatsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        #endregion

        #region IncomingMessage interface
        /// <summary>
        /// JSON encoded string version of the Response body
        /// </summary>
        public string GetBodyLogString()
        {
            // Reads Stats.Count, which is left blank when the body holds no stats. The invariant culture keeps
            // the number format independent of locale.
            return (string.Empty +
                        (String.Format(System.Globalization.CultureInfo.InvariantCulture, "Stats.Count={0} | ", Stats?.Count))
                    );
        }
        #endregion
    }
    #endregion
}
#endregion
