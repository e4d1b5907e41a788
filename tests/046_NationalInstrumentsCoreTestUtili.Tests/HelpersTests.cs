/*
 * Checks two test helpers. An abortable test must call its abort callback only when its action
 * throws. The socket logger must deliver a message's UTF-8 bytes to a TCP listener on the loopback
 * address. Each test drives the helper directly and asserts on what it observes.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace NationalInstruments.Core.TestUtilities.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void AbortableTestAbortsOnlyWhenTheActionFails()
        {
            // One counter serves both runs, so the later check for exactly 1 also proves that the
            // run which succeeded added none.
            var aborts = 0;
            new AbortableTest(() => { }, () => aborts++).Run();
            Assert.Equal(0, aborts);

            var test = new AbortableTest(() => throw new InvalidOperationException("stuck"), () => aborts++);
            // Run lets the action's exception escape, and by the next check it has called the
            // abort callback once.
            Assert.Throws<InvalidOperationException>(() => test.Run());
            Assert.Equal(1, aborts);
        }

        [Fact]
        public void SocketLoggerSendsTheLogToTheLocalListener()
        {
            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint once the
            // listener has started.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var port = ((IPEndPoint)listener.LocalEndpoint).Port;
                // The connection SendLog makes waits in the listener's backlog until
                // AcceptTcpClient takes it.
                SocketLogger.SendLog(port, "test log é");

                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    // A 10 s read timeout makes a stalled sender fail the test instead of hanging
                    // it.
                    stream.ReadTimeout = 10000;
                    // The é takes two bytes in UTF-8, so the expected length counts bytes, not
                    // characters.
                    var expected = Encoding.UTF8.GetBytes("test log é");
                    var received = new byte[expected.Length];
                    var count = 0;
                    // A TCP read can return fewer bytes than asked for, so reading loops until the
                    // buffer is full. A zero-byte read means the peer closed early, and that fails
                    // the check.
                    while (count < received.Length)
                    {
                        var read = stream.Read(received, count, received.Length - count);
                        Assert.True(read > 0);
                        count += read;
                    }
                    Assert.Equal(expected, received);
                }
            }
            finally
            {
                // Stopping in finally releases the port even when an assertion fails.
                listener.Stop();
            }
        }
    }
}
