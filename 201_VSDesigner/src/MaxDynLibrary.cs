using System;
using System.Runtime.InteropServices;
using NationalInstruments.VSDesigner;
using NationalInstruments.VSDesigner.DLLs;

#region MaxDynLibrary

internal class MaxDynLibrary {
	#region Externals

	[DllImport(MAXDYNLOAD_LIB, EntryPoint="GetCurrentMaxPath")]
	public static extern string GetCurrentMaxPath ();

	[DllImport(MAXDYNLOAD_LIB, EntryPoint="MaxFree")]
	public static extern void MaxFree (string buf);
	
	[DllImport(MAXDYNLOAD_LIB, EntryPoint="MaxCleanup")]
	private static extern void MaxCleanup ();

	#endregion
	#region Constructors / Destructors

	private MaxDynLibrary () {}

	#endregion
	#region Public Methods

	/// <summary>
	/// This method loads the MaxDynLoad DLL from the VS.NET installation path. This should
	/// always be the path where the DLL resides. Clients should generally be
	/// aware that if this call fails, the resulting exception should be caught.
	/// </summary>
	public static void Load () {
		// Only load the library if we have not already done so.
		if (!s_loaded) {
			// Get the path to the VS executable, and build the path to the DLL.
			string path = NationalInstruments.VSDesigner.Utilities.StringUtil.EnsureTrailingBackslash
				(NationalInstruments.VSDesigner.Config.InstallDir);

			// Load the DLL.
			s_hModule = Win32Dll.LoadLibrary (path + MAXDYNLOAD_LIB);
			if (s_hModule.ToInt32() == 0) {
				Marshal.ThrowExceptionForHR (Marshal.GetHRForLastWin32Error ());
			}

			// Set the flag in case other callers also check.
			s_loaded = true;
		}
	}

	
	/// <summary>
	/// This method unloads the MaxDynLoad DLL, if it was previously loaded.
	/// </summary>
	public static void Unload () {
		// Only unload the library if we have loaded it, and it has been loaded (not zero).
		if (s_loaded && s_hModule.ToInt32() != 0) {
			Win32Dll.FreeLibrary (s_hModule);
			MaxCleanup ();

			// Clear the flag in case other callers also check.
			s_loaded = false;
		}
	}

	#endregion
	#region Private Fields

	private const string MAXDYNLOAD_LIB = "MaxDyn.dll";

	private static IntPtr s_hModule = IntPtr.Zero;
	private static bool s_loaded = false;

	#endregion
}

#endregion
