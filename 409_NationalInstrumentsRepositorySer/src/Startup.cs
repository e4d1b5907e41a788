/*
 * Sets up the ASP.NET Core part of the service: ConfigureServices registers shared infrastructure,
 * authentication, throttling, HTTP clients, persistence and application services through extension
 * methods, then sets up MVC, JSON handling and request-size limits. Configure then builds the
 * middleware pipeline, where order matters: request IDs, logging and error shaping come first,
 * then optional throttling and CORS, routing, authentication and authorization, and finally the
 * controller endpoints. A new settings provider and logger are created here, apart from those in
 * Program; this logger also stores per-request metadata.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NationalInstruments.RepositoryService.WebApi.Settings;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.Infrastructure;
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace NationalInstruments.RepositoryService.WebApi
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            var settingsProvider = SettingsProviderFactory.Create();
            var loggerOptions = new LoggerOptionsBuilder()
                .WithLogLevel(settingsProvider.LogLevel)
                .WithPerRequestMetadataStore()
                .Build();
            var logger = new Logger(loggerOptions);

            // Each extension returns the collection, so registrations happen in this order.
            services = services
                .AddBasicDependencies(settingsProvider, logger)
                .AddAuthentication()
                .AddCustomAuthHandler()
                .AddThrottling()
                .AddLifecycleService(TimeSpan.FromMilliseconds(settingsProvider.ShutdownDelayPeriodMs))
                .AddHttpClients(settingsProvider, logger)
                .SetupPersistence(settingsProvider)
                .SetupAppServices(settingsProvider);

            services
                .AddControllers(GetOptions(logger))
                .AddJsonOptions(GetJsonSerializerSettings())
                .UseCustomInvalidModelStateResponse(logger);
            services.Configure<MvcOptions>(GetInputFormatterOptions());
            services.Configure<KestrelServerOptions>(GetKestrelOptions(settingsProvider));
            services.Configure<FormOptions>(GetFormOptions(settingsProvider));
        }

        private static Action<MvcOptions> GetOptions(ILogger logger)
        {
            return options =>
            {
                // An empty request body binds to a null or default model instead of being rejected
                // by model binding.
                options.AllowEmptyInputInBodyModelBinding = true;
                options.Filters.Add(new AddDefaultContentTypeFilter());
                options.Filters.Add(new UnhandledExceptionFilter(logger));
            };
        }

        private Action<KestrelServerOptions> GetKestrelOptions(ISettingsProvider settingsProvider)
        {
            return options =>
            {
                // The same MaxRequestSize is used for the Kestrel body limit and the multipart
                // form limit, so raw and multipart uploads are capped alike.
                options.Limits.MaxRequestBodySize = settingsProvider.MaxRequestSize;
            };
        }

        private Action<Microsoft.AspNetCore.Http.Features.FormOptions> GetFormOptions(ISettingsProvider settingsProvider)
        {
            return options =>
            {
                options.MultipartBodyLengthLimit = settingsProvider.MaxRequestSize;
            };
        }

        private Action<MvcOptions> GetInputFormatterOptions()
        {
            return options =>
            {
                // For JSON input, accept "text/plain" as an alias for "application/json"
                foreach (var jsonInputFormatter in options.InputFormatters.OfType<SystemTextJsonInputFormatter>())
                {
                    jsonInputFormatter.SupportedMediaTypes.Add("text/plain");
                }
            };
        }

        private static Action<JsonOptions> GetJsonSerializerSettings()
        {
            return options =>
            {

                // Null properties are omitted when writing responses.
                options.JsonSerializerOptions.IgnoreNullValues = true;
                options.JsonSerializerOptions.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
                // Enums are written and read as strings instead of numbers.
                options.JsonSerializerOptions.Converters.Add(new JsonStringEnumMemberConverter());
                options.JsonSerializerOptions.Converters.Add(new HttpErrorJsonConverter());
                // Lets NaN, Infinity and -Infinity be read and written as JSON strings, which
                // plain JSON numbers cannot express.
                options.JsonSerializerOptions.NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals;
            };
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IHostApplicationLifetime lifetime)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }

            // Request IDs are assigned before request logging so each log entry can carry the ID.
            app.UseRequestId();
            app.UseRequestLogging();
            app.UseCustomErrorMessage();
            var settingsProvider = app.ApplicationServices.GetService<ISettingsProvider>();
            // Throttling services are always registered, but the middleware is added only when the
            // setting enables it.
            if (settingsProvider.EnableThrottling)
            {
                app.UseThrottling();
            }
            // CORS must come before routing and authentication so preflight requests are answered
            // without credentials.
            app.UseCors(ShouldSendCorsHeaders(settingsProvider));
            app.UseRouting();

            // Authentication must come before authorization so the user identity exists when
            // policies are checked.
            app.UseAuthentication();
            app.UseAuthorization();
            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllers();
            });
        }

        /// <summary>
        /// True only for the three cloud environments; every other environment sends no CORS
        /// headers.
        /// </summary>
        private bool ShouldSendCorsHeaders(ISettingsProvider settingsProvider)
        {
            return settingsProvider.Env == SystemLinkEnvironment.CloudDev || settingsProvider.Env == SystemLinkEnvironment.CloudTest || settingsProvider.Env == SystemLinkEnvironment.CloudProd;
        }
    }
}
