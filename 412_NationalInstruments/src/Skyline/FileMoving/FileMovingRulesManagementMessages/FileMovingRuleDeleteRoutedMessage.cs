using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.FileMoving.FileMovingRulesManagementMessages
{
    /// <summary>
    /// JSON shape of the delete message: only the ids of the rules to delete.
    /// </summary>
    public class FileMovingRuleDeleteRoutedMessageBody
    {
        #region Ids
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }
        #endregion Ids
    }

    /// <summary>
   /// Send this message to delete rules
   /// </summary>

    [Message(Name = Name)]
    public class FileMovingRuleDeleteRoutedMessage : RoutedMessage
    {
        public const string Name = "FileMovingRuleDeleteRoutedMessage";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Delete messages use the same fixed routing value as the other rule requests.
        /// </summary>
        private const string RoutingParam = @"FileMovingRulesManagement";

        /// <summary>
        /// Initializes a new instance of the <see cref="FileMovingRuleDeleteRoutedMessage"/>
        /// class.
        /// </summary>
        /// <param name="message">
        /// A message.  Must be of type FileMovingRuleDeleteRoutedMessage.
        /// </param>
        public FileMovingRuleDeleteRoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates a new <see cref="FileMovingRuleDeleteRoutedMessage"/>
        /// </summary>
        public FileMovingRuleDeleteRoutedMessage(List<string> ids)
            : base(Name, "application/json", RoutingParam)
        {
            // The list is kept by reference; changing it before sending changes which ids are
            // sent.
            Ids = ids;
        }
        #region Ids
        /// <summary>
        /// Gets or sets the group of ids.
        /// </summary>
        [JsonIgnore]
        public List<string> Ids
        {
            get => MessageBody.Ids;
            set => MessageBody.Ids = value;
        }
        #endregion Ids
        [JsonIgnore]
        private FileMovingRuleDeleteRoutedMessageBody MessageBody
        {
            get
            {
                // Parsed on first access and cached; an empty body leaves Ids null.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new FileMovingRuleDeleteRoutedMessageBody()
                        : JsonConvert.DeserializeObject<FileMovingRuleDeleteRoutedMessageBody>(bodyString, _converters);
                }
                return _body;
            }
        }
        private FileMovingRuleDeleteRoutedMessageBody _body;
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the body of a message to the LabVIEW compatible JSON format.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Converts in place from the .NET format to the LabVIEW format.
            FileMovingRuleDeleteRoutedMessageBody newBody = JsonConvert.DeserializeObject<FileMovingRuleDeleteRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Message was received from .net so make sure it's DT compatible
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(newBody, JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Converts in place from the LabVIEW format to the .NET format.
            FileMovingRuleDeleteRoutedMessageBody newBody = JsonConvert.DeserializeObject<FileMovingRuleDeleteRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            // Message was received from LabVIEW so convert it to the .net format
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(newBody, _converters));
        }

        /// <summary>
        /// Generates a string for the body property for easier logging.
        /// </summary>
        /// <returns>Returns a string describing the body of the message.</returns>
        public string GetBodyLogString()
        {
            string bodyString = string.Empty;
            // Ids prints through List's ToString, which gives the type name rather than the ids.
            bodyString += String.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);
            return bodyString;
        }

    }
}
