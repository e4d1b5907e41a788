using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    /// <summary>Extension methods to allow BinaryReader to process values of common LabVIEW VI Runtime types.</summary>
    public static class BinaryReaderExtensions
    {
        /// <summary>Reads a variable-byte-width UInt32 from the underlying stream.</summary>
        /// <param name="stream">The stream to act on.</param>
        /// <returns>The UInt32 value read from the stream. </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Vbw", Justification = "TODO")]
        public static uint ReadVbwUInt32(this BinaryReader stream)
        {
            // Lead byte 0x00-0x7F is the value itself; 0x80, 0x81 and 0x82 announce a following 1,
            // 2 or 4 byte little-endian value, mirroring WriteVbwUInt.
            var value = 0u;
            var b = stream.ReadByte();
            if ((b & 0x80) == 0)
            {
                value = b;
            }
            else if (b == 0x80)
            {
                value = stream.ReadByte();
            }
            else if (b == 0x81)
            {
                value = stream.ReadUInt16();
            }
            else if (b == 0x82)
            {
                value = stream.ReadUInt32();
            }
            else
            {
                // Any other lead byte with the high bit set has no defined width, so the stream
                // cannot be resynchronised and reading stops.
                throw new IOException("Invalid numeric encoding.");
            }

            return value;
        }

        /// <summary>Reads a Vivm TypePrim value from the underlying stream.</summary>
        /// <param name = "stream">The stream to act on.</param>
        /// <returns>The value read from the stream.</returns>
        public static byte ReadType(this BinaryReader stream)
        {
            return stream.ReadByte();
        }

        /// <summary>Reads an N-byte UInt32 value from the underlying stream.</summary>
        /// <param name = "stream">The stream to act on.</param>
        /// <param name="n">Number of bytes to read.</param>
        /// <returns>The value read from the stream. </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "n", Justification = "TODO")]
        public static uint ReadNByteUInt(this BinaryReader stream, ArgInlinedDataSize n)
        {
            switch (n)
            {
                case ArgInlinedDataSize.OneByte:
                    return stream.ReadByte();
                case ArgInlinedDataSize.TwoBytes:
                    return stream.ReadUInt16();
                case ArgInlinedDataSize.FourBytes:
                    return stream.ReadUInt32();
                default:
                    // An unrecognised size reads nothing and yields 0, leaving the stream position
                    // unchanged.
                    return 0;
            }
        }

        /// <summary>Reads an N-byte Int32 value from the underlying stream.</summary>
        /// <param name = "stream">The stream to act on.</param>
        /// <param name="n">Number of bytes to read.</param>
        /// <returns>The value read from the stream. </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "n", Justification = "TODO")]
        public static int ReadNByteInt(this BinaryReader stream, ArgInlinedDataSize n)
        {
            switch (n)
            {
                case ArgInlinedDataSize.OneByte:
                    return stream.ReadSByte();
                case ArgInlinedDataSize.TwoBytes:
                    return stream.ReadInt16();
                case ArgInlinedDataSize.FourBytes:
                    return stream.ReadInt32();
                default:
                    // As with the unsigned reader, an unrecognised size consumes no bytes and
                    // yields 0.
                    return 0;
            }
        }

        /// <summary>Reads an argument.</summary>
        /// <param name="stream">The stream to act on.</param>
        /// <param name="expectedType">Indicates the expected type of the read parameter.</param>
        /// <returns>
        /// A struct holding the argument value and VmbArgType.
        /// </returns>
        public static VmbArg ReadArg(this BinaryReader stream, ArgType expectedType)
        {
            var encoding = (ArgEncoding)stream.ReadByte();
            // Bits 5-6 select inline data, local reference or global reference; bits 0-4 hold
            // either a short value or the size code of following bytes.
            var encodingType = (ArgEncoding)(byte)((byte)encoding & 0x60);
            var flag = (byte)((byte)encoding & 0x1f);

            // Special encoding for Float64 and Float32, which are in-line but do not use
            // in-lined binary encoding.
            if (encodingType == ArgEncoding.InlineData)
            {
                // Floats carry a fixed size code (3 for eight bytes, 2 for four) and are read raw,
                // so they must be handled before the integer path would misread them.
                if (expectedType == ArgType.FloatingPoint64)
                {
                    if (0x3 != (byte)flag)
                    {
                        throw new IOException("Invalid Float64 arg encoding");
                    }

                    return new VmbArg(stream.ReadDouble());
                }
                else if (expectedType == ArgType.FloatingPoint32)
                {
                    if (0x2 != (byte)flag)
                    {
                        throw new IOException("Invalid Float32 arg encoding");
                    }

                    return new VmbArg(stream.ReadSingle());
                }
            }

            // Arg is encoded as integer
            long value;
            // With bit 7 set the low five bits are a size code for a signed value that follows;
            // otherwise they are the value itself, so short forms only cover 0-31.
            if (((byte)encoding & 0x80) != 0)
            {
                value = ReadNByteInt(stream, (ArgInlinedDataSize)flag);
            }
            else
            {
                value = flag;
            }

            if (encodingType == ArgEncoding.InlineData)
            {
                // Inline integers keep the caller's expected type, while references are always
                // reported as offsets.
                return new VmbArg(value, expectedType);
            }
            else if (encodingType == ArgEncoding.LocalRef)
            {
                return new VmbArg(value, ArgType.LocalOffset);
            }
            else if (encodingType == ArgEncoding.GlobalRef)
            {
                return new VmbArg(value, ArgType.GlobalOffset);
            }
            else
            {
                throw new IOException("Invalid arg encoding");
            }
        }
    }
}
