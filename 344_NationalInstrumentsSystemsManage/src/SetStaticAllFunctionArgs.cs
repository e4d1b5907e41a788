/*
 * Holds the five arguments of the static IPv4 function and their wire form, a JSON array of five
 * strings. The first constructor builds the array from typed values when a request is made. The
 * second parses an existing IFunctionArgs back into typed properties. GetSpecificFunctionArgs
 * wraps that parsing so that bad JSON comes out as a FormatException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemsManagement.Ip
{
    /// <summary>Represents FSC function arguments for setting an interface to have static IPv4 addresses</summary>
    public sealed class SetStaticAllFunctionArgs : IFunctionArgs
    {
        internal SetStaticAllFunctionArgs(string interfaceToModify, string ipAddress, string subnetMask, string gateway, IEnumerable<string> dnsServers)
        {
            // A null server list becomes an empty array, so DnsServers is never null and the
            // joined string is empty.
            string[] dnsServersArray = dnsServers == null ? new string[0] : dnsServers.ToArray();
            string dnsServersString = String.Join(" ", dnsServersArray);
            InterfaceToModify = interfaceToModify;
            IpAddress = ipAddress;
            SubnetMask = subnetMask;
            Gateway = gateway;
            DnsServers = dnsServersArray;
            SerializedArgs = Utilities.Serialize(new[]
            {
                interfaceToModify ?? string.Empty,
                ipAddress ?? string.Empty,
                subnetMask ?? string.Empty,
                gateway ?? string.Empty,
                dnsServersString
            });
        }

        internal SetStaticAllFunctionArgs(IFunctionArgs genericArgs)
        {
            SerializedArgs = genericArgs.SerializedArgs;
            string[] args = Utilities.Deserialize<string[]>(SerializedArgs);
            // Exactly five entries are required, matching the order written by the other
            // constructor.
            if (args.Length != 5)
            {
                throw new System.FormatException("Invalid format for SetStaticAllFunctionArgs");
            }
            InterfaceToModify = args[0];
            IpAddress = args[1];
            SubnetMask = args[2];
            Gateway = args[3];
            // The space-joined slot is split back into separate servers; a JSON null in that slot
            // gives an empty list.
            string dnsServerString = args[4];
            DnsServers = dnsServerString == null ? Enumerable.Empty<string>() : dnsServerString.Split(' ');
        }

        /// <summary>Retrieves a specific <see cref="SetStaticAllFunctionArgs"/> based on the supplied <see cref="IFunctionArgs"/>.</summary>
        public static SetStaticAllFunctionArgs GetSpecificFunctionArgs(IFunctionArgs genericArgs)
        {
            // A deserialization failure tagged ResponseNull becomes a FormatException; the
            // wrong-count FormatException passes through unchanged.
            return Utilities.GetSpecificType(genericArgs, x => new SetStaticAllFunctionArgs(x));
        }

        /// <summary>Gets interface to modify</summary>
        public string InterfaceToModify { get; private set; }

        /// <summary>Gets IP address to set</summary>
        public string IpAddress { get; private set; }

        /// <summary>Gets subnet mask to set</summary>
        public string SubnetMask { get; private set; }

        /// <summary>Gets gateway to set</summary>
        public string Gateway { get; private set; }

        /// <summary>Gets domain name servers to set</summary>
        public IEnumerable<string> DnsServers { get; private set; }

        /// <inheritdoc />
        public string SerializedArgs { get; private set; }
    }
}
