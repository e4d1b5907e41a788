namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Defines an interface for network configuration backends in SystemDesigner
    /// </summary>
    public interface INetworkConfigurationBackEnd
    {
        /// <summary>
        /// Gets the NetworkConfiguration associated with the provided IDiscoveryResource.
        /// </summary>
        /// <param name="resource">The provided IDiscoveryResource to find configuration information for.</param>
        /// <returns>A NetworkConfiguration from the specific backend.</returns>
        NetworkConfiguration GetNetworkConfigurationForResource(IDiscoveryResource resource);

        /// <summary>
        /// Sets the NetworkConfiguration associated with the provided IDiscoveryResource.
        /// </summary>
        /// <param name="resource">The provided IDiscoveryResource to set configuration information for.</param>
        /// <param name="updatedConfiguration">The provided NetworkConfiguration to apply to the IDiscoveryResource.</param>
        void SetNetworkConfigurationForResource(IDiscoveryResource resource, NetworkConfiguration updatedConfiguration);
    }
}
