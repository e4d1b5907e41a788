/*
 * Tests the Vivm instruction stream by writing arguments and instructions with the BinaryWriter
 * extensions and reading them back with the BinaryReader extensions. Each case compares the exact
 * bytes first, then the decoded kind and value. Floats are checked for their width marker. The
 * writer's refusal of an argument kind leaves the stream untouched, and the reader rejects bytes
 * whose kind or width does not fit. Variable-width unsigned lengths and constant byte strings
 * close the tests, where the computed size must match the bytes written.
 */
using System;
using System.IO;
using System.Text;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm;
using Xunit;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Tests
{
    /// <summary>
    /// The Vivm instruction stream: what the writer encodes, the reader must decode to the same
    /// argument, in every width and kind.
    /// </summary>
    public class VivmEncodingTests
    {
        /// <summary>
        /// Returns exactly the bytes the write produced, from a fresh MemoryStream.
        /// </summary>
        private static byte[] Written(Action<BinaryWriter> write)
        {
            using (var stream = new MemoryStream())
            {
                write(new BinaryWriter(stream));
                return stream.ToArray();
            }
        }

        private static BinaryReader Reader(byte[] bytes)
        {
            return new BinaryReader(new MemoryStream(bytes));
        }

        [Fact]
        public void IntegerArgumentsRoundTripInEachWidthAndKind()
        {
            // The written bytes show the width chosen per value. 5 fits in one byte, while -1
            // takes a prefix and one byte. 200 and 300 take two little-endian bytes; 200 does so
            // although it fits in an unsigned byte. -40000 is 0xFFFF63C0 and 70000 is 0x00011170,
            // both written in four bytes.
            var cases = new[]
            {
                // value, kind written, bytes expected, kind read back
                Tuple.Create(new VmbArg(5), new byte[] { 0x05 }, ArgType.Integer),
                Tuple.Create(new VmbArg(-1), new byte[] { 0x80, 0xFF }, ArgType.Integer),
                Tuple.Create(new VmbArg(200, ArgType.LocalOffset), new byte[] { 0xA1, 0xC8, 0x00 }, ArgType.LocalOffset),
                Tuple.Create(new VmbArg(300, ArgType.LocalOffset), new byte[] { 0xA1, 0x2C, 0x01 }, ArgType.LocalOffset),
                Tuple.Create(new VmbArg(-40000, ArgType.GlobalOffset), new byte[] { 0xC2, 0xC0, 0x63, 0xFF, 0xFF }, ArgType.GlobalOffset),
                Tuple.Create(new VmbArg(70000, ArgType.ProgramOffset), new byte[] { 0x82, 0x70, 0x11, 0x01, 0x00 }, ArgType.ProgramOffset),
            };

            foreach (var c in cases)
            {
                byte[] bytes = Written(w => w.WriteArg(c.Item1));
                Assert.Equal(c.Item2, bytes);

                // The reader is told the kind that was written and must report the same kind back.
                VmbArg read = Reader(bytes).ReadArg(c.Item1.ArgType);
                Assert.Equal(c.Item3, read.ArgType);
                Assert.Equal(c.Item1.IntegerValue, read.IntegerValue);
            }
        }

        [Fact]
        public void InstructionsAndConditionCodesAreInlineIntegersAfterTheOpCode()
        {
            // The opcode byte comes first, then each argument in the order given, each in its own
            // encoding: the plain 40 takes a prefix byte before its value.
            byte[] bytes = Written(w => w.WriteInstruction(OpCode.opAddInt32, new VmbArg(1, ArgType.LocalOffset), new VmbArg(40), new VmbArg(2, ArgType.GlobalOffset)));
            Assert.Equal(new byte[] { 32, 0x21, 0x80, 40, 0x42 }, bytes);

            bytes = Written(w => w.WriteArg(ConditionCode.LessThan | ConditionCode.BranchIfTrueFlag));
            Assert.Equal(new byte[] { 0x12 }, bytes);
            // The decoded value keeps the branch flag, so EnumMask strips it before comparing with
            // the condition itself.
            VmbArg code = Reader(bytes).ReadArg(ArgType.ConditionCode);
            Assert.Equal(ConditionCode.LessThan, code.ConditionCodeValue & ConditionCode.EnumMask);
        }

        [Fact]
        public void FloatsCarryTheirSizeCodeAndTheReaderChecksIt()
        {
            byte[] single = Written(w => w.WriteArg(new VmbArg(1.5f)));
            byte[] dbl = Written(w => w.WriteArg(new VmbArg(-2.25)));
            Assert.Equal(0x82, single[0]);
            // One marker byte plus four bytes for the single and plus eight for the double.
            Assert.Equal(5, single.Length);
            Assert.Equal(0x83, dbl[0]);
            Assert.Equal(9, dbl.Length);

            Assert.Equal(1.5f, Reader(single).ReadArg(ArgType.FloatingPoint32).Float32Value);
            VmbArg readDouble = Reader(dbl).ReadArg(ArgType.FloatingPoint64);
            Assert.Equal(-2.25, readDouble.Float64Value);
            // A float argument does not convert to an integer; IntegerValue throws.
            Assert.Throws<InvalidOperationException>(() => readDouble.IntegerValue);

            // Reading with the other float width throws IOException, so width mismatches are not
            // silently reinterpreted.
            Assert.Throws<IOException>(() => Reader(single).ReadArg(ArgType.FloatingPoint64));
            Assert.Throws<IOException>(() => Reader(dbl).ReadArg(ArgType.FloatingPoint32));
        }

        [Fact]
        public void ArgumentsWithoutAnEncodingAreRefused()
        {
            using (var stream = new MemoryStream())
            {
                var writer = new BinaryWriter(stream);
                // The refusal happens before any byte is written, which the zero length below
                // confirms.
                Assert.Throws<InvalidOperationException>(() => writer.WriteArg(new VmbArg(4, ArgType.Object)));
                Assert.Equal(0, stream.Length);
            }

            // Kind bits 0x60 name no argument kind.
            Assert.Throws<IOException>(() => Reader(new byte[] { 0x65 }).ReadArg(ArgType.Integer));
        }

        [Fact]
        public void VariableWidthLengthsMatchTheirComputedSizeAndReadBack()
        {
            // 0x7F and 0x80 sit on either side of the one-byte limit; the larger values exercise
            // longer forms.
            foreach (int value in new[] { 0x7F, 0x80, 0x1234, 0x12345 })
            {
                byte[] bytes = Written(w => w.WriteVbwUInt(value));
                // GetVbwUInt32Size must agree with the bytes WriteVbwUInt actually wrote, so
                // callers can reserve space in advance.
                Assert.Equal(BinaryWriterExtensions.GetVbwUInt32Size(value), bytes.Length);
                Assert.Equal((uint)value, Reader(bytes).ReadVbwUInt32());
            }

            // Negative values are refused by both the writer (IOException) and the size
            // calculation (InvalidOperationException).
            Assert.Throws<IOException>(() => Written(w => w.WriteVbwUInt(-1)));
            Assert.Throws<InvalidOperationException>(() => BinaryWriterExtensions.GetVbwUInt32Size(-1));
            // This five-byte sequence is rejected by the reader with IOException.
            Assert.Throws<IOException>(() => Reader(new byte[] { 0x83, 0, 0, 0, 0 }).ReadVbwUInt32());

            // Constant bytes: marker 0x85, the length, then the UTF-8 bytes.
            string name = new string('v', 200);
            // A 200-character name gives a length of 200, written as the two bytes 0x80 and 200
            // after the marker.
            byte[] constant = Written(w => w.WriteConstArgBytes(name));
            Assert.Equal(new byte[] { 0x85, 0x80, 200 }, new[] { constant[0], constant[1], constant[2] });
            Assert.Equal(name, Encoding.UTF8.GetString(constant, 3, constant.Length - 3));
        }
    }
}
