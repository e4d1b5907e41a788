/*
 * Registers the web API's services in the dependency injection container through
 * IServiceCollection extension methods, one per area: settings and logger, API-key authentication,
 * HTTP clients, Mongo persistence, Salt, application facades, the RabbitMQ event bus, its
 * handlers, job strategies and encryption. Most registrations are singletons. HTTP clients,
 * managers and Mongo providers are built at registration time from the settings provider passed
 * in, while the event bus, migrator and encryption entries are factories run when first resolved.
 * Those factories resolve ISettingsProvider and ILogger by type, so AddBasicDependencies must be
 * called, and the event bus listener also needs IUserServicesClient from AddHttpClients.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Primitives;
using NationalInstruments.Skyline.DataStore;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.Skyline.DataStore.Providers.Mongo;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.EventBus;
using NationalInstruments.SystemLink.EventBus.RabbitMQ;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemLink.Logging.Handler;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.Infrastructure;
using NationalInstruments.SystemsManagementService.Infrastructure;
using NationalInstruments.SystemsManagementService.Infrastructure.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Events;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.FileIngestion;
using NationalInstruments.SystemsManagementService.Infrastructure.Groups;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.License;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using NationalInstruments.SystemsManagementService.WebApi.AppServices;
using NationalInstruments.SystemsManagementService.WebApi.Communication;
using NationalInstruments.SystemsManagementService.WebApi.Communication.V0;
using NationalInstruments.SystemsManagementService.WebApi.Core;
using NationalInstruments.SystemsManagementService.WebApi.Core.Jobs;
using NationalInstruments.SystemsManagementService.WebApi.Core.Migration;
using JobEntry = NationalInstruments.SystemsManagementService.Infrastructure.Jobs.JobEntry;

namespace NationalInstruments.SystemsManagementService.WebApi
{
    public static class StartupExtensions
    {
        /// <summary>
        /// Tags passed to each HttpClientLoggingHandler so logged requests show which downstream
        /// service they went to; both user service clients share the "security" tag.
        /// </summary>
        private const string UserServicesName = "security";
        private const string LicenseServiceName = "license";
        private const string FileIngestionServiceName = "file";
        private const string EventsServiceName = "events";

        /// <summary>
        /// Shared by the event bus publisher and listener so messages are written and read the same
        /// way: camel-case property names, enums through the member converter, custom float, double
        /// and JSON object converters, and named literals such as NaN and Infinity accepted for
        /// floating point numbers.
        /// </summary>
        public static readonly JsonSerializerOptions DefaultSerializerSettings = new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            Converters =
                {
                    new JsonStringEnumMemberConverter(),
                    new SingleJsonConverter(),
                    new DoubleJsonConverter(),
                    new JsonObjectConverter()
                },
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
        };

        /// <summary>
        /// Makes the caller's settings provider and logger resolvable by type; the event bus and
        /// encryption factories below depend on these registrations.
        /// </summary>
        public static IServiceCollection AddBasicDependencies(this IServiceCollection services, ISettingsProvider settingsProvider, ILogger logger)
        {
            services.AddSingleton(_ => settingsProvider);
            services.AddSingleton(logger);

            return services;
        }

        /// <summary>
        /// Setting "API Key" as both the default authenticate and challenge scheme means requests
        /// are authenticated, and unauthenticated ones challenged, by the handler that
        /// AddApiKeySupport adds.
        /// </summary>
        public static IServiceCollection AddAuthentication(this IServiceCollection services)
        {
            services.AddAuthentication(options =>
            {
                options.DefaultAuthenticateScheme = "API Key";
                options.DefaultChallengeScheme = "API Key";
            }).AddApiKeySupport(); // Add Support for API key.
            return services;
        }

        /// <summary>
        /// Builds every client and manager here, outside the container, then registers each
        /// instance behind its interface. The managers take the clients created just above, so they
        /// share the very instances the container hands out; both need the user services client and
        /// the license manager also needs the license client, so the clients must be created first.
        /// </summary>
        public static IServiceCollection AddHttpClients(this IServiceCollection services, ISettingsProvider settingsProvider, ILogger logger)
        {
            var userServicesClient = CreateUserServicesClient(settingsProvider, logger);
            var systemsUserServicesClient = CreateSystemsUserServicesClient(settingsProvider, logger);
            var licenseServiceClient = CreateLicenseServiceClient(settingsProvider, logger);
            var fileIngestionServiceClient = CreateFileIngestionServiceClient(settingsProvider, logger);
            var eventsServiceClient = CreateEventsServiceClient(settingsProvider, logger);
            var licenseManager = CreateLicenseManager(userServicesClient, licenseServiceClient, settingsProvider);
            var fileIngestionManager = CreateFileIngestionManager(userServicesClient, fileIngestionServiceClient, settingsProvider);

            services.AddSingleton<IUserServicesClient>(_ => userServicesClient);
            services.AddSingleton<ISystemsUserServicesClient>(_ => systemsUserServicesClient);
            services.AddSingleton<ILicenseServiceClient>(_ => licenseServiceClient);
            services.AddSingleton<IFileIngestionClient>(_ => fileIngestionServiceClient);
            services.AddSingleton<IEventsServiceClient>(_ => eventsServiceClient);
            services.AddSingleton<ILicenseManager>(_ => licenseManager);
            services.AddSingleton<IFileIngestionManager>(_ => fileIngestionManager);

            return services;
        }

        private static UserServicesClient CreateUserServicesClient(ISettingsProvider settingsProvider, ILogger logger)
        {
            // Each client gets its own HttpClient whose pipeline is a logging handler wrapping a
            // plain HttpClientHandler, labelled with the service tag.
            var httpClient = new HttpClient(new HttpClientLoggingHandler(UserServicesName, logger, new HttpClientHandler()));
            return new UserServicesClient(settingsProvider.UserServicesUri, httpClient, logger);
        }

        /// <summary>
        /// Uses the same user services URI and "security" tag as CreateUserServicesClient but a
        /// separate HttpClient.
        /// </summary>
        private static SystemsUserServicesClient CreateSystemsUserServicesClient(ISettingsProvider settingsProvider, ILogger logger)
        {
            var httpClient = new HttpClient(new HttpClientLoggingHandler(UserServicesName, logger, new HttpClientHandler()));
            return new SystemsUserServicesClient(settingsProvider.UserServicesUri, httpClient, logger);
        }

        private static LicenseServiceClient CreateLicenseServiceClient(ISettingsProvider settingsProvider, ILogger logger)
        {
            var httpClient = new HttpClient(new HttpClientLoggingHandler(LicenseServiceName, logger, new HttpClientHandler()));
            return new LicenseServiceClient(httpClient, logger, settingsProvider.LicenseServiceUri);
        }

        private static ILicenseManager CreateLicenseManager(IUserServicesClient userServicesClient, ILicenseServiceClient licenseServiceClient, ISettingsProvider settingsProvider)
        {
            // Ni, LAB and Azure environments get CloudLicenseManager, which is built without any
            // client; every other Env value gets LicenseManager, which uses the license and user
            // services clients and the whitelisted API key.
            if (settingsProvider.Env is SystemLinkEnvironment.Ni || settingsProvider.Env is SystemLinkEnvironment.LAB || settingsProvider.Env is SystemLinkEnvironment.Azure)
            {
                return new CloudLicenseManager();
            }

            return new LicenseManager(licenseServiceClient, userServicesClient, settingsProvider.WhitelistedApiKey);
        }

        private static IFileIngestionManager CreateFileIngestionManager(IUserServicesClient userServicesClient, IFileIngestionClient fileIngestionServiceClient, ISettingsProvider settingsProvider)
        {
            // Like LicenseManager, takes the user services client and the whitelisted API key, but
            // has no environment switch.
            return new FileIngestionManager(fileIngestionServiceClient, userServicesClient, settingsProvider.WhitelistedApiKey);
        }

        private static FileIngestionClient CreateFileIngestionServiceClient(ISettingsProvider settingsProvider, ILogger logger)
        {
            var httpClient = new HttpClient(new HttpClientLoggingHandler(FileIngestionServiceName, logger, new HttpClientHandler()));
            return new FileIngestionClient(httpClient, logger, settingsProvider.FileIngestionServiceUri);
        }

        private static EventsServiceClient CreateEventsServiceClient(ISettingsProvider settingsProvider, ILogger logger)
        {
            var httpClient = new HttpClient(new HttpClientLoggingHandler(EventsServiceName, logger, new HttpClientHandler()));
            return new EventsServiceClient(httpClient, logger, settingsProvider.SystemsManagementEventServiceUri);
        }

        /// <summary>
        /// The three data stores are resolved by the container, while their Mongo providers are
        /// built immediately. All three providers use the same connection string but each gets its
        /// own collection name and BSON registrar; jobs and minions are registered as
        /// ISelectableDataProvider, groups only as IDataProvider.
        /// </summary>
        public static IServiceCollection SetupPersistence(this IServiceCollection services, ISettingsProvider settingsProvider)
        {
            services.AddSingleton<IMinionsDataStore, MinionsDataStore>();
            services.AddSingleton<IJobsDataStore, JobsDataStore>();
            services.AddSingleton<IGroupsDataStore, GroupsDataStore>();

            var serviceSettings = CreateServiceSettings(settingsProvider);
            services.AddSingleton<ISelectableDataProvider<JobEntry>>(CreateMongoDataProvider<JobEntry>(serviceSettings, settingsProvider.MongoJobsCollection, new JobsBsonDataModelRegistrar()));
            services.AddSingleton<ISelectableDataProvider<MinionEntry>>(CreateMongoDataProvider<MinionEntry>(serviceSettings, settingsProvider.MongoSystemsCollection, new MinionsBsonDataModelRegistrar()));
            services.AddSingleton<IDataProvider<GroupEntry>>(CreateMongoDataProvider<GroupEntry>(serviceSettings, settingsProvider.MongoGroupsCollection, new GroupsBsonDataModelRegistrar()));

            // Built lazily when first resolved. It reads a second set of settings from
            // SmsEnvironmentVariableSettingsProvider, independent of the injected settings
            // provider, and passes both settings objects plus the service provider to
            // SystemsDataMigrator.
            services.AddSingleton<ISystemsDataStoreMigrator>(servicesProvider =>
            {
                var smsSettingsProvider = new SmsEnvironmentVariableSettingsProvider();

                var ssmsServiceSettings = CreateServiceSettings(smsSettingsProvider);

                return new SystemsDataMigrator(servicesProvider, serviceSettings, ssmsServiceSettings);
            });

            return services;
        }

        /// <summary>
        /// Chain per call: the factory creates a Mongo connection provider from the service
        /// settings, that yields connection settings, those build a new MongoDataContext, and the
        /// provider binds the context to the named collection with the registrar. Each call creates
        /// its own context.
        /// </summary>
        private static MongoDataProvider<T> CreateMongoDataProvider<T>(IServiceSettings serviceSettings, string mongoDocumentName, IBsonDataModelRegistrar registrar)
            where T : class
        {
            var dataStoreConnectionProviderFactory = new DataStoreConnectionProviderFactory();
            var dataStoreConnectionProvider = dataStoreConnectionProviderFactory.CreateMongoDataStoreConnectionProvider(serviceSettings);
            var settings = dataStoreConnectionProvider.GetDataStoreConnectionSettings();
            var dataContext = new MongoDataContext(settings);
            return new MongoDataProvider<T>(dataContext, mongoDocumentName, registrar);
        }

        /// <summary>
        /// The resulting ServiceSettings holds just one entry, the Mongo connection string under
        /// the "Mongo.CustomConnectionString" key.
        /// </summary>
        private static ServiceSettings CreateServiceSettings(ISettingsProvider settingsProvider)
        {
            var serviceSettings = new ServiceSettings();
            serviceSettings.AddSetting("Mongo.CustomConnectionString", settingsProvider.MongoConnectionString);
            return serviceSettings;
        }

        /// <summary>
        /// Salt settings are built once and registered as an instance. SaltUseEventsService chooses
        /// which single ISaltListener is registered: true gives EventsSaltListener, false gives
        /// SSESaltListener.
        /// </summary>
        public static IServiceCollection SetupSalt(this IServiceCollection services, ISettingsProvider settingsProvider)
        {
            services.AddSingleton(GetSaltSettings(settingsProvider));
            services.AddSingleton<ISaltClient, SaltClient>();
            if (settingsProvider.SaltUseEventsService)
            {
                services.AddSingleton<ISaltListener, EventsSaltListener>();
            }
            else
            {
                services.AddSingleton<ISaltListener, SSESaltListener>();
            }
            services.AddSingleton<ISaltClientContext, SaltClientContext>();

            return services;
        }

        private static ISaltSettings GetSaltSettings(ISettingsProvider settingsProvider)
        {
            // Positional arguments; their order must match the SaltSettings constructor.
            return new SaltSettings(
                settingsProvider.SaltApiUser,
                settingsProvider.SaltApiPassword,
                settingsProvider.SaltApiExternalAuth,
                settingsProvider.SaltApiSecure,
                settingsProvider.SaltApiHost,
                settingsProvider.SaltApiPort,
                settingsProvider.SaltExponentialBackOffRetry);
        }

        /// <summary>
        /// Plain type-to-type singletons whose constructor dependencies are resolved from the other
        /// registrations in this class.
        /// </summary>
        public static IServiceCollection SetupAppServices(this IServiceCollection services)
        {
            services.AddSingleton<IMinionsFacade, MinionsFacade>();
            services.AddSingleton<IJobsFacade, JobsFacade>();
            services.AddSingleton<IDispatcher, Dispatcher>();
            services.AddSingleton<IMinionEventScheduler, MinionEventScheduler>();
            services.AddSingleton<IScheduler, Scheduler>();
            services.AddSingleton<IGroupsFacade, GroupsFacade>();
            services.AddSingleton<IDiscoveryFacade, DiscoveryFacade>();
            services.AddSingleton<IMinionHttpCredentialsGenerator, MinionHttpCredentialsGenerator>();
            // Maps IWebServerPropertiesRepository onto the same singleton as
            // IMinionHttpCredentialsGenerator. The cast throws InvalidCastException if that
            // registration is changed to another implementation type.
            services.AddSingleton<IWebServerPropertiesRepository>(x => (MinionHttpCredentialsGenerator)x.GetService<IMinionHttpCredentialsGenerator>());

            return services;
        }

        public static IServiceCollection AddEventBusConnection(this IServiceCollection services)
        {
            // Subscriptions are kept in memory, so they exist only for the lifetime of this
            // process.
            services.AddSingleton<IEventBusSubscriptionsManager, InMemoryEventBusSubscriptionsManager>();

            services.AddSingleton<IRabbitMQConnection>(serviceProvider =>
            {
                var logger = serviceProvider.GetRequiredService<ILogger>();
                var settingsProvider = serviceProvider.GetRequiredService<ISettingsProvider>();

                // AmqpUseTls goes through bool.Parse, so any text other than "true" or "false"
                // (case-insensitive) throws FormatException, and null throws
                // ArgumentNullException, when the connection is first resolved rather than at
                // startup registration. Consumer dispatch concurrency is fixed at 10.
                var amqpConfiguration = new AmqpConfiguration
                {
                    Host = settingsProvider.AmqpHost,
                    Port = settingsProvider.AmqpPort,
                    ExchangeName = settingsProvider.AmqpExchange,
                    User = settingsProvider.AmqpUser,
                    Password = settingsProvider.AmqpPassword,
                    CertPath = GetCertPath(settingsProvider.AmqpCertificatePath, settingsProvider.ApplicationDataDirectory),
                    UseTls = bool.Parse(settingsProvider.AmqpUseTls),
                    TlsServerName = settingsProvider.AmqpTlsServerName,
                    ConsumerDispatchConcurrency = 10,
                };

                // A singleton, so the publisher and listener below share this one persistent
                // connection.
                return new DefaultRabbitMQPersistentConnection(amqpConfiguration, logger);
            });

            services.AddSingleton<IEventBusPublisher>(serviceProvider =>
            {
                // Example: "SystemsManagement_" plus the first 8 hex characters of a new GUID,
                // such as "SystemsManagement_3f2a9c1b". Because the publisher is a singleton, this
                // ID is generated once per process.
                var hostID = "SystemsManagement_" + Guid.NewGuid().ToString().Substring(0, 8);
                var logger = serviceProvider.GetRequiredService<ILogger>();
                var rabbitMQconnection = serviceProvider.GetRequiredService<IRabbitMQConnection>();
                var settingsProvider = serviceProvider.GetRequiredService<ISettingsProvider>();
                return new EventBusRabbitMQClient(
                    rabbitMQconnection,
                    logger,
                    settingsProvider.AmqpExchange,
                    hostID,
                    TimeSpan.FromSeconds(60),
                    DefaultSerializerSettings);
            });

            // The listener receives the service provider itself along with the subscriptions
            // manager and user services client, a fixed "SystemsManagement" name and the shared
            // serializer options.
            services.AddSingleton<IEventBusListener>(serviceProvider =>
            {
                var settingsProvider = serviceProvider.GetRequiredService<ISettingsProvider>();
                var rabbitMQconnection = serviceProvider.GetRequiredService<IRabbitMQConnection>();
                var logger = serviceProvider.GetRequiredService<ILogger>();
                var subsManager = serviceProvider.GetRequiredService<IEventBusSubscriptionsManager>();
                var userServicesClient = serviceProvider.GetRequiredService<IUserServicesClient>();

                return new EventBusRabbitMQListener(
                    rabbitMQconnection,
                    logger,
                    subsManager,
                    serviceProvider,
                    userServicesClient,
                    settingsProvider.AmqpExchange,
                    "SystemsManagement",
                    DefaultSerializerSettings);
            });
            // Resolved by type like the other singletons; its dependencies must be registered by
            // the time it is first requested.
            services.AddSingleton<ISystemsEventDispatcher, SystemsEventDispatcher>();

            return services;
        }

        /// <summary>
        /// Handlers are registered as concrete types with no interface, so anything resolving them,
        /// such as through the service provider given to the listener, must ask for the concrete
        /// class.
        /// </summary>
        public static IServiceCollection AddEventBusHandlers(this IServiceCollection services)
        {
            services.AddSingleton<GetDiscoveredSystemsAmqpHandler>();
            services.AddSingleton<GetSystemsInfoAmqpHandler>();
            services.AddSingleton<GetJobsAmqpHandler>();
            services.AddSingleton<GetMinionsAmqpHandler>();
            services.AddSingleton<CreateJobAmqpHandler>();
            services.AddSingleton<GetSystemsByQueryRequestAmqpHandler>();
            services.AddSingleton<PutSystemsSoftwareReportAmqpHandler>();
            services.AddSingleton<UnregisterMinionAmqpHandler>();
            services.AddSingleton<RegisterMinionRequestAmqpHandler>();
            return services;
        }

        /// <summary>
        /// Strategies are likewise registered only as concrete types, one singleton each, to be
        /// resolved by their class.
        /// </summary>
        public static IServiceCollection AddJobExecutionStrategies(this IServiceCollection services)
        {
            services.AddSingleton<JobWithRefreshMetadataStrategy>();
            services.AddSingleton<RestartJobExecuteStrategy>();
            services.AddSingleton<SetNetworkSettingsJobExecuteStrategy>();
            services.AddSingleton<SoftwareDeployStrategy>();
            services.AddSingleton<SystemImageUpgradeExecuteStrategy>();
            services.AddSingleton<UnregisterJobExecuteStrategy>();
            services.AddSingleton<GenericJobExecuteStrategy>();
            return services;
        }

        /// <summary>
        /// A null or empty path means no certificate and yields null. Otherwise the path is placed
        /// under a "Certificates" folder in the application data directory: "C:\Data" and
        /// "amqp.pem" give "C:\Data\Certificates\amqp.pem". If relativeCertPath is rooted,
        /// Path.Combine returns it unchanged and the directory is ignored.
        /// </summary>
        private static string GetCertPath(string relativeCertPath, string applicationDataDirectory)
        {
            if (string.IsNullOrEmpty(relativeCertPath))
            {
                return null;
            }
            else
            {
                var fullCertPath = Path.Combine(applicationDataDirectory, "Certificates");
                return Path.Combine(fullCertPath, relativeCertPath);
            }
        }

        /// <summary>
        /// The choice is made on first resolution: an AES provider built from DataProtectionAesKey
        /// when that setting is non-null, otherwise an RSA provider that takes no arguments. Only
        /// null is checked here.
        /// </summary>
        public static IServiceCollection AddEncryptionProvider(this IServiceCollection services)
        {
            services.AddSingleton<ISystemsManagementEncryptionProvider>(serviceProvider =>
            {
                var settingsProvider = serviceProvider.GetRequiredService<ISettingsProvider>();
                if (settingsProvider.DataProtectionAesKey != null)
                {
                    return new AESSystemsManagementEncryptionProvider(settingsProvider.DataProtectionAesKey);
                }
                else
                {
                    return new RSASystemsManagementEncryptionProvider();
                }
            });

            return services;
        }
    }
}
