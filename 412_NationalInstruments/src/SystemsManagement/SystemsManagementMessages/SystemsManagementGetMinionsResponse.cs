/*
 * Defines the reply to a request for one Minion. A success carries a status code and raw bytes
 * under an octet-stream content type, and a failure carries an Error under a JSON content type.
 * Both outgoing constructors address the reply to the routing source's ReplyTo and reuse its
 * CorrelationId so the reply pairs with its request. StatusCode is a message property, separate
 * from the bytes in Body.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Globalization;
using System;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	public class SystemsManagementGetMinionsResponseBody
	{
		/// <summary>
		/// Models the status as a JSON status_code field, while the response class keeps its status
		/// as a message property.
		/// </summary>
		[JsonProperty("status_code")]
		public int StatusCode { get; set; }
	}
}
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	/// <summary>
	/// System Management Messages - response to get a single Minion via its unique identifier.
	/// </summary>
	[Message(Name = "SystemsManagementGetMinionsResponse")]
    public class SystemsManagementGetMinionsResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementGetMinionsResponse";

        public SystemsManagementGetMinionsResponse(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementGetMinionsResponse(IRoutingSource routingSource, int statusCode, byte[] body)
            : base("SystemsManagementGetMinionsResponse", "application/octet-stream", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            // Replaces a null body with an empty array, so Body is never null after a success is
            // built.
            Body = body ?? new byte[0];
        }
        public SystemsManagementGetMinionsResponse(IRoutingSource routingSource, Error error)
            : base("SystemsManagementGetMinionsResponse", "application/json", routingSource.ReplyTo)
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
                // The invariant culture keeps the stored text a plain integer, so 404 is written
                // as "404" whatever the current culture.
                SetProperty("StatusCode", Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }
        protected override byte[] GetMessageBodyAsBytes()
        {
            return new byte[0];
        }
    }
}
