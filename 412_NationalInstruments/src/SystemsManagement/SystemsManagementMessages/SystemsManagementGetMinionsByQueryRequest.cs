/*
 * Defines the request for Minions that match a query, with the query sent as raw bytes under an
 * octet-stream content type. Body reads and writes BodyBytes directly, and the byte[] constructor
 * replaces a null query with an empty array.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	public class SystemsManagementGetMinionsByQueryRequestBody
	{
	}
}
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	/// <summary>
	/// System Management Messages - request to query all properties associated with Minions matching input query.
	/// </summary>
	[Message(Name = "SystemsManagementGetMinionsByQueryRequest")]
    public class SystemsManagementGetMinionsByQueryRequest : RequestMessage
    {
        public const string Name = "SystemsManagementGetMinionsByQueryRequest";

        private const string RoutingParam = "SystemsManagement";

        public SystemsManagementGetMinionsByQueryRequest(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementGetMinionsByQueryRequest(byte[] body)
            : base("SystemsManagementGetMinionsByQueryRequest", "application/octet-stream", RoutingParam)
        {
            // A null argument becomes an empty array, so Body never starts out null.
            Body = body ?? new byte[0];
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
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Returns a new empty array on each call and does not read Body.
            return new byte[0];
        }
    }
}
