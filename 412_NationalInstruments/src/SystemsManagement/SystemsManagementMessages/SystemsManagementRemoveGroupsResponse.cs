/*
 * Defines the reply to a remove-groups request, with a status code and a result list held in a
 * JSON body object. Both constructors that take an IRoutingSource send the reply to its ReplyTo
 * and carry its CorrelationId. One of them writes StatusCode and Result, and the other sets only
 * Error. MessageBody parses BodyString once, on first use, and caches it for the accessors and for
 * GetMessageBodyAsBytes, which writes it back as UTF-8 JSON. ToLv and FromLv swap a generic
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
    [Message(Name = Name)]
    public class SystemsManagementRemoveGroupsResponse : ResponseMessage
    {
        // ReSharper disable once MemberCanBePrivate.Global
        // ReSharper disable once UnusedMember.Global
        public const string Name = "SystemsManagementRemoveGroupsResponse";
        // ReSharper disable once UseStringInterpolation
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        // ReSharper disable once RedundantDefaultMemberInitializer
        private SystemsManagementRemoveGroupsResponseBody _body = null;

        #region constructors
        /// <summary>
        /// Wraps a received reply; the body is parsed only when StatusCode or Result is first read.
        /// </summary>
        public SystemsManagementRemoveGroupsResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// CorrelationId links this reply to its request; the first property write creates the
        /// cached body, and both values are stored in it.
        /// </summary>
        public SystemsManagementRemoveGroupsResponse(IRoutingSource routingSource, int statusCode, List<RemoveGroupsResponseData> result)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            Result = result;
        }

        /// <summary>
        /// Error reply: only Error is set, and the body fields keep whatever MessageBody yields on
        /// first access.
        /// </summary>
        public SystemsManagementRemoveGroupsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
        #endregion

        #region property accessors
        /// <summary>
        /// The status code is kept in the JSON body, not as a message property.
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
        /// <summary>
        /// Shares the same cached body object as StatusCode, so both values always come from one
        /// parse.
        /// </summary>
        [JsonIgnore]
        public List<RemoveGroupsResponseData> Result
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
        private SystemsManagementRemoveGroupsResponseBody MessageBody
        {
            get
            {
                // Parse only once; later reads and writes reuse this object until it is
                // serialized.
                if (_body == null)
                {
                    var messageString = BodyString;

                    // An empty body string gives a freshly constructed body instead of a
                    // deserialization call.
                    _body = string.IsNullOrEmpty(messageString)
                        ? new SystemsManagementRemoveGroupsResponseBody()
                        : JsonConvert.DeserializeObject<SystemsManagementRemoveGroupsResponseBody>(messageString, _converters);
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
        /// Rewrites BodyBytes from the default-converter form to the LabviewJsonConverter form; a
        /// parse failure throws and leaves the bytes as they were.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<SystemsManagementRemoveGroupsResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Inverse of ToLv, converting LabviewJsonConverter JSON back into default-converter
            // JSON.
            var bodyObject = JsonConvert.DeserializeObject<SystemsManagementRemoveGroupsResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, _converters));
        }
#endregion

#region Logging Support
        public string GetBodyLogString()
        {
            var sb = string.Empty;

            // Each pair ends in " | ", for example "StatusCode=200 | Result= | " when the result
            // is null.
            sb += string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ", StatusCode);
            sb += string.Format(CultureInfo.InvariantCulture, "Result={0} | ", Result);

            return sb;
        }
#endregion
    }
}
