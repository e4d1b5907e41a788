/*
 * Wraps the reply to a template-list request, which carries a list of SmtpTemplateListItem in a
 * JSON body. A reply is built in one of two ways: from an IRoutingSource, whose ReplyTo and
 * CorrelationId it takes, together with either the list or an Error. It can also wrap an incoming
 * GenericMessage. Templates reads and writes a body object that is parsed from BodyString on first
 * use and then cached, and GetMessageBodyAsBytes serializes that same cached object. ToLv and
 * FromLv rewrite a GenericMessage's bytes between the default converters and LabviewJsonConverter
 * without building an instance.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    [Message(Name = Name)]
    public class SmtpGetTemplateListItemsResponse : ResponseMessage
    {
        #region Constructors

        public new const string Name = "SmtpGetTemplateListItemsResponse";
        /// <summary>
        /// Read from MessageBase.DefaultConverters once for the type and shared by every instance
        /// for parsing, writing and both LabVIEW conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Null until MessageBody first runs. After that it is the single object that Templates and
        /// GetMessageBodyAsBytes both use.
        /// </summary>
        private SmtpGetTemplateListItemsResponseBody _body;

        /// <summary>
        /// No parsing happens here; the body is read from BodyString only when a property first
        /// touches MessageBody.
        /// </summary>
        public SmtpGetTemplateListItemsResponse(GenericMessage message) : base(message) { }

        public SmtpGetTemplateListItemsResponse(
            IRoutingSource routingSource,
            List<SmtpTemplateListItem> templates)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply carries the CorrelationId of the request it answers, and the base receives
            // ReplyTo as its routing target.
            CorrelationId = routingSource.CorrelationId;
            Templates = templates;
        }

        /// <summary>
        /// On the error path only Error is set; the body is left untouched, so Templates holds
        /// whatever the body later parses to.
        /// </summary>
        public SmtpGetTemplateListItemsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        #endregion

        #region Properties

        [JsonIgnore]
        public List<SmtpTemplateListItem> Templates
        {
            get => MessageBody.Templates;
            set => MessageBody.Templates = value;
        }

        [JsonIgnore]
        private SmtpGetTemplateListItemsResponseBody MessageBody
        {
            get
            {
                // Once a body is cached, BodyString is not read again, so later changes to
                // BodyString are not seen through Templates.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string yields a fresh body whose Templates is null,
                    // rather than a parse attempt.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SmtpGetTemplateListItemsResponseBody()
                        : JsonConvert.DeserializeObject<SmtpGetTemplateListItemsResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        #endregion

        #region Public Methods

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Because this serializes the cached body, a list assigned through Templates appears
            // in the outgoing bytes.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Decodes the UTF-8 bytes with the default converters, then re-encodes them with
            // LabviewJsonConverter and replaces BodyBytes in place. The new bytes hold only what
            // the body class maps.
            var body = JsonConvert.DeserializeObject<SmtpGetTemplateListItemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv: it reads LabVIEW-style JSON and writes it back with the default
            // converters.
            var body = JsonConvert.DeserializeObject<SmtpGetTemplateListItemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            var logMessage = string.Empty;
            // The list is formatted through its ToString, which for List<T> gives the type name
            // rather than the items.
            logMessage += string.Format(CultureInfo.InvariantCulture, "Templates={0} | ", Templates);
            return logMessage;
        }

        #endregion
    }

    public class SmtpGetTemplateListItemsResponseBody
    {
        /// <summary>
        /// Serialized under the JSON key "templates".
        /// </summary>
        [JsonProperty("templates")]
        public List<SmtpTemplateListItem> Templates { get; set; }

    }
}
