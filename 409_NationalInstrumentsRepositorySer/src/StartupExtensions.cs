/*
 * Registers the repository service's dependencies on an IServiceCollection through a set of
 * extension methods covering settings and logging, API-key authentication, outbound HTTP clients,
 * throttling, Mongo persistence and application services. Some objects are built eagerly while the
 * method runs and registered as finished instances. Others are registered as factory lambdas that
 * resolve ILogger, IUserServicesClient, MongoSubsystem or IAuthenticationFacade only when first
 * requested. Because of those lazy lookups, AddBasicDependencies, AddHttpClients, SetupPersistence
 * and SetupAppServices must all have run before the provider resolves JobSubsystem,
 * IDataMigrationManager or IAuthenticationFacade.
 */
using FluentValidation;
using FluentValidation.AspNetCore;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc.Authorization;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using NationalInstruments.RepositoryService.WebApi.Controllers;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Settings;
using NationalInstruments.RepositoryService.WebApi.Validators;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemLink.Logging.Handler;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemLink.ServiceBase.Infrastructure;
using NationalInstruments.SystemLink.ServiceBase.Throttling;
using NationalInstruments.Skyline.DataStore;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.Skyline.DataStore.Providers.Mongo;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using NationalInstruments.RepositoryService.WebApi.Repository.Store;
using NationalInstruments.RepositoryService.WebApi.AppServices;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.SystemLink.ServiceBase.Infrastructure.Authentication;
using Polly;
using Polly.Extensions.Http;
using Polly.Timeout;
using System;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;

namespace NationalInstruments.RepositoryService.WebApi
{
    public static class StartupExtensions
    {
        /// <summary>
        /// Used three ways: as the HTTP feed client's whole-request timeout, and as both Timeout
        /// and ReadWriteTimeout on FTP requests, where 30 seconds becomes 30000 ms.
        /// </summary>
        private static readonly TimeSpan FeedDownloadTimeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Shared public instance: property names become camelCase, enums travel as strings, and
        /// named literals such as NaN or Infinity are accepted for floating-point numbers.
        /// </summary>
        public static readonly JsonSerializerOptions DefaultSerializerSettings = new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            Converters = { new JsonStringEnumMemberConverter(), new SingleJsonConverter(), new DoubleJsonConverter() },
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals
        };

        private const string UserServicesName = "security";
        /// <summary>
        /// Names the factory-managed client registered below and labels its logging handler.
        /// </summary>
        private const string StoreApiClientName = "store";

        public static IServiceCollection AddBasicDependencies(this IServiceCollection services, ISettingsProvider settingsProvider, ILogger logger)
        {
            // Both are registered as the exact instances passed in; later factory lambdas resolve
            // ILogger from here.
            services.AddSingleton(_ => settingsProvider);
            services.AddSingleton(logger);

            return services;
        }

        public static IServiceCollection AddAuthentication(this IServiceCollection services)
        {
            // Authentication and challenge both default to the same scheme name, so endpoints that
            // name no scheme use the API-key handler for both.
            services.AddAuthentication(options =>
            {
                options.DefaultAuthenticateScheme = "API Key";
                options.DefaultChallengeScheme = "API Key";
            })
            .AddApiKeySupport();

            return services;
        }

