using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
   	/// <summary>
   	/// This body holds the results to create, serialized under the wire name "results".
   	/// </summary>
   	public class TestMonitorCreateTestResultsRequestBody
   	{
		[JsonProperty("results")]
		public List<ResultCreateRequest> Results {get;  set;}
	}
	
	/// <summary>
    /// Provides a request for the web-service to store results in the session.
    /// </summary>
    [Message(Name = TestMonitorCreateTestResultsRequest.Name)]
    public class TestMonitorCreateTestResultsRequest : RequestMessage
    {
        /// <summary>
        /// These shared default converters are used for every body that does not come from LabVIEW.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        public const string Name = "TestMonitorCreateTestResultsRequest";
        private const string RoutingParam = "TestMonitor";
        private TestMonitorCreateTestResultsRequestBody _body;

		
        /// <summary>
        /// Constructs a new TestMonitorCreateTestResultsRequest from a GenericMessage
        /// </summary>
        /// <param name="message">The generic message to construct from.</param>
        public TestMonitorCreateTestResultsRequest(GenericMessage message) : base(message) { }

		/// <summary>
        /// Constructs a new TestMonitorCreateTestResultsRequest
        /// </summary>
		public TestMonitorCreateTestResultsRequest(
		    List<ResultCreateRequest> results) :
			base(TestMonitorCreateTestResultsRequest.Name, "application/json", RoutingParam)
        {
            // The assignment goes through MessageBody, which creates an empty body first because a
            // new message has no body string.
            Results = results;
        }

		[JsonIgnore]
		public List<ResultCreateRequest> Results
		{
            get { return MessageBody.Results; }
			set { MessageBody.Results = value; }
		}

        [JsonIgnore]
        private TestMonitorCreateTestResultsRequestBody MessageBody
        {
            get
            {
                // The body is parsed on first access and then cached for the life of this message
                // object.
                if (_body == null)
                {
                    var body = BodyString;
                    // An empty body gives a null Results list, so callers must handle null.
                    _body = string.IsNullOrEmpty(body) ? new TestMonitorCreateTestResultsRequestBody() : JsonConvert.DeserializeObject<TestMonitorCreateTestResultsRequestBody>(body, _converters);
                }
                return _body;
            }
        }
		
		/// <summary>
        /// GetMessageBodyAsBytes
        /// </summary>
        /// <returns>The body of the message represented as bytes</returns>
		protected override byte[] GetMessageBodyAsBytes()
		{
		    return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
 		}


        /// <summary>
        /// ToLv support method to translate message (Body only) for Labview consumption (e.g. change
        /// NaN to 'NaN', infinity to 'Infinity', etc).
        /// </summary>
        /// <param name="generic"> message to translate.</param>
        public static void ToLv(GenericMessage generic)
        {
            // The default converters read the body, then the LabVIEW converter writes it for
            // LabVIEW clients.
            var message = JsonConvert.DeserializeObject<TestMonitorCreateTestResultsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Serialize the body using the Labview converter
            // Reason being is Labview requires Specific values to be set for NaN and Infinity values
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message, JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// FromLv translates a message from LV to .NET
        /// </summary>
        /// <param name="generic">The message containing a body of an LV message</param>
        public static void FromLv(GenericMessage generic)
        {
            // The LabVIEW converter reads LabVIEW's NaN and Infinity encoding, then the body is
            // rewritten with the default converters.
            var message = JsonConvert.DeserializeObject<TestMonitorCreateTestResultsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            // Deserialize the body using the Labview converter, then serialize it with the default converters
            // Reason being is that LV messages are encoded differently for Infinity and NaN doubles
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message, _converters));
        }		
    
		public string GetBodyLogString()
		{
		    var str = string.Empty;
			// The log shows the list's ToString output, not each result.
			str += string.Format(CultureInfo.InvariantCulture, "Results={0} | ", Results);
		
		    return str;
		}
    }
}
