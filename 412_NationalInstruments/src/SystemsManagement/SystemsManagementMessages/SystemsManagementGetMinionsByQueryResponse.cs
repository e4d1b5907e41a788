/*
 * Defines the reply to a Minion query, either a success with a status code and raw result bytes or
 * a failure with an Error. Each outgoing constructor takes ReplyTo as the destination and copies
 * CorrelationId from the routing source, which ties the reply to the query that caused it. The
 * status is kept as a string message property, and the bytes sit in BodyBytes.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Globalization;
using System;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	public class SystemsManagementGetMinionsByQueryResponseBody
	{
		/// <summary>
		/// Models the status as a JSON status_code field; the response class keeps its status as a
		/// message property instead.
		/// </summary>
		[JsonProperty("status_code")]
		public int StatusCode { get; set; }
	}
}
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	/// <summary>
	/// System Management Messages - response to via query for properties associated with Minions matching input query.
	/// </summary>
	[Message(Name = "SystemsManagementGetMinionsByQueryResponse")]
    public class SystemsManagementGetMinionsByQueryResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementGetMinionsByQueryResponse";

        public SystemsManagementGetMinionsByQueryResponse(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementGetMinionsByQueryResponse(IRoutingSource routingSource, int statusCode, byte[] body)
            : base("SystemsManagementGetMinionsByQueryResponse", "application/octet-stream", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            // A null result becomes an empty array, so callers reading Body get an array rather
            // than null.
            Body = body ?? new byte[0];
        }
        public SystemsManagementGetMinionsByQueryResponse(IRoutingSource routingSource, Error error)
            : base("SystemsManagementGetMinionsByQueryResponse", "application/json", routingSource.ReplyTo)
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
                // Stored as a string with the invariant culture, so a status of 1234 is written as
                // "1234" on every machine, and GetIntProperty parses it back.
                SetProperty("StatusCode", Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }
        protected override byte[] GetMessageBodyAsBytes()
        {
            return new byte[0];
        }
    }
}
