/*
 * Encodes VM arguments and opcodes in the lead-byte format that ReadArg decodes. The shorter
 * integer overloads end in the four-argument WriteIntArgument, with ArgSize picking the smallest
 * encoded length for the value. Strings get lead byte 0x80 and a zero terminator, and floats get
 * 0x83 followed by four bytes.
 */
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
	using System;
	using System.IO;
	using System.Text;

	/// <summary>
	/// Extension methods used to generate PBrick API commands
	/// </summary>
	public static class BinaryWriterExtensions
	{
        /// <summary>
        /// parameterLength counts the lead byte plus its payload. A length of 1 packs the value
        /// into the lead byte, while 2, 3 and 5 append one, two or four little-endian bytes after a
        /// 0x81, 0x82 or 0x83 lead. Any other length throws IOException.
        /// </summary>
        public static void WriteIntArgument(this BinaryWriter stream, int argument, ArgType argumentType, bool isHandle, int parameterLength)
		{
			byte headerByte;

			switch (argumentType)
			{
				case ArgType.Integer:
					headerByte = 0x00;
					break;
				case ArgType.LocalOffset:
					headerByte = 0x40;
					break;
				case ArgType.GlobalOffset:
                    headerByte = 0x60;
					break;
				default:
					headerByte = 0x00;
					break;
			}

			if (isHandle)
			{
                // Bit 0x10 marks a handle, and a handle is never packed into the lead byte, so a
                // length of 1 is raised to 2.
                headerByte |= 0x10;

				if (parameterLength == 1)
				{
					parameterLength = 2;	// don't allow non-word handles
				}
			}

			switch (parameterLength)
			{
				case 1:
					// The mask keeps six bits, which the reader sees as a sign bit and five value
					// bits: -3 & 0x3F is 0x3D, which reads back as -3.
					stream.Write((byte)(headerByte | (argument & 0x3F)));
					break;
				case 2:
                    stream.Write((byte)(headerByte | 0x81));
					stream.Write((byte)argument);
					break;
				case 3:
                    stream.Write((byte)(headerByte | 0x82));
					stream.Write((short)argument);
					break;
				case 5:
                    stream.Write((byte)(headerByte | 0x83));
					stream.Write(argument);
					break;
				default:
					throw new IOException("Invalid numeric value.");
			}
		}

		public static void WriteIntArgument(this BinaryWriter stream, int argument, ArgType argumentType)
		{
			stream.WriteIntArgument(argument, argumentType, false);
		}
        
		public static void WriteIntArgument(this BinaryWriter stream, int argument, ArgType argumentType, bool isHandle)
		{
			stream.WriteIntArgument(argument, argumentType, isHandle, ArgSize(argument));
		}
        
		public static void WriteOpCode(this BinaryWriter stream, PBrickOpCode opCode)
		{
			// Opcodes above 0xFF are written as two bytes, high byte first, so 0x1234 gives 0x12
			// then 0x34, because on a little-endian host index 1 of GetBytes holds the high byte.
			if ((int)opCode > 0xFF)
			{
				byte[] highOpCode = BitConverter.GetBytes((ushort)opCode);				
				stream.Write(highOpCode[1]);
				stream.Write(highOpCode[0]);
			}
			else
			{
			    stream.Write((byte)opCode);
			}
		}

		public static void WriteStringArgument(this BinaryWriter writer, string value)
		{
            writer.Write((byte)0x80);
            // The brick reads the string up to a zero byte: one is added unless value ends in it.
            var temp = Latin1Encoder.GetBytes(value);
			writer.Write(temp);
			if (temp.Length == 0 || temp[temp.Length - 1] != 0)
			{
				writer.Write((byte)0);
			}
		}

		public static void WriteFloatArgument(this BinaryWriter stream, float value)
		{
			stream.Write((byte)0x83);
			stream.Write(value);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification="TODO")] 
		public static int ArgSize(int value)
		{
			// Lengths include the lead byte: 20 needs 1, 100 needs 2, 1000 needs 3 and 70000 needs
			// 5.
			if (value >= -32 && value <= 31)
			{
				return 1;
			}

			if (value >= sbyte.MinValue && value <= sbyte.MaxValue)
			{
				return 2;
			}

			if (value >= short.MinValue && value <= short.MaxValue)
			{
				return 3;
			}

			return 5;
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification="TODO")] 
		public static int ArgSize(float value)
		{
			// Every float takes the 0x83 lead byte plus four bytes, whatever its value.
			return 5;
		}
    }
}
