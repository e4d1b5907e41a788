using System;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// An interface all configuration objects should inherit for IApplicatoinConfigurationAggregator to implement.
    /// </summary>
    public interface IApplicationConfiguration
    {
        /// <summary>
        /// A string that denotes the configuration for the current service.
        /// </summary>
        String ConfigurationIdentifier { get; }
    }
}
