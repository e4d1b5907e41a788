using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Core
{
    // Written new (declared in no part): the settings of the package store's client that the package manager search
    // (334) reads; 206's cache lists PlatformFramework's shared export of the contract.

    /// <summary>Where and as whom the store's client asks the package store.</summary>
    public interface IStoreServiceConfiguration
    {
        /// <summary>Gets the user agent the client names in its requests.</summary>
        string UserAgent { get; }

        /// <summary>Gets the address of the store's service locator, or null when none is configured.</summary>
        Uri ServiceLocatorUrl { get; }

        /// <summary>Gets the key the client gives the service locator, or null.</summary>
        string ServiceLocatorKey { get; }
    }

    /// <summary>The store settings of the application: the service locator's address and key are the preferences
    /// "ServiceLocatorUrl" and "ServiceLocatorKey" of this type; the user agent is this assembly's name and version.</summary>
    [Export(typeof(IStoreServiceConfiguration))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class StoreServiceConfiguration : IStoreServiceConfiguration
    {
        /// <inheritdoc />
        public string UserAgent
        {
            get
            {
                var name = typeof(StoreServiceConfiguration).Assembly.GetName();
                return name.Name + "/" + name.Version;
            }
        }

        /// <inheritdoc />
        public Uri ServiceLocatorUrl
        {
            get
            {
                var url = PreferencesHelper.GetPreference(typeof(StoreServiceConfiguration), nameof(ServiceLocatorUrl), string.Empty);
                return string.IsNullOrEmpty(url) ? null : new Uri(url);
            }
        }

        /// <inheritdoc />
        public string ServiceLocatorKey
        {
            get
            {
                var key = PreferencesHelper.GetPreference(typeof(StoreServiceConfiguration), nameof(ServiceLocatorKey), string.Empty);
                return string.IsNullOrEmpty(key) ? null : key;
            }
        }
    }
}
