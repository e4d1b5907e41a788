using NationalInstruments.Core;
using System;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// An interface for providing services for a custom configuration.
    /// </summary>
    public interface IApplicationConfigurationAggregator
    {
        /// <summary>
        ///  The presentation host sets the application configuration identifier.  This can be used by the aggregator to update its services.
        /// </summary>
        /// <param name="identifier">The application identifier.</param>
        void SetApplicationConfigurationIdentifier(String identifier);
        /// <summary>
        /// Ability to attach an application configuration service to the configuration.  
        /// The configuration object has a ConfigurationIdentifier that is set in the ctor and has meaning for a particular service.
        /// </summary>
        /// <param name="configuration">The configuration object.</param>
        void AttachService(IApplicationConfiguration configuration);
        /// <summary>
        /// Ability to remove an application configuration service.
        /// </summary>
        /// <param name="configuration">The configurationidentifier to remove.</param>
        void RemoveService(IApplicationConfiguration configuration);
        /// <summary>
        /// Provide a service for the given identifier. The identifier type provides the identity for the service.
        /// </summary>
        /// <typeparam name="T">The configuration object type with the correct ConfigurationIdentifier to match the identifier</typeparam>
        /// <param name="configuration">The service to provide that fills in the object</param>
        void SetService<T>(T configuration) where T : IApplicationConfiguration;
        /// <summary>
        /// Return the service for a given configuration object type with the correct ConfigurationIdentifier setting
        /// </summary>
        /// <typeparam name="T">The configuration object type with the correct object</typeparam>
        /// <returns>The main object or null if not found</returns>
        T QueryService<T>() where T : IApplicationConfiguration;
    }
}
