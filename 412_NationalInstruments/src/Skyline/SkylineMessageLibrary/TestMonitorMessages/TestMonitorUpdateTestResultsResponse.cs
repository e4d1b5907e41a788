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
   	/// Failed echoes back the update requests that did not succeed, next to the updated Results and
   	/// Errors.
   	/// </summary>
   	public class TestMonitorUpdateTestResultsResponseBody
   	{
		[JsonProperty("results")]
		public List<ResultResponse> Results {get;  set;}
		[JsonProperty("failed")]
		public List<ResultUpdateRequest> Failed {get;  set;}
		[JsonProperty("errors")]
		public ErrorEntry Errors {get;  set;}
	}
	
	/// <summary>
    /// Provides a response to the request for storing results in the service.
    /// </summary>
    [Message(Name = TestMonitorUpdateTestResultsResponse.Name)]
    public class TestMonitorUpdateTestResultsResponse : ResponseMessage
    {
        /// <summary>
        /// These default converters match the update request, so both directions share one
        /// encoding.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        public const string Name = "TestMonitorUpdateTestResultsResponse";
        private TestMonitorUpdateTestResultsResponseBody _body;

		
        /// <summary>
        /// Constructs a new TestMonitorUpdateTestResultsResponse from a GenericMessage
        /// </summary>
        /// <param name="message">The generic message to construct from.</param>
        public TestMonitorUpdateTestResultsResponse(GenericMessage message) : base(message) { }

		/// <summary>
        /// Constructs a new TestMonitorUpdateTestResultsResponse
        /// </summary>
        public TestMonitorUpdateTestResultsResponse(IRoutingSource routingSource,
			List<ResultResponse> results,
			List<ResultUpdateRequest> failed,
			ErrorEntry errors) :
			base(TestMonitorUpdateTestResultsResponse.Name, "application/json", routingSource.ReplyTo)
        {
            // The CorrelationId copied from the routing source links this reply to its request.
            CorrelationId = routingSource.CorrelationId;
            Results = results;
            Failed = failed;
            Errors = errors;
        }

        /// <summary>
        /// Constructs a new TestMonitorUpdateTestResultsResponse with an Error
        /// </summary>
        public TestMonitorUpdateTestResultsResponse(IRoutingSource routingSource, Error error) :
			base(TestMonitorUpdateTestResultsResponse.Name, "application/json", routingSource.ReplyTo)
        {
            // The error constructor leaves the body null, so body properties read as null.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

		[JsonIgnore]
		public List<ResultResponse> Results
		{
            get { return MessageBody.Results; }
			set { MessageBody.Results = value; }
		}

		[JsonIgnore]
		public List<ResultUpdateRequest> Failed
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

        [JsonIgnore]
        private TestMonitorUpdateTestResultsResponseBody MessageBody
        {
            get
            {
                // The body is parsed lazily once and then reused.
                if (_body == null)
                {
                    var body = BodyString;
                    // An empty body gives a default body in which every member is null.
                    _body = string.IsNullOrEmpty(body) ? new TestMonitorUpdateTestResultsResponseBody() : JsonConvert.DeserializeObject<TestMonitorUpdateTestResultsResponseBody>(body, _converters);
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
            // The default converters parse the body and the LabVIEW converter serializes it, in
            // that order.
            var message = JsonConvert.DeserializeObject<TestMonitorUpdateTestResultsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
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
            // The LabVIEW converter must do the parsing, because LabVIEW encodes special doubles
            // differently.
            var message = JsonConvert.DeserializeObject<TestMonitorUpdateTestResultsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            // Deserialize the body using the Labview converter, then serialize it with the default converters
            // Reason being is that LV messages are encoded differently for Infinity and NaN doubles
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message, _converters));
        }		
    
		public string GetBodyLogString()
		{
		    var str = string.Empty;
			// Collections and ErrorEntry are logged only through ToString.
			str += string.Format(CultureInfo.InvariantCulture, "Results={0} | ", Results);
			str += string.Format(CultureInfo.InvariantCulture, "Failed={0} | ", Failed);
			str += string.Format(CultureInfo.InvariantCulture, "Errors={0} | ", Errors);
		
		    return str;
		}
    }
}
