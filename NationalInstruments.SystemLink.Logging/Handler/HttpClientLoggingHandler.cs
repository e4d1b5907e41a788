using System.Diagnostics;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.SystemLink.Logging.Handler
{
    /// <summary>
    /// Logs each request an HTTP client sends, with its status and duration, at debug level;
    /// a request that fails is logged as an error before the exception goes on.
    /// </summary>
    public class HttpClientLoggingHandler : DelegatingHandler
    {
        private readonly string _clientName;
        private readonly ILogger _logger;

        public HttpClientLoggingHandler(string clientName, ILogger logger, HttpMessageHandler innerHandler)
            : base(innerHandler)
        {
            _clientName = clientName;
            _logger = logger;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var stopwatch = Stopwatch.StartNew();
            try
            {
                var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
                _logger.LogDebug($"{_clientName}: {request.Method} {request.RequestUri} -> {(int)response.StatusCode} in {stopwatch.ElapsedMilliseconds} ms");
                return response;
            }
            catch (HttpRequestException ex)
            {
                _logger.LogError($"{_clientName}: {request.Method} {request.RequestUri} failed after {stopwatch.ElapsedMilliseconds} ms: {ex.Message}");
                throw;
            }
        }
    }
}
