/*
 * Defines the request that asks for every Minion key. It carries no payload, so the parameterless
 * constructor only sets the message name, a JSON content type and the routing parameter. The
 * GenericMessage constructor wraps a message that has already been received.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	public class SystemsManagementGetMinionKeysRequestBody
	{
	}
}
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	/// <summary>
	/// System Management Messages - request to get all Minion keys (unique names).
	/// </summary>
	[Message(Name = "SystemsManagementGetMinionKeysRequest")]
    public class SystemsManagementGetMinionKeysRequest : RequestMessage
    {
        public const string Name = "SystemsManagementGetMinionKeysRequest";

        private const string RoutingParam = "SystemsManagement";

        public SystemsManagementGetMinionKeysRequest(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementGetMinionKeysRequest()
            : base("SystemsManagementGetMinionKeysRequest", "application/json", RoutingParam)
        {
        }
    }
}
