namespace NationalInstruments.Skyline.SkylineUtilities.SystemsManagement
{
    /// <summary>
    /// Represents a class that can resolve systems from their minion IDs.
    /// </summary>
    public interface ISystemAliasResolver
    {
        /// <summary>
        /// Attempts to resolve the system alias by a minion id.
        /// </summary>
        /// <param name="minionId">The minion ID.</param>
        /// <param name="apiKey">The API key.</param>
        /// <param name="systemAlias">The system alias.</param>
        /// <returns>True if the system alias is found; otherwise false.</returns>
        bool TryResolveSystemAlias(string minionId, string apiKey, out string systemAlias);
    }
}
