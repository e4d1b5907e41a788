using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using Xunit;

namespace NationalInstruments.X3.Communication.SocketServer.Tests
{
    public class SimpleSocketServerTests
    {
        private readonly Guid _secret = Guid.NewGuid();
        private readonly BlockingCollection<string> _handled = new BlockingCollection<string>();
        private readonly int _port = LoopbackApp.PrepareLauncher();

        public SimpleSocketServerTests()
        {
            // "silent" gets no reply; anything else is answered with "re:" and the request.
            new SimpleSocketServer(_port, _secret, request =>
            {
                var text = Encoding.UTF8.GetString(request);
                _handled.Add(text);
                return text == "silent" ? null : Encoding.UTF8.GetBytes("re:" + text);
            }).Start();
        }

        private static Guid Send(LoopbackApp app, string text)
        {
            return app.Send(Encoding.UTF8.GetBytes(text));
        }

        private static Tuple<Guid, string> Take(LoopbackApp app)
        {
            var message = app.Take();
            return Tuple.Create(message.Item1, Encoding.UTF8.GetString(message.Item2));
        }

        [Fact]
        public void EachRequestIsAnsweredUnderItsOwnGuidAndANullResultSendsNothing()
        {
            var app = new LoopbackApp(_port, _secret);
            var first = Send(app, "first");
            Send(app, "silent");
            var second = Send(app, "second");

            // Handlers run on the thread pool, so the replies may come in either order.
            var replies = new[] { Take(app), Take(app) }.ToDictionary(r => r.Item1, r => r.Item2);
            Assert.Equal("re:first", replies[first]);
            Assert.Equal("re:second", replies[second]);
            app.AssertNothingMore();
            Assert.Equal(new[] { "first", "second", "silent" }, _handled.OrderBy(s => s, StringComparer.Ordinal));
        }

        [Fact]
        public void OnlyTheFirstClientThatKnowsTheSecretIsServed()
        {
            // A client with another secret is dropped, and the server goes on accepting.
            var stranger = new LoopbackApp(_port, Guid.NewGuid());
            Send(stranger, "stranger");
            var app = new LoopbackApp(_port, _secret);
            var id = Send(app, "app");
            var reply = Take(app);
            Assert.Equal(id, reply.Item1);
            Assert.Equal("re:app", reply.Item2);

            // Once the app has claimed the server, a later client is not served, not even with the secret.
            var late = new LoopbackApp(_port, _secret);
            Send(late, "late");
            late.AssertNothingMore();
            stranger.AssertNothingMore();

            id = Send(app, "again");
            Assert.Equal(id, Take(app).Item1);
            Assert.Equal(new[] { "again", "app" }, _handled.OrderBy(s => s, StringComparer.Ordinal));
        }
    }
}