        public static IServiceCollection AddHttpClients(this IServiceCollection services,
            ISettingsProvider settingsProvider,
            ILogger logger)
        {
            // Created once, outside IHttpClientFactory, and shared as a singleton for the
            // application's lifetime.
            var client = CreateUserServicesClient(settingsProvider, logger);
            services.AddSingleton<IUserServicesClient>(_ => client);

            // Handles network failures, 5xx and 408 responses and retries without any attempt
            // limit. For example, attempt 10 waits 2^min(5, 9) = 32 seconds, the same as attempt
            // 6.
            var retryPolicy = HttpPolicyExtensions
                .HandleTransientHttpError()
                .WaitAndRetryForeverAsync(retryAttempt =>
                {
                    // 1, 2, 4, 8, 16 and then 32 seconds
                    var waitDuration = Math.Pow(2, Math.Min(5, retryAttempt - 1));
                    return TimeSpan.FromSeconds(waitDuration);
                }, (response, calculatedWaitDuration) =>
                {
                    // Result is null when the attempt failed with an exception, so the status code
                    // prints empty and the exception carries the detail.
                    logger.LogDebug($"Error getting store items. " +
                        $"Status Code: {response.Result?.StatusCode}, " +
                        $"Error: {response.Exception}");
                    logger.LogInfo($"Error getting store items. Retrying in {calculatedWaitDuration.TotalSeconds}s");
                });

            services.AddHttpClient(StoreApiClientName, c =>
            {
                // HttpClient.Timeout spans the whole send, retries and waits included. With the
                // 100-second default, it would cancel the unbounded retry loop, so it is disabled
                // here.
                c.Timeout = Timeout.InfiniteTimeSpan;
            })
                .ConfigureHttpMessageHandlerBuilder(b =>
                {
                    // Despite its name, this variable holds the ILogger resolved from the handler
                    // builder's services.
                    var instantiatedHttpClient = b.Services.GetRequiredService<ILogger>();

                    // The retry policy is added as a delegating handler outside this primary
                    // handler, so each retry attempt passes through the logging handler again.
                    b.PrimaryHandler = new HttpClientLoggingHandler(StoreApiClientName, instantiatedHttpClient, new HttpClientHandler());
                })
            .AddPolicyHandler(retryPolicy);

            // Built lazily on first resolution, using the shared factory plus the locator URI and
            // key from settings.
            services.AddSingleton(sp =>
            {
                var httpClientFactory = sp.GetRequiredService<IHttpClientFactory>();
                return new StoreApiClient(httpClientFactory, settingsProvider.StoreApiLocatorUri, settingsProvider.StoreApiKey);
            });

            return services;
        }

        /// <summary>
        /// Uses its own HttpClient, not the factory, so the store retry policy does not apply to
        /// security calls; its logs are labelled "security".
        /// </summary>
        private static UserServicesClient CreateUserServicesClient(ISettingsProvider settingsProvider, ILogger serilogLogger)
        {
            var handler = new HttpClientLoggingHandler(UserServicesName, serilogLogger, new HttpClientHandler());
            var securityClient = new HttpClient(handler);
            var userServicesClient = new UserServicesClient(settingsProvider.UserServicesUri, securityClient, serilogLogger);

            return userServicesClient;
        }

        public static IServiceCollection AddCustomAuthHandler(this IServiceCollection services)
        {
            services.AddSingleton<IAuthHandler, ContentAuthHandler>();
            return services;
        }

        public static IServiceCollection AddThrottling(this IServiceCollection services)
        {
            services.AddSingleton<IThrottleStore, InMemoryThrottleStore>();

            services.AddSingleton(new ThrottleOptionsBuilder()
               .WithInterval(TimeSpan.FromSeconds(1))
               .WithDefaultRateLimit(10)
               .WithRateLimit(HttpMethod.Get, "/nirepo/v1/files/*", 100)
               .Build());

            return services;
        }

        public static IServiceCollection SetupPersistence(this IServiceCollection services, ISettingsProvider settingsProvider)
        {
            // The BSON model registrations for both entry types run before any provider that
            // stores them is created.
            RegisterModels();
            var dataStoreConnectionSettings = CreateServiceSettings(settingsProvider);
            var providerFactory = new DataStoreConnectionProviderFactory();
            // This single connection provider supplies the settings for the data context, the
            // subsystem, the content repository and the migration manager.
            var dataStoreConnectionProvider = providerFactory.CreateMongoDataStoreConnectionProvider(dataStoreConnectionSettings);
            var dataContext = new MongoDataContext(dataStoreConnectionProvider.GetDataStoreConnectionSettings());
            var feedProvider = new MongoDataProvider<FeedPackageEntry>(dataContext, settingsProvider.FeedsCollectionName);
            // Both feed providers are built eagerly over one shared data context and registered as
            // ready instances.
            services.AddSingleton<ISelectableDataProvider<FeedPackageEntry>>(_ => feedProvider);

            var feedLastUpdatedTimestampProvider = new MongoDataProvider<FeedLastUpdatedTimestampEntry>(dataContext, settingsProvider.FeedLastUpdatedTimestampCollectionName);
            services.AddSingleton<ISelectableDataProvider<FeedLastUpdatedTimestampEntry>>(_ => feedLastUpdatedTimestampProvider);

            services.AddSingleton<IFeedDataStore, FeedDataStore>();
            // Registered as a concrete singleton, which JobSubsystem later resolves in
            // SetupAppServices.
            var subsystem = new MongoSubsystem(dataStoreConnectionProvider.GetDataStoreConnectionSettings(), settingsProvider.MaxJobAgeInDays);

            services.AddSingleton(subsystem);

            var packageContentRepository = new PackageContentRepository(dataStoreConnectionProvider.GetDataStoreConnectionSettings());

            services.AddSingleton(packageContentRepository);
            // Resolves IAuthenticationFacade, which only SetupAppServices registers, so resolving
            // this fails unless that method was also called.
            services.AddSingleton<IDataMigrationManager>((sp) => new MigrationManager(
                sp.GetRequiredService<ILogger>(),
                sp.GetRequiredService<IAuthenticationFacade>(),
                sp.GetRequiredService<PackageContentRepository>(),
                dataStoreConnectionProvider.GetDataStoreConnectionSettings(),
                settingsProvider.BaseFilePath));

            return services;
        }

