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
    /// JSON body of the update-products response. Failed holds the original update requests, not
    /// ids.
    /// </summary>
    public class TestMonitorUpdateProductsResponseBody
    {
        /// <summary>
        /// List of products updated.
        /// </summary>
        [JsonProperty("products")]
        public List<ProductResponse> Products { get; set; }

        /// <summary>
        /// List of products that failed to be updated.
        /// </summary>
        [JsonProperty("failed")]
        public List<ProductUpdateRequest> Failed { get; set; }

        /// <summary>
        /// Errors, if any.
        /// </summary>
        [JsonProperty("errors")]
        public ErrorEntry Errors { get; set; }
    }

    /// <summary>
    /// Response for Test Monitor to update existing products.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class TestMonitorUpdateProductsResponse : ResponseMessage
    {
        /// <summary>
        /// Name of the message type.
        /// </summary>
        public const string Name = "TestMonitorUpdateProductsResponse";

        /// <summary>
        /// The same converters are used when reading and writing the body.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Null until MessageBody is first read.
        /// </summary>
        private TestMonitorUpdateProductsResponseBody _body = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorUpdateProductsResponse"/> class.
        /// </summary>
        /// <param name="message">The base message from which to construct this instance.</param>
        public TestMonitorUpdateProductsResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorUpdateProductsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">Routing source.</param>
        /// <param name="products">List of products updated.</param>
        /// <param name="failed">List of products that failed to be updated.</param>
        /// <param name="errors">Errors, if any.</param>
        public TestMonitorUpdateProductsResponse(IRoutingSource routingSource, List<ProductResponse> products, List<ProductUpdateRequest> failed, ErrorEntry errors)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id is taken from the request so the reply can be matched to it.
            this.CorrelationId = routingSource.CorrelationId;
            Products = products;
            Failed = failed;
            Errors = errors;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorUpdateProductsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">Routing source.</param>
        /// <param name="error">The error response.</param>
        public TestMonitorUpdateProductsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            // The error constructor leaves the body fields unset, so they read as null.
            Error = error;
        }

        /// <summary>
        /// List of products updated.
        /// </summary>
        [JsonIgnore]
        public List<ProductResponse> Products
        {
            get { return MessageBody.Products; }
            set { MessageBody.Products = value; }
        }

        /// <summary>
        /// List of products that failed to be updated.
        /// </summary>
        [JsonIgnore]
        public List<ProductUpdateRequest> Failed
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
        /// Parsed once from BodyString and cached. Later edits to BodyString are ignored.
        /// </summary>
        [JsonIgnore]
        private TestMonitorUpdateProductsResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorUpdateProductsResponseBody() : JsonConvert.DeserializeObject<TestMonitorUpdateProductsResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <inheritdoc/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body with any property changes.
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
            var messageBody = JsonConvert.DeserializeObject<TestMonitorUpdateProductsResponseBody>(body, _converters);
            // Replaces the buffer in place. Bad JSON throws before assignment.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert the body of this message from LV format to JSON format.
        /// </summary>
        /// <param name="generic">Generic message that might backed this message.</param>
        public static void FromLv(GenericMessage generic)
        {
            var body = Encoding.UTF8.GetString(generic.BodyBytes);
            // Reverse of ToLv.
            var messageBody = JsonConvert.DeserializeObject<TestMonitorUpdateProductsResponseBody>(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        /// <inheritdoc/>
        public string GetBodyLogString()
        {
            string logString = "";
            // Lists and ErrorEntry log as their type names; null values log as empty.
            logString += string.Format(CultureInfo.InvariantCulture, "{0}={1} | ", "Products", Products);
            logString += string.Format(CultureInfo.InvariantCulture, "{0}={1} | ", "Failed", Failed);
            logString += string.Format(CultureInfo.InvariantCulture, "{0}={1} | ", "Errors", Errors);
            return logString;
        }
    }
}
