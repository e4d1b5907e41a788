/*
 * Tests the datalog file reader on a memory stream, and the datalog engine against a FakeBrick
 * whose replies are computed from each command's bytes. The engine test starts a session with one
 * port, lets the reads run, stops the session, and waits for the brick to receive a command whose
 * second byte is 0x98.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using NationalInstruments.X3.BrickServerShared;
using Xunit;

namespace NationalInstruments.X3.BrickServerService.Core.Tests
{
    /// <summary>
    /// A basic-mode datalog session (StartDataLogSession, StopDataLogSession): the engine reads the
    /// brick's log file, two text header lines and then rows of floats, until the session stops.
    /// </summary>
    public class DatalogTests
    {
        [Fact]
        public void AHeaderLineLongerThanTwiceTheReadersBufferComesBackWhole()
        {
            // The line is 2101 characters; its distinct last character makes a line cut short fail
            // the equality, and the second ReadLine shows the CRLF was consumed.
            string line = new string('x', 2100) + "y";
            var bytes = Encoding.ASCII.GetBytes(line + "\r\nnext");
            using (var reader = new DatalogFileReader(new MemoryStream(bytes), Encoding.ASCII))
            {
                Assert.Equal(line, reader.ReadLine());
                Assert.Equal("next", reader.ReadLine());
            }
        }

        [Fact]
        public void StoppingASessionEndsTheReadingAndClosesTheFileOnTheBrick()
        {
            var header = Encoding.ASCII.GetBytes("HData\t1\t2\t3\t4\t5\r\nunits\r\n");
            var row = BitConverter.GetBytes(1f).Concat(BitConverter.GetBytes(2f)).ToArray();
            var reads = 0;
            // The log never ends: each read after the header lines gets one more row.
            Func<byte[], byte[]> answer = command =>
            {
                // A command starting with 0x00 gets a fixed reply ending in the null-terminated
                // text Log.rdf.
                if (command[0] == 0x00)
                    return new byte[] { 0x02 }.Concat(new byte[13]).Concat(Encoding.ASCII.GetBytes("Log.rdf\0")).ToArray();
                if (command[1] == 0x97)
                    Thread.Sleep(5);
                // The first command whose second byte is 0x97 gets both header lines at once, and
                // each later one gets a row of two floats (8 bytes). Any other command gets no
                // data.
                var data = command[1] == 0x97 ? (reads++ == 0 ? header : row) : new byte[0];
                return new byte[] { 0x03, command[1], 0x00 }.Concat(BitConverter.GetBytes(100000)).Concat(new byte[] { 7 }).Concat(data).ToArray();
            };
            using (var brick = new FakeBrick(answer))
            using (var engine = new PBrickDatalogEngine(brick.Connect()))
            {
                var ports = new List<DataLogPortConfigInfo> { new DataLogPortConfigInfo() };
                Assert.False(engine.StartDataLogSession(ports, "Projects/p", "Log", 0.1, false).Error);
                // Waits up to 5 seconds for more than ten reads, slowed by the 5 ms sleep; its
                // result is not asserted.
                SpinWait.SpinUntil(() => reads > 10, 5000);

                engine.StopDataLogSession();
                Assert.True(SpinWait.SpinUntil(() => brick.Received.Any(command => command[1] == 0x98), 3000));
            }
        }
    }
}
