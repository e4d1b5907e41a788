/*
 * Starts an HttpListener on a free loopback port and answers exactly one request with an XML list
 * of two services. It then calls RalmeMex.GetAvailableServiceEntryPoints and checks both the path
 * it requested and the entry it parsed.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.PelnoNix;
using Xunit;

namespace NationalInstruments.PelnoNix.Tests
{
    /// <summary>
    /// The query of the routing service, against a routing service on this machine's loopback.
    /// </summary>
    public class RoutingServiceTests
    {
        [Fact]
        public async Task TheEnabledServicesOfTheClientKeyAreListed()
        {
            // Binding to port 0 lets the system choose a free port. The listener is stopped right
            // away so that HttpListener can take the same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            using (var server = new HttpListener())
            {
                server.Prefixes.Add($"http://127.0.0.1:{port}/locations/");
                server.Start();
                string requestedPath = null;
                // GetContext blocks until the request arrives, so the answer runs on a pool task
                // while the query runs on the test thread.
                var answer = Task.Run(() =>
                {
                    var context = server.GetContext();
                    requestedPath = context.Request.Url.AbsolutePath;
                    byte[] body = Encoding.UTF8.GetBytes(
                        "<Services><Service serviceId=\"store\" Enabled=\"true\" Version=\"2\" base=\"https://store.test/\" baseInternal=\"http://store.internal/\" />" +
                        "<Service serviceId=\"old\" Enabled=\"false\" base=\"https://old.test/\" /></Services>");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });

                // ToList forces the whole query to run before the server task is awaited.
                var services = RalmeMex.GetAvailableServiceEntryPoints(new Uri($"http://127.0.0.1:{port}/locations/"), "client1").ToList();

                await answer;
                // The requested path is the base path followed by the client key and ".xml".
                Assert.Equal("/locations/client1.xml", requestedPath);
                // The service with Enabled="false" is left out, so only "store" remains, with its
                // version and both base addresses.
                var service = Assert.Single(services);
                Assert.Equal("store", service.ServiceId);
                Assert.Equal(2, service.Version);
                Assert.Equal("https://store.test/", service.EndpointBase);
                Assert.Equal("http://store.internal/", service.EndpointBaseInternal);
            }
        }
    }
}
