/*
 * Extension methods that services call at startup to build the shared middleware and register
 * shared services. Each middleware method adds one app.Use step, so the order of the calls
 * matters. UseCustomErrorMessage catches and fills in errors only for steps added after it, and
 * UseRequestLogging times only what follows it. The error bodies are BaseResponse objects built
 * from the registered error codes and written with the MVC JSON options when those are registered.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemLink.ServiceBase.Infrastructure.Authentication;
using NationalInstruments.SystemLink.ServiceBase.Lifecycle;
using NationalInstruments.SystemLink.ServiceBase.Throttling;

namespace NationalInstruments.SystemLink.ServiceBase
{
    /// <summary>
    /// The request pipeline and services every web service shares.
    /// </summary>
    public static class ServiceExtensions
    {
        /// <summary>
        /// Header dictionaries compare names case-insensitively, so a caller's x-request-id is also
        /// found.
        /// </summary>
        public const string RequestIdHeader = "X-Request-ID";

        /// <summary>
        /// Errors written for responses that end with these statuses and no body.
        /// </summary>
        private static readonly Dictionary<int, ErrorCode> StatusErrors = new Dictionary<int, ErrorCode>
        {
            { StatusCodes.Status401Unauthorized, WebServicesErrorCodes.Unauthorized },
            { StatusCodes.Status429TooManyRequests, WebServicesErrorCodes.TooManyRequests },
            { StatusCodes.Status500InternalServerError, WebServicesErrorCodes.InternalServerError }
        };

        /// <summary>
        /// Gives each request an id (the caller's X-Request-ID, else a new one), sends it back in
        /// the response and adds it to the request's log metadata.
        /// </summary>
        public static IApplicationBuilder UseRequestId(this IApplicationBuilder app)
        {
            return app.Use(async (context, next) =>
            {
                string requestId = context.Request.Headers[RequestIdHeader];
                // An empty header counts as missing, so the caller gets a new GUID.
                if (string.IsNullOrEmpty(requestId))
                {
                    requestId = Guid.NewGuid().ToString();
                }

                context.TraceIdentifier = requestId;
                // This is set before next() runs, while the response headers can still change.
                context.Response.Headers[RequestIdHeader] = requestId;
                // GetService returns null when no ILogger is registered, and the metadata step is
                // then skipped.
                context.RequestServices.GetService<ILogger>()?.AddMetadata("requestId", requestId);
                await next();
            });
        }

        public static IApplicationBuilder UseRequestLogging(this IApplicationBuilder app)
        {
            return app.Use(async (context, next) =>
            {
                // Unlike the other steps, this one throws when no ILogger is registered.
                var logger = context.RequestServices.GetRequiredService<ILogger>();
                var stopwatch = Stopwatch.StartNew();
                await next();
                // An exception from next() skips this line. Such a request is logged only if an
                // error step added after this one turned the exception into a response.
                logger.LogInfo($"{context.Request.Method} {context.Request.Path}{context.Request.QueryString} -> {context.Response.StatusCode} in {stopwatch.ElapsedMilliseconds} ms");
            });
        }

        /// <summary>
        /// Answers an exception that escapes the pipeline with 500, and gives the error body to a
        /// 401, 429 or 500 response that nothing wrote a body for.
        /// </summary>
        public static IApplicationBuilder UseCustomErrorMessage(this IApplicationBuilder app)
        {
            return app.Use(async (context, next) =>
            {
                try
                {
                    await next();
                }
                catch (Exception ex) when (!context.Response.HasStarted)
                {
                    context.RequestServices.GetService<ILogger>()?.LogError($"Unhandled exception: {ex}");
                    // Clear drops the headers and any buffered body, so the 500 starts fresh and
                    // the check below then writes its error body.
                    context.Response.Clear();
                    context.Response.StatusCode = StatusCodes.Status500InternalServerError;
                }

                // A body is written only for a response with no length, no content type and a
                // status in StatusErrors. For example, a bare 401 gets the Unauthorized error, but
                // a 401 from an ObjectResult has a content type and is left alone. A 404 is never
                // filled in.
                if (!context.Response.HasStarted && context.Response.ContentLength == null && context.Response.ContentType == null
                    && StatusErrors.TryGetValue(context.Response.StatusCode, out var errorCode))
                {
                    await WriteErrorAsync(context, context.Response.StatusCode, ErrorBuilder.From(errorCode).Build());
                }
            });
        }

        /// <summary>
        /// Limits the requests of each client address as the registered ThrottleOptions say;
        /// a request past its limit is answered 429.
        /// </summary>
        public static IApplicationBuilder UseThrottling(this IApplicationBuilder app)
        {
            // Both services are resolved once, when the pipeline is built. They must already be
            // registered, and every request shares them.
            var store = app.ApplicationServices.GetRequiredService<IThrottleStore>();
            var options = app.ApplicationServices.GetRequiredService<ThrottleOptions>();
            return app.Use(async (context, next) =>
            {
                var rule = options.FindRule(context.Request.Method, context.Request.Path);
                var limit = rule?.RateLimit ?? options.DefaultRateLimit;
                var key = $"{context.Connection.RemoteIpAddress}|{rule?.Method}|{rule?.PathPattern}";
                // Increment counts the request before the check, so with a limit of 5 the sixth
                // request in a window is the first refused. Refused requests still count toward
                // the window.
                if (store.Increment(key, options.Interval) > limit)
                {
                    // Retry-After is the whole interval rounded up to seconds (1.5 s gives 2), not
                    // the time left in the current window.
                    context.Response.Headers["Retry-After"] = Math.Ceiling(options.Interval.TotalSeconds).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    await WriteErrorAsync(context, StatusCodes.Status429TooManyRequests, ErrorBuilder.From(WebServicesErrorCodes.TooManyRequests).Build());
                    return;
                }

                await next();
            });
        }

        /// <summary>
        /// With sendCorsHeaders, answers every origin's cross-origin requests, credentials
        /// included; without it no CORS headers are sent.
        /// </summary>
        public static IApplicationBuilder UseCors(this IApplicationBuilder app, bool sendCorsHeaders)
        {
            // With credentials allowed, the CORS middleware echoes the request's origin, because
            // CORS forbids a wildcard origin together with credentials.
            return sendCorsHeaders
                ? app.UseCors(policy => policy.SetIsOriginAllowed(_ => true).AllowAnyHeader().AllowAnyMethod().AllowCredentials())
                : app;
        }

        /// <summary>
        /// Adds the "API Key" authentication scheme (<see cref="ApiKeyAuthenticationHandler"/>).
        /// </summary>
        public static AuthenticationBuilder AddApiKeySupport(this AuthenticationBuilder builder)
            => builder.AddScheme<AuthenticationSchemeOptions, ApiKeyAuthenticationHandler>(ApiKeyAuthenticationHandler.SchemeName, _ => { });

        /// <summary>
        /// The factory builds one instance. The interface and hosted-service registrations resolve
        /// that same singleton, so callers read the status the host updates.
        /// </summary>
        public static IServiceCollection AddLifecycleService(this IServiceCollection services, TimeSpan shutdownDelay)
        {
            services.AddSingleton(sp => new LifecycleService(sp.GetRequiredService<IHostApplicationLifetime>(), shutdownDelay));
            services.AddSingleton<ILifecycleService>(sp => sp.GetRequiredService<LifecycleService>());
            services.AddHostedService(sp => sp.GetRequiredService<LifecycleService>());
            return services;
        }

        /// <summary>
        /// A request whose body can't be bound is answered 400 with an invalid-value error naming
        /// the first key at fault.
        /// </summary>
        public static IMvcBuilder UseCustomInvalidModelStateResponse(this IMvcBuilder builder, ILogger logger)
        {
            return builder.ConfigureApiBehaviorOptions(options =>
            {
                options.InvalidModelStateResponseFactory = context =>
                {
                    // Only entries with errors count, and the key of the first one becomes the
                    // error's argument.
                    var invalid = context.ModelState.Where(entry => entry.Value.Errors.Count > 0).ToList();
                    logger.LogInfo($"Invalid request to {context.HttpContext.Request.Path}: " +
                        string.Join("; ", invalid.SelectMany(entry => entry.Value.Errors.Select(e => $"{entry.Key}: {e.ErrorMessage}"))));
                    // FirstOrDefault gives null when no entry has errors, and the ?? keeps null
                    // out of WithArgs.
                    var key = invalid.Select(entry => entry.Key).FirstOrDefault() ?? string.Empty;
                    var error = ErrorBuilder.From(WebServicesErrorCodes.InvalidJsonValueForKey).WithArgs(key).Build();
                    // The answer is always 400, however many keys failed; the other keys appear
                    // only in the log line above.
                    return new BadRequestObjectResult(new BaseResponse { Error = error });
                };
            });
        }

        private static Task WriteErrorAsync(HttpContext context, int statusCode, HttpError error)
        {
            // The status is set before the write, because writing starts the response.
            context.Response.StatusCode = statusCode;
            // Using the MVC JSON options applies their converters and naming to these bodies. When
            // the options aren't registered, null is passed and WriteAsJsonAsync uses its
            // defaults.
            var options = context.RequestServices.GetService<Microsoft.Extensions.Options.IOptions<Microsoft.AspNetCore.Mvc.JsonOptions>>()?.Value.JsonSerializerOptions;
            return context.Response.WriteAsJsonAsync(new BaseResponse { Error = error }, options);
        }
    }
}
