using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.FileMoving.FileMovingRulesManagementMessages
{
    /// <summary>
    /// Wire shape of the body; "ids" and "status" are the JSON names that both ends rely on.
    /// </summary>
    public class FileMovingRuleSetStatusRoutedMessageBody
    {
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }

        [JsonProperty("status")]
        public Boolean Status { get; set; }
    }
    /// <summary>
    /// Routed message added in order to set the status of a set of FileMovingRules.
    /// </summary>
    [Message(Name = Name)]
    public class FileMovingRuleSetStatusRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "FileMovingRuleSetStatusRoutedMessage";

        /// <summary>
        /// Construct message by converting from a generic message.
        /// </summary>
        /// <param name="message">The incoming message to deserialize.</param>
        public FileMovingRuleSetStatusRoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>Routing parameter for FileMovingRuleSetStatusRoutedMessage</summary>
        private const string RoutingParam = "FileMovingRulesManagement";

        /// <summary>
        /// Construct message by explicit field values.
        /// </summary>
        /// <param name="ids">The ids of the FileMovingRules.</param>
        /// <param name="status">The status to set.</param>
        public FileMovingRuleSetStatusRoutedMessage(List<string> ids, Boolean status) :
            base(Name, "application/json", RoutingParam)
        {
            // Both setters go through MessageBody, which creates the empty body object on first
            // use.
            Ids = ids;
            Status = status;
        }


        [JsonIgnore]
        public List<string> Ids
        {
            get
            {
                return MessageBody.Ids;
            }
            set
            {
                MessageBody.Ids = value;
            }
        }
        [JsonIgnore]
        public Boolean Status
        {
            get
            {
                return MessageBody.Status;
            }
            set
            {
                MessageBody.Status = value;
            }
        }

        /// <summary>
        /// Null until first access; filled lazily from the received body text or created empty for
        /// an outgoing message.
        /// </summary>
        private FileMovingRuleSetStatusRoutedMessageBody _body;
        /// <summary>
        /// Make sure that message body is an object in this message class.
        /// </summary>
        [JsonIgnore]
        private FileMovingRuleSetStatusRoutedMessageBody MessageBody
        {
            get
            {
                // Parsed only once; later edits change the cached object, not BodyString.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A missing body gives null Ids and a false Status instead of an exception.
                    _body = String.IsNullOrEmpty(bodyString) ? new FileMovingRuleSetStatusRoutedMessageBody()
                        : JsonConvert.DeserializeObject<FileMovingRuleSetStatusRoutedMessageBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
		/// Return a byte array representing this message.
		/// </summary>
		protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes the cached body, so property changes made after construction are sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Converts the body in place to the LabVIEW JSON form; fields not declared on the body
        /// type are lost.
        /// </summary>
        public static new void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<FileMovingRuleSetStatusRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the body in place from the LabVIEW JSON form back to the default form.
        /// </summary>
        public static new void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<FileMovingRuleSetStatusRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Ids prints as the list type name, not its contents.
        /// </summary>
        public string GetBodyLogString() => string.Empty

            + $"{nameof(Ids)}={Ids} | "
            + $"{nameof(Status)}={Status} | ";

    }
}
