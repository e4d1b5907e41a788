using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Class providing methods to DllImport and use the NumericProfiling.dll.
    /// </summary>
    public static class NumericProfilingDLL
    {
        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        public static readonly string FileName = LocalizationHelpers.NotLocalized("NationalInstruments.LabVIEW.NumericProfiling.dll");

        /// <summary>
        /// Gets the file path of the NumericProfiling.dll.
        /// </summary>
        public static string FilePath => LongPath.Combine(LongPath.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty, "NumericProfiling", FileName);

        /// <summary>
        /// Creates the name of the native method used to profile numerics, given the parameters for the native method.
        /// IMPORTANT: The names of the methods in the CPP file(s) with which this relates mustn't be changed for matched magic.
        /// </summary>
        /// <param name="isComplex">If the method is meant to profile a complex value.</param>
        /// <param name="dimension">The dimension.</param>
        /// <param name="profilingMode">The profiling mode.</param>
        /// <returns>The name of the native method.</returns>
        public static string ProfilingMethodName(bool isComplex, int dimension, NumericProfilingMode profilingMode)
        {
            // Mode is formatted by its enum name. Example: real, dimension 2 gives
            // "NumericProfileReal_2D_" plus the mode name. The native exports must match this
            // exact text.
            return string.Format(CultureInfo.InvariantCulture, "NumericProfile{0}_{1}D_{2}", isComplex ? "Cmplx" : "Real", dimension, profilingMode);
        }

        /// <summary>
        /// Creates the name of the native method used to profile multiplyAccumulate node, given the parameters for the native method.
        /// IMPORTANT: The names of the methods in the CPP file(s) with which this relates mustn't be changed for matched magic.
        /// </summary>
        /// <param name="isComplex">If the method is meant to profile a complex value.</param>
        /// <param name="dimension">The dimension.</param>
        /// <param name="profilingMode">The profiling mode.</param>
        /// <returns>The name of the native method.</returns>
        public static string ProfilingMethodNameForMultiplyAccumulate(bool isComplex, int dimension, NumericProfilingMode profilingMode)
        {
            // Same as ProfilingMethodName with "MAC" after the value kind. Example: complex,
            // dimension 1 gives "NumericProfileCmplxMAC_1D_" plus the mode name.
            return string.Format(CultureInfo.InvariantCulture, "NumericProfile{0}MAC_{1}D_{2}", isComplex ? "Cmplx" : "Real", dimension, profilingMode);
        }

        /// <summary>
        /// Loads by full path from the NumericProfiling subfolder. The DllImports below name only
        /// the file, so they bind to this already-loaded module. A failed LoadLibrary leaves a zero
        /// handle, so the result reads false.
        /// </summary>
        private static bool Load()
        {
            // A missing file is not an error; profiling just stays unavailable and every wrapper
            // below becomes a no-op.
            if (!IsInitialized && Exists)
            {
                _dll = NativeMethods.LoadLibrary(FilePath);
            }

            return IsInitialized;
        }

        /// <summary>
        /// Opens a handle to the dll if it exists.
        /// </summary>
        /// <returns>If the handle was opened.</returns>
        public static bool Initialize()
        {
            // Idempotent: once a non-zero handle is held, the library is never loaded a second
            // time.
            if (IsInitialized)
            {
                return true;
            }

            return Load();
        }

        /// <summary>
        /// Gets if the dll exists on the computer.
        /// </summary>
        public static bool Exists => LongPathFile.Exists(FilePath);

        /// <summary>
        /// Gets if the dll has been initialized.
        /// </summary>
        public static bool IsInitialized => _dll.Value != IntPtr.Zero;

        /// <summary>
        /// The entry points other than LoadLibrary resolve only after Load has succeeded. Callers
        /// go through the public wrappers, which check IsInitialized first.
        /// </summary>
        internal static class NativeMethods
        {
            [DllImport("NationalInstruments.LabVIEW.NumericProfiling.dll", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void RegisterNumericProfileCallbacks(
                NumericProfileCallbackReal callbackReal,
                NumericProfileCallbackCmplx callbackCmplx);

            /// <summary>
            /// SetLastError lets a failed load be inspected with Marshal.GetLastWin32Error.
            /// </summary>
            [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto, BestFitMapping = false, ThrowOnUnmappableChar = true)]
            internal static extern HModule LoadLibrary(string libraryName);

            /// <summary>
            /// Strings go to native code as ANSI. With best-fit mapping off and
            /// ThrowOnUnmappableChar on, a path character with no ANSI equivalent throws instead of
            /// being silently replaced.
            /// </summary>
            [DllImport("NationalInstruments.LabVIEW.NumericProfiling.dll", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
            internal static extern void InitializeBeforeRun(
                NumericProfilingMode profilingMode,
                int dataSetId,
                int terminalCount,
                [MarshalAs(UnmanagedType.LPStr)] string fileName,
                [MarshalAs(UnmanagedType.LPStr)] string viInstanceIdFileName);

            [DllImport("NationalInstruments.LabVIEW.NumericProfiling.dll", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FinalizeAfterRun(NumericProfilingMode profilingMode, int dataSetId);

            /// <summary>
            /// Sequential layout with a single IntPtr matches the native module handle LoadLibrary
            /// returns.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            internal struct HModule
            {
                internal IntPtr Value;
            }
        }

        /// <summary>
        /// Default value holds a zero handle, meaning "not loaded".
        /// </summary>
        private static NativeMethods.HModule _dll;

        /// <summary>
        /// Registers the numeric profile callbacks.
        /// </summary>
        /// <param name="callbackReal">The callback for a Real numeric value.</param>
        /// <param name="callbackCmplx">The callback for a Complex numeric value.</param>
        public static void RegisterNumericProfileCallbacks(NumericProfileCallbackReal callbackReal, NumericProfileCallbackCmplx callbackCmplx)
        {
            // Silently ignored when the library is not loaded, so CallbacksAreRegistered stays
            // false.
            if (!IsInitialized)
            {
                return;
            }

            NativeMethods.RegisterNumericProfileCallbacks(callbackReal, callbackCmplx);

            // The delegates are kept in static fields so the garbage collector cannot collect them
            // while native code still holds their function pointers. They are set only after the
            // native call returns without throwing.
            _numericProfileCallbackReal = callbackReal;
            _numericProfileCallbackCmplx = callbackCmplx;
        }

        private static NumericProfileCallbackReal _numericProfileCallbackReal;
        private static NumericProfileCallbackCmplx _numericProfileCallbackCmplx;

        /// <summary>
        /// Gets a value indicating whether callbacks are registered.
        /// </summary>
        public static bool CallbacksAreRegistered => _numericProfileCallbackReal != null && _numericProfileCallbackCmplx != null;

        /// <summary>
        /// Initializes before a run.
        /// </summary>
        /// <param name="profilingMode">The profiling mode.</param>
        /// <param name="dataSetId">The data set id.</param>
        /// <param name="terminalCount">The terminal count.</param>
        /// <param name="fileName">The profile result file name.</param>
        /// <param name="viInstanceIdFileName">The profile result vi_instance_id map file name.</param>
        public static void InitializeBeforeRun(NumericProfilingMode profilingMode, int dataSetId, int terminalCount, string fileName, string viInstanceIdFileName)
        {
            // No-op without the library, so callers need not check Exists first.
            if (!IsInitialized)
            {
                return;
            }

            NativeMethods.InitializeBeforeRun(profilingMode, dataSetId, terminalCount, fileName, viInstanceIdFileName);
        }

        /// <summary>
        /// Finalizes after a run.
        /// </summary>
        /// <param name="profilingMode">The profiling mode.</param>
        /// <param name="dataSetId">The data set id.</param>
        public static void FinalizeAfterRun(NumericProfilingMode profilingMode, int dataSetId)
        {
            // No-op without the library, mirroring InitializeBeforeRun.
            if (!IsInitialized)
            {
                return;
            }

            NativeMethods.FinalizeAfterRun(profilingMode, dataSetId);
        }
    }
}
