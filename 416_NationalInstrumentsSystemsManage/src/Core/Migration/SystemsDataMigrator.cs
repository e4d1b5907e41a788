/*
 * Migrates groups and systems data between two MongoDB data stores and retries a fixed number of
 * times. The constructor builds one connection provider per settings object. It passes both, with
 * the user services client and the key and collection names from ISettingsProvider, to a
 * MigrationManager. MigrateDatabase then calls MigrateAsync until it succeeds or the attempts run
 * out.
 */
using System;
using System.Threading.Tasks;
using MongoDB.Driver;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.Skyline.DataStore;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.SystemsManagementService.Infrastructure;
using NationalInstruments.SystemsManagementService.Infrastructure.Migration;
using Microsoft.Extensions.DependencyInjection;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Migration
{
    internal class SystemsDataMigrator : ISystemsDataStoreMigrator
    {
        // Same as maximum mongo dataStore connection retries so if all goes well we should make it to success.
        private const int MaximumMigrationRetries = 3;

        private readonly ILogger _logger;
        private readonly MigrationManager _migrationManager;

        /// <summary>
        /// The providers reach MigrationManager in reverse parameter order: the one built from
        /// smsServiceSettings comes first and the one from serviceSettings second. The key and
        /// collection names are read once here and fixed for the migrator's lifetime.
        /// </summary>
        public SystemsDataMigrator(IServiceProvider serviceProvider, IServiceSettings serviceSettings, IServiceSettings smsServiceSettings)
        {
            _logger = serviceProvider.GetRequiredService<ILogger>();
            IDataStoreConnectionProvider dataStoreConnectionProvider = new DataStoreConnectionProviderFactory().CreateMongoDataStoreConnectionProvider(serviceSettings);
            IDataStoreConnectionProvider smsDataStoreConnectionProvider = new DataStoreConnectionProviderFactory().CreateMongoDataStoreConnectionProvider(smsServiceSettings);
            var userServicesClient = serviceProvider.GetRequiredService<IUserServicesClient>();
            var settingsProvider = serviceProvider.GetRequiredService<ISettingsProvider>();

            _migrationManager = new MigrationManager(
                smsDataStoreConnectionProvider,
                dataStoreConnectionProvider,
                userServicesClient,
                settingsProvider.WhitelistedApiKey,
                settingsProvider.MongoGroupsCollection,
                settingsProvider.MongoSystemsCollection,
                settingsProvider.MongoJobsCollection,
                settingsProvider.MongoVersionCollection);
        }

        /// <summary>
        /// Success returns NoError at once. Each failure is logged with its attempt number and
        /// followed by a five-second wait, including after the last attempt. For example, three
        /// failures log 1/3, 2/3 and 3/3 and spend about 15 seconds waiting before the critical log
        /// and the MigrationFailed exception.
        /// </summary>
        public async Task<ErrorCode> MigrateDatabase()
        {
            for (int attempt = 0; attempt < MaximumMigrationRetries; ++attempt)
            {
                try
                {
                    await _migrationManager.MigrateAsync();
                    return ErrorCode.NoError;
                }
                catch (Exception ex)
                {
                    _logger.LogError($"Failed to migrate groups and systems data on attempt {attempt + 1}/{MaximumMigrationRetries} : {ex}");
                }
                await Task.Delay(TimeSpan.FromSeconds(5));
            }
            _logger.LogCritical($"Failed to migrate groups and systems data after {MaximumMigrationRetries} attempts.");
            throw new SkylineRuntimeException(((int)ErrorCode.MigrationFailed, ErrorDescription.MigrationFailed));
        }
    }
}
