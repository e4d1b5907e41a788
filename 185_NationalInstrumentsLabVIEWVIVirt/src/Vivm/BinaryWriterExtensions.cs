using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    /// <summary>Extension methods to allow BinaryWriter to process values of common LabVIEW VI Runtime types.</summary>
    public static class BinaryWriterExtensions
    {
        /// <summary>Writes an instruction to the underlying stream. No arguments.</summary>
        /// <param name="stream">The stream to act upon.</param>
        /// <param name="opCode">The desired opcode.</param>
        public static void WriteOpCode(this BinaryWriter stream, OpCode opCode)
        {
            // Only the low byte of the opcode is written; opcodes must fit in one byte.
            stream.Write((byte)opCode);
        }

        /// <summary>Writes an instruction to the underlying stream. Two arguments.</summary>
        /// <param name="stream">The stream to act upon.</param>
        /// <param name="opCode">The desired opcode.</param>
        /// <param name="argument1">The first argument.</param>
        /// <param name="argument2">The second argument.</param>
        public static void WriteInstruction(this BinaryWriter stream, OpCode opCode, VmbArg argument1, VmbArg argument2)
        {
            stream.Write((byte)opCode);
            WriteArg(stream, argument1);
            WriteArg(stream, argument2);
        }

        /// <summary>Writes an instruction to the underlying stream. Three arguments.</summary>
        /// <param name="stream">The stream to act upon.</param>
        /// <param name="opCode">The desired opcode.</param>
        /// <param name="argument1">The first argument.</param>
        /// <param name="argument2">The second argument.</param>
        /// <param name="argument3">The third argument.</param>
        public static void WriteInstruction(this BinaryWriter stream, OpCode opCode, VmbArg argument1, VmbArg argument2, VmbArg argument3)
        {
            stream.Write((byte)opCode);
            WriteArg(stream, argument1);
            WriteArg(stream, argument2);
            WriteArg(stream, argument3);
        }

        /// <summary>Writes a Vivm TypePrim value to the underlying stream.</summary>
        /// <param name = "stream">The stream to act on.</param>
        /// <param name="typePrim">The value to write.</param>
        public static void WriteType(this BinaryWriter stream, TypePrim typePrim)
        {
            stream.Write((byte)typePrim);
        }

        /// <summary>Writes a UInt32 to the underlying stream in the required variable byte-width.</summary>
        /// <param name = "stream">The stream to act on.</param>
        /// <param name="value">The value to write.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Vbw", Justification = "TODO")]
        public static void WriteVbwUInt(this BinaryWriter stream, int value)
        {
            // Negative values have no encoding here and are rejected before any byte is written.
            if (value < 0)
            {
                throw new IOException("Invalid numeric value.");
            }

            if (value <= 0x7f)
            {
                stream.Write((byte)value);
            }
            else if (value <= 0xff)
            {
                stream.Write((byte)0x80);
                stream.Write((byte)value);
            }
            else if (value <= 0xffff)
            {
                stream.Write((byte)0x81);
                stream.Write((ushort)value);
            }
            else
            {
                stream.Write((byte)0x82);
                // Five bytes in total: the 0x82 marker followed by the 32-bit value.
                stream.Write(value);
            }
        }

        /// <summary>Computes the size of a variable-length UInt32.</summary>
        /// <param name = "size">Number of bytes to represent.</param>
        /// <returns>Number of bytes.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Vbw", Justification = "TODO")]
        public static int GetVbwUInt32Size(this int size)
        {
            // Must stay in step with WriteVbwUInt: 200 needs 2 bytes, 70000 needs 5.
            if (size < 0)
            {
                throw new InvalidOperationException("Invalid numeric value");
            }
            else if (size <= 0x7f)
            {
                return 1;
            }
            else if (size <= 0xff)
            {
                return 2;
            }
            else if (size <= 0xffff)
            {
                return 3;
            }
            else
            {
                return 5;
            }
        }

        /// <summary>Encodes constant data with an unknown type in the VIVM instruction stream.</summary>
        /// <param name="stream">The stream to act on.</param>
        /// <param name="constValue">Data to encode.</param>
        public static void WriteConstArgBytes(this BinaryWriter stream, byte[] constValue)
        {
            // Byte payloads use lead byte 0x85 followed by a variable-width length, then the raw
            // bytes; an empty array still writes the marker and a zero length.
            stream.Write((byte)0x85);

            WriteVbwUInt(stream, constValue.Length);
            stream.Write(constValue);
        }

        /// <summary>Encodes constant data with unknown type in the VIVM instruction stream.</summary>
        /// <param name="stream">The stream to act on.</param>
        /// <param name="constValue">Data to encode.</param>
        public static void WriteConstArgBytes(this BinaryWriter stream, float constValue)
        {
            // Lead 0x82 is inline data with size code 2, which ReadArg expects for a four-byte
            // float.
            stream.Write((byte)0x82);
            stream.Write(constValue);
        }

        /// <summary>Encodes constant data with unknown type in the VIVM instruction stream.</summary>
        /// <param name="stream">The stream to act on.</param>
        /// <param name="constValue">Data to encode.</param>
        public static void WriteConstArgBytes(this BinaryWriter stream, uint constValue)
        {
            // Values above int.MaxValue become negative and are written in that signed form, so
            // they read back with the same 32 bits.
            WriteConstArgBytes(stream, (int)constValue);
        }

        /// <summary>Encodes constant data with unknown type in the VIVM instruction stream.</summary>
        /// <param name="stream">The stream to act on.</param>
        /// <param name="value">Data to encode.</param>
        public static void WriteConstArgBytes(this BinaryWriter stream, string value)
        {
            // Strings are sent as UTF-8 bytes with a length prefix and no terminator.
            var bytes = Encoding.UTF8.GetBytes(value);
            WriteConstArgBytes(stream, bytes);
        }

        /// <summary>Encodes constant data with unknown type in the VIVM instruction stream.</summary>
        /// <param name="stream">The stream to act on.</param>
        /// <param name="value">Data to encode.</param>
        public static void WriteConstArgBytes(this BinaryWriter stream, double value)
        {
            // Lead 0x83 is inline data with size code 3, matching ReadArg's eight-byte double
            // check.
            stream.Write((byte)0x83);
            stream.Write(value);
        }

        /// <summary>Encodes constant data with unknown type in the VIVM instruction stream.</summary>
        /// <param name="stream">The stream to act on.</param>
        /// <param name="value">Data to encode.</param>
        public static void WriteConstArgBytes(this BinaryWriter stream, int value)
        {
            WriteArg(stream, new VmbArg(value, (ArgType.Integer)));
        }

        /// <summary>Encode a condition code</summary>
        /// <param name="stream">The stream to act on.</param>
        /// <param name="ccode">Condition code to be written</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "ccode", Justification = "TODO")]
        public static void WriteArg(this BinaryWriter stream, ConditionCode ccode )
        {
            // The code is reduced to its low byte and written as a plain inline integer.
            WriteConstArgBytes( stream, ( int )( byte )ccode );
        }

        /// <summary>Writes an argument to the underlying stream.</summary>
        /// <param name="stream">The stream to act on.</param>
        /// <param name="argument">The value to write.</param>
        public static void WriteArg(this BinaryWriter stream, VmbArg argument)
        {
            ArgEncoding encoding;
            ArgType realType;

            // Program offsets and condition codes travel as plain inline integers; anything
            // without an encoding here throws before any byte is written.
            switch (argument.ArgType)
            {
                case (ArgType.FloatingPoint32):
                case (ArgType.FloatingPoint64):
                    encoding = ArgEncoding.InlineData;
                    realType = argument.ArgType;
                    break;

                case (ArgType.Integer):
                case (ArgType.ProgramOffset):
                case (ArgType.ConditionCode):
                    encoding = ArgEncoding.InlineData;
                    realType = ArgType.Integer;
                    break;

                case (ArgType.LocalOffset):
                    encoding = ArgEncoding.LocalRef;
                    realType = ArgType.Integer;
                    break;

                case (ArgType.GlobalOffset):
                    encoding = ArgEncoding.GlobalRef;
                    realType = ArgType.Integer;
                    break;

                default:
                    throw new InvalidOperationException("Bad argument encoding");
            }

            if (realType == ArgType.Integer)
            {
                var value = argument.IntegerValue;
                // Values 0-31 fit in the lead byte itself.
                if (value >= 0 && value <= 0x1fL)
                {
                    stream.Write((byte)((byte)encoding | (byte)value));
                }
                else
                {
                    // Bit 7 marks that a signed value follows in extra bytes, as ReadArg reads it,
                    // with the size code in the low bits: 0 for one, 1 for two, 2 for four.
                    encoding |= (ArgEncoding)((byte)0x80);
                    if (value >= sbyte.MinValue && value <= sbyte.MaxValue)
                    {
                        stream.Write((byte)encoding);
                        stream.Write((byte)value);
                    }
                    else if (value >= short.MinValue && value <= short.MaxValue)
                    {
                        // Example: 300 in a local reference gives lead 0x20|0x80|0x01 followed by
                        // 0x2C 0x01.
                        stream.Write((byte)((byte)encoding | 0x01));
                        stream.Write((short)value);
                    }
                    else
                    {
                        stream.Write((byte)((byte)encoding | 0x02));
                        stream.Write((uint)value);
                    }
                }
            }
            else if (realType == ArgType.FloatingPoint32)
            {
                WriteConstArgBytes(stream, argument.Float32Value);
            }
            else if (realType == ArgType.FloatingPoint64)
            {
                WriteConstArgBytes(stream, argument.Float64Value);
            }
        }
    }
}
