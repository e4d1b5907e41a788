/*
 * Sets up the web service when the host starts. ConfigureServices builds a logger from the
 * settings provider, registers the service's dependencies and adds MVC controllers with filter,
 * JSON and input-formatter options. Configure then builds the per-request middleware pipeline and
 * resolves ISettingsProvider from the container to decide on CORS. ASP.NET Core calls
 * ConfigureServices before Configure, so the pipeline can use anything registered here.
 */
namespace NationalInstruments.SystemsManagementService.WebApi
{
    using System;
    using System.Linq;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using Infrastructure.Extensions;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Formatters;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Hosting;
    using Microsoft.Extensions.Logging;
    using NationalInstruments.SystemLink.ServiceBase;
    using NationalInstruments.SystemLink.ServiceBase.Infrastructure;
    using NationalInstruments.SystemsManagementService.Infrastructure;
    using NationalInstruments.SystemsManagementService.WebApi.Settings;
    using ILogger = NationalInstruments.SystemLink.Logging.ILogger;

    /// <summary>
    /// Configures the service.
    /// </summary>
    public class Startup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Startup"/> class.
        /// </summary>
        /// <param name="configuration">Configuration information.</param>
        public Startup(IConfiguration configuration)
        {
            this.Configuration = configuration;
        }

        /// <summary>
        /// Gets configurator of the service.
        /// </summary>
        public IConfiguration Configuration { get; }

        /// <summary>
        /// Configures the services to be used by the application.
        /// </summary>
        /// <param name="services">Service collection to add the services to.</param>
        public void ConfigureServices(IServiceCollection services)
        {
            // The provider is built before any container exists, so its log level, shutdown delay
            // and other values can feed the registrations below.
            var settingsProvider = SettingsProviderFactory.Create();

            var loggerOptions = new SystemLink.Logging.LoggerOptionsBuilder()
                .WithLogLevel(settingsProvider.LogLevel)
                .WithPerRequestMetadataStore()
                .Build();

            // The same logger instance is passed to the basic dependencies, the HTTP clients, the
            // unhandled-exception filter and the invalid-model-state response.
            var logger = new SystemLink.Logging.Logger(loggerOptions);

            services
                .AddBasicDependencies(settingsProvider, logger)
                .AddAuthentication()
                .AddLifecycleService(TimeSpan.FromMilliseconds(settingsProvider.ShutdownDelayPeriodMs))
                .AddHttpClients(settingsProvider, logger)
                .SetupPersistence(settingsProvider)
                .SetupAppServices()
                .SetupSalt(settingsProvider)
                .AddEventBusConnection()
                .AddEventBusHandlers()
                .AddJobExecutionStrategies()
                .AddEncryptionProvider();

            services
                .AddControllers(GetOptions(logger))
                .AddJsonOptions(GetJsonSerializerSettings())
                .UseCustomInvalidModelStateResponse(logger);

            // Registered as a separate options callback, so it edits the input formatters that
            // AddControllers set up.
            services.Configure(GetInputFormatterOptions());
        }

        private static Action<MvcOptions> GetOptions(ILogger logger)
        {
            return options =>
            {
                // An empty request body binds as a null or default model instead of failing model
                // validation.
                options.AllowEmptyInputInBodyModelBinding = true;
                options.Filters.Add(new AddDefaultContentTypeFilter());
                options.Filters.Add(new UnhandledExceptionFilter(logger));
            };
        }

        private Action<MvcOptions> GetInputFormatterOptions()
        {
            return options =>
            {
                // Only System.Text.Json formatters are selected; if none are present the loop does
                // nothing.
                var jsonInputFormatters = options.InputFormatters.OfType<SystemTextJsonInputFormatter>();

                foreach (var jsonInputFormatter in jsonInputFormatters)
                {
                    // Bodies sent as text/plain are parsed as JSON instead of being rejected as an
                    // unsupported media type.
                    jsonInputFormatter.SupportedMediaTypes.Add("text/plain");
                }
            };
        }

        private static Action<JsonOptions> GetJsonSerializerSettings()
        {
            return options =>
            {
                // Properties whose value is null are left out of serialized responses.
                options.JsonSerializerOptions.IgnoreNullValues = true;

                // Property names become camelCase, so "DeviceId" is written as "deviceId".
                options.JsonSerializerOptions.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;

                options.JsonSerializerOptions.Converters.Add(new JsonStringEnumMemberConverter());

                options.JsonSerializerOptions.Converters.Add(new HttpErrorJsonConverter());

                options.JsonSerializerOptions.Converters.Add(new JsonObjectConverter());

                // NaN and the infinities are read and written as the strings "NaN", "Infinity" and
                // "-Infinity" instead of causing errors.
                options.JsonSerializerOptions.NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals;
            };
        }

        /// <summary>
        /// Configures the application pipeline and pre-request processing.
        /// </summary>
        /// <param name="app">Application builder.</param>
        /// <param name="env">Hosting environment.</param>
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }

            // Middleware runs in registration order, so request id, logging and custom error
            // handling wrap every later stage.
            app.UseRequestId();

            app.UseRequestLogging();

            app.UseCustomErrorMessage();

            // CORS, authentication and authorization sit between UseRouting and UseEndpoints,
            // where they can see the selected endpoint.
            app.UseRouting();

            var settingsProvider = app.ApplicationServices.GetService<ISettingsProvider>();

            app.UseCors(ShouldSendCorsHeaders(settingsProvider));

            app.UseAuthentication();

            app.UseAuthorization();

            app.UseEndpoints(endpoints => endpoints.MapControllers());
        }

        private bool ShouldSendCorsHeaders(ISettingsProvider settingsProvider)
        {
            // Only Development, Test and Local return true; any other environment value returns
            // false.
            switch (settingsProvider.Env)
            {
                case SystemLinkEnvironment.Development:
                case SystemLinkEnvironment.Test:
                case SystemLinkEnvironment.Local:
                    return true;
                default:
                    return false;
            }
        }
    }
}
