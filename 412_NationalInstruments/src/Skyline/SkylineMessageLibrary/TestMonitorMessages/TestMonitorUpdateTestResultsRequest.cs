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
   	/// Replace and DetermineStatusFromSteps default to false when they are absent from the JSON.
   	/// </summary>
   	public class TestMonitorUpdateTestResultsRequestBody
   	{
		[JsonProperty("results")]
		public List<ResultUpdateRequest> Results {get;  set;}
		[JsonProperty("replace")]
		public bool Replace {get;  set;}
		[JsonProperty("determineStatusFromSteps")]
		public bool DetermineStatusFromSteps {get;  set;}
	}
	
	/// <summary>
    /// Provides a request for the web-service to store results in the session.
    /// </summary>
    [Message(Name = TestMonitorUpdateTestResultsRequest.Name)]
    public class TestMonitorUpdateTestResultsRequest : RequestMessage
    {
        /// <summary>
        /// These are the default converters for bodies on the .NET side.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        public const string Name = "TestMonitorUpdateTestResultsRequest";
        private const string RoutingParam = "TestMonitor";
        private TestMonitorUpdateTestResultsRequestBody _body;

		
        /// <summary>
        /// Constructs a new TestMonitorUpdateTestResultsRequest from a GenericMessage
        /// </summary>
        /// <param name="message">The generic message to construct from.</param>
        public TestMonitorUpdateTestResultsRequest(GenericMessage message) : base(message) { }

		/// <summary>
        /// Constructs a new TestMonitorUpdateTestResultsRequest
        /// </summary>
		public TestMonitorUpdateTestResultsRequest(
		    List<ResultUpdateRequest> results,
			bool replace,
			bool determineStatusFromSteps) :
			base(TestMonitorUpdateTestResultsRequest.Name, "application/json", RoutingParam)
        {
            // This first assignment creates the empty cached body that the following setters then
            // fill.
            Results = results;
            Replace = replace;
            DetermineStatusFromSteps = determineStatusFromSteps;
        }

		[JsonIgnore]
		public List<ResultUpdateRequest> Results
		{
            get { return MessageBody.Results; }
			set { MessageBody.Results = value; }
		}

		[JsonIgnore]
		public bool Replace
		{
            get { return MessageBody.Replace; }
			set { MessageBody.Replace = value; }
		}

		[JsonIgnore]
		public bool DetermineStatusFromSteps
		{
            get { return MessageBody.DetermineStatusFromSteps; }
			set { MessageBody.DetermineStatusFromSteps = value; }
		}

        [JsonIgnore]
        private TestMonitorUpdateTestResultsRequestBody MessageBody
        {
            get
            {
                // The body is parsed once and cached; later property writes change only this
                // cached object.
                if (_body == null)
                {
                    var body = BodyString;
                    // An empty body means a null Results list and both flags false.
                    _body = string.IsNullOrEmpty(body) ? new TestMonitorUpdateTestResultsRequestBody() : JsonConvert.DeserializeObject<TestMonitorUpdateTestResultsRequestBody>(body, _converters);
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
            // The default converters read the body and the LabVIEW converter writes it for LabVIEW
            // clients.
            var message = JsonConvert.DeserializeObject<TestMonitorUpdateTestResultsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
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
            // The LabVIEW converter has to read LabVIEW's NaN and Infinity form, and then the
            // default converters re-encode it.
            var message = JsonConvert.DeserializeObject<TestMonitorUpdateTestResultsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            // Deserialize the body using the Labview converter, then serialize it with the default converters
            // Reason being is that LV messages are encoded differently for Infinity and NaN doubles
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message, _converters));
        }		
    
		public string GetBodyLogString()
		{
		    var str = string.Empty;
			// Results is logged through the list's ToString, not item by item.
			str += string.Format(CultureInfo.InvariantCulture, "Results={0} | ", Results);
			str += string.Format(CultureInfo.InvariantCulture, "Replace={0} | ", Replace);
			str += string.Format(CultureInfo.InvariantCulture, "DetermineStatusFromSteps={0} | ", DetermineStatusFromSteps);
		
		    return str;
		}
    }
}
