namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using Newtonsoft.Json;
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.JsonConverters;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Message that is used to request activation of minions
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementActivateMinionsRequest : RequestMessage
    {
        /// <summary>
        /// Name of the message
        /// </summary>
        public const string Name = "SystemsManagementActivateMinionsRequest";

        /// <summary>
        /// Routing param for this message
        /// </summary>
        private const string RoutingParam = "SystemsManagement";

        /// <summary>
        /// Every instance serializes the body with the bus-wide default converters, so the C# JSON
        /// form stays the same as other messages on the bus.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Stays null until first read through MessageBody; after that it holds the only copy of
        /// Ids and Force.
        /// </summary>
        private SystemsManagementActivateMinionsRequestBody _body;

        

        /// <summary>
        /// Create SystemsManagementActivateMinionsRequest from a generic message
        /// </summary>
        /// <param name="message">The message to convert</param>
        public SystemsManagementActivateMinionsRequest(GenericMessage message) :
            base(message)
        {
        }

        /// <summary>
        /// Create SystemsManagementActivateMinionsRequest 
        /// </summary>
        /// <param name="ids">IDs to activate</param>
        /// <param name="force">If true certificate error is ignored</param>
        public SystemsManagementActivateMinionsRequest(List<string> ids, bool force)    :
            base(Name, "application/json", RoutingParam)
        {
            // Setting Ids reads MessageBody first, which builds an empty body here because a new
            // message has no body string yet.
            Ids = ids;
            Force = force;
        }

        /// <summary>
        /// IDs to activate
        /// </summary>
        [JsonIgnore]
        public List<string> Ids
        {
            get { return MessageBody.Ids; }
            set { MessageBody.Ids = value; }
        }

        /// <summary>
        /// If true certificate error is ignored
        /// </summary>
        [JsonIgnore]
        public bool Force
        {
            get { return MessageBody.Force; }
            set { MessageBody.Force = value; }
        }

        /// <summary>
        /// JsonIgnore keeps the wrapper from serializing this property as well; only
        /// GetMessageBodyAsBytes writes the body.
        /// </summary>
        [JsonIgnore]
        private SystemsManagementActivateMinionsRequestBody MessageBody
        {
            get
            {
                // The body is parsed once and cached, so later changes to BodyString are not seen
                // after the first read.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string gives a new body with Ids null and Force false
                    // rather than a parse error.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementActivateMinionsRequestBody()
                        : JsonConvert.DeserializeObject<SystemsManagementActivateMinionsRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <inheritdoc/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so values set through Ids and Force are what go out on
            // the bus.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Allows a message instance to be transfered from Json C# to Json LabVIEW.
        /// </summary>
        /// <param name="generic">Target message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Reads standard JSON and rewrites the same bytes in the LabVIEW form; the message is
            // changed in place.
            var obj = JsonConvert.DeserializeObject<SystemsManagementActivateMinionsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Allows a message instance to be transfered from Json LabVIEW to Json C#.
        /// </summary>
        /// <param name="generic">Target message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv: the LabVIEW form is read with the LabVIEW converter and written
            // back as standard JSON.
            var obj = JsonConvert.DeserializeObject<SystemsManagementActivateMinionsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
        }

        /// <inheritdoc/>
        public string GetBodyLogString()
        {
            // Ids is formatted with its ToString, so the log shows the list type name and not the
            // individual IDs.
            var bodyString =
                String.Empty +
                string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids) +
                string.Format(CultureInfo.InvariantCulture, "Force={0} | ", Force);
            return bodyString;
        }
    }
}
