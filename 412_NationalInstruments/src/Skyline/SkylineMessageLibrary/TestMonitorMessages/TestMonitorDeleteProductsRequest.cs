using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NationalInstruments.Skyline.MessageBus;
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
    /// JSON body of the delete-products request, which holds only the database ids.
    /// </summary>
    public class TestMonitorDeleteProductsRequestBody
    {
        /// <summary>
        /// List of database Ids of products to delete.
        /// </summary>
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }
    }

    /// <summary>
    /// Request for Test Monitor to delete products.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class TestMonitorDeleteProductsRequest : RequestMessage
    {
        /// <summary>
        /// Name of the message type.
        /// </summary>
        public const string Name = "TestMonitorDeleteProductsRequest";

        /// <summary>
        /// Parameter to use in RoutingDestination
        /// </summary>
        private const string RoutingParam = "TestMonitor";

        /// <summary>
        /// The same converters are used for the lazy parse and for serializing.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Null until first access.
        /// </summary>
        private TestMonitorDeleteProductsRequestBody _body = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorDeleteProductsRequest"/> class.
        /// </summary>
        /// <param name="message">The base message from which to construct this instance.</param>
        public TestMonitorDeleteProductsRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorDeleteProductsRequest"/> class.
        /// </summary>
        /// <param name="ids">Database IDs of products to delete.</param>
        public TestMonitorDeleteProductsRequest(List<string> ids)
            : base(Name, "application/json", RoutingParam)
        {
            // On a new request, this creates an empty body and then stores the ids in it.
            Ids = ids;
        }

        /// <summary>
        /// List of database Ids of products to delete.
        /// </summary>
        [JsonIgnore]
        public List<string> Ids
        {
            get { return MessageBody.Ids; }
            set { MessageBody.Ids = value; }
        }

        /// <summary>
        /// Parsed lazily and cached. An empty body makes Ids null.
        /// </summary>
        [JsonIgnore]
        private TestMonitorDeleteProductsRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorDeleteProductsRequestBody() : JsonConvert.DeserializeObject<TestMonitorDeleteProductsRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <inheritdoc/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes out the cached body, so a null Ids list is serialized as JSON null.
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
            var messageBody = JsonConvert.DeserializeObject<TestMonitorDeleteProductsRequestBody>(body, _converters);
            // Overwrites BodyBytes in place with the LabVIEW form.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert the body of this message from LV format to JSON format.
        /// </summary>
        /// <param name="generic">Generic message that might backed this message.</param>
        public static void FromLv(GenericMessage generic)
        {
            var body = Encoding.UTF8.GetString(generic.BodyBytes);
            // Reverse of ToLv; it throws on malformed input.
            var messageBody = JsonConvert.DeserializeObject<TestMonitorDeleteProductsRequestBody>(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        /// <inheritdoc/>
        public string GetBodyLogString()
        {
            string logString = "";
            // The list logs as its type name, not the ids themselves.
            logString += string.Format(CultureInfo.InvariantCulture, "{0}={1} | ", "Ids", Ids);
            return logString;
        }
    }
}
