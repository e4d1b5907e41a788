/*
 * Exposes service configuration through read-only getters: network binding, auth and store keys,
 * storage collection names, job limits, feature switches and request limits.
 */
using NationalInstruments.SystemLink.Logging;
using System;

namespace NationalInstruments.RepositoryService.WebApi.Settings
{
    public interface ISettingsProvider
    {
        SystemLinkEnvironment Env { get; }

        string BindingAddress { get; }

        int Port { get; }

        Uri UserServicesUri { get; }

        string WhitelistedApiKey { get; }

        string MongoConnectionString { get; }

        LogLevel LogLevel { get; }

        string FeedsCollectionName { get; }

        string FeedLastUpdatedTimestampCollectionName { get; }

        int MaxJobAgeInDays { get; }

        int MaxPendingJobs { get; }

        int MaxConcurrentJobs { get; }

        int MaxWebConnectionsPerIp { get; }

        string StoreApiKey { get; }

        Uri StoreApiLocatorUri { get; }

        bool DisableMigrations { get; }

        bool DisableIndexCreation { get; }

        string BaseFilePath { get; }

        bool UnauthenticatedContentAccess { get; }

        bool EnableThrottling { get; }

        /// <summary>
        /// This is typed long, unlike the int limits above, so it can hold sizes larger than
        /// int.MaxValue (2,147,483,647).
        /// </summary>
        long MaxRequestSize { get; }

        int ShutdownDelayPeriodMs { get; }
    }
}
