using System.Collections.Generic;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// This class represents a pair of network hardware discovery agent and 
    /// list of AvailableHardwareInfo found by the particular agent across the network.
    /// </summary>
    internal sealed class HardwareAgentPair
    {
        /// <summary>
        /// The Network Hardware Discovery Agent.
        /// </summary>
        public INetworkHardwareDiscovery NetworkHardwareAgent
        {
            // Both properties are get-only, so a pair cannot be re-targeted after construction.
            get;
        }

        /// <summary>
        /// Collection of hardware discovered by the agent.
        /// </summary>
        public IEnumerable<AvailableHardwareInfo> AvailableHardware
        {
            get;
        }

        /// <summary>
        /// Creates the HardwareAgentPair object from the agent and the list of available hardware
        /// discovered by the agent.
        /// </summary>
        /// <param name="agent">The network hardware discovery agent.</param>
        /// <param name="hardware">Collection of hardware discovered by the agent.</param>
        public HardwareAgentPair(INetworkHardwareDiscovery agent, IEnumerable<AvailableHardwareInfo> hardware)
        {
            NetworkHardwareAgent = agent;
            // The sequence is stored as given, not copied. A lazy sequence is therefore
            // re-evaluated on every enumeration of AvailableHardware. Neither argument is checked
            // for null.
            AvailableHardware = hardware;
        }
    }
}
