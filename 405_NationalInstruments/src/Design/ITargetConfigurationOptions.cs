namespace NationalInstruments.Design
{
    /// <summary>
    /// An interface that exposes access to target configuration options.
    /// </summary>
    public interface ITargetConfigurationOptions
    {
        /// <summary>
        /// Gets a value indicating whether target configuration is enabled.
        /// </summary>
        bool TargetConfigurationEnabled { get; }
    }
}
