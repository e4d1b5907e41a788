using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Represents an application configuration service.
    /// </summary>
    [InheritedExport(typeof(IApplicationConfiguration))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public abstract class ApplicationConfiguration : IApplicationConfiguration
    {
        /// <summary>
        /// Intitializes a new instance of the <see cref="ApplicationConfiguration"/> class.
        /// </summary>
        protected ApplicationConfiguration() { }

        /// <summary>
        /// Gets the configuration identifier the service corresponds to.
        /// </summary>
        public abstract string ConfigurationIdentifier { get; }
    }

    /// <summary>
    /// Represents an application configuration aggregator.
    /// </summary>
    [Export(typeof(IApplicationConfigurationAggregator))]
    public class ApplicationConfigurationAggregator : IApplicationConfigurationAggregator, IPartImportsSatisfiedNotification
    {
        private readonly object _listLock = new object();
        private string _currentApplicationConfigurationIdentifier = string.Empty;
        private readonly HashSet<IApplicationConfiguration> _allConfigurations = new HashSet<IApplicationConfiguration>();
        private readonly HashSet<IApplicationConfiguration> _activeConfigurations = new HashSet<IApplicationConfiguration>();

        /// <summary>
        /// Intitializes a new instance of the <see cref="ApplicationConfigurationAggregator"/> class.
        /// </summary>
        public ApplicationConfigurationAggregator() { }

        /// <summary>
        /// Gets the composition host used to import application configurations.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Sets the application configuration identifier.
        /// </summary>
        /// <param name="identifier">The identifier to set.</param>
        public void SetApplicationConfigurationIdentifier(string identifier)
        {
            lock (_listLock)
            {
                // Active services are rebuilt from the full set, so switching identifiers drops
                // any service placed by SetService whose identifier differs from the new one.
                _currentApplicationConfigurationIdentifier = identifier;
                _activeConfigurations.Clear();
                // Every registered service whose identifier matches exactly becomes active, so
                // several services of the same type can be active together and QueryService
                // returns an arbitrary one of them.
                _activeConfigurations.AddRange(
                    _allConfigurations.Where(c => c.ConfigurationIdentifier == identifier));
            }
        }

        /// <summary>
        /// Attaches an application configuration to the service.
        /// </summary>
        /// <param name="configuration">The service to attach.</param>
        public void AttachService(IApplicationConfiguration configuration)
        {
            lock (_listLock)
            {
                _allConfigurations.Add(configuration);
                // A service attached after the identifier was set still becomes active when it
                // matches; before any identifier is set, only services whose identifier equals the
                // empty string match.
                if (configuration.ConfigurationIdentifier == _currentApplicationConfigurationIdentifier)
                {
                    _activeConfigurations.Add(configuration);
                }
            }
        }

        /// <summary>
        /// Removes an application configuration service from the service.
        /// </summary>
        /// <param name="configuration">The service to remove.</param>
        public void RemoveService(IApplicationConfiguration configuration)
        {
            lock (_listLock)
            {
                // Removing a service that was never attached is a no-op on both sets.
                _allConfigurations.Remove(configuration);
                _activeConfigurations.Remove(configuration);
            }
        }

        /// <summary>
        /// Sets an application configuration to the service.
        /// </summary>
        /// <param name="configuration">The service to set.</param>
        /// <typeparam name="T">Configuration type.</typeparam>
        public void SetService<T>(T configuration) where T : IApplicationConfiguration
        {
            lock (_listLock)
            {
                _allConfigurations.Add(configuration);
                // Any active service assignable to T is replaced, including subclasses, regardless
                // of its configuration identifier.
                _activeConfigurations.RemoveWhere(c => c is T);
                _activeConfigurations.Add(configuration);
            }
        }

        /// <summary>
        /// Queries the currently active service with a type.
        /// </summary>
        /// <typeparam name="T">Configuration type.</typeparam>
        /// <returns>The active service.</returns>
        public T QueryService<T>() where T : IApplicationConfiguration
        {
            lock (_listLock)
            {
                // Returns null (or default) when no active service is assignable to T.
                return (T)_activeConfigurations.FirstOrDefault(c => c is T);
            }
        }

        /// <summary>
        /// Called when import are satisfied.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Runs after MEF satisfies Host; every shared exported configuration is attached and
            // filtered against the current identifier.
            foreach (var configuration in Host.GetSharedExportedValues<IApplicationConfiguration>())
            {
                this.AttachService(configuration);
            }
        }
    }
}
