/*
 * Integration tests that start the service whose export has option "-g", each inside a
 * ConfigurationManager scope for GreeterService.Name, and check both outcomes. With a Greeting
 * value the service answers a bus request and an HTTP call, and the shutdown event stays unset.
 * With only a Language value the service sets the shared shutdown event. The nested using blocks
 * keep the configuration scope alive for the whole life of the service, and dispose the web
 * server, bus client, service and scope in reverse order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NationalInstruments.Skyline.SkylineUtilities.Tests
{
    /// <summary>
    /// A discovered service made by its export, configured by the configuration manager and
    /// answering over the bus and HTTP.
    /// </summary>
    public class ManagedServiceTests
    {
        /// <summary>
        /// Discovers services in the application directory, with no assembly list and the flag
        /// false, and returns the one export whose option is "-g". Single throws if none or several
        /// match. The shutdown event is passed to discovery, and the second test shows the service
        /// can set it during Start.
        /// </summary>
        internal static ManagedServiceBase Start(ManualResetEvent shutdown)
        {
            var found = ServiceHelper.GetAvailableServices(shutdown, null, false);
            return found.Exports.Single(export => export.Metadata.Option == "-g").Value;
        }

        [Fact]
        public async Task AConfiguredServiceAnswersOverTheBusAndHttp()
        {
            var shutdown = new ManualResetEvent(false);
            using (new ConfigurationManager(GreeterService.Name, new Dictionary<string, string> { ["Greeting"] = "Hello" }))
            using (var service = Start(shutdown))
            using (var client = Bus.Connect("Client413"))
            using (var web = new WebServer())
            {
                var answer = client.PublishSynchronousMessage(new GreetRequest("Ada"), 10000);
                Assert.Equal("Hello, Ada!", new GreetResponse(answer).Text);

                // The HTTP call is only accepted here: the result arrives later through the
                // response task, so accepted carries no error and no immediate response.
                var accepted = web.Send("Greet", new Dictionary<string, string> { ["times"] = "2" },
                    Encoding.UTF8.GetBytes("{\"name\":\"Ada\"}"), out var response);
                Assert.False(accepted.HasError);
                Assert.Null(accepted.Response);
                // WhenAny against a 10 second delay bounds the wait, and Same holds only if the
                // response finished first.
                Assert.Same(response, await Task.WhenAny(response, Task.Delay(10000)));
                Assert.Equal(200, response.Result.Response.StatusCode);
                Assert.Equal("application/json", response.Result.Response.ContentType);
                // times=2 gives the greeting twice, joined by a single space.
                Assert.Equal("Hello, Ada! Hello, Ada!", (string)JObject.Parse(Encoding.UTF8.GetString(response.Result.Body))["message"]);
                // WaitOne(0) polls without blocking, so a working run must leave the event unset.
                Assert.False(shutdown.WaitOne(0));
            }
        }

        [Fact]
        public void AServiceItsConfigurationDoesNotSuitStopsItsHost()
        {
            var shutdown = new ManualResetEvent(false);
            using (new ConfigurationManager(GreeterService.Name, new Dictionary<string, string> { ["Language"] = "en" }))
            using (Start(shutdown))
            {
                // The configuration has only Language and no Greeting, and the event is expected
                // to be set already by the time Start returns.
                Assert.True(shutdown.WaitOne(0));
            }
        }
    }
}
