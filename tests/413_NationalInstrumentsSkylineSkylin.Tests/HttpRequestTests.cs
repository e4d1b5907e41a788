/*
 * Runs the greeter against the fake ConfigurationManager and WebServer on the bus. xUnit builds a
 * fresh set for each test through the constructor and tears it down in Dispose. Refused requests
 * are checked through the first reply from Send, and served ones through the Exchange task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Skyline.SkylineUtilities.WebServices;
using Xunit;

namespace NationalInstruments.Skyline.SkylineUtilities.Tests
{
    /// <summary>
    /// The HTTP handler's answers to requests that can't be served, and a response body larger
    /// than the packets the service may send before the web server acknowledges them.
    /// </summary>
    public class HttpRequestTests : IDisposable
    {
        /// <summary>
        /// The "Hi" greeting is in place before the constructor starts the service, so the
        /// service's configuration request gets an answer.
        /// </summary>
        private readonly ConfigurationManager _configuration = new ConfigurationManager(GreeterService.Name, new Dictionary<string, string> { ["Greeting"] = "Hi" });
        private readonly ManagedServiceBase _service;
        private readonly WebServer _web = new WebServer();

        public HttpRequestTests()
        {
            _service = ManagedServiceTests.Start(new ManualResetEvent(false));
        }

        public void Dispose()
        {
            _web.Dispose();
            _service.Dispose();
            _configuration.Dispose();
        }

        [Fact]
        public void RequestsWithoutAHandlerOrWithABadBodySizeAreRefusedAtOnce()
        {
            var unknown = _web.Send("Farewell", null, new byte[0], out _);
            // A handler name with no match and a Download without its size input are both refused
            // in the first reply with 503; a body size that is not a number comes back as an error
            // instead.
            Assert.Equal(503, unknown.Response.StatusCode);

            var badInput = _web.Send("Download", new Dictionary<string, string>(), new byte[0], out _);
            Assert.Equal(503, badInput.Response.StatusCode);

            var badSize = _web.Send("Download", new Dictionary<string, string> { ["size"] = "1" }, new byte[0], out _, "many");
            Assert.Same(WebServicesErrorCodes.ErrorParsingRequest, badSize.Error.Code);
        }

        [Fact]
        public async Task AHandlersErrorBecomesItsStatus()
        {
            // The first reply is not checked here; the 400 arrives later as the response that
            // completes the Exchange.
            _web.Send("Download", new Dictionary<string, string> { ["size"] = "-1" }, new byte[0], out var refused);
            Assert.Same(refused, await Task.WhenAny(refused, Task.Delay(10000)));
            Assert.Equal(400, refused.Result.Response.StatusCode);
        }

        [Fact]
        public async Task ALargeBodyWaitsForAcknowledgmentsAndArrivesWhole()
        {
            // 1,310,725 bytes, compared byte for byte after the packets are joined in number
            // order.
            var size = 40 * 32768 + 5;
            _web.Send("Download", new Dictionary<string, string> { ["size"] = size.ToString() }, new byte[0], out var response);

            Assert.Same(response, await Task.WhenAny(response, Task.Delay(20000)));
            Assert.Equal(200, response.Result.Response.StatusCode);
            Assert.Equal(Enumerable.Range(0, size).Select(i => (byte)(i % 251)), response.Result.Body);
        }
    }
}
