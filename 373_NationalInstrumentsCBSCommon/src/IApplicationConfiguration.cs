namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Identifies an object as an application configuration.
    /// </summary>
    public interface IApplicationConfiguration
    {
        /// <summary>
        /// Gets the configuration identifier.
        /// </summary>
        string ConfigurationIdentifier { get; }
    }
}
