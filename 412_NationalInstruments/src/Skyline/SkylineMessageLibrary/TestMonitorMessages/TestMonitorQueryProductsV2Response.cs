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
   	/// This is the JSON shape of a query response; the property names are the wire names and must
   	/// match what clients read.
   	/// </summary>
   	public class TestMonitorQueryProductsV2ResponseBody
   	{
		[JsonProperty("products")]
		public List<ProductResponse> Products {get;  set;}
		[JsonProperty("continuationToken")]
		public string ContinuationToken {get;  set;}
		[JsonProperty("totalCount")]
		public long TotalCount {get;  set;}
	}
	
	/// <summary>
    /// Provides a response to the Web Service consumer when the web service has completed a query for new products.
    /// </summary>
    [Message(Name = TestMonitorQueryProductsV2Response.Name)]
    public class TestMonitorQueryProductsV2Response : ResponseMessage
    {
        /// <summary>
        /// These are the same default converters the request uses, so the request and response
        /// bodies encode special doubles the same way.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        public const string Name = "TestMonitorQueryProductsV2Response";
        private TestMonitorQueryProductsV2ResponseBody _body;

		
        /// <summary>
        /// Constructs a new TestMonitorQueryProductsV2Response from a GenericMessage
        /// </summary>
        /// <param name="message">The generic message to construct from.</param>
        public TestMonitorQueryProductsV2Response(GenericMessage message) : base(message) { }

		/// <summary>
        /// Constructs a new TestMonitorQueryProductsV2Response
        /// </summary>
        public TestMonitorQueryProductsV2Response(IRoutingSource routingSource,
			List<ProductResponse> products,
			string continuationToken,
			long totalCount) :
			base(TestMonitorQueryProductsV2Response.Name, "application/json", routingSource.ReplyTo)
        {
            // The reply is addressed to the sender's ReplyTo and carries its CorrelationId, so the
            // caller can match it to the request.
            CorrelationId = routingSource.CorrelationId;
            Products = products;
            ContinuationToken = continuationToken;
            TotalCount = totalCount;
        }

        /// <summary>
        /// Constructs a new TestMonitorQueryProductsV2Response with an Error
        /// </summary>
        public TestMonitorQueryProductsV2Response(IRoutingSource routingSource, Error error) :
			base(TestMonitorQueryProductsV2Response.Name, "application/json", routingSource.ReplyTo)
        {
            // The error constructor leaves the body unset, so Products, ContinuationToken and
            // TotalCount read as null or 0 when accessed.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

		[JsonIgnore]
		public List<ProductResponse> Products
		{
            get { return MessageBody.Products; }
			set { MessageBody.Products = value; }
		}

		[JsonIgnore]
		public string ContinuationToken
		{
            get { return MessageBody.ContinuationToken; }
			set { MessageBody.ContinuationToken = value; }
		}

		[JsonIgnore]
		public long TotalCount
		{
            get { return MessageBody.TotalCount; }
			set { MessageBody.TotalCount = value; }
		}

        [JsonIgnore]
        private TestMonitorQueryProductsV2ResponseBody MessageBody
        {
            get
            {
                // The body is parsed lazily and only once; later edits to the raw body string are
                // ignored after the first access.
                if (_body == null)
                {
                    var body = BodyString;
                    // An empty body yields a default body with a null Products list, not an empty
                    // list.
                    _body = string.IsNullOrEmpty(body) ? new TestMonitorQueryProductsV2ResponseBody() : JsonConvert.DeserializeObject<TestMonitorQueryProductsV2ResponseBody>(body, _converters);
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
            // The body is read with the default converters and written with the LabVIEW converter;
            // swapping the two would leave NaN and Infinity in the wrong form.
            var message = JsonConvert.DeserializeObject<TestMonitorQueryProductsV2ResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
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
            // The LabVIEW converter has to parse here, because LabVIEW encodes NaN and Infinity
            // doubles differently.
            var message = JsonConvert.DeserializeObject<TestMonitorQueryProductsV2ResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            // Deserialize the body using the Labview converter, then serialize it with the default converters
            // Reason being is that LV messages are encoded differently for Infinity and NaN doubles
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message, _converters));
        }		
    
		public string GetBodyLogString()
		{
		    var str = string.Empty;
			// The list is formatted with ToString, so the log shows the collection type rather
			// than its items.
			str += string.Format(CultureInfo.InvariantCulture, "Products={0} | ", Products);
			str += string.Format(CultureInfo.InvariantCulture, "ContinuationToken={0} | ", ContinuationToken);
			str += string.Format(CultureInfo.InvariantCulture, "TotalCount={0} | ", TotalCount);
		
		    return str;
		}
    }
}
