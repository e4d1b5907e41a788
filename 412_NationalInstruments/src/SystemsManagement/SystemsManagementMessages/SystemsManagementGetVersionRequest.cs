/*
 * Defines the request for version information. It has no payload, so the parameterless constructor
 * only fixes the message name, a JSON content type and the routing parameter. The GenericMessage
 * constructor wraps a message that has already been received.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	public class SystemsManagementGetVersionRequestBody
	{
	}
}
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	/// <summary>
	/// System Management Messages - request for version info.
	/// </summary>
	[Message(Name = "SystemsManagementGetVersionRequest")]
    public class SystemsManagementGetVersionRequest : RequestMessage
    {
        public const string Name = "SystemsManagementGetVersionRequest";

        private const string RoutingParam = "SystemsManagement";

        public SystemsManagementGetVersionRequest(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementGetVersionRequest()
            : base("SystemsManagementGetVersionRequest", "application/json", RoutingParam)
        {
        }
    }
}
