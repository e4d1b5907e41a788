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
    /// Provides a request for the web-service to query a list of products in the repository.
    /// </summary>
    [Message(Name = TestMonitorQueryProductsV2Request.Name)]
    public class TestMonitorQueryProductsV2Request : RequestMessage
    {
        /// <summary>
        /// Every message class shares the base DefaultConverters, so ordinary .NET-side bodies
        /// serialize the same way regardless of message type.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        public const string Name = "TestMonitorQueryProductsV2Request";
        /// <summary>
        /// Every TestMonitor request carries this routing parameter, so all of them reach the same
        /// service.
        /// </summary>
        private const string RoutingParam = "TestMonitor";
        /// <summary>
        /// The body is parsed on first use and cached; once filled, all property reads and writes
        /// go through this one instance.
        /// </summary>
        private TestMonitorQueryProductsV2RequestBody _body;

		
        /// <summary>
        /// Constructs a new TestMonitorQueryProductsV2Request from a GenericMessage
        /// </summary>
        /// <param name="message">The generic message to construct from.</param>
        public TestMonitorQueryProductsV2Request(GenericMessage message) : base(message) { }

		/// <summary>
        /// Constructs a new TestMonitorQueryProductsV2Request
        /// </summary>
		public TestMonitorQueryProductsV2Request(
		    AdvancedQueryFilter filter,
			ProductField orderBy,
			bool descending,
			List<ProductField> projection,
			int take,
			string continuationToken,
			bool returnCount) :
			base(TestMonitorQueryProductsV2Request.Name, "application/json", RoutingParam)
        {
            // Each assignment runs through MessageBody, so the first one creates an empty body,
            // since a freshly built message has no body string yet.
            Filter = filter;
            OrderBy = orderBy;
            Descending = descending;
            Projection = projection;
            Take = take;
            ContinuationToken = continuationToken;
            ReturnCount = returnCount;
        }

		/// <summary>
		/// Properties are JsonIgnore because only the body object is serialized; they are views
		/// onto it, not separate message fields.
		/// </summary>
		[JsonIgnore]
		public AdvancedQueryFilter Filter
		{
            get { return MessageBody.Filter; }
			set { MessageBody.Filter = value; }
		}

		[JsonIgnore]
		public ProductField OrderBy
		{
            get { return MessageBody.OrderBy; }
			set { MessageBody.OrderBy = value; }
		}

		[JsonIgnore]
		public bool Descending
		{
            get { return MessageBody.Descending; }
			set { MessageBody.Descending = value; }
		}

		[JsonIgnore]
		public List<ProductField> Projection
		{
            get { return MessageBody.Projection; }
			set { MessageBody.Projection = value; }
		}

		[JsonIgnore]
		public int Take
		{
            get { return MessageBody.Take; }
			set { MessageBody.Take = value; }
		}

		[JsonIgnore]
		public string ContinuationToken
		{
            get { return MessageBody.ContinuationToken; }
			set { MessageBody.ContinuationToken = value; }
		}

		[JsonIgnore]
		public bool ReturnCount
		{
            get { return MessageBody.ReturnCount; }
			set { MessageBody.ReturnCount = value; }
		}

        [JsonIgnore]
        private TestMonitorQueryProductsV2RequestBody MessageBody
        {
            get
            {
                // The body string is read only once, so a change to the raw body after the first
                // access is not seen here.
                if (_body == null)
                {
                    var body = BodyString;
                    // An empty or null body gives a default body, so Take is 0 and the flags are
                    // false rather than failing to parse.
                    _body = string.IsNullOrEmpty(body) ? new TestMonitorQueryProductsV2RequestBody() : JsonConvert.DeserializeObject<TestMonitorQueryProductsV2RequestBody>(body, _converters);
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
		    // Serializes the cached body, so values set through the properties are what go out,
		    // not the original body string.
		    return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
 		}


        /// <summary>
        /// ToLv support method to translate message (Body only) for Labview consumption (e.g. change
        /// NaN to 'NaN', infinity to 'Infinity', etc).
        /// </summary>
        /// <param name="generic"> message to translate.</param>
        public static void ToLv(GenericMessage generic)
        {
            // The round trip runs in this order: it parses with the default converters, then
            // writes with the LabVIEW converter, so NaN and Infinity come out in the form LabVIEW
            // clients expect.
            var message = JsonConvert.DeserializeObject<TestMonitorQueryProductsV2RequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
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
            // Parsing must use the LabVIEW converter, because default parsing would not read
            // LabVIEW's form of NaN and Infinity.
            var message = JsonConvert.DeserializeObject<TestMonitorQueryProductsV2RequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            // Deserialize the body using the Labview converter, then serialize it with the default converters
            // Reason being is that LV messages are encoded differently for Infinity and NaN doubles
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message, _converters));
        }		
    
		public string GetBodyLogString()
		{
		    var str = string.Empty;
			// Filter and Projection are formatted through ToString, so unless those types override
			// it the log shows type names rather than their contents.
			str += string.Format(CultureInfo.InvariantCulture, "Filter={0} | ", Filter);
			str += string.Format(CultureInfo.InvariantCulture, "OrderBy={0} | ", OrderBy);
			str += string.Format(CultureInfo.InvariantCulture, "Descending={0} | ", Descending);
			str += string.Format(CultureInfo.InvariantCulture, "Projection={0} | ", Projection);
			str += string.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take);
			str += string.Format(CultureInfo.InvariantCulture, "ContinuationToken={0} | ", ContinuationToken);
			str += string.Format(CultureInfo.InvariantCulture, "ReturnCount={0} | ", ReturnCount);
		
		    return str;
		}
    }
}
