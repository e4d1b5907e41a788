/*
 * Packs a result id, a list of to-addresses, a template name, a template id and an address group
 * id into a routed message sent with the TestMonitor parameter. The five public properties all
 * forward to one body object. MessageBody parses that object from BodyString on first use, or
 * creates it empty, and then keeps it. GetMessageBodyAsBytes serializes the same cached object.
 * ToLv and FromLv statically rewrite a GenericMessage's bytes between the default converters and
 * LabviewJsonConverter, leaving instances alone.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    /// <summary>
    /// Wire shape of the message. JsonProperty fixes the camelCase JSON names, so the C# member
    /// names can change without changing the JSON.
    /// </summary>
    public class TestMonitorSendResultEmailRoutedMessageBody
    {
        [JsonProperty("resultId")]
        public string ResultId { get; set; }

        /// <summary>
        /// The address list is kept by reference. Null and empty lists both pass through, and no
        /// address is checked here.
        /// </summary>
        [JsonProperty("toAddresses")]
        public List<string> ToAddresses { get; set; }

        [JsonProperty("templateName")]
        public string TemplateName { get; set; }

        [JsonProperty("templateId")]
        public string TemplateId { get; set; }

        [JsonProperty("addressGroupId")]
        public string AddressGroupId { get; set; }
    }

    [MessageAttribute(Name = Name)]
    public class TestMonitorSendResultEmailRoutedMessage : RoutedMessage
    {
        public const string Name = "TestMonitorSendResultEmailRoutedMessage";

        /// <summary>
        /// Routing parameter for the bus.
        /// </summary>
        private const string RoutingParam = "TestMonitor";

        /// <summary>
        /// _converters holds the defualt JsonConverters for messages.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        private TestMonitorSendResultEmailRoutedMessageBody _body;

        public TestMonitorSendResultEmailRoutedMessage(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// No argument is checked, so any of the five may be null. The template name and template
        /// id are stored side by side, and neither takes precedence in this class.
        /// </summary>
        public TestMonitorSendResultEmailRoutedMessage(string resultId, List<string> toAddresses, string templateName, string templateId, string addressGroupId)
            : base(Name, "application/json", RoutingParam)
        {
            // Assigning ResultId first makes MessageBody create the body, so the other four
            // setters fill that same object.
            ResultId = resultId;
            ToAddresses = toAddresses;
            TemplateName = templateName;
            TemplateId = templateId;
            AddressGroupId = addressGroupId;
        }

        [JsonIgnore]
        public string ResultId
        {
            get => MessageBody.ResultId;
            set => MessageBody.ResultId = value;
        }

        [JsonIgnore]
        public List<string> ToAddresses
        {
            get => MessageBody.ToAddresses;
            set => MessageBody.ToAddresses = value;
        }

        [JsonIgnore]
        public string TemplateName
        {
            get => MessageBody.TemplateName;
            set => MessageBody.TemplateName = value;
        }

        [JsonIgnore]
        public string TemplateId
        {
            get => MessageBody.TemplateId;
            set => MessageBody.TemplateId = value;
        }

        [JsonIgnore]
        public string AddressGroupId
        {
            get => MessageBody.AddressGroupId;
            set => MessageBody.AddressGroupId = value;
        }

        [JsonIgnore]
        private TestMonitorSendResultEmailRoutedMessageBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string jsonString = BodyString;
                    // A null or empty BodyString gives a body with every member null. Otherwise
                    // the JSON is parsed once with the default converters and cached.
                    _body = string.IsNullOrEmpty(jsonString) ? new TestMonitorSendResultEmailRoutedMessageBody() : JsonConvert.DeserializeObject<TestMonitorSendResultEmailRoutedMessageBody>(jsonString, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// Converts the message body from our json schema to a schema LabVIEW can deserialize
        /// </summary>
        /// <param name="generic">The generic message</param>
        public static void ToLv(GenericMessage generic)
        {
            // The body is fully parsed and rewritten with LabviewJsonConverter, and the result
            // replaces BodyBytes in the caller's GenericMessage.
            string bodyStr = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<TestMonitorSendResultEmailRoutedMessageBody>(bodyStr, _converters);

            var json = JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(json);
        }

        /// <summary>
        /// Converts the mssage body from the schema LabVIEW generates to the standard message bus schema
        /// </summary>
        /// <param name="generic">The generic message</param>
        public static void FromLv(GenericMessage generic)
        {
            string bodyStr = Encoding.UTF8.GetString(generic.BodyBytes);
            // This is the reverse of ToLv: the body is parsed with LabviewJsonConverter and
            // written with the default converters.
            var body = JsonConvert.DeserializeObject<TestMonitorSendResultEmailRoutedMessageBody>(bodyStr, LabviewJsonConverter.Instance);

            var json = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(json);
        }

        public string GetBodyLogString()
        {
            // ToAddresses is a List, so its ToString prints the type name and the log shows no
            // addresses. The string members print as they are, and a null one prints as nothing,
            // as in "TemplateId= | ".
            return string.Empty
             + string.Format(CultureInfo.InvariantCulture, "ResultId={0} | ", ResultId)
                    +        string.Format(CultureInfo.InvariantCulture, "ToAddresses={0} | ", ToAddresses)
                   +         string.Format(CultureInfo.InvariantCulture, "TemplateName={0} | ", TemplateName)
                  +          string.Format(CultureInfo.InvariantCulture, "TemplateId={0} | ", TemplateId)
                 +           string.Format(CultureInfo.InvariantCulture, "AddressGroupId={0} | ", AddressGroupId);
        }
    }
}
