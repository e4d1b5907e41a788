// Written new: the service's settings, which Program and Startup read through SettingsProviderFactory.Create().
// Each setting comes from the environment variable SKYLINE_SYSMGMT_<NAME> (the property name in upper case),
// else its default below.
using System;
using System.Globalization;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemsManagementService.Infrastructure;

namespace NationalInstruments.SystemsManagementService.WebApi.Settings
{
    /// <summary>
    /// Returns a new provider on every call. The provider caches nothing, so instances are
    /// interchangeable and each read sees the current environment.
    /// </summary>
    public static class SettingsProviderFactory
    {
        public static ISettingsProvider Create() => new EnvironmentVariableSettingsProvider();
    }

    /// <summary>
    /// Every property reads its variable anew on each access, so a bad value throws when that
    /// property is read, not when the provider is created.
    /// </summary>
    internal class EnvironmentVariableSettingsProvider : ISettingsProvider
    {
        /// <summary>
        /// Words run together with no separator after upper-casing, so SchedulerPollingIntervalMs
        /// is read from SKYLINE_SYSMGMT_SCHEDULERPOLLINGINTERVALMS.
        /// </summary>
        public const string Prefix = "SKYLINE_SYSMGMT_";

        /// <summary>
        /// The value is matched to an enum name ignoring case, through Enum below.
        /// </summary>
        public SystemLinkEnvironment Env => Enum(nameof(Env), SystemLinkEnvironment.Server);

        public string ApplicationDataDirectory => Text(nameof(ApplicationDataDirectory), AppContext.BaseDirectory);

        public string BindingAddress => Text(nameof(BindingAddress), "http://localhost");

        public int Port => Number(nameof(Port), 5000);

        /// <summary>
        /// Address defaults are strings, parsed into a new Uri on each read.
        /// </summary>
        public Uri UserServicesUri => Address(nameof(UserServicesUri), "http://localhost:10010/");

        public string WhitelistedApiKey => Text(nameof(WhitelistedApiKey), string.Empty);

        public Uri LicenseServiceUri => Address(nameof(LicenseServiceUri), "http://localhost:10011/");

        public string MongoConnectionString => Text(nameof(MongoConnectionString), "mongodb://localhost:27017/systemsmanagement");

        public string MongoSystemsCollection => Text(nameof(MongoSystemsCollection), "systems");

        public string MongoJobsCollection => Text(nameof(MongoJobsCollection), "jobs");

        public string MongoGroupsCollection => Text(nameof(MongoGroupsCollection), "groups");

        public string MongoVersionCollection => Text(nameof(MongoVersionCollection), "version");

        public string SaltApiUser => Text(nameof(SaltApiUser), "salt");

        public string SaltApiPassword => Text(nameof(SaltApiPassword), string.Empty);

        public string SaltApiExternalAuth => Text(nameof(SaltApiExternalAuth), "pam");

        public bool SaltApiSecure => Flag(nameof(SaltApiSecure), false);

        public string SaltApiHost => Text(nameof(SaltApiHost), "localhost");

        public int SaltApiPort => Number(nameof(SaltApiPort), 8000);

        public LogLevel LogLevel => Enum(nameof(LogLevel), LogLevel.Info);

        public string AmqpHost => Text(nameof(AmqpHost), "localhost");

        /// <summary>
        /// The AMQP port is kept as text, unlike Port and SaltApiPort, so no number parsing happens
        /// here.
        /// </summary>
        public string AmqpPort => Text(nameof(AmqpPort), "5672");

        public string AmqpExchange => Text(nameof(AmqpExchange), "SystemLinkExchange");

        public string AmqpUser => Text(nameof(AmqpUser), "guest");

        public string AmqpPassword => Text(nameof(AmqpPassword), "guest");

        public string AmqpCertificatePath => Text(nameof(AmqpCertificatePath), null);

