using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Static wrapper over the native profiling library. Each forwarding call returns silently
    /// until Initialize has loaded the library, so callers need not check IsInitialized first.
    /// </summary>
    public static class NumericProfilingDLL
    {
        internal static class NativeMethods
        {
            private const string DllFileName = "NationalInstruments.LabVIEW.NumericProfiling.dll";

            /// <summary>
            ///     Registers callbacks to be executed by the DLL.  The callbacks
            ///     provide data to LabVIEW regarding instrumented output.
            /// </summary>
            /// <param name="callbackReal">Callback with one real value.</param>
            /// <param name="callbackCmplx">Callback with one complex value.</param>
            [DllImport(DllFileName, CallingConvention = CallingConvention.Cdecl)]
            internal static extern void RegisterNumericProfileCallbacks(
                NumericProfileCallbackReal callbackReal,
                NumericProfileCallbackCmplx callbackCmplx);

            /// <summary>
            ///     Initialize a file for receiving real or complex output data.
            /// </summary>
            [DllImport(DllFileName, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
            internal static extern void InitializeBeforeRun(
                NumericProfilingMode profilingMode,
                int dataSetId,
                int terminalCount,
                [MarshalAs(UnmanagedType.LPStr)] string fileName,
                [MarshalAs(UnmanagedType.LPStr)] string viInstanceIdFileName);

            /// <summary>
            ///     Clean up/close files/etc, give user feedback.
            /// </summary>
            [DllImport(DllFileName, CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FinalizeAfterRun(
                NumericProfilingMode profilingMode,
                int dataSetId);

            /// <summary>
            ///     Imports the LoadLibrary method from the Win32 kernel.
            /// </summary>
            [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto, BestFitMapping = false,
                ThrowOnUnmappableChar = true)]
            internal static extern HModule LoadLibrary(string libraryName);

            /// <summary>
            ///     A simple wrapper around the native type returned by LoadLibrary
            /// </summary>
            internal struct HModule
            {
                /// <summary>
                /// The underlying pointer returned by LoadLibrary. If LoadLibrary fails, this value will be IntPtr.Zero
                /// </summary>
                internal IntPtr Value;
            }
        }

        /// <summary>
        /// The module handle returned when the dll is loaded.
        /// </summary>
        private static NativeMethods.HModule _dll;

        /// <summary>
        /// Recomputed on every access from the executing assembly's folder plus a NumericProfiling
        /// subfolder.
        /// </summary>
        public static string FilePath => LongPath.Combine(
                LongPath.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty,
                "NumericProfiling",
                FileName);
        /// <summary>
        /// Loading this file by full path first lets the DllImport declarations, which name only
        /// the file, bind to the module that is already loaded.
        /// </summary>
        public static readonly string FileName = LocalizationHelpers.NotLocalized("NationalInstruments.LabVIEW.NumericProfiling.dll");

        /// <summary>
        /// Example: (false, 1, mode) yields "NumericProfileReal_1D_" followed by the mode's enum
        /// name. The invariant culture keeps the digits and text stable.
        /// </summary>
        public static string ProfilingMethodName(bool isComplex, int dimension, NumericProfilingMode profilingMode) =>
            string.Format(CultureInfo.InvariantCulture, "NumericProfile{0}_{1}D_{2}", isComplex ? "Cmplx" : "Real",
                dimension, profilingMode);

        /// <summary>
        /// Same pattern with "MAC" after the type, e.g. (true, 2, mode) yields
        /// "NumericProfileCmplxMAC_2D_" plus the mode's name.
        /// </summary>
        public static string ProfilingMethodNameForMultiplyAccumulate(bool isComplex, int dimension, NumericProfilingMode profilingMode) =>
            string.Format(CultureInfo.InvariantCulture, "NumericProfile{0}MAC_{1}D_{2}", isComplex ? "Cmplx" : "Real",
                dimension, profilingMode);

        /// <summary>
        /// Attempts to load the dll from the path stored in FilePath.
        /// </summary>
        /// <returns>True if the dll was loaded or is already loaded.</returns>
        private static bool Load()
        {
            // A load is only attempted when the file exists. A failed LoadLibrary leaves the
            // handle zero, so a later call tries again.
            if (!IsInitialized && Exists)
            {
                _dll = NativeMethods.LoadLibrary(FilePath);
            }

            return IsInitialized;
        }

        /// <summary>
        ///     Loads the NumericProfiling DLL from the NumericProfiling folder.
        /// </summary>
        /// <returns>True if the dll was properly loaded. If the dll was already initialized it will still return true.</returns>
        public static bool Initialize() => IsInitialized
            ? true
            : Load();

        /// <summary>
        /// Returns whether the numeric profile dll exists at the location specified by FilePath.
        /// </summary>
        public static bool Exists => LongPathFile.Exists(FilePath);

        /// <summary>
        /// Returns whether the numeric profile dll has been loaded.
        /// </summary>
        public static bool IsInitialized => _dll.Value != IntPtr.Zero;

        /// <summary>
        ///     Registers callbacks to be executed by the DLL. The callbacks
        ///     provide data to LabVIEW regarding instrumented output.
        /// </summary>
        /// <param name="callbackReal">Callback with one real value.</param>
        /// <param name="callbackCmplx">Callback with one complex value.</param>
        public static void RegisterNumericProfileCallbacks(
            NumericProfileCallbackReal callbackReal,
            NumericProfileCallbackCmplx callbackCmplx)
        {
            // Without the library the delegates are not stored either, so CallbacksAreRegistered
            // stays false.
            if (!IsInitialized)
                return;

            NativeMethods.RegisterNumericProfileCallbacks(callbackReal, callbackCmplx);
            // The static fields keep the delegates reachable while native code can still call
            // them; a collected delegate would leave the library holding a dead function pointer.
            _numericProfileCallbackReal = callbackReal;
            _numericProfileCallbackCmplx = callbackCmplx;
        }

        private static NumericProfileCallbackReal _numericProfileCallbackReal;
        private static NumericProfileCallbackCmplx _numericProfileCallbackCmplx;
        /// <summary>
        /// True only after a registration that passed two non-null callbacks.
        /// </summary>
        public static bool CallbacksAreRegistered => _numericProfileCallbackReal != null && _numericProfileCallbackCmplx != null;

        /// <summary>
        ///     Informs the DLL that it should do any necessary initialization to get
        ///     ready to consume a new data set.
        /// </summary>
        /// <param name="profilingMode">Determines how to save the profiling data.</param>
        /// <param name="dataSetId">A unique identifier for a data set.</param>
        /// <param name="terminalCount">The number of terminals being instrumented.</param>
        /// <param name="fileName">Name of the output file, when saving data.</param>
        public static void InitializeBeforeRun(NumericProfilingMode profilingMode, int dataSetId, int terminalCount,
            string fileName, string viInstanceIdFileName)
        {
            if (!IsInitialized)
                return;

            // Both strings are marshalled as ANSI; a character with no ANSI mapping throws instead
            // of being best-fit replaced.
            NativeMethods.InitializeBeforeRun(profilingMode, dataSetId, terminalCount, fileName, viInstanceIdFileName);
        }

        /// <summary>
        ///     Informs the DLL data aggregation for a scope has ended, and should perform
        ///     any necessary finalization steps.
        /// </summary>
        /// <param name="profilingMode">The mode for profiling.</param>
        /// <param name="dataSetId">A unique identifier for a data set.</param>
        public static void FinalizeAfterRun(NumericProfilingMode profilingMode, int dataSetId)
        {
            if (!IsInitialized)
                return;

            NativeMethods.FinalizeAfterRun(profilingMode, dataSetId);
        }
    }
}
