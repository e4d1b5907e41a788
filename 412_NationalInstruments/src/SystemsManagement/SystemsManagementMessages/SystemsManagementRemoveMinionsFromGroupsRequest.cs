/*
 * Defines the bus request that asks for minions to be removed from groups, carrying a JSON body
 * with a single "groups" list. A received message is wrapped unparsed, and the private MessageBody
 * getter reads BodyString into a body object the first time Groups is used, then reuses it. A
 * request built from a list is addressed with the fixed RoutingParam and has the list stored into
 * that object. GetMessageBodyAsBytes serializes the cache to UTF-8 JSON. ToLv and FromLv convert a
 * generic message's bytes between the default converters and LabviewJsonConverter.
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
    /// Serialized shape, for example {"groups":[...]}; the key comes from the attribute.
    /// </summary>
    public class SystemsManagementRemoveMinionsFromGroupsRequestBody
    {
        [JsonProperty("groups")]
        public List<RemoveMinionsFromGroupsRequestData> Groups { get; set; }

    }

    [Message(Name = Name)]
    public class SystemsManagementRemoveMinionsFromGroupsRequest : RequestMessage
    {
        // ReSharper disable once MemberCanBePrivate.Global
        // ReSharper disable once UnusedMember.Global
        public const string Name = "SystemsManagementRemoveMinionsFromGroupsRequest";
        private const string RoutingParam = "SystemsManagement";
        // ReSharper disable once UseStringInterpolation
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        // ReSharper disable once RedundantDefaultMemberInitializer
        private SystemsManagementRemoveMinionsFromGroupsRequestBody _body = null;

        #region constructors
        /// <summary>
        /// Wraps an incoming request; a malformed body fails only on the first read of Groups.
        /// </summary>
        public SystemsManagementRemoveMinionsFromGroupsRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Storing the list goes through MessageBody, which creates the body object before the
        /// assignment.
        /// </summary>
        public SystemsManagementRemoveMinionsFromGroupsRequest(List<RemoveMinionsFromGroupsRequestData> groups)
            : base(Name, "application/json", RoutingParam)
        {
            Groups = groups;
        }
        #endregion

        #region property accessors
        /// <summary>
        /// Backed by the cached body object, so edits here are what GetMessageBodyAsBytes writes
        /// out.
        /// </summary>
        [JsonIgnore]
        public List<RemoveMinionsFromGroupsRequestData> Groups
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
        private SystemsManagementRemoveMinionsFromGroupsRequestBody MessageBody
        {
            get
            {
                // Parsed once; afterwards the cached object is returned even if BodyString
                // changes.
                if (_body == null)
                {
                    var messageString = BodyString;

                    // A null or empty body string yields a body with Groups null.
                    _body = string.IsNullOrEmpty(messageString)
                        ? new SystemsManagementRemoveMinionsFromGroupsRequestBody()
                        : JsonConvert.DeserializeObject<SystemsManagementRemoveMinionsFromGroupsRequestBody>(messageString, _converters);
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
            // Reads UTF-8 JSON with the default converters and writes it with
            // LabviewJsonConverter; FromLv goes the other way, and if parsing throws, BodyBytes is
            // not replaced.
            var bodyObject = JsonConvert.DeserializeObject<SystemsManagementRemoveMinionsFromGroupsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<SystemsManagementRemoveMinionsFromGroupsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, _converters));
        }
#endregion

#region Logging Support
        public string GetBodyLogString()
        {
            var sb = string.Empty;

            // Invariant-culture formatting; a null list prints as "Groups= | ".
            sb += string.Format(CultureInfo.InvariantCulture, "Groups={0} | ", Groups);

            return sb;
        }
#endregion
    }
}
