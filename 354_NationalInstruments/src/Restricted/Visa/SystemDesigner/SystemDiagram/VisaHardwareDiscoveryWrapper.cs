/*
 * Loads a native VISA hardware discovery library once and exposes three of its exported functions
 * as delegates. The library path is built from a shared-directory value in the registry, and each
 * function is bound by its export name. The delegate types state the marshalling: cdecl calls,
 * ANSI strings, and an int status as the return value.
 */
using Microsoft.Win32;
using NationalInstruments.Core;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// A wrapper class for the nivisaHardwareDiscovery.dll.
    /// </summary>
    public class VisaHardwareDiscoveryWrapper
    {
        /// <summary>
        /// Holds the loaded library, which the static fields below depend on for their function
        /// pointers.
        /// </summary>
        private static readonly NativeSharedLibrary _hardwareDiscoveryDll;

        /// <summary>
        /// These fields are set once in the static constructor and are read-only afterwards.
        /// </summary>
        internal static readonly FindAndIdentifyGpibInstrumentsDelegate FindAndIdentifyGpibInstruments;
        internal static readonly IdentifyGpibInstrumentDelegate IdentifyGpibInstrument;
        internal static readonly IdentifySerialInstrumentDelegate IdentifySerialInstrument;

        /// <summary>
        /// The static constructor runs once, before the first use of any static member, so the
        /// library loads the first time a caller touches one of the delegate fields.
        /// </summary>
        static VisaHardwareDiscoveryWrapper()
        {
            // Reads the NISHAREDDIR64 value under the installer key and appends the relative path
            // of the discovery DLL. The empty string is the default that Registry.GetValue returns
            // when the key exists but the value does not.
            _hardwareDiscoveryDll = new NativeSharedLibrary(Path.Combine((string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\National Instruments\Common\Installer", "NISHAREDDIR64", string.Empty), @"NI-VISA\nivisaHardwareDiscovery.dll"), false);

            // Each export string must match the DLL's exported symbol; the managed field names can
            // differ, as FindAndIdentifyGpibInstruments does.
            FindAndIdentifyGpibInstruments = _hardwareDiscoveryDll.LoadFunction<FindAndIdentifyGpibInstrumentsDelegate>("FindIdentifyGpibInstruments");
            IdentifyGpibInstrument = _hardwareDiscoveryDll.LoadFunction<IdentifyGpibInstrumentDelegate>("IdentifyGpibInstrument");
            IdentifySerialInstrument = _hardwareDiscoveryDll.LoadFunction<IdentifySerialInstrumentDelegate>("IdentifySerialInstrument");
        }

        // Prototype for FindIdentifyGpibInstruments()
        //      visaStatus = FindIdentifyGpibInstruments (interfaceName)
        [return: MarshalAs(UnmanagedType.I4)]
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal delegate int FindAndIdentifyGpibInstrumentsDelegate([MarshalAs(UnmanagedType.LPStr)]
                                                                           string interfaceName);

        // Prototype for IdentifyGpibInstrument()
        //      visaStatus = IdentifyGpibInstrument (interfaceName, resourceName)
        [return: MarshalAs(UnmanagedType.I4)]
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal delegate int IdentifyGpibInstrumentDelegate([MarshalAs(UnmanagedType.LPStr)]
                                                                   string interfaceName,
                                                                   [MarshalAs(UnmanagedType.LPStr)]
                                                                   string resourceName);

        // Prototype for IdentifySerialInstrument()
        //      visaStatus = IdentifySerialInstrument (resourceName, baud, dataBits, parity, stopBits, flowControl, settingsValid)
        [return: MarshalAs(UnmanagedType.I4)]
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal delegate int IdentifySerialInstrumentDelegate([MarshalAs(UnmanagedType.LPStr)] string resourceName,
                                                               [MarshalAs(UnmanagedType.U4)] uint baud,
                                                               [MarshalAs(UnmanagedType.U2)] ushort dataBits,
                                                               [MarshalAs(UnmanagedType.U2)] ushort parity,
                                                               [MarshalAs(UnmanagedType.U2)] ushort stopBits,
                                                               [MarshalAs(UnmanagedType.U2)] ushort flowControl,
                                                               [MarshalAs(UnmanagedType.I1)] out bool settingsValid);
    }
}
