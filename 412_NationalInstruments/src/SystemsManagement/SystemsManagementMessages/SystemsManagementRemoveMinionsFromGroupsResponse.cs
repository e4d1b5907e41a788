/*
 * Defines the reply to a remove-minions-from-groups request, whose JSON body holds "status_code"
 * and "result". Both constructors that take an IRoutingSource address the reply to its ReplyTo and
 * copy its CorrelationId. The success constructor fills both body fields, and the error
 * constructor sets only Error. MessageBody lazily parses BodyString on the first use of StatusCode
 * or Result and caches the object. GetMessageBodyAsBytes serializes that cache to UTF-8 JSON, and
 * ToLv and FromLv convert a generic message's bytes between the default converters and
 * LabviewJsonConverter.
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
    /// Serialized shape, for example {"status_code":200,"result":[...]}; a missing "status_code"
    /// leaves StatusCode at 0.
    /// </summary>
    public class SystemsManagementRemoveMinionsFromGroupsResponseBody
    {
        [JsonProperty("status_code")]
        public int StatusCode { get; set; }
        [JsonProperty("result")]
        public List<RemoveMinionsFromGroupsResponseData> Result { get; set; }

    }

    [Message(Name = Name)]
    public class SystemsManagementRemoveMinionsFromGroupsResponse : ResponseMessage
    {
        // ReSharper disable once MemberCanBePrivate.Global
        // ReSharper disable once UnusedMember.Global
        public const string Name = "SystemsManagementRemoveMinionsFromGroupsResponse";
        // ReSharper disable once UseStringInterpolation
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        // ReSharper disable once RedundantDefaultMemberInitializer
        private SystemsManagementRemoveMinionsFromGroupsResponseBody _body = null;

        #region constructors
        /// <summary>
        /// Wraps a received reply; parsing waits until StatusCode or Result is first accessed.
        /// </summary>
        public SystemsManagementRemoveMinionsFromGroupsResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Copying CorrelationId ties the reply to its request; both assignments go through
        /// MessageBody, whose first call creates the body object.
        /// </summary>
        public SystemsManagementRemoveMinionsFromGroupsResponse(IRoutingSource routingSource, int statusCode, List<RemoveMinionsFromGroupsResponseData> result)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            Result = result;
        }

        /// <summary>
        /// Error reply that sets only Error; with an empty body string, StatusCode then reads 0 and
        /// Result null.
        /// </summary>
        public SystemsManagementRemoveMinionsFromGroupsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
        #endregion

        #region property accessors
        /// <summary>
        /// The status code is part of the JSON body here, read and written on the cached object.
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
        /// Uses the same cached body as StatusCode, so both values come from one parse and are
        /// serialized together.
        /// </summary>
        [JsonIgnore]
        public List<RemoveMinionsFromGroupsResponseData> Result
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
        private SystemsManagementRemoveMinionsFromGroupsResponseBody MessageBody
        {
            get
            {
                // Built from BodyString once, then reused for every later access.
                if (_body == null)
                {
                    var messageString = BodyString;

                    // An empty or null body string gives a default body (status 0, result null)
                    // instead of a parse.
                    _body = string.IsNullOrEmpty(messageString)
                        ? new SystemsManagementRemoveMinionsFromGroupsResponseBody()
                        : JsonConvert.DeserializeObject<SystemsManagementRemoveMinionsFromGroupsResponseBody>(messageString, _converters);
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
        /// Converts BodyBytes in place from the default-converter form to the LabviewJsonConverter
        /// form; a parse failure throws before the bytes are reassigned.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<SystemsManagementRemoveMinionsFromGroupsResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Reverse of ToLv: reads LabviewJsonConverter JSON and writes default-converter JSON.
            var bodyObject = JsonConvert.DeserializeObject<SystemsManagementRemoveMinionsFromGroupsResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, _converters));
        }
#endregion

#region Logging Support
        public string GetBodyLogString()
        {
            var sb = string.Empty;

            // Each field ends in " | ", so status 404 with no result logs "StatusCode=404 |
            // Result= | ".
            sb += string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ", StatusCode);
            sb += string.Format(CultureInfo.InvariantCulture, "Result={0} | ", Result);

            return sb;
        }
#endregion
    }
}
