namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using NationalInstruments.Skyline.MessageBus;
    using Newtonsoft.Json;
    using System.Text;
    using NationalInstruments.Skyline.MessageBus.Interfaces;
    using NationalInstruments.Skyline.MessageBus.JsonConverters;

    #region Class NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages.TestMonitorDeleteResultsResponseBody
    /// <summary>
    /// Wire shape of the delete reply; JsonProperty names fix the JSON keys independent of the C#
    /// property names.
    /// </summary>
    public class TestMonitorDeleteResultsResponseBody
    {
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }

        [JsonProperty("failed")]
        public List<string> Failed { get; set; }

        [JsonProperty("errors")]
        public ErrorEntry Errors { get; set; }
    }
    #endregion

    /// <summary>
    /// This class defines a TestMonitorDeleteResultsResponse Message
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class TestMonitorDeleteResultsResponse : ResponseMessage
    {
        #region Public constant, readonly and static fields

        /// <summary>
        /// Message type name used by the MessageAttribute and the base constructor; renaming it
        /// changes the identity on the bus.
        /// </summary>
        public const string Name = "TestMonitorDeleteResultsResponse";
        #endregion

        #region Private constant, readonly and static fields

        /// <summary>
        /// Same converter set is used for MessageBody, GetMessageBodyAsBytes and both LabVIEW
        /// conversions, keeping text JSON consistent.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        #endregion

        #region Private fields
        /// <summary>
        /// Cached parsed body; null until MessageBody is first read.
        /// </summary>
        private TestMonitorDeleteResultsResponseBody _body;
        #endregion

        #region Public constructors

        /// <summary>
        /// Initializes a new instance of the TestMonitorDeleteResultsResponse class
        /// </summary>
        public TestMonitorDeleteResultsResponse(GenericMessage message) : 
                base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the TestMonitorDeleteResultsResponse class from individual field values
        /// </summary>
        /// <param name="routingSource">Message header the current response should be built on</param>
        /// <param name="ids">Value of Ids</param>
        /// <param name="failed">Value of Failed</param>
        /// <param name="errors">Value of Errors</param>
        public TestMonitorDeleteResultsResponse(IRoutingSource routingSource, List<string> ids, List<string> failed, ErrorEntry errors) : 
                base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the CorrelationId lets the requester match this reply to its request; the
            // reply goes to routingSource.ReplyTo.
            CorrelationId = routingSource.CorrelationId;
            Ids = ids;
            Failed = failed;
            // Errors lives in the body, separate from the base-class Error set by the error
            // constructor.
            Errors = errors;
        }
        
        /// <summary>
        /// Initializes a new instance of the TestMonitorDeleteResultsResponse class from Error contents
        /// </summary>
        /// <param name="routingSource"> Message Header the current response should be built on </param>
        /// <param name="error"> Error entries populate the Error field of the message </param>
        public TestMonitorDeleteResultsResponse(IRoutingSource routingSource, Error error) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error constructor never touches MessageBody, so the body stays unparsed and is
            // created empty only if serialized or read later.
            CorrelationId = routingSource.CorrelationId;
            // Error is a base-class member, not a body field; Ids, Failed and Errors stay unset.
            Error = error;
        }
        #endregion

        #region Public properties

        [JsonIgnore]
        public List<string> Ids
        {
            get { return MessageBody.Ids; }
            set { MessageBody.Ids = value; }
        }

        [JsonIgnore]
        public List<string> Failed
        {
            get { return MessageBody.Failed; }
            set { MessageBody.Failed = value; }
        }

        [JsonIgnore]
        public ErrorEntry Errors
        {
            get { return MessageBody.Errors; }
            set { MessageBody.Errors = value; }
        }
        #endregion

        #region Private properties
        /// <summary>
        /// Gets the Generic Message body as a TestMonitorDeleteResultsResponseBody type
        /// </summary>
        [JsonIgnore]
        private TestMonitorDeleteResultsResponseBody MessageBody {
            get {
                    // Parsed at most once; after that the cached object is the source of truth and
                    // BodyString is no longer consulted.
                    if (_body == null) {
                        var bodyString = BodyString;
                        // An empty or null BodyString gives a default body with all lists and
                        // Errors null.
                        _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorDeleteResultsResponseBody() : JsonConvert.DeserializeObject<TestMonitorDeleteResultsResponseBody>(bodyString, _converters);
                    }
                    
                    return _body;
            }
        }
        #endregion

        #region Protected methods

        protected override byte[] GetMessageBodyAsBytes() {
            // Sends the current cached body, so property changes made after construction are
            // included.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Converts this message from Text-Based to LabVIEW Binary-Based JSON
        /// </summary>
        /// <param name="generic">Serialized Message</param>
        public static void ToLv(GenericMessage generic) {
            // Converts text JSON to LabVIEW form in place; the message must hold text JSON when
            // called.
            var body = JsonConvert.DeserializeObject<TestMonitorDeleteResultsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// Converts this message from LabVIEW Binary-Based JSON to Text-Based JSON
        /// </summary>
        /// <param name="generic">Serialized Message</param>
        public static void FromLv(GenericMessage generic) {
            // Converts LabVIEW-form JSON back to text JSON in place; the message must hold LabVIEW
            // JSON when called.
            var body = JsonConvert.DeserializeObject<TestMonitorDeleteResultsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        
        /// <summary>
        /// Gets the string representation of the message body for logging purposes.
        /// This allows callers of this method to determine how the body string
        /// should be represented.
        /// </summary>
        /// <returns>String representation of the message body for logging purposes</returns>
        public string GetBodyLogString() {
            // Each field appends "Name=value | ", leaving a trailing separator.
            var logString = "";
            
            // Log body contents
            logString += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);
            // Lists format with their default ToString, so the log shows the type name rather than
            // the ids.
            logString += string.Format(CultureInfo.InvariantCulture, "Failed={0} | ", Failed);
            logString += string.Format(CultureInfo.InvariantCulture, "Errors={0} | ", Errors);
            return logString;
        }
        #endregion
    }
}
