/*
 * Declares two packed native-layout structs, each pairing a voltage level with a current limit,
 * one in doubles and one in 16-bit integers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace nNIMSRL100
{
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 16)]
	[NativeCppClass]
	internal struct tPowerVoltageAndCurrentF64
	{
		public double voltageLevel;
		public double currentLimit;
	}

	/// <summary>
	/// With Pack = 1, the two shorts fill exactly four bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 4)]
	[NativeCppClass]
	internal struct tPowerVoltageAndCurrentI16
	{
		public short voltageLevel;
		public short currentLimit;
	}
}
