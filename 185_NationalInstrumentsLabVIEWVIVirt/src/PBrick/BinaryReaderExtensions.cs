/*
 * Decodes one VM argument from a byte stream. ReadArg reads a lead byte and uses its high bits to
 * choose an offset, a zero-terminated string, a float or an integer, calling ReadIntValueBytes or
 * ReadStringBytes for any bytes that follow. The resulting PolyArgument carries the chosen type
 * and the value in the matching property.
 */
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
	using System.IO;
	using System.Text;

	/// <summary>
	/// Reader extension methods
	/// </summary>
	public static class BinaryReaderExtensions
	{
		/// <summary>
		/// Reads bytes up to and including the first zero and decodes all of them, so the
		/// terminator ends up as a '\0' character at the end of the string.
		/// </summary>
		private static string ReadStringBytes(this BinaryReader stream)
		{
			byte[] bytes = new byte[2000];

			int index = 0;
			byte b;
			do
			{
                b = stream.ReadByte();
				bytes[index++] = b;
			} while (b != 0);

			return Encoding.UTF8.GetString(bytes, 0, index);
		}

		private static int ReadIntValueBytes(this BinaryReader stream, LeadByte leadByte)
		{
			// With bit 0x80 set, the low two bits say how many bytes follow, and any combination
			// outside the three cases throws. Otherwise the value is the lead byte's low five
			// bits, so 0x45 gives 5.
			if (((byte)leadByte & 0x80) != 0)
			{
				switch ((LeadByte)((byte)leadByte & 0x03))
				{
					case LeadByte.OneByteFollows:
						// One following byte is read unsigned for offsets and signed for constants.
						if (((byte)leadByte & 0x40) != 0)
						{
							return stream.ReadByte();
						}
						return stream.ReadSByte();
					case LeadByte.TwoBytesFollow:
						return stream.ReadInt16();
					case LeadByte.BytesToFollowMask:
						return stream.ReadInt32();
					default:
						throw new IOException("bad byte count encoding");
				}
			}

            return (byte)leadByte & 0x1F;
		}

		public static PolyArgument ReadArg(this BinaryReader stream, ArgType expectedType)
		{
			LeadByte leadByte = (LeadByte)stream.ReadByte();

			PolyArgument arg = new PolyArgument();
			if (((byte)leadByte & 0x40) != 0)
			{
				// Offset

				if (((byte)leadByte & 0x20) != 0)
				{
					// is global
					arg.ArgType = ArgType.GlobalOffset;
				}
				else
				{
					arg.ArgType = ArgType.LocalOffset;
				}
				
				arg.IntValue = ReadIntValueBytes(stream, leadByte);
			}
			else if (((byte)leadByte & 0x80) != 0)
			{
				// TypeExtended
				if (((byte)leadByte & 0x03) == 0)
				{
					// String
                    arg.ArgType = ArgType.String;
					arg.StringValue = ReadStringBytes(stream);
					// The kept terminator turns into '*', so the bytes "AB\0" yield "AB*".
					arg.StringValue = arg.StringValue.Replace('\0', '*');
				}
				else if (expectedType == ArgType.FloatingPoint)
				{
                    // A float is read as four bytes whatever the count bits say, and only when the
                    // caller expects a floating-point argument.
                    arg.SingleValue = stream.ReadSingle();
					arg.ArgType = expectedType;
				}
				else
				{
                    arg.IntValue = ReadIntValueBytes(stream, leadByte);
					arg.ArgType = expectedType;
				}
			}
			else
			{
				// Immediate
				arg.ArgType = expectedType;

                if (((byte)leadByte & 0x20) != 0)
				{
                    // Bit 0x20 is the sign of the five-bit immediate: lead byte 0x3D gives 0x1D |
                    // 0xE0 = 0xFD, which as an sbyte is -3.
                    arg.IntValue = (sbyte)(((byte)leadByte & 0x1F) | 0xE0); // extend this out into a signed int
				}
				else
				{
					arg.IntValue = (byte)leadByte & 0x1F;
				}
			}

			return arg;
		}
	}
}