        private static void RegisterModels()
        {
            var feedBsonDataModelRegistrar = new FeedBsonDataModelRegistrar();
            feedBsonDataModelRegistrar.RegisterModel();

            var feedLastUpdatedTimestampBsonDataModelRegistrar = new FeedLastUpdatedTimestampBsonDataModelRegistrar();
            feedLastUpdatedTimestampBsonDataModelRegistrar.RegisterModel();
        }

        public static IServiceCollection SetupAppServices(this IServiceCollection services, ISettingsProvider settingsProvider)
        {
            services.AddSingleton<IFeedFacade, FeedFacade>();
            services.AddSingleton<IFeedParser, FeedParser>();
            // Created on first resolution and then reused, bundling the HTTP, FTP and local-file
            // feed clients.
            services.AddSingleton<IFeedClientFactory>(sp => CreateFeedClientFactory(sp.GetRequiredService<ILogger>()));
            // Job concurrency and queue limits come from settings, and the Mongo subsystem comes
            // from SetupPersistence.
            services.AddSingleton(sp => new JobSubsystem(sp.GetRequiredService<MongoSubsystem>(),
                sp.GetRequiredService<ILogger>(),
                settingsProvider.MaxConcurrentJobs,
                settingsProvider.MaxPendingJobs));
            // Combines the whitelisted API key with the user services client registered in
            // AddHttpClients.
            services.AddSingleton<IAuthenticationFacade>(sp => new AuthenticationFacade(settingsProvider.WhitelistedApiKey,
                sp.GetRequiredService<IUserServicesClient>()));

            return services;
        }

        /// <summary>
        /// Only the FTP feed client receives this WebClient. The override casts every request it
        /// creates to FtpWebRequest so that it can also set the read/write timeout.
        /// </summary>
        private class WebClient : System.Net.WebClient
        {
            protected override WebRequest GetWebRequest(Uri uri)
            {
                WebRequest w = base.GetWebRequest(uri);
                w.Timeout = (int)StartupExtensions.FeedDownloadTimeout.TotalMilliseconds;
                ((FtpWebRequest)w).ReadWriteTimeout = (int)StartupExtensions.FeedDownloadTimeout.TotalMilliseconds;

                return w;
            }
        }

        private static IFeedClientFactory CreateFeedClientFactory(ILogger logger)
        {
            var httpFeedClient = CreateFeedHttpClient(logger);
            var ftpFeedClient = new FeedFtpClient(new StartupExtensions.WebClient(), logger);
            var localFeedClient = new FeedFileClient(logger);

            return new FeedClientFactory(httpFeedClient, ftpFeedClient, localFeedClient);
        }

        private static IServiceSettings CreateServiceSettings(ISettingsProvider settingsProvider)
        {
            var dataStoreConnectionSettings = new ServiceSettings();
            // Setting keys are plain strings; the second key resolves through nameof to
            // "WhitelistedApiKey".
            dataStoreConnectionSettings.AddSetting("Mongo.CustomConnectionString", settingsProvider.MongoConnectionString);
            dataStoreConnectionSettings.AddSetting(nameof(settingsProvider.WhitelistedApiKey), settingsProvider.WhitelistedApiKey);

            return dataStoreConnectionSettings;
        }

        private static IFeedClient CreateFeedHttpClient(ILogger logger)
        {
            // The 30-second timeout bounds each download, and this client has no retry policy,
            // unlike the store client.
            var httpClient = new HttpClient { Timeout = FeedDownloadTimeout };

            return new FeedHttpClient(httpClient, logger);
        }
    }
}
