/*
 * Defines the reply to a Minion keys request, built either as a success carrying a status code and
 * raw bytes or as a failure carrying an Error. Both outgoing constructors copy ReplyTo and
 * CorrelationId from the routing source so the reply can be matched to its request. StatusCode
 * lives in a message property rather than in the body, and Body reads and writes BodyBytes
 * directly.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Globalization;
using System;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	public class SystemsManagementGetMinionKeysResponseBody
	{
		/// <summary>
		/// Models the status as a JSON status_code field, while the response class below stores its
		/// status as a message property.
		/// </summary>
		[JsonProperty("status_code")]
		public int StatusCode { get; set; }
	}
}
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	/// <summary>
	/// System Management Messages - response to a request to get all Minion keys.
	/// </summary>
	[Message(Name = "SystemsManagementGetMinionKeysResponse")]
    public class SystemsManagementGetMinionKeysResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementGetMinionKeysResponse";

        public SystemsManagementGetMinionKeysResponse(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementGetMinionKeysResponse(IRoutingSource routingSource, int statusCode, byte[] body)
            : base("SystemsManagementGetMinionKeysResponse", "application/octet-stream", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            // A null body becomes an empty array, so Body is never null after this constructor.
            Body = body ?? new byte[0];
        }
        public SystemsManagementGetMinionKeysResponse(IRoutingSource routingSource, Error error)
            : base("SystemsManagementGetMinionKeysResponse", "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public byte[] Body
        {
            get
            {
                return BodyBytes;
            }

            set
            {
                BodyBytes = value;
            }
        }
        [JsonIgnore]
        public int StatusCode
        {
            get
            {
                return GetIntProperty("StatusCode");
            }

            set
            {
                // Formatting with the invariant culture turns 1000 into "1000", with no group
                // separator in any locale, and the getter reads it back as an integer.
                SetProperty("StatusCode", Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }
        protected override byte[] GetMessageBodyAsBytes()
        {
            return new byte[0];
        }
    }
}
