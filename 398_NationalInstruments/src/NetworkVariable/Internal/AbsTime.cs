/*
 * Fixes a 16-byte explicit layout: unsigned fractions at offset zero, signed seconds at offset
 * eight.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NetworkVariable.Internal
{
	[StructLayout(LayoutKind.Explicit)]
	internal struct AbsTime
	{
		[FieldOffset(0)]
		public UInt64 fractions;
		[FieldOffset(8)]
		public Int64 seconds;
	}
}
