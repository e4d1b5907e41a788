/*
 * Defines the reply to a Minion key action request, built either as a success with a status code
 * and a list of per-action results or as a failure with an Error. Unlike the other response types
 * in this folder, the status code and results are both kept in a JSON body. That body is parsed
 * lazily from BodyString into _body and serialized back by GetMessageBodyAsBytes. Both outgoing
 * constructors reuse the routing source's ReplyTo and CorrelationId so the reply reaches and
 * matches its request.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	/// <summary>
	/// The JSON shape of the reply is a status_code field plus a result list of
	/// MinionKeyActionResponseData.
	/// </summary>
	public class SystemsManagementMinionKeyActionResponseBody
	{
		[JsonProperty("status_code")]
		public int StatusCode { get; set; }
		[JsonProperty("result")]
		public List<MinionKeyActionResponseData> Result { get; set; }
	}
}
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	/// <summary>
	/// System Management Messages - response to a request to perform one or more actions on Minion keys (unique names).
	/// </summary>
	[Message(Name = "SystemsManagementMinionKeyActionResponse")]
    public class SystemsManagementMinionKeyActionResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementMinionKeyActionResponse";

        /// <summary>
        /// Cached body, null until MessageBody is first read; StatusCode and Result both go through
        /// it.
        /// </summary>
        private SystemsManagementMinionKeyActionResponseBody _body;

        public SystemsManagementMinionKeyActionResponse(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementMinionKeyActionResponse(IRoutingSource routingSource, int statusCode, List<MinionKeyActionResponseData> result)
            : base("SystemsManagementMinionKeyActionResponse", "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            // Status and result are both written into the cached body, so they travel together in
            // one JSON payload.
            Result = result;
        }
        public SystemsManagementMinionKeyActionResponse(IRoutingSource routingSource, Error error)
            : base("SystemsManagementMinionKeyActionResponse", "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // This path sets neither StatusCode nor Result.
            Error = error;
        }

        [JsonIgnore]
        public int StatusCode
        {
            get
            {
                // Read from the JSON body, while the other response types read their status from a
                // message property.
                return MessageBody.StatusCode;
            }

            set
            {
                MessageBody.StatusCode = value;
            }
        }
        [JsonIgnore]
        public List<MinionKeyActionResponseData> Result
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
        [JsonIgnore]
        private SystemsManagementMinionKeyActionResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body string gives StatusCode 0 and Result null;
                    // {"status_code":200,"result":[]} gives 200 and an empty list.
                    _body = string.IsNullOrEmpty(bodyString) ? new SystemsManagementMinionKeyActionResponseBody() : JsonConvert.DeserializeObject<SystemsManagementMinionKeyActionResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Converters shared by every instance, taken from DefaultConverters once.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so status and result set after construction are what is
            // sent.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<SystemsManagementMinionKeyActionResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Parses with the default converters and rewrites the body bytes using the LabVIEW
            // converter.
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, JsonConverters.LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<SystemsManagementMinionKeyActionResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            // Parses with the LabVIEW converter and writes the default form back into the same
            // message.
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, _converters));
        }

        public string GetBodyLogString()
        {
            var result = string.Empty;
            // For a StatusCode of 200 the summary starts with "StatusCode=200 | ".
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "StatusCode={0} | ", StatusCode);
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Result={0} | ", Result);
            return result;
        }
    }
}
