using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Skyline.MessageBus;
using Newtonsoft.Json;
using System.Text;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    
    #region Class NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages.TestMonitorDeleteResultsRequest
    
    /// <summary>
    /// This class defines a TestMonitorDeleteResultsRequest Message
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class TestMonitorDeleteResultsRequest : RequestMessage
    {
        #region Public constant, readonly and static fields
        
        /// <summary>
        /// Message type name passed to the base constructor and to the MessageAttribute; changing
        /// it changes how the message is identified on the bus.
        /// </summary>
        public const string Name = "TestMonitorDeleteResultsRequest";
        #endregion
        
        #region Private constant, readonly and static fields
        /// <summary>
        /// Routing parameter given to the base constructor when the request is built from field
        /// values; every TestMonitor request here uses the same value.
        /// </summary>
        private const string RoutingParam = "TestMonitor";
        
        /// <summary>
        /// Shared by MessageBody, GetMessageBodyAsBytes and the LabVIEW conversions, so text JSON
        /// is always read and written with the same converter set.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        #endregion
        
        #region Private fields
        /// <summary>
        /// Lazily filled by MessageBody; stays null until a property or serialization first touches
        /// it.
        /// </summary>
        private TestMonitorDeleteResultsRequestBody _body;
        #endregion
        
        #region Public constructors
        
        /// <summary>
        /// Initializes a new instance of the TestMonitorDeleteResultsRequest class
        /// </summary>
        public TestMonitorDeleteResultsRequest(GenericMessage message) : 
                base(message)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the TestMonitorDeleteResultsRequest class from individual field values
        /// </summary>
        /// <param name="ids">Value of Ids</param>
        /// <param name="deleteSteps">Value of DeleteSteps</param>
        public TestMonitorDeleteResultsRequest(List<string> ids, bool deleteSteps) : 
                base(Name, "application/json", RoutingParam)
        {
           // Each assignment goes through MessageBody, so the first one creates an empty body
           // object when BodyString is null or empty.
           Ids = ids;
           DeleteSteps = deleteSteps;
        }
        #endregion
        
        #region Public properties
        
        [JsonIgnore]
        public List<string> Ids {
            get {
                    return MessageBody.Ids;
            }
            set {
                    MessageBody.Ids = value;
            }
        }
        
        [JsonIgnore]
        public bool DeleteSteps {
            get {
                    return MessageBody.DeleteSteps;
            }
            set {
                    MessageBody.DeleteSteps = value;
            }
        }
        #endregion
        
        #region Private properties
        
        /// <summary>
        /// Gets the Generic Message body as a TestMonitorDeleteResultsRequestBody type
        /// </summary>
        [JsonIgnore]
        private TestMonitorDeleteResultsRequestBody MessageBody {
            get {
                    // The body is parsed once and cached; later changes to BodyString are not seen
                    // once _body is set.
                    if (_body == null) {
                        var bodyString = BodyString;
                        // An empty or null body yields a default instance, so Ids starts null and
                        // DeleteSteps false rather than throwing.
                        _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorDeleteResultsRequestBody() : JsonConvert.DeserializeObject<TestMonitorDeleteResultsRequestBody>(bodyString, _converters);
                    }
                    
                    
                    return _body;
            }
        }
        #endregion
        
        #region Protected methods
        protected override byte[] GetMessageBodyAsBytes() {
                // Serializes the cached body, so values set through the properties are the ones
                // sent, not the original BodyString.
                return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        #endregion
        
        #region Public methods
        
        /// <summary>
        /// Converts this message from Text-Based to LabVIEW Binary-Based JSON
        /// </summary>
        /// <param name="generic">Serialized Message</param>
        public static void ToLv(GenericMessage generic) {
            // Reads text JSON with the default converters, then rewrites BodyBytes in place in
            // LabVIEW form; calling it twice would parse LabVIEW JSON as text JSON.
            var body = JsonConvert.DeserializeObject<TestMonitorDeleteResultsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// Converts this message from LabVIEW Binary-Based JSON to Text-Based JSON
        /// </summary>
        /// <param name="generic">Serialized Message</param>
        public static void FromLv(GenericMessage generic) {
            // Inverse of ToLv: parses LabVIEW-form JSON and writes text JSON back into the same
            // message.
            var body = JsonConvert.DeserializeObject<TestMonitorDeleteResultsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets the string representation of the message body for logging purposes.
        /// This allows callers of this method to determine how the body string
        /// should be represented.
        /// </summary>
        /// <returns>String representation of the message body for logging purposes</returns>
        public string GetBodyLogString() {
            // Each field adds "Name=value | ", so the string ends with a trailing separator.
            var logString = "";
            
            // Log body contents
            logString += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);
            // bool formats as "True" or "False"; Ids above prints the list type name, not its
            // contents.
            logString += string.Format(CultureInfo.InvariantCulture, "DeleteSteps={0} | ", DeleteSteps);
            return logString;
        }
        #endregion
    }
    #endregion
}
