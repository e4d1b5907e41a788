using System;
using System.Collections.Generic;
using System.Text;

using Newtonsoft.Json;

using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;

using static System.FormattableString;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagCurrentValueMessages
{
    /// <summary>
    /// Response to the request.
    /// </summary>
    [Message(Name = "TagCvQueryCurrentValuesByPathResponse")]
    public class TagCvQueryCurrentValuesByPathResponse : ResponseMessage
    {
        /// <summary>
        /// The name of this message class.
        /// </summary>
        public const string Name = "TagCvQueryCurrentValuesByPathResponse";

        /// <summary>
        /// One converter set is used for the body and for the standard side of the LabVIEW
        /// conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Parsed lazily from BodyString on first access and then cached.
        /// </summary>
        private TagCvQueryCurrentValuesByPathResponseBody _body = null;

        /// <summary>
        /// Creates a new instance from a <see cref="GenericMessage"/>.
        /// </summary>
        /// <param name="message">The generic message.</param>
        public TagCvQueryCurrentValuesByPathResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Creates an instance with the specified parameters.
        /// </summary>
        /// <param name="routingSource">
        /// The routing source of the request message.
        /// <para>Non-nullable.</para></param>
        /// <param name="values">
        /// The values.
        /// <para>Non-nullable.</para></param>
        public TagCvQueryCurrentValuesByPathResponse(IRoutingSource routingSource, List<CurrentValues> values)
          : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying CorrelationId from the request lets the requester match this reply to its
            // request. The reply is addressed to routingSource.ReplyTo.
            CorrelationId = routingSource.CorrelationId;

            // This form carries values only, and the other constructor carries an error.
            Values = values;
        }

        /// <summary>
        /// Creates an instance with the specified parameters.
        /// </summary>
        /// <param name="routingSource">
        /// The routing source of the request message.
        /// <para>Non-nullable.</para></param>
        /// <param name="error">
        /// The error.
        /// <para>Non-nullable.</para></param>
        public TagCvQueryCurrentValuesByPathResponse(IRoutingSource routingSource, Error error)
          : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error form still needs the request's CorrelationId so the requester can match
            // the failure.
            CorrelationId = routingSource.CorrelationId;

            // Error is held outside the body here. Values stays unset, and the body is created
            // only when it is first read or serialized.
            Error = error;
        }

        /// <summary>
        /// Gets or sets
        /// <para>values</para>
        /// </summary>
        [JsonIgnore]
        public List<CurrentValues> Values
        {
            get => MessageBody.Values;
            set => MessageBody.Values = value;
        }

        [JsonIgnore]
        private TagCvQueryCurrentValuesByPathResponseBody MessageBody
        {
            get
            {
                // The parse is cached, so later body changes are ignored.
                if (_body == null)
                {
                    var body = BodyString;
                    // An empty body, as in the error-only reply, reads back with null Values.
                    _body = string.IsNullOrEmpty(body)
                        ? new TagCvQueryCurrentValuesByPathResponseBody()
                        : JsonConvert.DeserializeObject<TagCvQueryCurrentValuesByPathResponseBody>(body, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// When Values was never set, this writes a body with null values.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes() =>
          Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// <para>Converts a standard JSON formatted message into an LV flattened JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Converts in place. A parse failure throws before BodyBytes changes.
            TagCvQueryCurrentValuesByPathResponseBody tmpBody = JsonConvert.DeserializeObject<TagCvQueryCurrentValuesByPathResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tmpBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// <para>Converts a LV flattened JSON formatted message into a standard JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // This reverses ToLv, so a round trip should keep Values the same.
            TagCvQueryCurrentValuesByPathResponseBody tmpBody = JsonConvert.DeserializeObject<TagCvQueryCurrentValuesByPathResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tmpBody, _converters));
        }

        /// <summary>
        /// Gets a string based on the body parameters of this message suitable for logging.
        /// </summary>
        public string GetBodyLogString() =>
            $@"{String.Empty
                + Invariant($"{nameof(Values)}={Values} | ")
            }";
    }

    /// <summary>
    /// A body for a TagCvQueryCurrentValuesByPathResponse message.
    /// </summary>
    public class TagCvQueryCurrentValuesByPathResponseBody
    {
        /// <summary>
        /// Only values go in the JSON body, and the error does not.
        /// </summary>
        [JsonProperty("values")]
        public List<CurrentValues> Values { get; set; }
    }
}
