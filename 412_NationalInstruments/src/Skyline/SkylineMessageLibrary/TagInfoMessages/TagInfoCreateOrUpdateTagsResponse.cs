using System;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagInfoMessages
{
    /// <summary>
    /// Body for TagInfoCreateOrUpdateTagsResponse ResponseMessage
    /// </summary>
    public class TagInfoCreateOrUpdateTagsResponseBody
    {
        /// <summary>
        /// Errors - Error entry.
        /// </summary>
        [JsonProperty("errors")]
        public ErrorEntry Errors { get; set; }
    }

    /// <summary>
    /// Response message; it replies to the sender's ReplyTo and carries either an ErrorEntry body
    /// or a top-level Error.
    /// </summary>
    [Message(Name = Name)]
    public class TagInfoCreateOrUpdateTagsResponse : ResponseMessage
    {
        /// <summary>
        /// Name of TagInfoCreateOrUpdateTagsResponse message
        /// </summary>
        public const string Name = "TagInfoCreateOrUpdateTagsResponse";


        /// <summary>
        /// Initializes a new instance of the <see cref="TagInfoCreateOrUpdateTagsResponse"/> class.
        /// </summary>
        /// <param name="message">Existing GenericMessage</param>
        public TagInfoCreateOrUpdateTagsResponse(GenericMessage message)
            : base(message)
        { }


        /// <summary>
        /// Initializes a new instance of the <see cref="TagInfoCreateOrUpdateTagsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">Routing Source for Response Configuration</param>
        /// <param name="errors">Errors - Error entry.</param>
        public TagInfoCreateOrUpdateTagsResponse(IRoutingSource routingSource, ErrorEntry errors)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the CorrelationId lets the requester match this reply to its request.
            CorrelationId = routingSource.CorrelationId;

            // Output Parameters
            Errors = errors;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="TagInfoCreateOrUpdateTagsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">Routing Source for Response Configuration</param>
        /// <param name="error">Error of the response</param>
        public TagInfoCreateOrUpdateTagsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // This overload sets only the message Error; the body stays empty, so Errors reads as
            // null.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Errors - Error entry
        /// </summary>
        /// <returns>ErrorEntry</returns>
        [JsonIgnore]
        public ErrorEntry Errors
        {
            get => MessageBody.Errors;
            set => MessageBody.Errors = value;
        }

        /// <summary>
        /// Parsed object from message body.
        /// </summary>
        [JsonIgnore]
        private TagInfoCreateOrUpdateTagsResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body gives a response body whose Errors is null.
                    _body = string.IsNullOrEmpty(bodyString) ? new TagInfoCreateOrUpdateTagsResponseBody() : JsonConvert.DeserializeObject<TagInfoCreateOrUpdateTagsResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Gets the message body as an array of bytes. Uses JsonConvert.SerializeObject()
        /// to write body object as json string in message body.
        /// </summary>
        /// <returns>Body in bytes.</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }


        // Body
        private TagInfoCreateOrUpdateTagsResponseBody _body;


        /// <summary>
        /// Performs Json string to LV JSON string translation.
        /// </summary>
        /// <param name="generic">Message container for this message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Converting an empty body: DeserializeObject returns null and the serialized result
            // is the literal null.
            var dotNetBody = JsonConvert.DeserializeObject<TagInfoCreateOrUpdateTagsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dotNetBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Performs LV JSON string to Json string JSON string translation.
        /// </summary>
        /// <param name="generic">Message container for this message.</param>
        public static void FromLv(GenericMessage generic)
        {
            var dotNetBody = JsonConvert.DeserializeObject<TagInfoCreateOrUpdateTagsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dotNetBody, _converters));
        }

        /// <summary>Gets Message body to display logs.</summary>
        /// <returns>Message body containing specific values</returns>
        public string GetBodyLogString()
        {
            var logString = String.Empty;
            // Errors is formatted with its own ToString; null prints as an empty value.
            logString += String.Format(CultureInfo.InvariantCulture, "Errors={0} | ", Errors);

            return logString;
        }

        // JsonConverter array
        private static readonly JsonConverter[] _converters = DefaultConverters;

    }
}
