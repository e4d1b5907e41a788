/*
 * Defines the bus request for a hardware report on systems, carrying a JSON body with one "ids"
 * list of strings. A received message is kept unparsed until Ids is first used, when the private
 * MessageBody getter turns BodyString into a body object and caches it. A request built from a
 * list stores the list into that object. GetMessageBodyAsBytes serializes the cache to UTF-8 JSON,
 * while ToLv and FromLv convert a generic message's bytes between the default converters and
 * LabviewJsonConverter.
 */
using System.Globalization;
using System.Collections.Generic;
using NationalInstruments.SystemsManagement.MessageObjects;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// Serialized shape, for example {"ids":["a","b"]}; the key is set by the attribute.
    /// </summary>
    public class SystemsManagementGetSystemsHardwareReportRequestBody
    {
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }

    }

    [Message(Name = Name)]
    public class SystemsManagementGetSystemsHardwareReportRequest : RequestMessage
    {
        // ReSharper disable once MemberCanBePrivate.Global
        // ReSharper disable once UnusedMember.Global
        public const string Name = "SystemsManagementGetSystemsHardwareReportRequest";
        private const string RoutingParam = "SystemsManagement";
        // ReSharper disable once UseStringInterpolation
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        // ReSharper disable once RedundantDefaultMemberInitializer
        private SystemsManagementGetSystemsHardwareReportRequestBody _body = null;

        #region constructors
        /// <summary>
        /// Wraps an incoming request; the JSON is parsed lazily, on the first read of Ids.
        /// </summary>
        public SystemsManagementGetSystemsHardwareReportRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Addressed with the fixed RoutingParam; the list is stored through MessageBody, so the
        /// body object is created first.
        /// </summary>
        public SystemsManagementGetSystemsHardwareReportRequest(List<string> ids)
            : base(Name, "application/json", RoutingParam)
        {
            Ids = ids;
        }
        #endregion

        #region property accessors
        /// <summary>
        /// Reads and writes the cached body directly, so a later change to the list is what gets
        /// serialized.
        /// </summary>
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
        #endregion

        [JsonIgnore]
        private SystemsManagementGetSystemsHardwareReportRequestBody MessageBody
        {
            get
            {
                // Parse once and cache; the cached object is returned from then on.
                if (_body == null)
                {
                    var messageString = BodyString;

                    // An empty or null body string produces a body whose Ids is null.
                    _body = string.IsNullOrEmpty(messageString)
                        ? new SystemsManagementGetSystemsHardwareReportRequestBody()
                        : JsonConvert.DeserializeObject<SystemsManagementGetSystemsHardwareReportRequestBody>(messageString, _converters);
                }

                return _body;
            }
        }
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region CIT Support

        public static void ToLv(GenericMessage generic)
        {
            // Turns default-converter JSON into LabviewJsonConverter JSON in place; FromLv does
            // the reverse, and a parse failure throws before BodyBytes is reassigned.
            var bodyObject = JsonConvert.DeserializeObject<SystemsManagementGetSystemsHardwareReportRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<SystemsManagementGetSystemsHardwareReportRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, _converters));
        }
#endregion

#region Logging Support
        public string GetBodyLogString()
        {
            var sb = string.Empty;

            // Invariant-culture text ending in " | "; a null list prints as "Ids= | ".
            sb += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);

            return sb;
        }
#endregion
    }
}
