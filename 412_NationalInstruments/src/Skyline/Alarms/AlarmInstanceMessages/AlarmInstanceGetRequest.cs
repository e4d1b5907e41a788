using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// AlarmInstanceGetRequest message body
    /// </summary>
    public class AlarmInstanceGetRequestBody
    {
        /// <summary>
        /// Get an AlarmInstance by its Id
        /// </summary>
        [JsonProperty("instanceId")]
        public string InstanceId { get; set; }
    }


    /// <summary>
    /// AlarmInstanceGetRequest message
    /// </summary>
    [Message(Name = AlarmInstanceGetRequest.Name)]
    public class AlarmInstanceGetRequest : RequestMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "AlarmInstanceGetRequest";

        /// <summary>
        /// This is the same routing parameter that the other alarm instance requests use.
        /// </summary>
        private const string RoutingParam = "AlarmInstance";
        private AlarmInstanceGetRequestBody _body;
        private static readonly Newtonsoft.Json.JsonConverter[] _converters =
            NationalInstruments.Skyline.MessageBus.MessageBase.DefaultConverters;

        /// <summary>
        /// Constructor from GenericMessage
        /// </summary>
        public AlarmInstanceGetRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor from fields
        /// </summary>
        public AlarmInstanceGetRequest(
            string instanceId)
                : base(Name, "application/json", RoutingParam)
        {
            // Setting the id creates an empty body first, because there is no body string yet.
            this.InstanceId = instanceId;
        }

        /// <summary>
        /// Get an AlarmInstance by its Id
        /// </summary>
        [JsonIgnore]
        public string InstanceId
        {
            get
            {
                return MessageBody.InstanceId;
            }
            set
            {
                MessageBody.InstanceId = value;
            }
        }

        [JsonIgnore]
        private AlarmInstanceGetRequestBody MessageBody
        {
            get
            {
                // The body is parsed once and kept. An empty or null body string gives a body
                // whose InstanceId is null.
                if (_body == null)
                {
                    var bodyString = this.BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ?
                    new AlarmInstanceGetRequestBody() :
                    JsonConvert.DeserializeObject<AlarmInstanceGetRequestBody>(
                        bodyString,
                        _converters);
                }
                return _body;
            }
        }
        #region Serialization/Deserialization

        /// <summary>
        /// Get the JSON byte array for this message body
        /// </summary>
        /// <returns>JSON bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Modifies a GenericMessage, changing field serialization from standard JSON to LabVIEW JSON
        /// </summary>
        /// <param name="generic">message to modify</param>
        public static void ToLv(GenericMessage generic)
        {
            // This parses with the standard converters and rewrites the message bytes in LabVIEW
            // JSON form.
            var standardBody = JsonConvert.DeserializeObject<AlarmInstanceGetRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(standardBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Modifies a GenericMessage, changing field serialization from LabVIEW JSON to standard JSON
        /// </summary>
        /// <param name="generic">message to modify</param>
        public static void FromLv(GenericMessage generic)
        {
            // This parses the LabVIEW form and rewrites the message bytes as standard JSON.
            var labviewBody = JsonConvert.DeserializeObject<AlarmInstanceGetRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(labviewBody, _converters));
        }
        #endregion

        /// <summary>
        /// Creates a logging string for this message body
        /// </summary>
        /// <returns>Concatenated message body fields</returns>
        public string GetBodyLogString()
        {
            // The output has the form "InstanceId=<id> | ". A null id shows as an empty value.
            return string.Empty
                + string.Format(CultureInfo.InvariantCulture, "InstanceId={0} | ", this.InstanceId)
                ;
        }
    }
}
