/*
 * Defines the reply to an add-minions-to-groups request, whose JSON body holds "status_code" and
 * "result". Both constructors that take an IRoutingSource address the reply to its ReplyTo and
 * copy its CorrelationId. One of them fills the body, and the other sets only Error. MessageBody
 * lazily parses BodyString on the first use of StatusCode or Result and caches the object.
 * GetMessageBodyAsBytes serializes that cache to UTF-8 JSON, and ToLv and FromLv convert a generic
 * message's bytes between the default converters and LabviewJsonConverter.
 */
using System.Globalization;
using System.Collections.Generic;
using NationalInstruments.SystemsManagement.MessageObjects;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// Serialized shape, for example {"status_code":200,"result":[...]}; if the incoming JSON lacks
    /// "status_code", StatusCode keeps the int default of 0.
    /// </summary>
    public class SystemsManagementAddMinionsToGroupsResponseBody
    {
        [JsonProperty("status_code")]
        public int StatusCode { get; set; }
        [JsonProperty("result")]
        public List<AddMinionsToGroupsResponseData> Result { get; set; }

    }

    [Message(Name = Name)]
    public class SystemsManagementAddMinionsToGroupsResponse : ResponseMessage
    {
        // ReSharper disable once MemberCanBePrivate.Global
        // ReSharper disable once UnusedMember.Global
        public const string Name = "SystemsManagementAddMinionsToGroupsResponse";
        // ReSharper disable once UseStringInterpolation
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        // ReSharper disable once RedundantDefaultMemberInitializer
        private SystemsManagementAddMinionsToGroupsResponseBody _body = null;

        #region constructors
        /// <summary>
        /// Wraps a received reply; the body stays unparsed until StatusCode or Result is first
        /// read.
        /// </summary>
        public SystemsManagementAddMinionsToGroupsResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Copying CorrelationId ties this reply to the request it answers; both values are written
        /// through MessageBody, which creates the body object on the first assignment.
        /// </summary>
        public SystemsManagementAddMinionsToGroupsResponse(IRoutingSource routingSource, int statusCode, List<AddMinionsToGroupsResponseData> result)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            Result = result;
        }

        /// <summary>
        /// Error reply: only Error is set and the body fields are left alone, so with an empty body
        /// string StatusCode reads 0 and Result reads null.
        /// </summary>
        public SystemsManagementAddMinionsToGroupsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
        #endregion

        #region property accessors
        /// <summary>
        /// Here the status code lives inside the JSON body, not as a message property.
        /// </summary>
        [JsonIgnore]
        public int StatusCode
        {
            get
            {
                return MessageBody.StatusCode;
            }

            set
            {
                MessageBody.StatusCode = value;
            }
        }
        [JsonIgnore]
        public List<AddMinionsToGroupsResponseData> Result
        {
            get
            {
                return MessageBody.Result;
            }

            set
            {
                MessageBody.Result = value;
            }
        }
        #endregion

        [JsonIgnore]
        private SystemsManagementAddMinionsToGroupsResponseBody MessageBody
        {
            get
            {
                // Built once from BodyString and then reused, so edits through the properties
                // survive until GetMessageBodyAsBytes serializes them.
                if (_body == null)
                {
                    var messageString = BodyString;

                    // An empty body string gives a default body (status 0, result null) instead of
                    // a deserialization call.
                    _body = string.IsNullOrEmpty(messageString)
                        ? new SystemsManagementAddMinionsToGroupsResponseBody()
                        : JsonConvert.DeserializeObject<SystemsManagementAddMinionsToGroupsResponseBody>(messageString, _converters);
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
        /// Rewrites the generic message's BodyBytes in place from default-converter JSON to
        /// LabviewJsonConverter JSON; if parsing throws, BodyBytes keeps its old value.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<SystemsManagementAddMinionsToGroupsResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Inverse of ToLv: reads the LabviewJsonConverter form and writes the
            // default-converter form.
            var bodyObject = JsonConvert.DeserializeObject<SystemsManagementAddMinionsToGroupsResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, _converters));
        }
#endregion

#region Logging Support
        public string GetBodyLogString()
        {
            var sb = string.Empty;

            // Each field ends in " | ", so a reply with status 200 and no result logs
            // "StatusCode=200 | Result= | ".
            sb += string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ", StatusCode);
            sb += string.Format(CultureInfo.InvariantCulture, "Result={0} | ", Result);

            return sb;
        }
#endregion
    }
}
