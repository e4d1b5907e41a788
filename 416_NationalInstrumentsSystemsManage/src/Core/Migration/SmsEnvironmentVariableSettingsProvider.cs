/*
 * A settings source that supplies only the MongoDB connection string, read from an environment
 * variable. Every other ISettingsProvider member is declared but throws NotImplementedException
 * when read. It therefore fits only callers that need nothing but that connection string.
 */
using System;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemsManagementService.Infrastructure;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Migration
{
    internal class SmsEnvironmentVariableSettingsProvider : ISettingsProvider
    {
        /// <summary>
        /// This member, like every member except MongoConnectionString, throws when it is accessed,
        /// not when the provider is built, so creating the provider succeeds.
        /// </summary>
        public SystemLinkEnvironment Env => throw new NotImplementedException();

        public string ApplicationDataDirectory => throw new NotImplementedException();

        public string BindingAddress => throw new NotImplementedException();

        public int Port => throw new NotImplementedException();

        public Uri UserServicesUri => throw new NotImplementedException();

        public string WhitelistedApiKey => throw new NotImplementedException();

        public Uri LicenseServiceUri => throw new NotImplementedException();

        public string MongoConnectionString
        {
            get
            {
                // Only an unset variable falls back to the fixed local default database. Any value
                // that is set is returned as is, without checks.
                return Environment.GetEnvironmentVariable("SKYLINE_SMS_MONGO_CUSTOMCONNECTIONSTRING") ?? "mongodb://localhost:27017/nisalt";
            }
        }

        public string MongoSystemsCollection => throw new NotImplementedException();

        public string MongoJobsCollection => throw new NotImplementedException();

        public string MongoGroupsCollection => throw new NotImplementedException();

        public string MongoVersionCollection => throw new NotImplementedException();

        public string SaltApiUser => throw new NotImplementedException();

        public string SaltApiPassword => throw new NotImplementedException();

        public string SaltApiExternalAuth => throw new NotImplementedException();

        public bool SaltApiSecure => throw new NotImplementedException();

        public string SaltApiHost => throw new NotImplementedException();

        public int SaltApiPort => throw new NotImplementedException();

        public LogLevel LogLevel => throw new NotImplementedException();

        public string AmqpHost => throw new NotImplementedException();

        public string AmqpPort => throw new NotImplementedException();

        public string AmqpExchange => throw new NotImplementedException();

        public string AmqpUser => throw new NotImplementedException();

        public string AmqpPassword => throw new NotImplementedException();

        public string AmqpCertificatePath => throw new NotImplementedException();

        public string AmqpUseTls => throw new NotImplementedException();

        public string AmqpTlsServerName => throw new NotImplementedException();

        /// <summary>
        /// Dispatcher's constructor reads this value, so building a Dispatcher with this provider
        /// throws.
        /// </summary>
        public int SchedulerPollingIntervalMs => throw new NotImplementedException();

        public bool SaltExponentialBackOffRetry => throw new NotImplementedException();

        public Uri FileIngestionServiceUri => throw new NotImplementedException();

        public string WebServerConfigurationDirectory => throw new NotImplementedException();

        public string DataProtectionAesKey => throw new NotImplementedException();

        public int SaltBatchSize => throw new NotImplementedException();

        public bool DisableMigrations => throw new NotImplementedException();

        public Uri PillarOverriddenUri => throw new NotImplementedException();

        public string PillarOverriddenCertificate => throw new NotImplementedException();

        public int JobsLifetimeInDays => throw new NotImplementedException();

        public int JobsCleanUpPollingIntervalSeconds => throw new NotImplementedException();

        public int OnConnectJobExecutionDelayMs => throw new NotImplementedException();

        public int ShutdownDelayPeriodMs => throw new NotImplementedException();

        public bool SaltUseEventsService => throw new NotImplementedException();

        public Uri SystemsManagementEventServiceUri => throw new NotImplementedException();

        public int EventsRetrievalPollingIntervalMs => throw new NotImplementedException();

        public int SaltApiConnectionCheckerPollingIntervalMs => throw new NotImplementedException();
    }
}
