namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Exported to hand discovery back ends to the discovery manager (written new: the local and remote back-end
    /// factories implement it and register their back ends when they are initialized).
    /// </summary>
    public interface IDiscoveryBackEndFactory
    {
        /// <summary>Registers this factory's back ends with the manager (and keeps it to register later ones).</summary>
        void Initialize(IDiscoveryBackEndManager manager);
    }
}
