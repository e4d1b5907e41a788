namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies
{
    using System.Net;
    using System.Net.NetworkInformation;

    /// <summary>
    /// NetworkFunctions is a class for performing specific network related tasks in a .Net environment
    /// </summary>
    public static class NetworkFunctions
    {
        /// <summary>
        /// Returns a value indicating whether a given ip address is the local computer.
        /// </summary>
        /// <param name="targetAddress">The address of the target computer.</param>
        /// <returns>True if the target is the local computer, false otherwise.</returns>
        public static bool IsComputerLocal(IPAddress targetAddress)
        {
            // Covers 127.x.x.x and ::1, which are not always listed among adapter addresses.
            if (IPAddress.IsLoopback(targetAddress))
            {
                return true;
            }

            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in adapters)
            {
                UnicastIPAddressInformationCollection addresses = adapter.GetIPProperties().UnicastAddresses;
                foreach (UnicastIPAddressInformation addr in addresses)
                {
                    // Equality is exact, including the IPv6 scope id. An IPv4-mapped IPv6 form
                    // does not match the plain IPv4 address.
                    if (addr.Address.Equals(targetAddress))
                    {
                        return true;
                    }
                }
            }

            // Returns false when no adapter, including ones that are down, has the address.
            return false;
        }
    }
}
