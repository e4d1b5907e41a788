using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.MessageBus.Handler
{
    /// <summary>
    /// Handler to perform new attempt to perform a task if it fails.
    /// Note that the timeout set in HttpClient includes the time in all
    /// attempts plus waits between attempts.
    /// </summary>
    public class HttpClientWaitAndRetryHandler : DelegatingHandler
    {
        /// <summary>
        /// Http status codes worth retrying after transient errors found in
        /// Polly's HttpRetryMessageHandler:
        /// https://github.com/App-vNext/Polly/blob/master/src/Polly.Shared/HttpRetryMessageHandler.cs
        ///
        /// Declared as array instead of List for performance.
        /// The comparison for handling of the invalid response happens
        /// each time an requests fails. We could handle the exception
        /// to avoid doing this comparison but Exceptions are very
        /// expensive and would hurt performance even more.
        ///
        /// DummySessionProvider on LV drops closed connections
        /// without providing a response so 408 status code does
        /// not work for that case, but the exception handling does.
        /// </summary>
        private static int[] _httpStatusCodesWorthRetrying =
        {
            (int) 408, // Request timeout
            (int) 500, // Internal Server Error
            (int) 502, // Bad Gateway
            (int) 503, // Service Unavailable
            (int) 504, // Gateway timeout
            (int) 429 // Too Many Requests (You are being rate limited)
        };

        /// <summary>
        /// Canned wait durations in millis if no specific duration is provided.
        /// Declared as array instead of List for performance reasons.
        /// RetryConstructor is called once per http connection,
        /// Retries are likely to happen more often than another
        /// connection being created.
        ///
        /// Adding those to arrays instead of using .Select() as
        /// it allows creating and disposing the lambdas before the
        /// creation of the retryPolicy objects.
        /// </summary>
        private static int[] _defaultWaitDurations = { 100, 500, 1000, 2000, 5000 };

        /// <summary>
        /// May come from a provider whose TraceLogger is null, so every log call below is
        /// null-conditional.
        /// </summary>
        private readonly ITraceLoggerProvider _traceLoggerProvider;

        private readonly string _name;

        private readonly TimeSpan[] _waitDurationBetweenRetriesInMilliseconds;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The name of object.</param>
        /// <param name="traceLoggerProvider">The trace logger provider.</param>
        /// <param name="waitDurationBetweenRetriesInMilliseconds">The wait duration between retries in millisecond.</param>
        /// <param name="innerHandler">The inner handler.</param>
        public HttpClientWaitAndRetryHandler(string name,
            ITraceLoggerProvider traceLoggerProvider,
            TimeSpan[] waitDurationBetweenRetriesInMilliseconds,
            HttpMessageHandler innerHandler)
            : base(innerHandler)
        {
            if (string.IsNullOrEmpty(name))
            {
                // Empty names are rejected too, because the name labels every retry log line.
                throw new ArgumentNullException(nameof(name));
            }
            if (waitDurationBetweenRetriesInMilliseconds == null || waitDurationBetweenRetriesInMilliseconds.Length < 1)
            {
                // At least one wait is required; the wait count sets the retry count.
                throw new ArgumentNullException(nameof(waitDurationBetweenRetriesInMilliseconds));
            }

            _name = name;
            _traceLoggerProvider = traceLoggerProvider;
            _waitDurationBetweenRetriesInMilliseconds = waitDurationBetweenRetriesInMilliseconds;
        }

        /// <summary>
        /// Constructor using ITraceLogger instead of provider.
        /// </summary>
        /// <param name="name">The name of object.</param>
        /// <param name="traceLogger">The trace logger.</param>
        /// <param name="waitDurationBetweenRetriesInMilliseconds">The wait duration between retries in millisecond.</param>
        /// <param name="innerHandler">The inner handler.</param>
        public HttpClientWaitAndRetryHandler(string name,
            ITraceLogger traceLogger,
            TimeSpan[] waitDurationBetweenRetriesInMilliseconds,
            HttpMessageHandler innerHandler)
            : this(name,
                  new SimpleTraceLoggerProvider(traceLogger),
                  waitDurationBetweenRetriesInMilliseconds,
                  innerHandler)
        {
        }

        /// <summary>
        /// Constructor created defaults wait duration as well.
        /// </summary>
        /// <param name="name">The name of object.</param>
        /// <param name="traceLogger">The trace logger.</param>
        /// <param name="innerHandler">The inner handler.</param>
        public HttpClientWaitAndRetryHandler(string name,
            ITraceLogger traceLogger,
            HttpMessageHandler innerHandler)
            : this(name,
                  traceLogger,
                  _defaultWaitDurations.Select(w => TimeSpan.FromMilliseconds(w)).ToArray(),
                  innerHandler)
        {
        }

        /// <summary>
        /// The method overrides the Task that has a count associated with it.
        /// If the task was not successful, it will be repeated count number of times.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Returns the task.</returns>
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            HttpResponseMessage response = null;

            // One first try plus one retry per wait; the default five waits give six requests.
            var numberOfRequests = _waitDurationBetweenRetriesInMilliseconds.Length + 1;
            // The same request object is resent on each attempt; the HttpClient timeout spans all
            // attempts and all waits.
            for (int i = 1; i <= numberOfRequests; i++)
            {
                try
                {
                    // The cancellation token is honoured by each send and by the waits below.
                    response?.Dispose();
                    response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
                    // Any status not on the list, success or error, is returned at once.
                    if (!_httpStatusCodesWorthRetrying.Contains((int)response.StatusCode))
                    {
                        return response;
                    }

                    _traceLoggerProvider.TraceLogger?.Info(string.Format(
                        "Request attempt {0} of {1} for {2} and Uri {3}. Status code: {4}",
                        i,
                        numberOfRequests,
                        _name,
                        request.RequestUri,
                        response.StatusCode));
                }
                catch (HttpRequestException httpRequestException)
                {
                    _traceLoggerProvider.TraceLogger?.Info(string.Format(
                        "Request attempt {0} of {1} for {2} and Uri {3}. Exception: {4}",
                        i,
                        numberOfRequests,
                        _name,
                        request.RequestUri,
                        httpRequestException.Message));

                    // On the last attempt a network failure propagates, while a retryable status
                    // code on the last attempt is returned as it is.
                    if (i >= numberOfRequests)
                    {
                        // Rethrow the exception if this was the last attempt
                        throw;
                    }
                }

                // Not waiting on the last iteration
                if (i < numberOfRequests)
                {
                    // Wait i-1 comes after attempt i; by default that is 100, 500, 1000, 2000 then
                    // 5000 ms, 8.6 s in all.
                    await Task.Delay(_waitDurationBetweenRetriesInMilliseconds[i - 1], cancellationToken).ConfigureAwait(false);
                }
            }

            // Reached only when every attempt got a retryable status; the last such response is
            // returned to the caller.
            return response;
        }
    }
}