        /// <summary>
        /// Also kept as text, not parsed with Flag, so any value is returned unchecked.
        /// </summary>
        public string AmqpUseTls => Text(nameof(AmqpUseTls), "false");

        public string AmqpTlsServerName => Text(nameof(AmqpTlsServerName), null);

        public int SchedulerPollingIntervalMs => Number(nameof(SchedulerPollingIntervalMs), 1000);

        public bool SaltExponentialBackOffRetry => Flag(nameof(SaltExponentialBackOffRetry), true);

        /// <summary>
        /// With a null default, the property is null when the variable is unset or empty.
        /// </summary>
        public Uri FileIngestionServiceUri => Address(nameof(FileIngestionServiceUri), null);

        public string WebServerConfigurationDirectory => Text(nameof(WebServerConfigurationDirectory), null);

        public string DataProtectionAesKey => Text(nameof(DataProtectionAesKey), null);

        public int SaltBatchSize => Number(nameof(SaltBatchSize), 0);

        public bool DisableMigrations => Flag(nameof(DisableMigrations), false);

        public Uri PillarOverriddenUri => Address(nameof(PillarOverriddenUri), null);

        public string PillarOverriddenCertificate => Text(nameof(PillarOverriddenCertificate), null);

        public int JobsLifetimeInDays => Number(nameof(JobsLifetimeInDays), 30);

        public int JobsCleanUpPollingIntervalSeconds => Number(nameof(JobsCleanUpPollingIntervalSeconds), 3600);

        public int OnConnectJobExecutionDelayMs => Number(nameof(OnConnectJobExecutionDelayMs), 5000);

        public int ShutdownDelayPeriodMs => Number(nameof(ShutdownDelayPeriodMs), 0);

        public bool SaltUseEventsService => Flag(nameof(SaltUseEventsService), false);

        public Uri SystemsManagementEventServiceUri => Address(nameof(SystemsManagementEventServiceUri), "http://localhost:10012/");

        public int EventsRetrievalPollingIntervalMs => Number(nameof(EventsRetrievalPollingIntervalMs), 1000);

        public int SaltApiConnectionCheckerPollingIntervalMs => Number(nameof(SaltApiConnectionCheckerPollingIntervalMs), 5000);

        /// <summary>
        /// Only an unset variable gives the default. A variable that is set is returned as it is,
        /// even when empty.
        /// </summary>
        private static string Text(string name, string defaultValue)
        {
            return Environment.GetEnvironmentVariable(Prefix + name.ToUpperInvariant()) ?? defaultValue;
        }

        private static int Number(string name, int defaultValue)
        {
            var text = Text(name, null);
            // A variable that is set is parsed with the invariant culture: "5000" gives 5000,
            // while "5,000", an empty value or a number beyond int range throws.
            return text == null ? defaultValue : int.Parse(text, CultureInfo.InvariantCulture);
        }

        private static bool Flag(string name, bool defaultValue)
        {
            var text = Text(name, null);
            // bool.Parse accepts "true" or "false" in any case, with surrounding white space.
            // Values such as "1" or "yes" throw FormatException.
            return text == null ? defaultValue : bool.Parse(text);
        }

        private static Uri Address(string name, string defaultValue)
        {
            var text = Text(name, defaultValue);
            // Unlike the other helpers, an empty value, whether set or the default, gives null
            // instead of a parse attempt. Any other text must be an absolute URI, or the Uri
            // constructor throws.
            return string.IsNullOrEmpty(text) ? null : new Uri(text);
        }

        private static TEnum Enum<TEnum>(string name, TEnum defaultValue)
            where TEnum : struct
        {
            var text = Text(name, null);
            // Names match ignoring case, so "info" and "Info" give the same value. A name the enum
            // lacks throws ArgumentException, while numeric text parses to that number even if no
            // member has it.
            return text == null ? defaultValue : System.Enum.Parse<TEnum>(text, ignoreCase: true);
        }
    }
}
