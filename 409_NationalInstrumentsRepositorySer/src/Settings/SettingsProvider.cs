/*
 * Exposes the service's settings as typed properties read from one configuration section. Each
 * property asks the configuration for its key every time it is read and falls back to a fixed
 * default when the key is absent. SettingsProviderFactory builds that configuration once: the
 * optional JSON file beside the service first, then the environment variables, so a variable
 * overrides the file's value for the same key.
 */
using System;
using System.IO;
using Microsoft.Extensions.Configuration;
using NationalInstruments.SystemLink.Logging;

namespace NationalInstruments.RepositoryService.WebApi.Settings
{
    /// <summary>
    /// The service's settings: the "RepositoryService" section of Repository.json beside the
    /// service, each of which an environment variable RepositoryService__Name overrides.
    /// </summary>
    public class SettingsProvider : ISettingsProvider
    {
        /// <summary>
        /// The section the factory hands in; the property names below are its keys.
        /// </summary>
        private readonly IConfiguration _settings;

        public SettingsProvider(IConfiguration settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// Reads Env and falls back to Default when the key is absent.
        /// </summary>
        public SystemLinkEnvironment Env => Get(nameof(Env), SystemLinkEnvironment.Default);

        public string BindingAddress => Get(nameof(BindingAddress), "http://localhost");

        /// <summary>
        /// Numeric settings fall back to zero when absent; the provider gives zero no meaning of
        /// its own.
        /// </summary>
        public int Port => Get(nameof(Port), 0);

        /// <summary>
        /// Uri and string settings fall back to null, so a caller has to test for it before using
        /// them.
        /// </summary>
        public Uri UserServicesUri => Get<Uri>(nameof(UserServicesUri), null);

        public string WhitelistedApiKey => Get<string>(nameof(WhitelistedApiKey), null);

        public string MongoConnectionString => Get<string>(nameof(MongoConnectionString), null);

        public LogLevel LogLevel => Get(nameof(LogLevel), LogLevel.Info);

        public string FeedsCollectionName => Get<string>(nameof(FeedsCollectionName), null);

        public string FeedLastUpdatedTimestampCollectionName => Get<string>(nameof(FeedLastUpdatedTimestampCollectionName), null);

        public int MaxJobAgeInDays => Get(nameof(MaxJobAgeInDays), 0);

        public int MaxPendingJobs => Get(nameof(MaxPendingJobs), 0);

        public int MaxConcurrentJobs => Get(nameof(MaxConcurrentJobs), 0);

        public int MaxWebConnectionsPerIp => Get(nameof(MaxWebConnectionsPerIp), 0);

        public string StoreApiKey => Get<string>(nameof(StoreApiKey), null);

        public Uri StoreApiLocatorUri => Get<Uri>(nameof(StoreApiLocatorUri), null);

        public bool DisableMigrations => Get(nameof(DisableMigrations), false);

        public bool DisableIndexCreation => Get(nameof(DisableIndexCreation), false);

        public string BaseFilePath => Get<string>(nameof(BaseFilePath), null);

        public bool UnauthenticatedContentAccess => Get(nameof(UnauthenticatedContentAccess), false);

        public bool EnableThrottling => Get(nameof(EnableThrottling), false);

        public long MaxRequestSize => Get(nameof(MaxRequestSize), 0L);

        public int ShutdownDelayPeriodMs => Get(nameof(ShutdownDelayPeriodMs), 0);

        /// <summary>
        /// The configuration binder converts the stored string to T; a missing key yields
        /// defaultValue instead of an error.
        /// </summary>
        private T Get<T>(string name, T defaultValue) => _settings.GetValue(name, defaultValue);
    }

    public static class SettingsProviderFactory
    {
        public const string SettingsFileName = "Repository.json";
        public const string SectionName = "RepositoryService";

        public static ISettingsProvider Create()
        {
            var configuration = new ConfigurationBuilder()
                .AddJsonFile(Path.Combine(AppContext.BaseDirectory, SettingsFileName), optional: true)
                .AddEnvironmentVariables()
                .Build();
            // GetSection returns an empty section when the name is absent, so every property then
            // reads its default.
            return new SettingsProvider(configuration.GetSection(SectionName));
        }
    }
}
