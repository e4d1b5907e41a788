/*
 * Tests the message bus's authentication handlers and its HTTP retry handler. UserServices is a
 * small HTTP server on a free loopback port that answers the auth route and counts requests.
 * ApiKeyAuthHandler is pointed at it through an environment variable, and the test checks the
 * parsed user, workspaces and policies, that a repeated key causes no new request, and how a bad
 * key is refused. Scripted is an inner HttpMessageHandler that counts calls and returns scripted
 * responses or throws. Wrapped in HttpClientWaitAndRetryHandler, it shows which statuses and
 * failures are retried, how many times, and that cancelling ends a pending wait.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Skyline.MessageBus.Auth;
using NationalInstruments.Skyline.MessageBus.Handler;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Xunit;

namespace NationalInstruments.Skyline.MessageBus.Tests
{
    public class AuthTests
    {
        /// <summary>
        /// One user, an organization, one enabled default workspace "w1", a disabled workspace
        /// "w2", and one policy with a single statement granting "tag:Read" in "w1".
        /// </summary>
        private const string AuthJson = "{\"user\":{\"id\":\"u1\",\"orgId\":\"o1\",\"login\":\"ann\",\"firstName\":\"Ann\",\"lastName\":\"Lee\",\"email\":\"a@x\"}," +
            "\"org\":{\"id\":\"o1\",\"name\":\"Org\",\"ownerId\":\"u1\"}," +
            "\"workspaces\":[{\"id\":\"w1\",\"name\":\"Main\",\"enabled\":true,\"default\":true},{\"id\":\"w2\",\"name\":\"Side\",\"enabled\":false,\"default\":false}]," +
            "\"policies\":[{\"statements\":[{\"actions\":[\"tag:Read\"],\"resource\":[\"*\"],\"workspace\":\"w1\"}]}]}";

        /// <summary>
        /// Plays the user services' auth route on this machine: the key "good" is known, any other is not.
        /// </summary>
        private sealed class UserServices : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private int _requests;

            public UserServices()
            {
                // Binding port 0 makes the system pick a free port; the socket is then closed so
                // HttpListener can claim the same port.
                var socket = new TcpListener(IPAddress.Loopback, 0);
                socket.Start();
                var port = ((IPEndPoint)socket.LocalEndpoint).Port;
                socket.Stop();
                Url = "http://localhost:" + port + "/";
                _listener.Prefixes.Add(Url);
                _listener.Start();
                // Serving continues in the background until Dispose stops the listener.
                Task.Run(Serve);
            }

            public string Url { get; }

            public int Requests => _requests;

            private async Task Serve()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        // GetContextAsync throws once the listener is stopped, and that ends the
                        // loop.
                        context = await _listener.GetContextAsync().ConfigureAwait(false);
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    // Every request is counted, whether or not it is refused, so the caching check
                    // sees any extra call.
                    Interlocked.Increment(ref _requests);
                    // Only the exact auth path combined with the key "good" gets 200 and the JSON;
                    // anything else gets 401 with an empty object.
                    var known = context.Request.Url.AbsolutePath == "/niauth/v1/auth" && context.Request.Headers["X-NI-API-Key"] == "good";
                    context.Response.StatusCode = known ? 200 : 401;
                    var body = Encoding.UTF8.GetBytes(known ? AuthJson : "{}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                _listener.Stop();
            }
        }

        private sealed class NoLogger : ITraceLoggerProvider
        {
            /// <summary>
            /// The handler is given no trace logger.
            /// </summary>
            public ITraceLogger TraceLogger => null;
        }

        [Fact]
        public void ApiKeyHandlerAsksTheUserServicesAndRemembersTheAnswer()
        {
            using (var services = new UserServices())
            {
                // The handler reads the user-services base URL from this variable; the last
                // assertion shows that construction fails without it.
                Environment.SetEnvironmentVariable(Constants.UserServicesUrl, services.Url);
                try
                {
                    IAuthHandler handler = new ApiKeyAuthHandler(new NoLogger());
                    var result = handler.Auth("good");
                    Assert.Equal(AuthStatus.Authorized, result.Status);
                    Assert.Equal("ann", result.User.Login);
                    Assert.Equal("w1", result.DefaultWorkspace.Id);
                    // Workspaces are looked up by id, and the disabled one is still returned.
                    Assert.False(result.GetWorkspace("w2").Enabled);
                    Assert.Equal(new[] { "tag:Read" }, result.Policies.Single().Statements.Single().Actions);

                    var requests = services.Requests;
                    // The same key gives an equal result and the request count stays the same, so
                    // the answer for "good" was kept rather than fetched again.
                    Assert.Equal(result, handler.Auth("good"));
                    Assert.Equal(requests, services.Requests);

                    // A 401 answer becomes UnAuth with a fixed reason, not an exception.
                    var refused = handler.Auth("bad");
                    Assert.Equal(AuthStatus.UnAuth, refused.Status);
                    Assert.Equal("API Key is not valid", refused.FailureReason);
                }
                finally
                {
                    // The variable is cleared in finally so other tests and the final assertion
                    // see it unset.
                    Environment.SetEnvironmentVariable(Constants.UserServicesUrl, null);
                }
            }

            Assert.Throws<SkylineException>(() => new ApiKeyAuthHandler(new NoLogger()));
        }

        [Fact]
        public void WithoutAHandlerEveryKeyPassesWithNoUser()
        {
            // Even a null key is authorized, and the result carries no user or workspace.
            var result = new NoAuthHandler().Auth(null);
            Assert.Equal(AuthStatus.Authorized, result.Status);
            Assert.Null(result.User);
            Assert.Null(result.DefaultWorkspace);
            // An empty failure reason is rejected with ArgumentNullException, not
            // ArgumentException.
            Assert.Throws<ArgumentNullException>(() => AuthResult.CreateFailure(""));
        }

        private sealed class Scripted : HttpMessageHandler
        {
            private readonly Func<int, HttpResponseMessage> _answer;

            public Scripted(Func<int, HttpResponseMessage> answer)
            {
                _answer = answer;
            }

            public int Calls { get; private set; }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // The counter goes up before the answer is built, so the script sees 1 on the
                // first call, 2 on the second, and so on.
                return Task.FromResult(_answer(++Calls));
            }
        }

        [Fact]
        public void RetryHandlerRetriesTransientStatusesAndFailures()
        {
            // Two waits allow at most two retries, which is three attempts in all.
            var waits = new[] { TimeSpan.FromMilliseconds(1), TimeSpan.FromMilliseconds(1) };

            // 503 on the first call and 200 on the second: one retry, two calls.
            var recovering = new Scripted(call => new HttpResponseMessage(call == 1 ? HttpStatusCode.ServiceUnavailable : HttpStatusCode.OK));
            var client = new HttpClient(new HttpClientWaitAndRetryHandler("test", (ITraceLogger)null, waits, recovering));
            Assert.Equal(HttpStatusCode.OK, client.GetAsync("http://localhost/").Result.StatusCode);
            Assert.Equal(2, recovering.Calls);

            // 400 is not retried, so one call.
            var refusing = new Scripted(call => new HttpResponseMessage(HttpStatusCode.BadRequest));
            client = new HttpClient(new HttpClientWaitAndRetryHandler("test", (ITraceLogger)null, waits, refusing));
            Assert.Equal(HttpStatusCode.BadRequest, client.GetAsync("http://localhost/").Result.StatusCode);
            Assert.Equal(1, refusing.Calls);

            // Every attempt throws, so all three attempts are used and the last exception
            // surfaces, wrapped in AggregateException by Result.
            var down = new Scripted(call => throw new HttpRequestException("down"));
            client = new HttpClient(new HttpClientWaitAndRetryHandler("test", (ITraceLogger)null, waits, down));
            var error = Assert.Throws<AggregateException>(() => client.GetAsync("http://localhost/").Result);
            Assert.IsType<HttpRequestException>(error.InnerException);
            Assert.Equal(3, down.Calls);
        }

        [Fact]
        public void TheWaitBetweenRetriesEndsWhenTheCallerCancels()
        {
            // A single 20-second wait; cancelling after 100 ms must end it well within the
            // 5-second check below.
            var waits = new[] { TimeSpan.FromSeconds(20) };
            var unavailable = new Scripted(call => new HttpResponseMessage(HttpStatusCode.ServiceUnavailable));
            using (var cancel = new CancellationTokenSource())
            using (var invoker = new HttpMessageInvoker(new HttpClientWaitAndRetryHandler("test", (ITraceLogger)null, waits, unavailable)))
            {
                var sending = invoker.SendAsync(new HttpRequestMessage(HttpMethod.Get, "http://localhost/"), cancel.Token);
                cancel.CancelAfter(100);

                // The continuation absorbs the cancel, so Wait returns true as soon as the send
                // finishes instead of throwing.
                Assert.True(((Task)sending).ContinueWith(t => { }).Wait(5000));
                // The send must end cancelled, not faulted.
                Assert.True(sending.IsCanceled);
            }
        }
    }
}
