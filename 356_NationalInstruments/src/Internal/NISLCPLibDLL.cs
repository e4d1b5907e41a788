/*
 * Loads the native SLCP library once, when the class is first used, so that the P/invoke entry
 * points below can be resolved. The static constructor gets candidate paths from
 * GetCandidateSlcpDllPaths: the bare library name first, then any path read from the local-machine
 * registry. It calls Win32.LoadLibrary on each path until IsLibraryLoaded reports a handle. Load
 * failures are swallowed, so a missing library shows up only when an extern method is called.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// NISLCPLib P/invoke methods.
    /// </summary>
    [SecuritySafeCritical]
    internal class NISlcpLibDll
    {
        private const string SlcpLibraryDllName = "nislcplib.dll";
        /// <summary>
        /// Set only by GetCandidateSlcpDllPaths; stays null when the registry subkey cannot be
        /// opened.
        /// </summary>
        private static string _slcpDllPath = null;
        
        /// <summary>
        /// The <c>bool</c> variable to identify whether 32bit or 64bit.
        /// </summary>
        private static readonly bool Is64Bit = IntPtr.Size == 8;

        /// <summary>
        /// Zero until a LoadLibrary call in the static constructor succeeds, and not changed after
        /// the first success.
        /// </summary>
        private static IntPtr _hSlcpLibraryDll = IntPtr.Zero;
        
        [DllImport(SlcpLibraryDllName, EntryPoint = "IsTAPInstalled", CallingConvention = CallingConvention.Cdecl)]
        public static extern int IsTAPInstalled();

        [DllImport(SlcpLibraryDllName, EntryPoint = "TAPSaveDataValidated",
            CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl, ThrowOnUnmappableChar = true)]
        public static extern void TAPSaveDataValidated(
            string clientName, string version, string UID, string value, string reservedField);

        [DllImport(SlcpLibraryDllName, EntryPoint = "TAPLaunchIOProcess", CallingConvention = CallingConvention.Cdecl)]
        public static extern int TAPLaunchIOProcess();

        private const string SLCPRegistrySubkeyName = @"SOFTWARE\National Instruments\Measurement Studio\Shared\Components\Common";
        private const string SLCPRegistrySubkeyValue = "SlcpDllPath";

        /// <summary>
        /// Gets a value indicating whether the library is loaded.
        /// </summary>
        /// <returns>true or false based on the availablity of library.</returns>
        private static bool IsLibraryLoaded
        {
            get
            {
                if (_hSlcpLibraryDll != IntPtr.Zero)
                {
                    return true;
                }

                return false;
            }
        }

        static NISlcpLibDll()
        {
            // Order matters: the bare name is tried before the registry path, so a library found
            // through the normal search order wins.
            List<string> dllPathList = GetCandidateSlcpDllPaths();

            foreach (string path in dllPathList)
            {
                try
                {
                    // If this path fails, the handle is zero or the call throws, and the loop
                    // moves on. When every candidate fails, the handle stays zero.
                    _hSlcpLibraryDll = Win32.LoadLibrary(path);
                }
                catch
                {
                    // ignore load error
                }
                if (IsLibraryLoaded)
                {
                    break;
                }
            }
        }

        private static List<string> GetCandidateSlcpDllPaths()
        {
            List<string> candidatePaths = new List<string>();
            candidatePaths.Add(SlcpLibraryDllName);

            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SLCPRegistrySubkeyName))
                {
                    // When the subkey is missing, OpenSubKey returns null and this line throws;
                    // the catch then leaves the list holding only the bare name.
                    _slcpDllPath = (string)key.GetValue(SLCPRegistrySubkeyValue);
                }
                candidatePaths.Add(_slcpDllPath);
            }
            catch
            {
            }

            return candidatePaths;
        }

        /// <summary>
        /// Reading this property runs the static constructor first, so it returns the registry
        /// value seen during loading, or null.
        /// </summary>
        public static string SlcpDllPath
        {
            get { return _slcpDllPath; }
        }
    }
}
