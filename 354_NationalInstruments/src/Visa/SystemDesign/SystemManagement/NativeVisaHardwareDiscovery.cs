/*
 * Provides VISA instrument discovery by forwarding calls to a native hardware discovery library,
 * which is loaded lazily on first use of the Lazy property. The loader opens the library and binds
 * one delegate per native export, bundling them with the library handle. If opening the library or
 * binding any export throws NativeSharedLibraryException, the Lazy value becomes null and IsValid
 * reports false. The public methods dereference that value without a check, so callers must see
 * IsValid true before calling them. Disposal releases the library handle only when loading
 * succeeded. The Shared creation policy makes MEF hand out a single instance to all importers.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel.Composition;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Visa.SystemDesign.SystemManagement
{
    /// <summary>
    /// Discovers and identifies VISA instruments through the native hardware discovery library.
    /// </summary>
    [Export(typeof(IVisaHardwareDiscovery))]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    internal class NativeVisaHardwareDiscovery : Disposable, IVisaHardwareDiscovery
	{
        /// <summary>
        /// Lazy runs the loader once per instance and caches its result, including a null result,
        /// so a failed load is not retried by this instance.
        /// </summary>
        private Lazy<LibraryReferences> HardwareDiscoveryLibrary { get; } = new Lazy<LibraryReferences>(LoadVisaDiscoveryLibrary);

		private static LibraryReferences LoadVisaDiscoveryLibrary()
        {
            // Declared outside the try so the catch block can release a library that opened but
            // whose export lookup then failed.
            NativeSharedLibrary library = null;
            try
            {
                library = new NativeSharedLibrary(FindHardwareDiscoveryLibrary(), false);
                // Each export is bound by its exported symbol name, so a renamed or missing export
                // makes the whole load fail rather than leaving one delegate null.
                return new LibraryReferences
                {
                    HardwareDiscoveryDll = library,
                    FindAndIdentifyGpibInstruments = library.LoadFunction<FindAndIdentifyGpibInstrumentsDelegate>("FindIdentifyGpibInstruments"),
                    IdentifyGpibInstrument = library.LoadFunction<IdentifyGpibInstrumentDelegate>("IdentifyGpibInstrument"),
                    IdentifySerialInstrument = library.LoadFunction<IdentifySerialInstrumentDelegate>("IdentifySerialInstrument"),
                    FindLxiResourceNamesForAddress = library.LoadFunction<FindLxiResourceNamesForAddressDelegate>("FindLxiResourceNamesForAddress"),
                    GetNextLxiResourceInfo = library.LoadFunction<GetNextLxiResourceInfoDelegate>("GetNextLxiResourceInfo_withAdditionalInfo"),
                };
            }
            catch (NativeSharedLibraryException)
            {
                // nivisaHardwareDiscovery might not be reachable
                library?.Dispose();
                // Returning null instead of rethrowing turns a missing library into IsValid being
                // false.
                return null;
            }
        }

        private static string FindHardwareDiscoveryLibrary()
        {
            // On Windows the library is expected in the same directory as this assembly.
            if (OSInformation.OSType == OSType.Windows)
            {
                return LongPath.Combine(AssemblyExtensions.GetAssemblyDirectory(typeof(NativeVisaHardwareDiscovery).Assembly), "nivisaHardwareDiscovery.dll");
            }

            // Elsewhere only a bare, all lower-case file name is passed, with no directory.
            return "nivisahardwarediscovery.dll";
        }

		/// <summary>
		/// Returns true if all of the visa library functions were loaded successfully.
		/// </summary>
		public bool IsValid => HardwareDiscoveryLibrary.Value != null;

		/// <summary>
		/// Cdecl must match the native exports' calling convention, and CharSet.Ansi marshals each
		/// string argument as a narrow character string.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private delegate System.Int32 FindAndIdentifyGpibInstrumentsDelegate(string interfaceName);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private delegate IntPtr FindLxiResourceNamesForAddressDelegate(string hostnameOrAddress, out System.Int32 resourceNameCount);

        /// <summary>
        /// Each StringBuilder is marshaled as a writable ANSI buffer that the native call fills, so
        /// callers must give each one enough capacity beforehand.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private delegate void GetNextLxiResourceInfoDelegate(IntPtr resourceEnumerator, Int64 bufferSize, StringBuilder hostname, StringBuilder lxiDeviceName,
                                                StringBuilder manufacturerName, StringBuilder modelName, StringBuilder resourceName,
                                                StringBuilder serialNumber,
                                                out bool isInstrumentResource, out uint portNumber);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private delegate System.Int32 IdentifyGpibInstrumentDelegate(string interfaceName, string resourceName);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private delegate System.Int32 IdentifySerialInstrumentDelegate(string resourceName, UInt32 baud, UInt16 dataBits, UInt16 parity, UInt16 stopBits, UInt16 flowControl, out bool settingsValid);

        /// <summary>
        /// The delegates point into HardwareDiscoveryDll and are usable only while that library is
        /// not disposed.
        /// </summary>
        class LibraryReferences
        {
            public FindAndIdentifyGpibInstrumentsDelegate FindAndIdentifyGpibInstruments;
            public IdentifyGpibInstrumentDelegate IdentifyGpibInstrument;
            public IdentifySerialInstrumentDelegate IdentifySerialInstrument;
            public FindLxiResourceNamesForAddressDelegate FindLxiResourceNamesForAddress;
            public GetNextLxiResourceInfoDelegate GetNextLxiResourceInfo;
            public NativeSharedLibrary HardwareDiscoveryDll;
        }

        /// <summary>
        /// This forwarder and the four below all need IsValid to be true, otherwise Value is null
        /// and the call throws NullReferenceException.
        /// </summary>
        public int FindAndIdentifyGpibInstruments(string interfaceName)
        {
            return HardwareDiscoveryLibrary.Value.FindAndIdentifyGpibInstruments(interfaceName);
        }

        public int IdentifyGpibInstrument(string interfaceName, string resourceName)
        {
            return HardwareDiscoveryLibrary.Value.IdentifyGpibInstrument(interfaceName, resourceName);
        }

        public int IdentifySerialInstrument(string resourceName, uint baud, ushort dataBits, ushort parity, ushort stopBits, ushort flowControl, out bool settingsValid)
        {
            return HardwareDiscoveryLibrary.Value.IdentifySerialInstrument(resourceName, baud, dataBits, parity, stopBits, flowControl, out settingsValid);
        }

        public IntPtr FindLxiResourceNamesForAddress(string hostnameOrAddress, out int resourceNameCount)
        {
            return HardwareDiscoveryLibrary.Value.FindLxiResourceNamesForAddress(hostnameOrAddress, out resourceNameCount);
        }

        public void GetNextLxiResourceInfo(IntPtr resourceEnumerator, long bufferSize, StringBuilder hostname, StringBuilder lxiDeviceName,
                                                StringBuilder manufacturerName, StringBuilder modelName, StringBuilder resourceName,
                                                StringBuilder serialNumber,
                                                out bool isInstrumentResource, out uint portNumber)
        {
            HardwareDiscoveryLibrary.Value.GetNextLxiResourceInfo(resourceEnumerator, bufferSize, hostname, lxiDeviceName, manufacturerName,
                modelName, resourceName, serialNumber, out isInstrumentResource, out portNumber);
        }

        /// <summary>
        /// Checking IsValid first skips disposal when loading failed, since Value is then null.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            if(IsValid)
            {
                HardwareDiscoveryLibrary.Value.HardwareDiscoveryDll.Dispose();
            }

            base.DisposeManagedResources();
        }
    }
}
