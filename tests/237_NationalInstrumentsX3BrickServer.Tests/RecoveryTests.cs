/*
 * Drives a recovery-mode firmware update against a FakeBrick whose replies come from
 * RecoveringBrick.Answer, then checks the command sequence, the block sizes, the image the brick
 * kept and the progress callbacks. The first test runs the whole path over a 2500-byte image. The
 * second makes the checksum disagree, then points Recover at a missing file and checks that the
 * brick is sent nothing more.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace NationalInstruments.X3.BrickServerService.Core.Tests
{
    /// <summary>
    /// A firmware update of a brick in recovery mode (UpdateFirmwareRequest): erase, download the
    /// image in blocks, compare the brick's checksum with the one of the blocks sent, start it.
    /// </summary>
    public class RecoveryTests
    {
        /// <summary>
        /// A brick in recovery mode: each system command [0x01, id, ...] is acknowledged, downloaded
        /// blocks are kept, and the checksum reply carries the CRC-32 of the kept image plus the
        /// test's offset.
        /// </summary>
        private sealed class RecoveringBrick
        {
            /// <summary>
            /// Grows with every download block in arrival order, so it equals the file only if the
            /// blocks are sent in order and without gaps.
            /// </summary>
            public readonly List<byte> Image = new List<byte>();
            /// <summary>
            /// Added to the real CRC in the checksum reply; an offset of 1 makes the reported
            /// checksum differ from the one of the blocks sent.
            /// </summary>
            public uint ChecksumOffset;

            public byte[] Answer(byte[] command)
            {
                // Skips the [0x01, 0xF2] header so that only the image bytes of a download block
                // are kept.
                if (command[1] == 0xF2)
                    Image.AddRange(command.Skip(2));
                var reply = new byte[] { 0x03, command[1], 0x00 };
                // Every reply echoes the command id with status 0; only the checksum command
                // (0xF5) also gets the four-byte CRC appended.
                return command[1] == 0xF5 ? reply.Concat(BitConverter.GetBytes(Crc32(Image) + ChecksumOffset)).ToArray() : reply;
            }

            /// <summary>
            /// Reflected CRC-32: start at 0xFFFFFFFF, shift each byte in bit by bit with polynomial
            /// 0xEDB88320, and invert the result at the end.
            /// </summary>
            private static uint Crc32(IEnumerable<byte> bytes)
            {
                uint crc = 0xFFFFFFFF;
                foreach (var b in bytes)
                {
                    crc ^= b;
                    for (int bit = 0; bit < 8; bit++)
                        crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
                return ~crc;
            }
        }

        private static string WriteImage(int size)
        {
            var path = Path.GetTempFileName();
            // Multiplying by 7 gives a byte pattern that repeats every 256 bytes, and 1018 is not
            // a multiple of 256, so a misplaced block would change the kept image.
            File.WriteAllBytes(path, Enumerable.Range(0, size).Select(i => (byte)(i * 7)).ToArray());
            return path;
        }

        [Fact]
        public void AnImageIsErasedDownloadedInBlocksVerifiedAndStarted()
        {
            var recovering = new RecoveringBrick();
            var updates = new List<Tuple<PBrickRecoveryState, int, int>>();
            var image = WriteImage(2500);
            using (var brick = new FakeBrick(recovering.Answer))
            {
                new PBrickRecoveryMode(brick.Connect(), (state, progress, total) => updates.Add(Tuple.Create(state, progress, total))).Recover(image);

                var commands = brick.Received;
                // Erase (0xF3), begin download (0xF1), three blocks (0xF2), checksum (0xF5), then
                // start (0xF4).
                Assert.Equal(new byte[] { 0xF3, 0xF1, 0xF2, 0xF2, 0xF2, 0xF5, 0xF4 }, commands.Select(command => command[1]));
                Assert.True(commands.All(command => command[0] == 0x01));
                // Begin download and checksum both cover address 0 and the image's size.
                var addressAndSize = new byte[] { 0, 0, 0, 0, 0xC4, 0x09, 0, 0 };
                // 0xC4, 0x09 is 2500 in little-endian order.
                Assert.Equal(addressAndSize, commands[1].Skip(2));
                Assert.Equal(addressAndSize, commands[5].Skip(2));
                // Each block is 2 header bytes plus data: 1018 + 1018 + 464 = 2500 image bytes,
                // matching the progress values below.
                Assert.Equal(new[] { 1020, 1020, 466 }, commands.Skip(2).Take(3).Select(command => command.Length));
                Assert.Equal(File.ReadAllBytes(image), recovering.Image);
            }

            // The total is 3 % above the image size.
            Assert.Equal(new[] { 0, 1018, 2036, 2500 }, updates.Where(u => u.Item1 == PBrickRecoveryState.DownloadingImage).Select(u => u.Item2));
            // 2500 × 1.03 = 2575.
            Assert.True(updates.Where(u => u.Item1 == PBrickRecoveryState.DownloadingImage).All(u => u.Item3 == 2575));
            Assert.Equal(Tuple.Create(PBrickRecoveryState.StartingApplication, 1, 1), updates.Last());
            File.Delete(image);
        }

        [Fact]
        public void NothingIsStartedWhenTheImageIsMissingOrFailsVerification()
        {
            var updates = new List<PBrickRecoveryState>();
            var recovering = new RecoveringBrick { ChecksumOffset = 1 };
            var image = WriteImage(100);
            using (var brick = new FakeBrick(recovering.Answer))
            {
                var recovery = new PBrickRecoveryMode(brick.Connect(), (state, progress, total) => updates.Add(state));
                recovery.Recover(image);
                Assert.Equal(PBrickRecoveryState.ImageVerificationFailed, updates.Last());
                Assert.DoesNotContain(brick.Received, command => command[1] == 0xF4);

                // Taken before the missing-file attempt, so an unchanged count shows that this
                // attempt sent no command.
                var sent = brick.Received.Count;
                recovery.Recover(image + ".missing");
                Assert.Equal(PBrickRecoveryState.FileNotFound, updates.Last());
                Assert.Equal(sent, brick.Received.Count);
            }
            File.Delete(image);
        }
    }
}
