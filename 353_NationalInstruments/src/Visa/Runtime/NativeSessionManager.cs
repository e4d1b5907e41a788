/*
 * Lists the names of VISA sessions opened by a given application through the native session
 * enumeration API. GetOpenSessionNames converts the application reference to a 32-bit value and
 * obtains an enumeration handle. It reads names one at a time into a reused buffer until the
 * native call returns non-zero. The handle is released in a finally block. A missing native
 * library or a failed handle request yields an empty list instead of an exception, and the class
 * is exported as a single shared part behind ISessionManager.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.Visa.Runtime
{
    /// <summary>
    /// Provides session management capabilities.
    /// </summary>
    [Export(typeof(ISessionManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class NativeSessionManager : ISessionManager
    {
        /// <summary>
        /// Shared by all three DllImport attributes below.
        /// </summary>
        private const string _sessionManagerDll = @"nivisalvapi.dll";

        [DllImport(_sessionManagerDll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nivisa_lv_getOpenSessionEnumerationHandle_withContext")]
        private static extern Int32 GetOpenSessionEnumerationHandle(UInt32 lvAppReference, out UIntPtr sessionEnumHandle);

        [DllImport(_sessionManagerDll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nivisa_lv_nextOpenSessionInfo", CharSet = CharSet.Ansi)]
        private static extern Int32 NextOpenSessionInfo(UIntPtr sessionEnumHandle, StringBuilder sessionName);

        [DllImport(_sessionManagerDll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "nivisa_lv_releaseOpenSessionEnumerationHandle")]
        private static extern Int32 ReleaseOpenSessionEnumerationHandle(UIntPtr sessionEnumHandle);

        /// <summary>
        /// Retrieves the open session names for a specific applications.
        /// </summary>
        /// <param name="lvAppReference">The application context that opened this session.</param>
        /// <returns>A collection of open sessions.</returns>
        public IReadOnlyCollection<string> GetOpenSessionNames(ApplicationReference lvAppReference)
        {
            // Returned as is, so it stays empty on any failure path.
            var sessionNames = new List<string>();
            try
            {
                UIntPtr sessionEnumHandle;
                // Zero means a handle was obtained; any other status skips enumeration.
                if (GetOpenSessionEnumerationHandle(Convert.ToUInt32(lvAppReference), out sessionEnumHandle) == 0)
                {
                    try
                    {
                        // One 1024-character buffer serves every call; ToString makes a new string
                        // before the next call overwrites it.
                        var sessionName = new StringBuilder(1024);
                        // Each zero return supplies the next name, and any non-zero status ends
                        // the loop.
                        while (NextOpenSessionInfo(sessionEnumHandle, sessionName) == 0)
                        {
                            sessionNames.Add(sessionName.ToString());
                        }
                    }
                    finally
                    {
                        // Runs even if reading throws, so an obtained handle is always released.
                        ReleaseOpenSessionEnumerationHandle(sessionEnumHandle);
                    }
                }
            }
            catch (DllNotFoundException) { }
            return sessionNames;
        }
    }
}
