/*
 * Binds fusion.dll's CreateAssemblyEnum, which returns an HRESULT and fills ppEnum with an
 * enumerator over cached assemblies.
 */
using System;
using System.Runtime.InteropServices;

namespace c
{
	internal sealed class FusionFunctions
	{
		[DllImport("fusion.dll")]
		public static extern int CreateAssemblyEnum(
			ref NationalInstruments.LabVIEW.IAssemblyEnum ppEnum, 
			IntPtr pUnkReserved, 
			NationalInstruments.LabVIEW.IAssemblyName pName, 
			AssemblyCacheFlags flags, 
			IntPtr pvReserved);
	}

	/// <summary>
	/// Values combine bitwise, e.g. GAC | ZAP is 0x3.
	/// </summary>
	[Flags]
	internal enum AssemblyCacheFlags
	{
		GAC = 0x2,
		DOWNLOAD = 0x4,
		ZAP = 0x1
	}
}
