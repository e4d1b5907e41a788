/*
 * Starts the repository web service: it builds a generic host around the ASP.NET Core Startup,
 * runs it on a background task, and sets up the database while the server is already accepting
 * requests. Data migration runs first and index creation second, each in its own DI scope and each
 * switched off by its own setting. The Program-level logger and settings provider exist only to
 * log startup and to build the listen URL.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using NationalInstruments.RepositoryService.WebApi.Repository.Store;
using NationalInstruments.RepositoryService.WebApi.Settings;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemLink.ServiceBase;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            // Building the host runs the ConfigureWebHostDefaults callback below, so the "Server
            // running" message is logged here, before the server actually listens.
            var host = CreateHostBuilder(args).Build();
            //starts the host asynchronously, so the DB setup can start running in parallel
            Task taskRunHost = new Task(() => host.Run());
            taskRunHost.Start();
            // Migration is awaited before index creation, so indices are built on the migrated
            // data.
            await MigrateDatabase(host);
            await CreateDatabaseIndices(host);
            // Keeps Main alive until the host stops, after the database setup has finished.
            taskRunHost.Wait();
        }

        private static async Task MigrateDatabase(IHost host)
        {
            // A scope is needed so that scoped services such as the migration manager can be
            // resolved outside a request.
            using var scope = host.Services.CreateScope();
            var settingsProvider = scope.ServiceProvider.GetRequiredService<ISettingsProvider>();
            if (!settingsProvider.DisableMigrations)
            {
                var migrationManager = scope.ServiceProvider.GetRequiredService<IDataMigrationManager>();
                var logger = scope.ServiceProvider.GetRequiredService<NationalInstruments.SystemLink.Logging.ILogger>();
                await migrationManager.Migrate().ConfigureAwait(false);
            }
        }

        private static async Task CreateDatabaseIndices(IHost host)
        {
            using var scope = host.Services.CreateScope();
            var settingsProvider = scope.ServiceProvider.GetRequiredService<ISettingsProvider>();
            // Only the repository indices can be turned off; the systems-management indices below
            // are created on every start.
            if (!settingsProvider.DisableIndexCreation)
            {
                await DatabaseStartup.CreateRepoIndices(scope.ServiceProvider);
            }
            await DatabaseStartup.CreateSystemsManagementIndices(scope.ServiceProvider);
        }

        public static IHostBuilder CreateHostBuilder(string[] args)
        {
            var settingsProvider = SettingsProviderFactory.Create();
            var loggerOptions = new LoggerOptionsBuilder()
                .WithLogLevel(settingsProvider.LogLevel)
                .Build();
            var logger = new Logger(loggerOptions);
            logger.LogInfo("Starting web server...");
            var baseUri = $"{settingsProvider.BindingAddress}:{settingsProvider.Port}";
            return Host.CreateDefaultBuilder(args)
                .ConfigureLogging(builder =>
                {
                    // Removes the default framework logging providers, leaving the SystemLink
                    // logger as the service's logging path.
                    builder.ClearProviders();
                }).ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.UseStartup<Startup>();
                    webBuilder.UseUrls(baseUri);
                    logger.LogInfo($"Server running at {baseUri} - press Ctrl+C to quit. ");
                }).ConfigureServices((services) =>
                {
                    // Hosted services start when the host runs, alongside the database setup in
                    // Main.
                    services.AddHostedService<StoreSyncHostedService>();
                });
        }
    }
}
