/*
 * Defines the bus request for groups, carrying a JSON body with two strings, "gid" and "type". An
 * incoming message is wrapped as is, and the private MessageBody getter parses BodyString on the
 * first access to Gid or Type and keeps the result. An outgoing request is addressed with the
 * fixed RoutingParam and has both strings written into that cached body. GetMessageBodyAsBytes
 * serializes the cached body as UTF-8 JSON. ToLv and FromLv convert a generic message's bytes
 * between the default converters and LabviewJsonConverter.
 */
using System.Globalization;
using NationalInstruments.SystemsManagement.MessageObjects;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// Serialized shape, for example {"gid":"g1","type":"t1"}; the keys come from the attributes.
    /// </summary>
    public class SystemsManagementGetGroupsRequestBody
    {
        [JsonProperty("gid")]
        public string Gid { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }

    }

    [Message(Name = Name)]
    public class SystemsManagementGetGroupsRequest : RequestMessage
    {
        // ReSharper disable once MemberCanBePrivate.Global
        // ReSharper disable once UnusedMember.Global
        public const string Name = "SystemsManagementGetGroupsRequest";
        private const string RoutingParam = "SystemsManagement";
        // ReSharper disable once UseStringInterpolation
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        // ReSharper disable once RedundantDefaultMemberInitializer
        private SystemsManagementGetGroupsRequestBody _body = null;

        #region constructors
        /// <summary>
        /// Wraps a received request without parsing; a bad body surfaces only when Gid or Type is
        /// first read.
        /// </summary>
        public SystemsManagementGetGroupsRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// The first write, to Gid, creates the body object through MessageBody, and Type then
        /// lands in that same object.
        /// </summary>
        public SystemsManagementGetGroupsRequest(string gid, string type)
            : base(Name, "application/json", RoutingParam)
        {
            Gid = gid;
            Type = type;
        }
        #endregion

        #region property accessors
        /// <summary>
        /// Both accessors share one cached body object, so Gid and Type always come from the same
        /// parse.
        /// </summary>
        [JsonIgnore]
        public string Gid
        {
            get
            {
                return MessageBody.Gid;
            }

            set
            {
                MessageBody.Gid = value;
            }
        }
        [JsonIgnore]
        public string Type
        {
            get
            {
                return MessageBody.Type;
            }

            set
            {
                MessageBody.Type = value;
            }
        }
        #endregion

        [JsonIgnore]
        private SystemsManagementGetGroupsRequestBody MessageBody
        {
            get
            {
                // Only the first access reads BodyString; later ones return the cached object.
                if (_body == null)
                {
                    var messageString = BodyString;

                    // A null or empty body string gives a body with both strings null.
                    _body = string.IsNullOrEmpty(messageString)
                        ? new SystemsManagementGetGroupsRequestBody()
                        : JsonConvert.DeserializeObject<SystemsManagementGetGroupsRequestBody>(messageString, _converters);
                }

                return _body;
            }
        }
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region CIT Support

        /// <summary>
        /// Replaces BodyBytes with the LabviewJsonConverter form of the same body; FromLv converts
        /// back, and a parse failure leaves BodyBytes unchanged.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<SystemsManagementGetGroupsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<SystemsManagementGetGroupsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, _converters));
        }
#endregion

#region Logging Support
        public string GetBodyLogString()
        {
            var sb = string.Empty;

            // Invariant-culture formatting, so the output looks like "Gid=g1 | Type=t1 | ", with
            // null values printed as nothing.
            sb += string.Format(CultureInfo.InvariantCulture, "Gid={0} | ", Gid);
            sb += string.Format(CultureInfo.InvariantCulture, "Type={0} | ", Type);

            return sb;
        }
#endregion
    }
}
