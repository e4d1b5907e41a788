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
    /// JSON body of the delete-products response, in which both Ids and Failed are lists of
    /// database ids.
    /// </summary>
    public class TestMonitorDeleteProductsResponseBody
    {
        /// <summary>
        /// List of database ids the product was deleted from.
        /// </summary>
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }

        /// <summary>
        /// List of database ids of products that failed to be deleted.
        /// </summary>
        [JsonProperty("failed")]
        public List<string> Failed { get; set; }

        /// <summary>
        /// Errors, if any.
        /// </summary>
        [JsonProperty("errors")]
        public ErrorEntry Errors { get; set; }
    }

    /// <summary>
    /// Response for Test Monitor to delete products.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class TestMonitorDeleteProductsResponse : ResponseMessage
    {
        /// <summary>
        /// Name of the message type.
        /// </summary>
        public const string Name = "TestMonitorDeleteProductsResponse";

        /// <summary>
        /// The same converters are used for reading and writing the body.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Null until the first property read.
        /// </summary>
        private TestMonitorDeleteProductsResponseBody _body = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorDeleteProductsResponse"/> class.
        /// </summary>
        /// <param name="message">The base message from which to construct this instance.</param>
        public TestMonitorDeleteProductsResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorDeleteProductsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">Routing source.</param>
        /// <param name="ids">Database ids of products deleted.</param>
        /// <param name="failed">Database ids of products that failed to be deleted.</param>
        /// <param name="errors">Errors, if any.</param>
        public TestMonitorDeleteProductsResponse(IRoutingSource routingSource, List<string> ids, List<string> failed, ErrorEntry errors)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id is copied so the reply pairs with its request.
            this.CorrelationId = routingSource.CorrelationId;
            Ids = ids;
            Failed = failed;
            Errors = errors;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMonitorDeleteProductsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">Routing source.</param>
        /// <param name="error">The error response.</param>
        public TestMonitorDeleteProductsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            // Only the base Error is set; Ids, Failed and Errors stay null.
            Error = error;
        }

        /// <summary>
        /// List of database ids the product was deleted from.
        /// </summary>
        [JsonIgnore]
        public List<string> Ids
        {
            get { return MessageBody.Ids; }
            set { MessageBody.Ids = value; }
        }

        /// <summary>
        /// List of database ids of products that failed to be deleted.
        /// </summary>
        [JsonIgnore]
        public List<string> Failed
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
        /// Parsed once and cached. An empty body gives all fields as null.
        /// </summary>
        [JsonIgnore]
        private TestMonitorDeleteProductsResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorDeleteProductsResponseBody() : JsonConvert.DeserializeObject<TestMonitorDeleteProductsResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <inheritdoc/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body.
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
            var messageBody = JsonConvert.DeserializeObject<TestMonitorDeleteProductsResponseBody>(body, _converters);
            // Rewrites the buffer in place.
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
            var messageBody = JsonConvert.DeserializeObject<TestMonitorDeleteProductsResponseBody>(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        /// <inheritdoc/>
        public string GetBodyLogString()
        {
            string logString = "";
            // Lists and ErrorEntry print their type names; null values print as empty.
            logString += string.Format(CultureInfo.InvariantCulture, "{0}={1} | ", "Ids", Ids);
            logString += string.Format(CultureInfo.InvariantCulture, "{0}={1} | ", "Failed", Failed);
            logString += string.Format(CultureInfo.InvariantCulture, "{0}={1} | ", "Errors", Errors);
            return logString;
        }
    }
}
