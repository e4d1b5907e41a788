// Written new: the service's own infrastructure library (NationalInstruments.SystemsManagementService.Infrastructure)
// is not in the tree. Its settings: what the service reads, and the environments it tells apart.
using System;
using NationalInstruments.SystemLink.Logging;

namespace NationalInstruments.SystemsManagementService.Infrastructure
{
    /// <summary>
    /// Members take implicit values from 0 in declaration order, so Server is 0 and is what an
    /// unassigned field of this type holds. Inserting or reordering members shifts the numbers of
    /// the members after them, which matters wherever the value is stored or compared as an
    /// integer.
    /// </summary>
    public enum SystemLinkEnvironment
    {
        /// <summary>
        /// An on-premises server (the default).
        /// </summary>
        Server,
        Local,
        Development,
        Test,
        Evaluation,
        Ni,
        LAB,
        Azure,
    }

    /// <summary>
    /// Every member is get-only, so code holding this interface can read settings but cannot change
    /// them through it. Where the values come from is left to the implementing class.
    /// </summary>
    public interface ISettingsProvider
    {
        SystemLinkEnvironment Env { get; }

        string ApplicationDataDirectory { get; }

        /// <summary>
        /// Scheme and host the web server binds to, such as "http://localhost".
        /// </summary>
        string BindingAddress { get; }

        int Port { get; }

        Uri UserServicesUri { get; }

        string WhitelistedApiKey { get; }

        Uri LicenseServiceUri { get; }

        string MongoConnectionString { get; }

        string MongoSystemsCollection { get; }

        string MongoJobsCollection { get; }

        string MongoGroupsCollection { get; }

        string MongoVersionCollection { get; }

        string SaltApiUser { get; }

        string SaltApiPassword { get; }

        string SaltApiExternalAuth { get; }

        bool SaltApiSecure { get; }

        string SaltApiHost { get; }

        int SaltApiPort { get; }

        LogLevel LogLevel { get; }

        string AmqpHost { get; }

        /// <summary>
        /// The AMQP port is a string, unlike Port and SaltApiPort, so a caller that needs a number
        /// has to parse it.
        /// </summary>
        string AmqpPort { get; }

        string AmqpExchange { get; }

        string AmqpUser { get; }

        string AmqpPassword { get; }

        string AmqpCertificatePath { get; }

        /// <summary>
        /// This is a string, not a bool like SaltApiSecure, so a caller has to read its text as on
        /// or off.
        /// </summary>
        string AmqpUseTls { get; }

        string AmqpTlsServerName { get; }

        /// <summary>
        /// The interval, delay and lifetime settings are bare ints, and only the suffix of each
        /// name, such as Ms, Seconds or Days, gives the unit.
        /// </summary>
        int SchedulerPollingIntervalMs { get; }

        bool SaltExponentialBackOffRetry { get; }

        Uri FileIngestionServiceUri { get; }

        string WebServerConfigurationDirectory { get; }

        string DataProtectionAesKey { get; }

        int SaltBatchSize { get; }

        bool DisableMigrations { get; }

        Uri PillarOverriddenUri { get; }

        string PillarOverriddenCertificate { get; }

        int JobsLifetimeInDays { get; }

        int JobsCleanUpPollingIntervalSeconds { get; }

        int OnConnectJobExecutionDelayMs { get; }

        int ShutdownDelayPeriodMs { get; }

        bool SaltUseEventsService { get; }

        Uri SystemsManagementEventServiceUri { get; }

        int EventsRetrievalPollingIntervalMs { get; }

        int SaltApiConnectionCheckerPollingIntervalMs { get; }
    }
}
