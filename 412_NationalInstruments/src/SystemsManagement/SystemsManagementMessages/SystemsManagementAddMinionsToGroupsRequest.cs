/*
 * Defines the bus request that asks for minions to be added to groups, carrying a JSON body with a
 * single "groups" list. A received message is wrapped without being parsed, and the private
 * MessageBody getter turns BodyString into a body object the first time Groups is touched, then
 * caches it. A locally built request stores its list into that same cached object.
 * GetMessageBodyAsBytes writes the cache back out as UTF-8 JSON. The static ToLv and FromLv
 * rewrite a generic message's bytes between the default converters and LabviewJsonConverter.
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
    /// Serialized shape of the request body, for example {"groups":[...]}; the JSON key comes from
    /// the attribute, not from the property name.
    /// </summary>
    public class SystemsManagementAddMinionsToGroupsRequestBody
    {
        [JsonProperty("groups")]
        public List<AddMinionsToGroupsRequestData> Groups { get; set; }

    }

    [Message(Name = Name)]
    public class SystemsManagementAddMinionsToGroupsRequest : RequestMessage
    {
        // ReSharper disable once MemberCanBePrivate.Global
        // ReSharper disable once UnusedMember.Global
        public const string Name = "SystemsManagementAddMinionsToGroupsRequest";
        private const string RoutingParam = "SystemsManagement";
        // ReSharper disable once UseStringInterpolation
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        // ReSharper disable once RedundantDefaultMemberInitializer
        private SystemsManagementAddMinionsToGroupsRequestBody _body = null;

        #region constructors
        /// <summary>
        /// Wraps an incoming message; nothing is parsed here, so a malformed body only fails later,
        /// on the first read of Groups.
        /// </summary>
        public SystemsManagementAddMinionsToGroupsRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Builds an outgoing request addressed with the fixed RoutingParam; the assignment below
        /// goes through MessageBody, so the body object exists before the list is stored.
        /// </summary>
        public SystemsManagementAddMinionsToGroupsRequest(List<AddMinionsToGroupsRequestData> groups)
            : base(Name, "application/json", RoutingParam)
        {
            Groups = groups;
        }
        #endregion

        #region property accessors
        /// <summary>
        /// Reads and writes go straight to the cached body object, so whatever is set here is what
        /// GetMessageBodyAsBytes later serializes.
        /// </summary>
        [JsonIgnore]
        public List<AddMinionsToGroupsRequestData> Groups
        {
            get
            {
                return MessageBody.Groups;
            }

            set
            {
                MessageBody.Groups = value;
            }
        }
        #endregion

        [JsonIgnore]
        private SystemsManagementAddMinionsToGroupsRequestBody MessageBody
        {
            get
            {
                // Parsing happens once; after that the cached object is returned even if
                // BodyString changes.
                if (_body == null)
                {
                    var messageString = BodyString;

                    // A null or empty body string yields a fresh body with Groups null instead of
                    // a parse attempt on nothing.
                    _body = string.IsNullOrEmpty(messageString)
                        ? new SystemsManagementAddMinionsToGroupsRequestBody()
                        : JsonConvert.DeserializeObject<SystemsManagementAddMinionsToGroupsRequestBody>(messageString, _converters);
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
            // Decodes the bytes as UTF-8 and reads them with the default converters, then writes
            // with LabviewJsonConverter; FromLv runs the same steps in the opposite direction, and
            // a parse failure throws before BodyBytes is replaced.
            var bodyObject = JsonConvert.DeserializeObject<SystemsManagementAddMinionsToGroupsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<SystemsManagementAddMinionsToGroupsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, _converters));
        }
#endregion

#region Logging Support
        public string GetBodyLogString()
        {
            var sb = string.Empty;

            // Uses the invariant culture, and a null Groups prints as "Groups= | ".
            sb += string.Format(CultureInfo.InvariantCulture, "Groups={0} | ", Groups);

            return sb;
        }
#endregion
    }
}
