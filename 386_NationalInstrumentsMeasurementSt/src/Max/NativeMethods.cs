/*
 * Declares three entry points imported from MaxDyn.dll; the first returns a raw pointer that
 * callers convert themselves.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace NationalInstruments.MeasurementStudio.Max
{
	[SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "False positive")]
	static class NativeMethods
	{
		[DllImport("MaxDyn.dll")]
        internal static extern IntPtr GetCurrentMaxPath();
		[DllImport("MaxDyn.dll")]
        internal static extern void MaxFree([MarshalAs(UnmanagedType.LPStr)] string stringToFree);
		[DllImport("MaxDyn.dll")]
        internal static extern void MaxCleanup();
	}
}
