using System.Collections.Generic;

namespace NationalInstruments.SystemsManagement.Ip
{
    /// <summary>Represents a request to FSC for setting an interface to have static IPv4 addresses</summary>
    public sealed class SetStaticAllFunctionRequest : IFunctionRequest
    {
        /// <summary>Creates a set interface to Static FSC request</summary>
        /// <param name="interfaceToConfigure">The interface to configure</param>
        /// <param name="ipAddress">The ip address to set</param>
        /// <param name="subnetMask">The subnet mask to set</param>
        /// <param name="gateway">The gateway to set</param>
        /// <param name="dnsServers">The domain name servers to set</param>
        public SetStaticAllFunctionRequest(string interfaceToConfigure, string ipAddress, string subnetMask, string gateway, IEnumerable<string> dnsServers)
        {
            // Arguments are serialized here as a five-string positional array; order matters to
            // the receiving function.
            Arguments = new SetStaticAllFunctionArgs(interfaceToConfigure, ipAddress, subnetMask, gateway, dnsServers);
        }

        /// <summary>It is a special identifier representing FSC function "ip.set_static_all".</summary>
        public static readonly string FunctionName = "ip.set_static_all";

        /// <inheritdoc />
        public string Name => FunctionName;

        /// <summary>The arguments to be sent as part of the function request.</summary>
        public IFunctionArgs Arguments { get; private set; }
    }
}
