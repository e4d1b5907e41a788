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
    /// JSON body of the create-products response. Products, Failed and Errors can each be null when
    /// the sender did not set them.
    /// </summary>
    public class TestMonitorCreateProductsResponseBody
    {
        /// <summary>
        /// List of products created.
        /// </summary>
        [JsonProperty("products")]
        public List<ProductResponse> Products { get; set; }

        /// <summary>
        /// List of products that failed to be created.
        /// </summary>
        [JsonProperty("failed")]
        public List<ProductCreateRequest> Failed { get; set; }

        /// <summary>
        /// Errors, if any.
        /// </summary>
        [JsonProperty("errors")]
        public ErrorEntry Errors { get; set; }
    }

    /// <summary>
    /// Response for Test Monitor to create new products.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class TestMonitorCreateProductsResponse : ResponseMessage
    {
        /// <summary>
        /// Name of the message type.
        /// </summary>
        public const string Name = "TestMonitorCreateProductsResponse";

        /// <summary>
        /// These are the same converters used to read and write the body, so the JSON round-trips
        /// with the request side.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Stays null until first access. The error constructor never touches it, so the body stays
        /// empty unless a property is set.
        /// </summary>
        private TestMonitorCreateProductsResponseBody _body = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorCreateProductsResponse"/> class.
        /// </summary>
        /// <param name="message">The base message from which to construct this instance.</param>
        public TestMonitorCreateProductsResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorCreateProductsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">Routing source.</param>
        /// <param name="products">List of products created.</param>
        /// <param name="failed">List of products that failed to be created.</param>
        /// <param name="errors">Errors, if any.</param>
        public TestMonitorCreateProductsResponse(IRoutingSource routingSource, List<ProductResponse> products, List<ProductCreateRequest> failed, ErrorEntry errors)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copies the correlation id so the reply can be matched to its request. It is set
            // before the body properties are assigned.
            this.CorrelationId = routingSource.CorrelationId;
            Products = products;
            Failed = failed;
            Errors = errors;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorCreateProductsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">Routing source.</param>
        /// <param name="error">The error response.</param>
        public TestMonitorCreateProductsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            // Only the base Error is set here. Products, Failed and Errors then read as null from
            // an empty body.
            Error = error;
        }

        /// <summary>
        /// List of products created.
        /// </summary>
        [JsonIgnore]
        public List<ProductResponse> Products
        {
            get { return MessageBody.Products; }
            set { MessageBody.Products = value; }
        }

        /// <summary>
        /// List of products that failed to be created.
        /// </summary>
        [JsonIgnore]
        public List<ProductCreateRequest> Failed
        {
            get { return MessageBody.Failed; }
            set { MessageBody.Failed = value; }
        }

        /// <summary>
        /// Errors, if any.
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Errors
        {
            get { return MessageBody.Errors; }
            set { MessageBody.Errors = value; }
        }

        /// <summary>
        /// Parsed once from BodyString and then cached. An empty body gives a new body object with
        /// all fields null.
        /// </summary>
        [JsonIgnore]
        private TestMonitorCreateProductsResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorCreateProductsResponseBody() : JsonConvert.DeserializeObject<TestMonitorCreateProductsResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <inheritdoc/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes out the cached body. If no property was ever read, an empty or default body
            // is serialized.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Convert the body of this message from JSON to LV format.
        /// The actual message buffer will be affect, so you should not hold onto that.
        /// </summary>
        /// <param name="generic">Generic message that might backed this message.</param>
        public static void ToLv(GenericMessage generic)
        {
            var body = Encoding.UTF8.GetString(generic.BodyBytes);
            var messageBody = JsonConvert.DeserializeObject<TestMonitorCreateProductsResponseBody>(body, _converters);
            // Overwrites the message buffer in place; callers must not keep the old bytes.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert the body of this message from LV format to JSON format.
        /// </summary>
        /// <param name="generic">Generic message that might backed this message.</param>
        public static void FromLv(GenericMessage generic)
        {
            var body = Encoding.UTF8.GetString(generic.BodyBytes);
            // Reverse of ToLv. Bad input throws before BodyBytes is assigned.
            var messageBody = JsonConvert.DeserializeObject<TestMonitorCreateProductsResponseBody>(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        /// <inheritdoc/>
        public string GetBodyLogString()
        {
            string logString = "";
            // The collections and the ErrorEntry print their type names, not their contents; a
            // null value prints as empty.
            logString += string.Format(CultureInfo.InvariantCulture, "{0}={1} | ", "Products", Products);
            logString += string.Format(CultureInfo.InvariantCulture, "{0}={1} | ", "Failed", Failed);
            logString += string.Format(CultureInfo.InvariantCulture, "{0}={1} | ", "Errors", Errors);
            return logString;
        }
    }
}
