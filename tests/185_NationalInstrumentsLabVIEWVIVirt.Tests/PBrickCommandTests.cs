/*
 * Tests the brick's byte encoders against fixed byte sequences and, where a reader exists, decodes
 * the bytes back. Small helpers capture what a BinaryWriter call writes and compare byte prefixes,
 * so opcode bytes come from WriteOpCode rather than being written out by hand. The argument and
 * string tests round-trip through ReadArg. The command, subcommand and system command tests
 * compare builder output with expected headers. The script tests locate jump instructions and
 * check that their relative offsets land on the intended instruction.
 */
using System;
using System.IO;
using System.Text;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;
using Xunit;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Tests
{
    /// <summary>
    /// The brick's direct and system commands: argument encoding, the command header, and the
    /// generated scripts whose jumps must land on their targets.
    /// </summary>
    public class PBrickCommandTests
    {
        /// <summary>
        /// Runs a write against a fresh MemoryStream and returns exactly the bytes it wrote.
        /// </summary>
        private static byte[] Written(Action<BinaryWriter> write)
        {
            using (var stream = new MemoryStream())
            {
                write(new BinaryWriter(stream));
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Opcode bytes are taken from the encoder itself, so the prefix checks below keep working
        /// for opcodes that take more than one byte; the favor item test relies on its opcode being
        /// two bytes.
        /// </summary>
        private static byte[] OpCodeBytes(PBrickOpCode opCode)
        {
            return Written(w => w.WriteOpCode(opCode));
        }

        /// <summary>
        /// There is no bounds check: a prefix that runs past the end of bytes throws
        /// IndexOutOfRangeException instead of returning false.
        /// </summary>
        private static bool StartsWith(byte[] bytes, byte[] prefix, int at = 0)
        {
            for (int i = 0; i < prefix.Length; i++)
            {
                if (bytes[at + i] != prefix[i])
                {
                    return false;
                }
            }

            return true;
        }

        [Fact]
        public void ArgumentsRoundTripThroughTheDisassemblyReader()
        {
            // Each case is the written bytes, the kind passed to ReadArg, the expected bytes and
            // the expected text. Offsets written as global or local are read back with
            // ArgType.Integer and still print as G[...] or L[...], so the bytes themselves carry
            // the offset kind. The kind passed only names plain numbers: 7 read as a memory
            // command prints "Copy". In the long forms the value follows a prefix byte in
            // little-endian order: 1000 is 0x03E8, written as E8 03. The float case carries the
            // IEEE 754 bytes of 2.5.
            var cases = new[]
            {
                Tuple.Create(Written(w => w.WriteIntArgument(-1, ArgType.Integer)), ArgType.Integer, new byte[] { 0x3F }, "-1"),
                Tuple.Create(Written(w => w.WriteIntArgument(5, ArgType.GlobalOffset)), ArgType.Integer, new byte[] { 0x65 }, "G[5]"),
                Tuple.Create(Written(w => w.WriteIntArgument(100, ArgType.LocalOffset)), ArgType.Integer, new byte[] { 0xC1, 100 }, "L[100]"),
                Tuple.Create(Written(w => w.WriteIntArgument(3, ArgType.GlobalOffset, true)), ArgType.Integer, new byte[] { 0xF1, 3 }, "G[3]"),
                Tuple.Create(Written(w => w.WriteIntArgument(-100, ArgType.Integer)), ArgType.Integer, new byte[] { 0x81, 0x9C }, "-100"),
                Tuple.Create(Written(w => w.WriteIntArgument(1000, ArgType.Integer)), ArgType.Integer, new byte[] { 0x82, 0xE8, 0x03 }, "1000"),
                Tuple.Create(Written(w => w.WriteIntArgument(100000, ArgType.Integer)), ArgType.Integer, new byte[] { 0x83, 0xA0, 0x86, 0x01, 0x00 }, "100000"),
                Tuple.Create(Written(w => w.WriteIntArgument(7, ArgType.Integer)), ArgType.MemoryCommand, new byte[] { 0x07 }, "Copy"),
                Tuple.Create(Written(w => w.WriteIntArgument(3, ArgType.Integer)), ArgType.UiDrawCommand, new byte[] { 0x03 }, "Line"),
                Tuple.Create(Written(w => w.WriteFloatArgument(2.5f)), ArgType.FloatingPoint, new byte[] { 0x83, 0, 0, 0x20, 0x40 }, "2.5"),
            };

            foreach (var c in cases)
            {
                Assert.Equal(c.Item3, c.Item1);
                var reader = new BinaryReader(new MemoryStream(c.Item1));
                Assert.Equal(c.Item4, reader.ReadArg(c.Item2).ToString());
                // The position check proves ReadArg consumed exactly the encoded bytes, so a
                // following argument would start in the right place.
                Assert.Equal(c.Item1.Length, reader.BaseStream.Position);
            }

            // A fourth argument of 4 is refused with IOException rather than producing bytes.
            Assert.Throws<IOException>(() => Written(w => w.WriteIntArgument(1, ArgType.Integer, false, 4)));
            // An offset in the long form with no byte count is not an encoding.
            Assert.Throws<IOException>(() => new BinaryReader(new MemoryStream(new byte[] { 0xC0 })).ReadArg(ArgType.Integer));
        }

        [Fact]
        public void StringArgumentsEndAtOneZeroSoTheNextArgumentFollows()
        {
            // "b\0" already ends in a zero, and the expected bytes show only one zero after 'b',
            // so an embedded terminator is not doubled.
            byte[] bytes = Written(w =>
            {
                w.WriteStringArgument("a.rbf");
                w.WriteStringArgument("b\0");
                w.WriteIntArgument(6, ArgType.GlobalOffset);
            });
            Assert.Equal(new byte[] { 0x80, (byte)'a', (byte)'.', (byte)'r', (byte)'b', (byte)'f', 0, 0x80, (byte)'b', 0, 0x66 }, bytes);

            var reader = new BinaryReader(new MemoryStream(bytes));
            Assert.Equal("\"a.rbf*\"", reader.ReadArg(ArgType.String).ToString());
            Assert.Equal("\"b*\"", reader.ReadArg(ArgType.String).ToString());
            // The offset written after the two strings decodes correctly, so neither string read
            // took more than its own terminator.
            Assert.Equal("G[6]", reader.ReadArg(ArgType.Integer).ToString());
        }

        [Fact]
        public void CommandHeaderPacksTheVariableCountsAndEndsTheCommand()
        {
            // The two bytes after the first are 0x305 | (5 << 10) = 0x1705 in little-endian order.
            // The payload bytes follow in the order given, and 0x0A closes the command.
            byte[] command = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 0x305, 5, new byte[] { 1, 2 }, new byte[] { 3 });
            Assert.Equal(new byte[] { 0x00, 0x05, 0x17, 1, 2, 3, 0x0A }, command);

            // The command object yields only the header, with no closing byte; its first byte
            // differs from the reply form's (0x80 instead of 0x00).
            using (var command2 = new PBrickDirectCommandObject(CommandType.DirectNoReply, 0x305, 5))
            {
                Assert.Equal(new byte[] { 0x80, 0x05, 0x17 }, command2.ToArray());
            }
        }

        [Fact]
        public void SubcommandsMatchTheCombinedOpCodes()
        {
            Assert.True(StartsWith(DirectCommandBuilder.DeleteFile("../prjs/a.rbf"), OpCodeBytes(PBrickOpCode.opFileRemove)));
            Assert.True(StartsWith(DirectCommandBuilder.LoadImage("../prjs/a.rbf", 1, 0, 4), OpCodeBytes(PBrickOpCode.opFileLoadImage)));
            Assert.True(StartsWith(DirectCommandBuilder.PutInMruList("../prjs/a.rbf"), OpCodeBytes(PBrickOpCode.opFilePutCacheFile)));
            Assert.True(StartsWith(DirectCommandBuilder.DoesFileExist("log.rdf", 0), OpCodeBytes(PBrickOpCode.opFileNameExist)));
            // The last byte, 0x65, is the same encoding the round-trip test expects for the global
            // offset G[5].
            Assert.Equal(new byte[] { 0x81, 0x01, 0x65 }, DirectCommandBuilder.GetBrickPowerStatus(5));

            // 0x67 follows the pattern of 0x65 for G[5], so the status lands at global offset 7.
            Assert.Equal(new byte[] { (byte)PBrickOpCode.opPROGRAMINFO, (byte)InfoCommand.GetStatus, 0x01, 0x67 }, DirectCommandBuilder.GetProgramStatus(ProgramSlot.UserSlot, 7));
            Assert.Equal(new byte[] { (byte)PBrickOpCode.opPROGRAMINFO, (byte)InfoCommand.ObjectStart, 0x01, 0x01 }, DirectCommandBuilder.ProgramObjectStart(ProgramSlot.UserSlot, 1));
        }

        [Fact]
        public void FavorItemRepliesFitTheThirtyFourGlobalBytesTheServerReads()
        {
            byte[] bytes = DirectCommandBuilder.GetFavorItem(3);
            Assert.True(StartsWith(bytes, OpCodeBytes(PBrickOpCode.OpComFavorItem)));

            // Skips the two opcode bytes, then reads the seven integer arguments one after
            // another.
            var reader = new BinaryReader(new MemoryStream(bytes, 2, bytes.Length - 2));
            var args = new string[7];
            for (int i = 0; i < args.Length; i++)
            {
                args[i] = reader.ReadArg(ArgType.Integer).ToString();
            }

            // Name of up to 30 bytes at 0, then paired, connected and the two-byte device type.
            Assert.Equal(new[] { "2", "3", "30", "G[0]", "G[30]", "G[31]", "G[32]" }, args);
        }

        [Fact]
        public void GeneratedScriptsJumpToTheirTargets()
        {
            // Log file names: a free name skips 38 bytes to the end; otherwise the loop jumps 53
            // bytes back to the concatenation that rebuilds the name.
            byte[] resolve = DirectCommandBuilder.ResolveLogFileName("../prjs/log");
            // A false branch followed by a one-byte offset of 38.
            byte[] branch = { (byte)PBrickOpCode.opJRFALSE, 0x6C, 0x81, 38 };
            // The jump is relative to the byte after the branch instruction, so adding 38 must
            // reach the end of the script.
            int afterBranch = IndexOf(resolve, branch) + branch.Length;
            Assert.Equal(resolve.Length, afterBranch + 38);
            byte[] concat = OpCodeBytes(PBrickOpCode.opStringConcat);
            // The loop's target is 53 bytes before the end, and the concatenation opcode must
            // start exactly there.
            Assert.True(StartsWith(resolve, concat, resolve.Length - 53));
            // The three-byte pattern must sit six bytes after the start of that concatenation,
            // which ties the jump target to the expected instruction.
            Assert.Equal(IndexOf(resolve, new byte[] { 0x6D, 0xC6, 0x10 }) - 6, resolve.Length - 53);

            // Clearing a folder: the closing jump goes back to the read of the next subfolder name.
            byte[] clean = DirectCommandBuilder.CleanDirectory("../prjs/");
            // The script ends in 0x81 followed by a one-byte offset.
            Assert.Equal(0x81, clean[clean.Length - 2]);
            // The offset is signed and counts from the end of the script. For example, a last byte
            // of 0xE0 is -32, so the target would be 32 bytes before the end.
            int target = clean.Length + (sbyte)clean[clean.Length - 1];
            Assert.True(StartsWith(clean, OpCodeBytes(PBrickOpCode.opFileGetSubFolderName), target));
        }

        /// <summary>
        /// Returns the first index where pattern occurs, or -1. A -1 here would give a wrong
        /// afterBranch, so the assertion after it fails instead of passing by chance.
        /// </summary>
        private static int IndexOf(byte[] bytes, byte[] pattern)
        {
            for (int i = 0; i + pattern.Length <= bytes.Length; i++)
            {
                if (StartsWith(bytes, pattern, i))
                {
                    return i;
                }
            }

            return -1;
        }

        [Fact]
        public void SystemCommandsCarryLengthsAndTerminatedNames()
        {
            // 300 is 0x012C, so the length appears as a four-byte little-endian value after the
            // two command bytes.
            byte[] header = SystemCommandBuilder.FileDownloadHeader("a.rbf", new byte[300]);
            Assert.Equal(new byte[] { 0x01, 0x92, 0x2C, 0x01, 0x00, 0x00 }, new ArraySegment<byte>(header, 0, 6));
            // The file name follows as UTF-8 with a single terminating zero.
            Assert.Equal("a.rbf\0", Encoding.UTF8.GetString(header, 6, header.Length - 6));

            // The output holds data[1] and data[2] (8 and 7), so the section takes two bytes
            // starting at offset 1, with 5 written before the data.
            byte[] section = SystemCommandBuilder.FileDownloadSection(new byte[] { 9, 8, 7, 6 }, 2, 1, 5);
            Assert.Equal(new byte[] { 0x01, 0x93, 5, 8, 7 }, section);
            // A section of 65533 bytes is refused with ArgumentOutOfRangeException even though the
            // source array is large enough.
            Assert.Throws<ArgumentOutOfRangeException>(() => SystemCommandBuilder.FileDownloadSection(new byte[70000], 65533, 0, 1));

            // The boolean picks a different command byte, found at index 1 of the header.
            Assert.Equal(0x99, SystemCommandBuilder.FileUploadHeader("../prjs/", 100, true)[1]);
            Assert.Equal(0x94, SystemCommandBuilder.FileUploadHeader("../prjs/a", 100, false)[1]);
            Assert.Equal(0x9A, SystemCommandBuilder.FileUploadSection(2, 100, true)[1]);
        }
    }
}
