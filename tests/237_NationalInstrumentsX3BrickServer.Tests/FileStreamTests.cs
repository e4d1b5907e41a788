using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace NationalInstruments.X3.BrickServerService.Core.Tests
{
    /// <summary>
    /// Reading a file from the brick, as the high-rate datalog reads its log: a get-file command opens
    /// it, each read continues it by handle, and each reply's status tells how it stands.
    /// </summary>
    public class FileStreamTests
    {
        /// <summary>
        /// A reply to get-file (0x96) or continue (0x97): status, file length, handle 7, data.
        /// </summary>
        private static byte[] Reply(byte command, byte status, string data)
        {
            return new byte[] { 0x03, command, status }.Concat(BitConverter.GetBytes(10)).Concat(new byte[] { 7 }).Concat(Encoding.ASCII.GetBytes(data)).ToArray();
        }

        [Fact]
        public void AFileIsReadInChunksUntilTheBrickReportsItsEnd()
        {
            var chunks = new[] { Reply(0x97, 0x00, "abcdef"), Reply(0x97, 0x08, "ghij") };
            var reads = 0;
            using (var brick = new FakeBrick(command => command[1] == 0x96 ? Reply(0x96, 0x00, string.Empty) : chunks[reads++]))
            {
                var stream = new PBrickFileStream(brick.Connect(), "../prjs/Log.rdf", FileAccess.Read);
                Assert.Equal(10, stream.Length);
                var read = new byte[16];
                Assert.Equal(6, stream.Read(read, 0, 16));
                Assert.Equal(4, stream.Read(read, 6, 10));
                Assert.Equal(0, stream.Read(read, 10, 6));
                Assert.Equal(Encoding.ASCII.GetBytes("abcdefghij"), read.Take(10));
                Assert.Equal(PBrickStreamState.EndOfFile, stream.State);

                // The end was reported, so no handle is left to close.
                stream.CloseHandle();
                var commands = brick.Received;
                Assert.Equal(3, commands.Count);
                Assert.Equal(new byte[] { 0x01, 0x96, 0x00, 0x00 }.Concat(Encoding.UTF8.GetBytes("../prjs/Log.rdf\0")), commands[0]);
                Assert.True(commands.Skip(1).All(command => command[1] == 0x97 && command[2] == 7));
            }
        }

        [Fact]
        public void AFileTheBrickCannotOpenRaisesAnError()
        {
            // No permission stands for a missing file; no handle left for a busy brick.
            using (var brick = new FakeBrick(command => Reply(0x96, 0x05, string.Empty)))
                Assert.Throws<FileNotFoundException>(() => new PBrickFileStream(brick.Connect(), "Log.rdf", FileAccess.Read));
            using (var brick = new FakeBrick(command => Reply(0x96, 0x04, string.Empty)))
                Assert.Equal("No PBrick handles available.", Assert.Throws<IOException>(() => new PBrickFileStream(brick.Connect(), "Log.rdf", FileAccess.Read)).Message);
        }

        [Fact]
        public void AnIllegalPathRaisesAnErrorAndOpensNothing()
        {
            using (var brick = new FakeBrick(command => Reply(0x96, 0x06, string.Empty)))
                Assert.Throws<IOException>(() => new PBrickFileStream(brick.Connect(), "Log.rdf", FileAccess.Read));
        }
    }
}
