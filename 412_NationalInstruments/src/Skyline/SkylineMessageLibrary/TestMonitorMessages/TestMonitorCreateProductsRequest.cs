using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Exceptions;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Text;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;


namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    /// <summary>
    /// Query for results, to be returned in the form of <see cref="QueryResultsResponse"/>.
    /// </summary>
    public class ResultQuery
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [JsonConstructor]
        public ResultQuery()
        {
        }

        /// <summary>
        /// Matches results with these specific statuses.
        /// </summary>
        [JsonProperty("statuses")]
        public List<Status> Statuses { get; set; }

        /// <summary>
        /// Query for <see cref="Result.StartedAt"/>.
        /// </summary>
        [JsonProperty("startedAtQuery")]
        public List<TimeQuery> StartedAtQuery { get; set; }

        /// <summary>
        /// Query for <see cref="Result.UpdatedAt"/>.
        /// </summary>
        [JsonProperty("updatedAtQuery")]
        public List<TimeQuery> UpdatedAtQuery { get; set; }

        /// <summary>
        /// Matches <see cref="Result.StartedAt"/> within the given window from now.
        /// </summary>
        [JsonProperty("startedWithin")]
        public RelativeTimeQuery StartedWithin { get; set; }

        /// <summary>
        /// Matches <see cref="Result.UpdatedAt"/> within the given window from now.
        /// </summary>
        [JsonProperty("updatedWithin")]
        public RelativeTimeQuery UpdatedWithin { get; set; }

        /// <summary>
        /// Matches results with these specific program names (OR).
        /// </summary>
        [JsonProperty("programNames")]
        public List<string> ProgramNames { get; set; }

        /// <summary>
        /// Matches results with these specific database IDs (OR).
        /// </summary>
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }

        /// <summary>
        /// Matches results with these specific system IDs (OR).
        /// </summary>
        [JsonProperty("systemIds")]
        public List<string> SystemIds { get; set; }

        /// <summary>
        /// Matches results with these specific host names (OR).
        /// </summary>
        [JsonProperty("hostNames")]
        public List<string> HostNames { get; set; }

        /// <summary>
        /// Matches results with these specific operators (OR).
        /// </summary>
        [JsonProperty("operators")]
        public List<string> Operators { get; set; }

        /// <summary>
        /// Matches results with these specific serial numbers (OR).
        /// </summary>
        [JsonProperty("serialNumbers")]
        public List<string> SerialNumbers { get; set; }

        /// <summary>
        /// Matches results with these specific product names (OR).
        /// </summary>
        [JsonProperty("products")]
        public List<string> Products { get; set; }

        /// <summary>
        /// Matches results that have any of these keywords (OR).
        /// </summary>
        [JsonProperty("keywords")]
        public List<string> Keywords { get; set; }

        /// <summary>
        /// All entries must match using exact string comparison (AND).
        /// </summary>
        [JsonProperty("properties")]
        public Dictionary<string, string> Properties { get; set; }

        /// <summary>
        /// Matches results that have any of these product file IDs (OR).
        /// </summary>
        [JsonProperty("fileIds")]
        public List<string> FileIds { get; set; }

        /// <summary>
        /// Ordered set of result sort definitions.
        /// </summary>
        [JsonProperty("sortBy")]
        public List<ResultSortDefinition> SortBy { get; set; }
    }

    /// <summary>
    /// An entry in the test monitor error response list.
    /// </summary>
    public class ErrorEntry
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [JsonConstructor]
        public ErrorEntry()
        {
        }

        /// <summary>
        /// Error name for localization within the client.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Error message for troubleshooting. Do not display this value to the user.
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// Error message arguments for localization within the client, if needed.
        /// </summary>
        [JsonProperty("args")]
        public List<string> Args { get; set; }

        /// <summary>
        /// Inner errors, which may contain more detail about this error.
        /// </summary>
        [JsonProperty("innerErrors")]
        public List<ErrorEntry> InnerErrors { get; set; }
    }

    /// <summary>
    /// JSON body of the create-products request; the message class deserializes it once from the
    /// body text and serializes it again when the body bytes are built.
    /// </summary>
    public class TestMonitorCreateProductsRequestBody
    {
        /// <summary>
        /// List of products to create.
        /// </summary>
        [JsonProperty("products")]
        public List<ProductCreateRequest> Products { get; set; }
    }

    /// <summary>
    /// Request for Test Monitor to create new products.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class TestMonitorCreateProductsRequest : RequestMessage
    {
        /// <summary>
        /// Name of the message type.
        /// </summary>
        public const string Name = "TestMonitorCreateProductsRequest";

        /// <summary>
        /// Parameter to use in RoutingDestination
        /// </summary>
        private const string RoutingParam = "TestMonitor";

        /// <summary>
        /// Shared by every instance and used for both reading and writing the body, so the JSON
        /// form produced here matches what the message constructor from GenericMessage reads back.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Stays null until MessageBody is first read; after that every property reads and writes
        /// this one object.
        /// </summary>
        private TestMonitorCreateProductsRequestBody _body = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorCreateProductsRequest"/> class.
        /// </summary>
        /// <param name="message">The base message from which to construct this instance.</param>
        public TestMonitorCreateProductsRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorCreateProductsRequest"/> class.
        /// </summary>
        /// <param name="products">Products to create.</param>
        public TestMonitorCreateProductsRequest(List<ProductCreateRequest> products)
            : base(Name, "application/json", RoutingParam)
        {
            // Goes through MessageBody, which sees no body text on a freshly built request and
            // creates an empty body before the list is stored.
            Products = products;
        }

        /// <summary>
        /// List of products to create.
        /// </summary>
        [JsonIgnore]
        public List<ProductCreateRequest> Products
        {
            // The first access parses the body, so a malformed JSON body throws here rather than
            // in the constructor.
            get { return MessageBody.Products; }
            set { MessageBody.Products = value; }
        }

        /// <summary>
        /// Lazy body: it is parsed from BodyString on first use and cached. If the body text is
        /// null or empty, an empty body is used, so Products reads as null instead of throwing.
        /// </summary>
        [JsonIgnore]
        private TestMonitorCreateProductsRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // After this point, later changes to BodyString are not seen, because the
                    // cached body is reused.
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorCreateProductsRequestBody() : JsonConvert.DeserializeObject<TestMonitorCreateProductsRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <inheritdoc/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, including any changes made through the properties, so
            // edits made after construction are sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Convert the body of this message from JSON to LV format.
        /// The actual message buffer will be affect, so you should not hold onto that.
        /// </summary>
        /// <param name="generic">Generic message that might backed this message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // The body bytes are assumed to be UTF-8 JSON. A null BodyBytes or bad JSON throws,
            // and the message is then left unchanged.
            var body = Encoding.UTF8.GetString(generic.BodyBytes);
            var messageBody = JsonConvert.DeserializeObject<TestMonitorCreateProductsRequestBody>(body, _converters);
            // Replaces the buffer in place. Byte arrays read from BodyBytes before this call no
            // longer match the message.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert the body of this message from LV format to JSON format.
        /// </summary>
        /// <param name="generic">Generic message that might backed this message.</param>
        public static void FromLv(GenericMessage generic)
        {
            var body = Encoding.UTF8.GetString(generic.BodyBytes);
            // This is the reverse of ToLv: it reads with the LabVIEW converter and writes with the
            // default converters.
            var messageBody = JsonConvert.DeserializeObject<TestMonitorCreateProductsRequestBody>(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        /// <inheritdoc/>
        public string GetBodyLogString()
        {
            string logString = "";
            // A List has no ToString override, so this logs the type name, not the products. With
            // a null list the value part is empty, for example "Products= | ".
            logString += string.Format(CultureInfo.InvariantCulture, "{0}={1} | ", "Products", Products);
            return logString;
        }
    }
}
