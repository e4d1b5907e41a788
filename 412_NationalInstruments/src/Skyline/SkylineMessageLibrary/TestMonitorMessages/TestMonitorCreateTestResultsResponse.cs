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
   	/// Results holds the created items, while Failed echoes back the create requests that did not
   	/// succeed, alongside Errors.
   	/// </summary>
   	public class TestMonitorCreateTestResultsResponseBody
   	{
		[JsonProperty("results")]
		public List<ResultResponse> Results {get;  set;}
		[JsonProperty("failed")]
		public List<ResultCreateRequest> Failed {get;  set;}
		[JsonProperty("errors")]
		public ErrorEntry Errors {get;  set;}
	}
	
	/// <summary>
    /// Provides a response to the request for storing results in the service.
    /// </summary>
    [Message(Name = TestMonitorCreateTestResultsResponse.Name)]
    public class TestMonitorCreateTestResultsResponse : ResponseMessage
    {
        /// <summary>
        /// These are the same default converters the matching request uses, so both directions
        /// share one encoding.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        public const string Name = "TestMonitorCreateTestResultsResponse";
        private TestMonitorCreateTestResultsResponseBody _body;

		
        /// <summary>
        /// Constructs a new TestMonitorCreateTestResultsResponse from a GenericMessage
        /// </summary>
        /// <param name="message">The generic message to construct from.</param>
        public TestMonitorCreateTestResultsResponse(GenericMessage message) : base(message) { }

		/// <summary>
        /// Constructs a new TestMonitorCreateTestResultsResponse
        /// </summary>
        public TestMonitorCreateTestResultsResponse(IRoutingSource routingSource,
			List<ResultResponse> results,
			List<ResultCreateRequest> failed,
			ErrorEntry errors) :
			base(TestMonitorCreateTestResultsResponse.Name, "application/json", routingSource.ReplyTo)
        {
            // CorrelationId is copied from the routing source so the reply pairs with its request.
            CorrelationId = routingSource.CorrelationId;
            Results = results;
            Failed = failed;
            Errors = errors;
        }

        /// <summary>
        /// Constructs a new TestMonitorCreateTestResultsResponse with an Error
        /// </summary>
        public TestMonitorCreateTestResultsResponse(IRoutingSource routingSource, Error error) :
			base(TestMonitorCreateTestResultsResponse.Name, "application/json", routingSource.ReplyTo)
        {
            // The error constructor sets no body, so Results, Failed and Errors stay null when
            // read.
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
		public List<ResultCreateRequest> Failed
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
        private TestMonitorCreateTestResultsResponseBody MessageBody
        {
            get
            {
                // The body is parsed once; after that the cached object is the only source of
                // truth.
                if (_body == null)
                {
                    var body = BodyString;
                    // An empty body gives a default body in which all three members are null.
                    _body = string.IsNullOrEmpty(body) ? new TestMonitorCreateTestResultsResponseBody() : JsonConvert.DeserializeObject<TestMonitorCreateTestResultsResponseBody>(body, _converters);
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
            // The default converters parse the body and the LabVIEW converter writes it; the order
            // matters for special doubles.
            var message = JsonConvert.DeserializeObject<TestMonitorCreateTestResultsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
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
            // The LabVIEW converter must parse LabVIEW-encoded NaN and Infinity before the body is
            // written with the defaults.
            var message = JsonConvert.DeserializeObject<TestMonitorCreateTestResultsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            // Deserialize the body using the Labview converter, then serialize it with the default converters
            // Reason being is that LV messages are encoded differently for Infinity and NaN doubles
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message, _converters));
        }		
    
		public string GetBodyLogString()
		{
		    var str = string.Empty;
			// Lists and ErrorEntry are logged through ToString only.
			str += string.Format(CultureInfo.InvariantCulture, "Results={0} | ", Results);
			str += string.Format(CultureInfo.InvariantCulture, "Failed={0} | ", Failed);
			str += string.Format(CultureInfo.InvariantCulture, "Errors={0} | ", Errors);
		
		    return str;
		}
    }
}
