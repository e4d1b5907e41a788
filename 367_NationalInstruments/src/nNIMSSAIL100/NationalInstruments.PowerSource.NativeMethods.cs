/*
 * Declares a packed 40-byte native struct for one power reading: read time, then output and sense
 * voltage and current.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace nNIMSSAIL100
{
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 40)]
	[NativeCppClass]
	internal struct AnalogPowerRead
	{
		public double readTime;
		public double outputVoltage;
		public double outputCurrent;
		public double senseVoltage;
		public double senseCurrent;
	}
}
