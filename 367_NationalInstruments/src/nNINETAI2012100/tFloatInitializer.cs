/*
 * Declares an 8-byte native union whose integer and double fields share offset zero, so either one
 * sets the same bits.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace nNINETAI2012100
{
	namespace nNIWOMBAT_1_0 
	{
		namespace nMath
		{
			[StructLayout(LayoutKind.Explicit, Size = 8)]
			[NativeCppClass]
			internal struct tFloatInitializer
			{
				[FieldOffset(0)]
				public ulong fInteger;
				[FieldOffset(0)]
				public double fFloat;
			}
		}
	}
}
