using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Exceptions;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System;
using System.Globalization;
using System.IO;
using System.Collections.Generic;
using System.Text;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    /// <summary>
    /// JSON body of the update-products request. Replace defaults to false, which means append,
    /// when the field is missing.
    /// </summary>
    public class TestMonitorUpdateProductsRequestBody
    {
        /// <summary>
        /// List of products to update.
        /// </summary>
        [JsonProperty("products")]
        public List<ProductUpdateRequest> Products { get; set; }

        /// <summary>
        /// If true, <see cref="ProductUpdateRequest.Statuses"/> and <see cref="ProductUpdateRequest.File"/>
        /// replace the current values on the product. If false, these are appended to the current values.
        /// </summary>
        [JsonProperty("replace")]
        public bool Replace { get; set; }
    }

    /// <summary>
    /// Request for Test Monitor to update existing products.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class TestMonitorUpdateProductsRequest : RequestMessage
    {
        /// <summary>
        /// Name of the message type.
        /// </summary>
        public const string Name = "TestMonitorUpdateProductsRequest";

        /// <summary>
        /// Parameter to use in RoutingDestination
        /// </summary>
        private const string RoutingParam = "TestMonitor";

        /// <summary>
        /// These converters are shared by the lazy parse, the serializer and the LabVIEW
        /// conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Null until the first property access triggers parsing.
        /// </summary>
        private TestMonitorUpdateProductsRequestBody _body = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorUpdateProductsRequest"/> class.
        /// </summary>
        /// <param name="message">The base message from which to construct this instance.</param>
        public TestMonitorUpdateProductsRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorUpdateProductsRequest"/> class.
        /// </summary>
        /// <param name="products">Products to update.</param>
        /// <param name="replace">Flag indicating whether to replace or append product statuses and files.</param>
        public TestMonitorUpdateProductsRequest(List<ProductUpdateRequest> products, bool replace)
            : base(Name, "application/json", RoutingParam)
        {
            Products = products;
            // Both assignments go to the same cached body, which was created by the first of them.
            Replace = replace;
        }

        /// <summary>
        /// List of products to update.
        /// </summary>
        [JsonIgnore]
        public List<ProductUpdateRequest> Products
        {
            get { return MessageBody.Products; }
            set { MessageBody.Products = value; }
        }

        /// <summary>
        /// If true, <see cref="ProductUpdateRequest.Statuses"/> and <see cref="ProductUpdateRequest.File"/>
        /// replace the current values on the product. If false, these are appended to the current values.
        /// </summary>
        [JsonIgnore]
        public bool Replace
        {
            get { return MessageBody.Replace; }
            // Because this is a bool, a body with no "replace" field reads as false, not null.
            set { MessageBody.Replace = value; }
        }

        /// <summary>
        /// Parsed lazily from BodyString and cached. An empty body yields Products null and Replace
        /// false.
        /// </summary>
        [JsonIgnore]
        private TestMonitorUpdateProductsRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorUpdateProductsRequestBody() : JsonConvert.DeserializeObject<TestMonitorUpdateProductsRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <inheritdoc/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Replace is always written, even when it is false.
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
            var messageBody = JsonConvert.DeserializeObject<TestMonitorUpdateProductsRequestBody>(body, _converters);
            // Rewrites BodyBytes in place using the LabVIEW converter.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert the body of this message from LV format to JSON format.
        /// </summary>
        /// <param name="generic">Generic message that might backed this message.</param>
        public static void FromLv(GenericMessage generic)
        {
            var body = Encoding.UTF8.GetString(generic.BodyBytes);
            // Reads the LabVIEW form and writes it back out as default JSON.
            var messageBody = JsonConvert.DeserializeObject<TestMonitorUpdateProductsRequestBody>(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        /// <inheritdoc/>
        public string GetBodyLogString()
        {
            string logString = "";
            logString += string.Format(CultureInfo.InvariantCulture, "{0}={1} | ", "Products", Products);
            // The bool is formatted with the invariant culture, so it prints as "True" or "False".
            logString += string.Format(CultureInfo.InvariantCulture, "{0}={1} | ", "Replace", Replace);
            return logString;
        }
    }
}
