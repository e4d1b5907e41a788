/*
 * Starts the web service in a fixed order: it builds the host, migrates the database, creates the
 * database indices, then runs the host until shutdown. A failed migration ends the process before
 * indices are created or any hosted service starts. Each database step resolves its services from
 * its own short-lived DI scope, which is disposed once that step finishes. The host builder reads
 * settings and logs before dependency injection exists, then registers four background hosted
 * services and binds the web server to the configured address and port.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Infrastructure;
using NationalInstruments.SystemsManagementService.WebApi.Core.Jobs;
using NationalInstruments.SystemsManagementService.WebApi.Core.Migration;
using NationalInstruments.SystemsManagementService.WebApi.Settings;
using NationalInstruments.SystemsManagementService.WebApi.Communication;
using ILogger = NationalInstruments.SystemLink.Logging.ILogger;

namespace NationalInstruments.SystemsManagementService.WebApi
{
    /// <summary>
    /// Program class to run the web service
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Program entry point
        /// </summary>
        /// <param name="args">App args</param>
        public static async Task Main(string[] args)
        {
            var host = CreateHostBuilder(args).Build();

            var error = await MigrateDatabase(host);
            if (error != null)
            {
                // The exit code is the error's numeric code, falling back to 1 when that code is
                // null.
                Environment.Exit(error.NumericCode ?? 1);
            }

            // Runs only after migration has finished without error or been skipped.
            await CreateDatabaseIndices(host);

            // Blocks until the host shuts down; the hosted services registered in
            // CreateHostBuilder are started here, in their registration order.
            host.Run();
        }

        private static async Task CreateDatabaseIndices(IHost host)
        {
            // Disposing the scope releases the scoped services used for index creation before the
            // host starts serving.
            using (var scope = host.Services.CreateScope())
            {
                var logger = scope.ServiceProvider.GetRequiredService<ILogger>();
                logger.LogInfo("Starting the index creation...");
                await DatabaseStartup.CreateIndices(scope.ServiceProvider);
                logger.LogInfo("Completed index creation");
            }
        }

        private static async Task<ErrorCode> MigrateDatabase(IHost host)
        {
            using (var scope = host.Services.CreateScope())
            {
                var logger = scope.ServiceProvider.GetRequiredService<ILogger>();
                var settingsProvider = scope.ServiceProvider.GetRequiredService<ISettingsProvider>();
                // When migrations are disabled this returns null, which Main treats the same as a
                // successful migration.
                if (settingsProvider.DisableMigrations)
                {
                    logger.LogInfo("Skipping database migration...");
                    return null;
                }

                logger.LogInfo("Starting the database migration...");
                var dataStoreMigrator = scope.ServiceProvider.GetRequiredService<ISystemsDataStoreMigrator>();
                // A null result means success; a non-null ErrorCode is passed back to Main, which
                // then exits the process.
                var error = await dataStoreMigrator.MigrateDatabase().ConfigureAwait(false);
                if (error != null)
                {
                    logger.LogError($"Database migration failed with error code: {error.NumericCode}." +
                                    $" Details: {error.Message}.");
                }

                logger.LogInfo("Completed database migration");
                return error;
            }
        }

        /// <summary>
        /// Create host builder with defaults through the ASP.NET Core
        /// framework using the configured settings
        /// </summary>
        /// <param name="args">App args</param>
        /// <returns>Host configuration to run the app</returns>
        public static IHostBuilder CreateHostBuilder(string[] args)
        {
            // Settings and the logger are created directly rather than through DI, because the
            // service container does not exist yet while the builder is being configured.
            var settingsProvider = SettingsProviderFactory.Create();
            var loggerOptions = new LoggerOptionsBuilder()
                .WithLogLevel(settingsProvider.LogLevel)
                .Build();
            var logger = new Logger(loggerOptions);
            logger.LogInfo("Starting web server...");
            var baseUri = $"{settingsProvider.BindingAddress}:{settingsProvider.Port}";

            // Clearing the providers removes the framework's default logging providers from the
            // host.
            var hostBuilder = Host.CreateDefaultBuilder(args)
                .ConfigureLogging(builder => builder.ClearProviders())
                .ConfigureServices(services =>
                {
                    // These four background services start only when the host runs, after
                    // migration and index creation have completed.
                    services.AddHostedService<SaltListenerHostService>();
                    services.AddHostedService<EventBusMessagesHandlerHostedService>();
                    services.AddHostedService<WebServerFilesWatcherHostedService>();
                    services.AddHostedService<JobsCleanupHostedService>();
                })
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.UseStartup<Startup>().UseUrls(baseUri);
                    logger.LogInfo("Server running at " + baseUri + " - press Ctrl+C to quit. ");
                });

            return hostBuilder;
        }
    }
}
