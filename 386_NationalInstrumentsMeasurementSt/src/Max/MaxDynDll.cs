/*
 * Loads the native library from Config.DllPath at most once per success, and reads the path string
 * it reports by turning the returned ANSI pointer into a managed string.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.MeasurementStudio.Max
{
	[SuppressMessage("Microsoft.Design", "CA1060:MovePInvokesToNativeMethodsClass")]
	static class MaxDynDll
	{
	    /// <summary>
	    /// Zero means not loaded yet; a successful handle is kept so later LoadDll calls skip
	    /// loading.
	    /// </summary>
	    private static System.IntPtr _hModule = System.IntPtr.Zero;
        public static void LoadDll()
        {
            if (_hModule == System.IntPtr.Zero)
            {
                _hModule = NationalInstruments.MeasurementStudio.NativeMethods.LoadLibrary(Config.DllPath);
                if (_hModule == System.IntPtr.Zero)
                {
                    // Throws the exception for the last Win32 error; the handle stays zero, so a
                    // later call retries.
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(System.Runtime.InteropServices.Marshal.GetHRForLastWin32Error());
                }
            }
        }
        internal static string GetCurrentMaxPath()
        {
            string pathString = string.Empty;
            IntPtr pString = NativeMethods.GetCurrentMaxPath();
            // A null pointer gives an empty string, never null.
            if (pString != IntPtr.Zero)
            {
                pathString = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(pString);;
            }
            return pathString;
        }
	}
}
