/*
 * Declares each native entry point it uses twice, once bound to selbedor_32.dll and once to
 * selbedor_64.dll, and gives each pair one internal static wrapper that picks the binding from
 * Is64BitProcess. The extern declarations are private, so the rest of the assembly reaches native
 * code only through the wrappers. Each wrapper passes its arguments through untouched and hands
 * back the native Int32 status without inspecting it, so its callers do the error handling.
 * DllImport resolves a library on the first call of an extern bound to it, and each wrapper calls
 * only the variant that matches the flag, so a process loads just the library of its own bitness.
 * The one piece of shared state is that flag, captured when the type is initialized; the wrappers
 * add no call order of their own.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace NationalInstruments.ModularInstruments.SelbeDor.Internal
{
    /// <summary>
    /// Being static, the class has no instances, and the runtime runs its static field initializer
    /// before Is64BitProcess is first read. SuppressUnmanagedCodeSecurity removes the runtime's
    /// stack walk for unmanaged-code permission on calls into these externs. Under the transparency
    /// model, each extern and each wrapper that calls one is marked SecurityCritical, so
    /// transparent code cannot call them directly.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1060:MovePInvokesToNativeMethodsClass", Justification = "It is designed this way.")]
    [SuppressUnmanagedCodeSecurity]
    static class DmmNativeMethods
    {
        #region Platform specific DLL name constants

        /// <summary>
        /// The bare file name carries no directory, so the Windows loader finds it through its
        /// usual DLL search order the first time an extern bound to it is called. Only externs
        /// whose names end in 32 use this constant, and the wrappers call those only when
        /// Is64BitProcess is false.
        /// </summary>
        private const string NativeDll32Bit = "selbedor_32.dll";
        /// <summary>
        /// The 64-bit counterpart of the name above. A 64-bit process cannot map a 32-bit library;
        /// the attempt fails with BadImageFormatException. Each constant must therefore stay paired
        /// with the extern variants of matching bitness.
        /// </summary>
        private const string NativeDll64Bit = "selbedor_64.dll";

        #endregion // Platform specific DLL name constants

        #region Platform specific P/Invoke methods

        /// <summary>
        /// Every declaration below repeats these DllImport settings. ExactSpelling stops the
        /// runtime from also trying names with an A or W suffix. CharSet.Ansi marshals string and
        /// StringBuilder parameters as null-terminated ANSI text. BestFitMapping off with
        /// ThrowOnUnmappableChar on makes the marshaler throw on a character the ANSI code page
        /// cannot hold, instead of sending a look-alike. PreserveSig keeps the native Int32 as the
        /// plain return value, so a failing status never turns into an exception at this layer.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_init", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_init32(
            string resourceName,
            UInt16 IDQuery,
            UInt16 reset,
            out UInt32 newVi);
        /// <summary>
        /// Same parameter list as the 32-bit declaration. StdCall is kept on the 64-bit binding
        /// although x64 has a single calling convention and the runtime ignores the setting there.
        /// newVi is an out parameter, so the marshaler passes a pointer and copies the native value
        /// back once the call returns.
        /// </summary>
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_init", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_init64(
            string resourceName,
            UInt16 IDQuery,
            UInt16 reset,
            out UInt32 newVi);

        /// <summary>
        /// optionsString follows the two UInt16 flags as a second ANSI string, so argument order
        /// must match the export exactly. A null string reference reaches native code as a null
        /// pointer. The UInt16 values are copied as plain 16-bit integers with no bool conversion.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_InitWithOptions", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_InitWithOptions32(
            string resourceName,
            UInt16 IDQuery,
            UInt16 resetDevice,
            string optionsString,
            out UInt32 newVi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_InitWithOptions", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_InitWithOptions64(
            string resourceName,
            UInt16 IDQuery,
            UInt16 resetDevice,
            string optionsString,
            out UInt32 newVi);

        /// <summary>
        /// Only the UInt32 vi crosses the boundary. This class keeps no record of which values are
        /// open, so pairing an init call with a close call rests entirely with the caller.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_close", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_close32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_close", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_close64(
            UInt32 vi);

        /// <summary>
        /// description is a StringBuilder, which the marshaler passes as a writable ANSI buffer
        /// sized from its Capacity and copies back up to the first null. bufferSize travels as a
        /// separate Int32 that nothing here compares with that Capacity, so the caller keeps the
        /// two consistent.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetError", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetError32(
            UInt32 vi,
            out Int32 errorCode,
            Int32 bufferSize,
            StringBuilder description);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetError", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetError64(
            UInt32 vi,
            out Int32 errorCode,
            Int32 bufferSize,
            StringBuilder description);

        /// <summary>
        /// errorCode goes in by value here, whereas GetError returns it as an out value. The caller
        /// supplies the code, and the text comes back in errMessage, bounded by bufferSize in the
        /// same way as in GetError.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetErrorMessage", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetErrorMessage32(
            UInt32 vi,
            Int32 errorCode,
            Int32 bufferSize,
            StringBuilder errMessage);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetErrorMessage", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetErrorMessage64(
            UInt32 vi,
            Int32 errorCode,
            Int32 bufferSize,
            StringBuilder errMessage);

        /// <summary>
        /// Like the other entry points that take only vi, its sole output is the Int32 status, so
        /// there is nothing for the marshaler to copy back.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ClearError", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ClearError32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ClearError", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ClearError64(
            UInt32 vi);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_reset", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_reset32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_reset", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_reset64(
            UInt32 vi);

        /// <summary>
        /// selfTestResult is a 16-bit signed out value copied back after the call. selfTestMessage
        /// is a StringBuilder with no length passed beside it, so the Capacity the caller gives the
        /// builder is the only bound on the native buffer the marshaler supplies.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_self_test", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_self_test32(
            UInt32 vi,
            out Int16 selfTestResult,
            StringBuilder selfTestMessage);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_self_test", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_self_test64(
            UInt32 vi,
            out Int16 selfTestResult,
            StringBuilder selfTestMessage);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SelfCal", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SelfCal32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SelfCal", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SelfCal64(
            UInt32 vi);

        /// <summary>
        /// Two StringBuilder buffers and no size arguments. Each is marshaled separately as a
        /// writable ANSI buffer sized from its own Capacity. The first null the native side writes
        /// into each marks where the copied-back text ends.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_revision_query", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_revision_query32(
            UInt32 vi,
            StringBuilder driverRev,
            StringBuilder alrirenRev);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_revision_query", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_revision_query64(
            UInt32 vi,
            StringBuilder driverRev,
            StringBuilder alrirenRev);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_InvalidateAllAttributes", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_InvalidateAllAttributes32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_InvalidateAllAttributes", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_InvalidateAllAttributes64(
            UInt32 vi);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ResetWithDefaults", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ResetWithDefaults32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ResetWithDefaults", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ResetWithDefaults64(
            UInt32 vi);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Disable", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Disable32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Disable", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Disable64(
            UInt32 vi);

        /// <summary>
        /// An out double is blittable, so the marshaler hands native code the address of the value
        /// and performs no conversion on the way back.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetMeasurementPeriod", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetMeasurementPeriod32(
            UInt32 vi,
            out double period);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetMeasurementPeriod", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetMeasurementPeriod64(
            UInt32 vi,
            out double period);

        /// <summary>
        /// Both arguments go by value, an Int32 source followed by a double delay. Native code gets
        /// copies, and nothing but the status flows back.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureTrigger32(
            UInt32 vi,
            Int32 trigSource,
            double triggerDelay);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureTrigger64(
            UInt32 vi,
            Int32 trigSource,
            double triggerDelay);

        /// <summary>
        /// maxTime is an Int32 passed by value and reading an out double. Fetch below has exactly
        /// this parameter list and differs only in its EntryPoint string. An EntryPoint typo that
        /// names the other export would therefore still compile and bind.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Read", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Read32(
            UInt32 vi,
            Int32 maxTime,
            out double reading);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Read", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Read64(
            UInt32 vi,
            Int32 maxTime,
            out double reading);

        /// <summary>
        /// Mirrors Read in every parameter; the selbeDor_Fetch export name is the only difference.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Fetch", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Fetch32(
            UInt32 vi,
            Int32 maxTime,
            out double reading);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Fetch", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Fetch64(
            UInt32 vi,
            Int32 maxTime,
            out double reading);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Abort", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Abort32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Abort", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Abort64(
            UInt32 vi);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Initiate", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Initiate32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Initiate", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Initiate64(
            UInt32 vi);

        /// <summary>
        /// The caller supplies measurementValue, and the answer comes back as a UInt16 rather than
        /// a bool. No bool marshaling rule applies, and the raw 16-bit value reaches the caller
        /// unchanged.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_IsOverRange", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_IsOverRange32(
            UInt32 vi,
            double measurementValue,
            out UInt16 isOverRange);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_IsOverRange", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_IsOverRange64(
            UInt32 vi,
            double measurementValue,
            out UInt16 isOverRange);

        /// <summary>
        /// Parameter types and directions match IsOverRange exactly; only the export differs.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_IsUnderRange", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_IsUnderRange32(
            UInt32 vi,
            double measurementValue,
            out UInt16 isUnderRange);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_IsUnderRange", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_IsUnderRange64(
            UInt32 vi,
            double measurementValue,
            out UInt16 isUnderRange);

        /// <summary>
        /// minFreq and maxFreq are both doubles, so passing them in swapped order compiles without
        /// complaint. Only their position tells native code which is which.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureACBandwidth", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureACBandwidth32(
            UInt32 vi,
            double minFreq,
            double maxFreq);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureACBandwidth", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureACBandwidth64(
            UInt32 vi,
            double minFreq,
            double maxFreq);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureFrequencyVoltageRange", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureFrequencyVoltageRange32(
            UInt32 vi,
            double frequencyVoltageRange);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureFrequencyVoltageRange", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureFrequencyVoltageRange64(
            UInt32 vi,
            double frequencyVoltageRange);

        /// <summary>
        /// destination is a raw Int32 with no managed type around it, so any 32-bit value the
        /// caller picks is passed through.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureMeasCompleteDest", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureMeasCompleteDest32(
            UInt32 vi,
            Int32 destination);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureMeasCompleteDest", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureMeasCompleteDest64(
            UInt32 vi,
            Int32 destination);

        /// <summary>
        /// Three Int32 values then a double, all by value. triggerCount, sampleCount and
        /// sampleTrigger share a type, so their order is checked only by position.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureMultiPoint", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureMultiPoint32(
            UInt32 vi,
            Int32 triggerCount,
            Int32 sampleCount,
            Int32 sampleTrigger,
            double sampleInterval);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureMultiPoint", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureMultiPoint64(
            UInt32 vi,
            Int32 triggerCount,
            Int32 sampleCount,
            Int32 sampleTrigger,
            double sampleInterval);

        /// <summary>
        /// readingArray is a blittable double array. The marshaler pins it and passes a pointer to
        /// element zero, so native writes land directly in the managed array. arraySize is passed
        /// separately and is not compared with readingArray.Length here. Example: a 100-element
        /// array exposes 800 bytes, 8 per double, to the native side.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ReadMultiPoint", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ReadMultiPoint32(
            UInt32 vi,
            Int32 maxTime,
            Int32 arraySize,
            [MarshalAs(UnmanagedType.LPArray)] double[] readingArray,
            out Int32 actualPts);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ReadMultiPoint", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ReadMultiPoint64(
            UInt32 vi,
            Int32 maxTime,
            Int32 arraySize,
            [MarshalAs(UnmanagedType.LPArray)] double[] readingArray,
            out Int32 actualPts);

        /// <summary>
        /// Same marshaling as ReadMultiPoint. actualPts is copied back after the call. This layer
        /// neither clears the array beforehand nor trims it to that count afterwards.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FetchMultiPoint", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_FetchMultiPoint32(
            UInt32 vi,
            Int32 maxTime,
            Int32 arraySize,
            [MarshalAs(UnmanagedType.LPArray)] double[] readingArray,
            out Int32 actualPts);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FetchMultiPoint", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_FetchMultiPoint64(
            UInt32 vi,
            Int32 maxTime,
            Int32 arraySize,
            [MarshalAs(UnmanagedType.LPArray)] double[] readingArray,
            out Int32 actualPts);

        /// <summary>
        /// The slope entry points for trigger, measurement complete and sample trigger each take a
        /// single Int32 named polarity. Their DllImport lines differ only in the export name.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureTriggerSlope", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureTriggerSlope32(
            UInt32 vi,
            Int32 polarity);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureTriggerSlope", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureTriggerSlope64(
            UInt32 vi,
            Int32 polarity);

        /// <summary>
        /// Takes only vi. SendSWTrigger further down has the same parameter list but binds a
        /// different export name.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SendSoftwareTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SendSoftwareTrigger32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SendSoftwareTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SendSoftwareTrigger64(
            UInt32 vi);

        /// <summary>
        /// Two out values of different widths, a double then an Int32, each written through its own
        /// pointer by the native call.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetApertureTimeInfo", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetApertureTimeInfo32(
            UInt32 vi,
            out double apertureTime,
            out Int32 apertureTimeUnits);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetApertureTimeInfo", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetApertureTimeInfo64(
            UInt32 vi,
            out double apertureTime,
            out Int32 apertureTimeUnits);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetAutoRangeValue", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetAutoRangeValue32(
            UInt32 vi,
            out double autoRangeValue);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetAutoRangeValue", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetAutoRangeValue64(
            UInt32 vi,
            out double autoRangeValue);

        /// <summary>
        /// autoZeroMode is a 32-bit value. SetAutoZero further down also takes an Int32 but binds a
        /// separate export.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureAutoZeroMode", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureAutoZeroMode32(
            UInt32 vi,
            Int32 autoZeroMode);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureAutoZeroMode", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureAutoZeroMode64(
            UInt32 vi,
            Int32 autoZeroMode);

        /// <summary>
        /// Takes the frequency as a double. SetPowerlineFrequency further down has the same
        /// parameter list but a differently cased export name. With ExactSpelling the lookup is by
        /// exact, case-sensitive name, so each EntryPoint string must match its export letter for
        /// letter.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigurePowerLineFrequency", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigurePowerLineFrequency32(
            UInt32 vi,
            double frequency);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigurePowerLineFrequency", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigurePowerLineFrequency64(
            UInt32 vi,
            double frequency);

        /// <summary>
        /// Shares its parameter list with ConfigureMeasurementAbsolute and ConfigureMeasurement.
        /// Which meaning native code gives the final double depends only on the entry point that
        /// receives it.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureMeasurementDigits", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureMeasurementDigits32(
            UInt32 vi,
            Int32 measFunction,
            double range,
            double resolutionDigits);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureMeasurementDigits", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureMeasurementDigits64(
            UInt32 vi,
            Int32 measFunction,
            double range,
            double resolutionDigits);

        /// <summary>
        /// Same types and order as ConfigureMeasurementDigits; the last double is named
        /// resolutionAbsolute instead of resolutionDigits.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureMeasurementAbsolute", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureMeasurementAbsolute32(
            UInt32 vi,
            Int32 measFunction,
            double range,
            double resolutionAbsolute);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureMeasurementAbsolute", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureMeasurementAbsolute64(
            UInt32 vi,
            Int32 measFunction,
            double range,
            double resolutionAbsolute);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureMeasCompleteSlope", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureMeasCompleteSlope32(
            UInt32 vi,
            Int32 polarity);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureMeasCompleteSlope", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureMeasCompleteSlope64(
            UInt32 vi,
            Int32 polarity);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureSampleTriggerSlope", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureSampleTriggerSlope32(
            UInt32 vi,
            Int32 polarity);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureSampleTriggerSlope", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureSampleTriggerSlope64(
            UInt32 vi,
            Int32 polarity);

        /// <summary>
        /// acqBacklog is a 32-bit out value and acqDone a 16-bit one. CachedReadStatus further down
        /// declares the same pair of outputs in the same order.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ReadStatus", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ReadStatus32(
            UInt32 vi,
            out Int32 acqBacklog,
            out Int16 acqDone);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ReadStatus", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ReadStatus64(
            UInt32 vi,
            out Int32 acqBacklog,
            out Int16 acqDone);

        /// <summary>
        /// action is an Int32 by value. CloseExtCal also takes an Int32 named action, but through a
        /// separate export.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Control", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Control32(
            UInt32 vi,
            Int32 action);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Control", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Control64(
            UInt32 vi,
            Int32 action);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureADCCalibration", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureADCCalibration32(
            UInt32 vi,
            Int32 adcGainComp);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureADCCalibration", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureADCCalibration64(
            UInt32 vi,
            Int32 adcGainComp);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureOffsetCompOhms", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureOffsetCompOhms32(
            UInt32 vi,
            Int32 offsetCompOhms);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureOffsetCompOhms", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureOffsetCompOhms64(
            UInt32 vi,
            Int32 offsetCompOhms);

        /// <summary>
        /// The only entry point in this configuration group that takes a double, diodeCurrentSrc,
        /// rather than an Int32 after vi.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureCurrentSource", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureCurrentSource32(
            UInt32 vi,
            double diodeCurrentSrc);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureCurrentSource", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureCurrentSource64(
            UInt32 vi,
            double diodeCurrentSrc);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureCableCompType", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureCableCompType32(
            UInt32 vi,
            Int32 typeOfCompensation);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureCableCompType", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureCableCompType64(
            UInt32 vi,
            Int32 typeOfCompensation);

        /// <summary>
        /// Returns two doubles through out pointers, conductance then susceptance.
        /// ConfigureOpenCableCompValues takes those same two values as inputs in the same order.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_PerformOpenCableComp", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_PerformOpenCableComp32(
            UInt32 vi,
            out double conductance,
            out double susceptance);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_PerformOpenCableComp", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_PerformOpenCableComp64(
            UInt32 vi,
            out double conductance,
            out double susceptance);

        /// <summary>
        /// Returns resistance then reactance through out pointers. ConfigureShortCableCompValues
        /// takes those same two values as inputs in the same order.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_PerformShortCableComp", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_PerformShortCableComp32(
            UInt32 vi,
            out double resistance,
            out double reactance);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_PerformShortCableComp", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_PerformShortCableComp64(
            UInt32 vi,
            out double resistance,
            out double reactance);

        /// <summary>
        /// Both doubles go in by value. Their order matches the outputs of PerformOpenCableComp, so
        /// results from one can be passed straight to the other.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureOpenCableCompValues", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureOpenCableCompValues32(
            UInt32 vi,
            double conductance,
            double susceptance);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureOpenCableCompValues", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureOpenCableCompValues64(
            UInt32 vi,
            double conductance,
            double susceptance);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureShortCableCompValues", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureShortCableCompValues32(
            UInt32 vi,
            double resistance,
            double reactance);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureShortCableCompValues", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureShortCableCompValues64(
            UInt32 vi,
            double resistance,
            double reactance);

        /// <summary>
        /// callerHasLock comes back as a UInt16. UnlockSession declares an out parameter with the
        /// same name and type.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_LockSession", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_LockSession32(
            UInt32 vi,
            out UInt16 callerHasLock);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_LockSession", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_LockSession64(
            UInt32 vi,
            out UInt16 callerHasLock);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_UnlockSession", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_UnlockSession32(
            UInt32 vi,
            out UInt16 callerHasLock);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_UnlockSession", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_UnlockSession64(
            UInt32 vi,
            out UInt16 callerHasLock);

        /// <summary>
        /// function and waveformPoints are Int32 values on either side of two doubles, range and
        /// rate. All four go by value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureWaveformAcquisition", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureWaveformAcquisition32(
            UInt32 vi,
            Int32 function,
            double range,
            double rate,
            Int32 waveformPoints);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureWaveformAcquisition", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureWaveformAcquisition64(
            UInt32 vi,
            Int32 function,
            double range,
            double rate,
            Int32 waveformPoints);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureWaveformCoupling", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureWaveformCoupling32(
            UInt32 vi,
            Int32 coupling);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureWaveformCoupling", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureWaveformCoupling64(
            UInt32 vi,
            Int32 coupling);

        /// <summary>
        /// Takes a raw double pointer rather than an array, so the declaration needs unsafe code
        /// enabled and the marshaler does no pinning. The caller must keep the memory fixed for the
        /// whole call and reserve the space that arraySize describes at that address.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FetchWaveform", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        unsafe static extern Int32 selbeDor_FetchWaveform32(
            UInt32 vi,
            Int32 maxTime,
            Int32 arraySize,
            double* waveformArray,
            out Int32 actualPoints);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FetchWaveform", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        unsafe static extern Int32 selbeDor_FetchWaveform64(
            UInt32 vi,
            Int32 maxTime,
            Int32 arraySize,
            double* waveformArray,
            out Int32 actualPoints);

        /// <summary>
        /// Same pointer contract as FetchWaveform; the two declarations differ only in EntryPoint.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ReadWaveform", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        unsafe static extern Int32 selbeDor_ReadWaveform32(
            UInt32 vi,
            Int32 maxTime,
            Int32 arraySize,
            double* waveformArray,
            out Int32 actualPoints);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ReadWaveform", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        unsafe static extern Int32 selbeDor_ReadWaveform64(
            UInt32 vi,
            Int32 maxTime,
            Int32 arraySize,
            double* waveformArray,
            out Int32 actualPoints);

        /// <summary>
        /// The extern name joins the attribute type suffix Int32 with the bitness suffix 32, so the
        /// 64-bit variant ends in Int3264. channelName is marshaled as an ANSI string. attributeId
        /// is a DmmPropertyId passed by value in its underlying representation.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetAttributeViInt32", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetAttributeViInt3232(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            out Int32 value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetAttributeViInt32", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetAttributeViInt3264(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            out Int32 value);

        /// <summary>
        /// The Set and Check variants take value by value where Get takes it as out. All three
        /// otherwise share vi, channelName and attributeId in the same positions.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetAttributeViInt32", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetAttributeViInt3232(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            Int32 value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetAttributeViInt32", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetAttributeViInt3264(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            Int32 value);

        /// <summary>
        /// Same parameters as SetAttributeViInt32 with its own export. Its only result is the
        /// returned status.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CheckAttributeViInt32", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CheckAttributeViInt3232(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            Int32 value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CheckAttributeViInt32", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CheckAttributeViInt3264(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            Int32 value);

        /// <summary>
        /// Real64 attributes travel as 64-bit doubles. The Set declarations spell the type Double
        /// and the others double; C# treats these as the same type.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetAttributeViReal64", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetAttributeViReal6432(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            out double value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetAttributeViReal64", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetAttributeViReal6464(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            out double value);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetAttributeViReal64", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetAttributeViReal6432(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            Double value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetAttributeViReal64", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetAttributeViReal6464(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            Double value);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CheckAttributeViReal64", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CheckAttributeViReal6432(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            double value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CheckAttributeViReal64", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CheckAttributeViReal6464(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            double value);

        /// <summary>
        /// bufSize comes just before the StringBuilder, as bufferSize does in GetError. The
        /// builder's Capacity should be at least bufSize, so the marshaled buffer covers what
        /// native code is told it may write.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetAttributeViString", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetAttributeViString32(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            Int32 bufSize,
            StringBuilder value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetAttributeViString", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetAttributeViString64(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            Int32 bufSize,
            StringBuilder value);

        /// <summary>
        /// value is a string here, so the marshaler sends an ANSI copy in one direction only and
        /// copies no text back.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetAttributeViString", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetAttributeViString32(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            string value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetAttributeViString", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetAttributeViString64(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            string value);

        /// <summary>
        /// Unlike SetAttributeViString, value is a StringBuilder here. The marshaler passes a
        /// writable buffer and copies its contents back after the call, with no size argument
        /// alongside.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CheckAttributeViString", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CheckAttributeViString32(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            StringBuilder value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CheckAttributeViString", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CheckAttributeViString64(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            StringBuilder value);

        /// <summary>
        /// Session-typed attributes are UInt32 values, the same managed type as vi itself.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetAttributeViSession", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetAttributeViSession32(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            out UInt32 value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetAttributeViSession", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetAttributeViSession64(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            out UInt32 value);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetAttributeViSession", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetAttributeViSession32(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            UInt32 value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetAttributeViSession", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetAttributeViSession64(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            UInt32 value);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CheckAttributeViSession", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CheckAttributeViSession32(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            UInt32 value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CheckAttributeViSession", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CheckAttributeViSession64(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            UInt32 value);

        /// <summary>
        /// Boolean attributes are 16-bit unsigned integers on both sides, so the values pass
        /// unchanged and the caller decides how to map them to bool.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetAttributeViBoolean", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetAttributeViBoolean32(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            out UInt16 value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetAttributeViBoolean", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetAttributeViBoolean64(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            out UInt16 value);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetAttributeViBoolean", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetAttributeViBoolean32(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            UInt16 value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetAttributeViBoolean", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetAttributeViBoolean64(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            UInt16 value);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CheckAttributeViBoolean", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CheckAttributeViBoolean32(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            UInt16 value);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CheckAttributeViBoolean", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CheckAttributeViBoolean64(
            UInt32 vi,
            string channelName,
            DmmPropertyId attributeId,
            UInt16 value);

        /// <summary>
        /// filePath is marshaled as an ANSI string. A path containing characters outside the ANSI
        /// code page makes the marshaler throw before the native function runs.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ImportAttributeConfigurationFile", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ImportAttributeConfigurationFile32(
            UInt32 vi,
            string filePath);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ImportAttributeConfigurationFile", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ImportAttributeConfigurationFile64(
            UInt32 vi,
            string filePath);

        /// <summary>
        /// Same single string argument as the import declaration, bound to the export entry point.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ExportAttributeConfigurationFile", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ExportAttributeConfigurationFile32(
            UInt32 vi,
            string filePath);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ExportAttributeConfigurationFile", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ExportAttributeConfigurationFile64(
            UInt32 vi,
            string filePath);

        /// <summary>
        /// size precedes a byte array that is marshaled as a pointer to its first element. Nothing
        /// here checks size against configuration.Length.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ImportAttributeConfigurationBuffer", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ImportAttributeConfigurationBuffer32(
            UInt32 vi,
            Int32 size,
            [MarshalAs(UnmanagedType.LPArray)] byte[] configuration);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ImportAttributeConfigurationBuffer", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ImportAttributeConfigurationBuffer64(
            UInt32 vi,
            Int32 size,
            [MarshalAs(UnmanagedType.LPArray)] byte[] configuration);

        /// <summary>
        /// Same shape as the buffer import. Byte arrays are blittable and pinned during the call,
        /// so bytes written by native code appear in the caller's array without an explicit Out
        /// attribute.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ExportAttributeConfigurationBuffer", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ExportAttributeConfigurationBuffer32(
            UInt32 vi,
            Int32 size,
            [MarshalAs(UnmanagedType.LPArray)] byte[] configuration);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ExportAttributeConfigurationBuffer", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ExportAttributeConfigurationBuffer64(
            UInt32 vi,
            Int32 size,
            [MarshalAs(UnmanagedType.LPArray)] byte[] configuration);

        /// <summary>
        /// bufferSize then a StringBuilder. GetNextInterchangeWarning below has the identical shape
        /// and the same Capacity rule as GetError.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetNextCoercionRecord", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetNextCoercionRecord32(
            UInt32 vi,
            Int32 bufferSize,
            StringBuilder record);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetNextCoercionRecord", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetNextCoercionRecord64(
            UInt32 vi,
            Int32 bufferSize,
            StringBuilder record);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetNextInterchangeWarning", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetNextInterchangeWarning32(
            UInt32 vi,
            Int32 bufferSize,
            StringBuilder warnString);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetNextInterchangeWarning", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetNextInterchangeWarning64(
            UInt32 vi,
            Int32 bufferSize,
            StringBuilder warnString);

        /// <summary>
        /// ResetInterchangeCheck and ClearInterchangeWarnings both take only vi and bind separate
        /// exports.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ResetInterchangeCheck", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ResetInterchangeCheck32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ResetInterchangeCheck", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ResetInterchangeCheck64(
            UInt32 vi);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ClearInterchangeWarnings", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ClearInterchangeWarnings32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ClearInterchangeWarnings", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ClearInterchangeWarnings64(
            UInt32 vi);

        /// <summary>
        /// Takes a resource name string instead of vi, so it needs no value from an init call. The
        /// export name after the prefix starts with a digit. The extern name keeps the selbeDor_
        /// prefix in front, which keeps it a valid C# identifier.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_4022Control", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_4022Control32(
            string resourceName,
            Int32 configuration);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_4022Control", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_4022Control64(
            string resourceName,
            Int32 configuration);

        /// <summary>
        /// index is an Int32 by value ahead of bufferSize. The name text comes back in the
        /// StringBuilder, bounded as in the other buffer-filling entry points.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetChannelName", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetChannelName32(
            UInt32 vi,
            Int32 index,
            Int32 bufferSize,
            StringBuilder name);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetChannelName", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetChannelName64(
            UInt32 vi,
            Int32 index,
            Int32 bufferSize,
            StringBuilder name);

        /// <summary>
        /// password is declared as a StringBuilder, not a string. The marshaler therefore passes it
        /// as a writable buffer and copies back whatever native code leaves there. newVi is an out
        /// UInt32, as in Init.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_InitExtCal", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_InitExtCal32(
            string resourceName,
            StringBuilder password,
            out UInt32 newVi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_InitExtCal", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_InitExtCal64(
            string resourceName,
            StringBuilder password,
            out UInt32 newVi);

        /// <summary>
        /// Unlike Close, takes an Int32 action along with vi.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CloseExtCal", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CloseExtCal32(
            UInt32 vi,
            Int32 action);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CloseExtCal", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CloseExtCal64(
            UInt32 vi,
            Int32 action);

        /// <summary>
        /// mode, range, inputR and expectedValue all go by value. CalAdjustGain has exactly this
        /// list. CalAdjustOffset drops expectedValue, and CalAdjustACFilter puts frequency where
        /// inputR sits.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CalAdjustLinearization", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CalAdjustLinearization32(
            UInt32 vi,
            Int32 mode,
            double range,
            double inputR,
            double expectedValue);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CalAdjustLinearization", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CalAdjustLinearization64(
            UInt32 vi,
            Int32 mode,
            double range,
            double inputR,
            double expectedValue);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CalAdjustGain", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CalAdjustGain32(
            UInt32 vi,
            Int32 mode,
            double range,
            double inputR,
            double expectedValue);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CalAdjustGain", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CalAdjustGain64(
            UInt32 vi,
            Int32 mode,
            double range,
            double inputR,
            double expectedValue);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CalAdjustOffset", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CalAdjustOffset32(
            UInt32 vi,
            Int32 mode,
            double range,
            double inputR);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CalAdjustOffset", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CalAdjustOffset64(
            UInt32 vi,
            Int32 mode,
            double range,
            double inputR);

        /// <summary>
        /// CalAdjustMisc and CalAdjustLC each take a single Int32 named type after vi.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CalAdjustMisc", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CalAdjustMisc32(
            UInt32 vi,
            Int32 type);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CalAdjustMisc", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CalAdjustMisc64(
            UInt32 vi,
            Int32 type);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CalAdjustLC", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CalAdjustLC32(
            UInt32 vi,
            Int32 type);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CalAdjustLC", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CalAdjustLC64(
            UInt32 vi,
            Int32 type);

        /// <summary>
        /// The only calibration adjustment that takes a frequency; it is otherwise shaped like
        /// CalAdjustGain.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CalAdjustACFilter", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CalAdjustACFilter32(
            UInt32 vi,
            Int32 mode,
            double range,
            double frequency,
            double expectedValue);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CalAdjustACFilter", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CalAdjustACFilter64(
            UInt32 vi,
            Int32 mode,
            double range,
            double frequency,
            double expectedValue);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_RestoreLastExtCalConstants", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_RestoreLastExtCalConstants32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_RestoreLastExtCalConstants", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_RestoreLastExtCalConstants64(
            UInt32 vi);

        /// <summary>
        /// Both passwords are plain strings marshaled as ANSI copies for the call. oldPassword
        /// comes first, and since both are strings, a swapped call compiles.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetCalPassword", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetCalPassword32(
            UInt32 vi,
            string oldPassword,
            string newPassword);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetCalPassword", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetCalPassword64(
            UInt32 vi,
            string oldPassword,
            string newPassword);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetExtCalRecommendedInterval", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetExtCalRecommendedInterval32(
            UInt32 vi,
            out Int32 months);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetExtCalRecommendedInterval", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetExtCalRecommendedInterval64(
            UInt32 vi,
            out Int32 months);

        /// <summary>
        /// info is marshaled in as ANSI text. Characters outside the code page throw before the
        /// call.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetCalUserDefinedInfo", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetCalUserDefinedInfo32(
            UInt32 vi,
            string info);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetCalUserDefinedInfo", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetCalUserDefinedInfo64(
            UInt32 vi,
            string info);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetCalUserDefinedInfoMaxSize", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetCalUserDefinedInfoMaxSize32(
            UInt32 vi,
            out Int32 infoSize);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetCalUserDefinedInfoMaxSize", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetCalUserDefinedInfoMaxSize64(
            UInt32 vi,
            out Int32 infoSize);

        /// <summary>
        /// bufferSize precedes info, matching the other entry points that fill a StringBuilder.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetCalUserDefinedInfo", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetCalUserDefinedInfo32(
            UInt32 vi,
            Int32 bufferSize,
            StringBuilder info);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetCalUserDefinedInfo", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetCalUserDefinedInfo64(
            UInt32 vi,
            Int32 bufferSize,
            StringBuilder info);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetSelfCalSupported", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetSelfCalSupported32(
            UInt32 vi,
            out UInt16 selfCalSupported);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetSelfCalSupported", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetSelfCalSupported64(
            UInt32 vi,
            out UInt16 selfCalSupported);

        /// <summary>
        /// Five separate out Int32 values in the order month, day, year, hour, minute. They share a
        /// type, so only position tells them apart, and this month-first order differs from the
        /// year, month, day order of the DateTime constructor.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetCalDateAndTime", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetCalDateAndTime32(
            UInt32 vi,
            Int32 calType,
            out Int32 month,
            out Int32 day,
            out Int32 year,
            out Int32 hour,
            out Int32 minute);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetCalDateAndTime", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetCalDateAndTime64(
            UInt32 vi,
            Int32 calType,
            out Int32 month,
            out Int32 day,
            out Int32 year,
            out Int32 hour,
            out Int32 minute);

        /// <summary>
        /// calType is an Int32 input that GetCalDateAndTime and GetLastCalTemp also take in the
        /// same position, right after vi.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetCalCount", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetCalCount32(
            UInt32 vi,
            Int32 calType,
            out Int32 count);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetCalCount", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetCalCount64(
            UInt32 vi,
            Int32 calType,
            out Int32 count);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetLastCalTemp", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetLastCalTemp32(
            UInt32 vi,
            Int32 calType,
            out double temperature);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetLastCalTemp", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetLastCalTemp64(
            UInt32 vi,
            Int32 calType,
            out double temperature);

        /// <summary>
        /// reserved is an ANSI string placed before the out temperature. A null reference reaches
        /// native code as a null pointer.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetDevTemp", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetDevTemp32(
            UInt32 vi,
            string reserved,
            out double temperature);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetDevTemp", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetDevTemp64(
            UInt32 vi,
            string reserved,
            out double temperature);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureTransducerType", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureTransducerType32(
            UInt32 vi,
            Int32 transducerType);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureTransducerType", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureTransducerType64(
            UInt32 vi,
            Int32 transducerType);

        /// <summary>
        /// Two Int32 inputs, thermocoupleType then refJunctionType, with no managed type guarding
        /// either value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureThermocouple", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureThermocouple32(
            UInt32 vi,
            Int32 thermocoupleType,
            Int32 refJunctionType);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureThermocouple", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureThermocouple64(
            UInt32 vi,
            Int32 thermocoupleType,
            Int32 refJunctionType);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureFixedRefJunction", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureFixedRefJunction32(
            UInt32 vi,
            double fixedRefJunction);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureFixedRefJunction", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureFixedRefJunction64(
            UInt32 vi,
            double fixedRefJunction);

        /// <summary>
        /// An Int32 type code followed by a double resistance, both by value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureRTDType", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureRTDType32(
            UInt32 vi,
            Int32 rtdType,
            double resistance);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureRTDType", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureRTDType64(
            UInt32 vi,
            Int32 rtdType,
            double resistance);

        /// <summary>
        /// Three doubles a, b and c by value. ConfigureThermistorCustom below takes the same three,
        /// so only the entry point decides which native function receives them.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureRTDCustom", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureRTDCustom32(
            UInt32 vi,
            double a,
            double b,
            double c);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureRTDCustom", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureRTDCustom64(
            UInt32 vi,
            double a,
            double b,
            double c);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureThermistorType", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureThermistorType32(
            UInt32 vi,
            Int32 thermistorType);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureThermistorType", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureThermistorType64(
            UInt32 vi,
            Int32 thermistorType);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureThermistorCustom", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureThermistorCustom32(
            UInt32 vi,
            double a,
            double b,
            double c);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureThermistorCustom", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureThermistorCustom64(
            UInt32 vi,
            double a,
            double b,
            double c);

        /// <summary>
        /// Unlike GetErrorMessage, passes no buffer size. Only the StringBuilder's Capacity limits
        /// the marshaled buffer.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_error_message", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_error_message32(
            UInt32 vi,
            Int32 errorCode,
            StringBuilder errMessage);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_error_message", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_error_message64(
            UInt32 vi,
            Int32 errorCode,
            StringBuilder errMessage);

        /// <summary>
        /// Two out Int32 codes, then a StringBuilder for the text with no size beside it.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetErrorInfo", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetErrorInfo32(
            UInt32 vi,
            out Int32 primaryError,
            out Int32 secondaryError,
            StringBuilder errorElaboration);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetErrorInfo", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetErrorInfo64(
            UInt32 vi,
            out Int32 primaryError,
            out Int32 secondaryError,
            StringBuilder errorElaboration);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ClearErrorInfo", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ClearErrorInfo32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ClearErrorInfo", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ClearErrorInfo64(
            UInt32 vi);

        /// <summary>
        /// errorCode is an out value here, while error_message takes it in. The message buffer
        /// again comes without a size.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_error_query", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_error_query32(
            UInt32 vi,
            out Int32 errorCode,
            StringBuilder errMessage);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_error_query", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_error_query64(
            UInt32 vi,
            out Int32 errorCode,
            StringBuilder errMessage);

        /// <summary>
        /// Five inputs after vi: an Int32 then four doubles. ConfigureMeasurement below takes the
        /// first three of them.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Configure", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Configure32(
            UInt32 vi,
            Int32 measFunction,
            double range,
            double resolution,
            double minFrequency,
            double maxFrequency);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Configure", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Configure64(
            UInt32 vi,
            Int32 measFunction,
            double range,
            double resolution,
            double minFrequency,
            double maxFrequency);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureMeasurement", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureMeasurement32(
            UInt32 vi,
            Int32 measFunction,
            double range,
            double resolution);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureMeasurement", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureMeasurement64(
            UInt32 vi,
            Int32 measFunction,
            double range,
            double resolution);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureSampleDelayMode", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureSampleDelayMode32(
            UInt32 vi,
            Int32 sampleDelayMode);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureSampleDelayMode", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureSampleDelayMode64(
            UInt32 vi,
            Int32 sampleDelayMode);

        /// <summary>
        /// measFunction comes before maxTime. Both are Int32, so swapping them would still compile.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Measure", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Measure32(
            UInt32 vi,
            Int32 measFunction,
            Int32 maxTime,
            out double reading);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_Measure", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_Measure64(
            UInt32 vi,
            Int32 measFunction,
            Int32 maxTime,
            out double reading);

        /// <summary>
        /// Adds a leading Int32 function to the ReadMultiPoint parameter list. readingArray is
        /// pinned for the call in the same way.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_MeasureMultiPoint", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_MeasureMultiPoint32(
            UInt32 vi,
            Int32 function,
            Int32 maxTime,
            Int32 arraySize,
            [MarshalAs(UnmanagedType.LPArray)] double[] readingArray,
            out Int32 actualPts);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_MeasureMultiPoint", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_MeasureMultiPoint64(
            UInt32 vi,
            Int32 function,
            Int32 maxTime,
            Int32 arraySize,
            [MarshalAs(UnmanagedType.LPArray)] double[] readingArray,
            out Int32 actualPts);

        /// <summary>
        /// Takes destination and slope together, the two kinds of value that
        /// ConfigureMeasCompleteDest and ConfigureMeasCompleteSlope each take alone.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureMeasurementComplete", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureMeasurementComplete32(
            UInt32 vi,
            Int32 destination,
            Int32 slope);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureMeasurementComplete", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureMeasurementComplete64(
            UInt32 vi,
            Int32 destination,
            Int32 slope);

        /// <summary>
        /// Same parameter list as SendSoftwareTrigger but a different export name, so the two bind
        /// independently.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SendSWTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SendSWTrigger32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SendSWTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SendSWTrigger64(
            UInt32 vi);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetPowerlineFrequency", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetPowerlineFrequency32(
            UInt32 vi,
            double frequency);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetPowerlineFrequency", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetPowerlineFrequency64(
            UInt32 vi,
            double frequency);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureStartTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureStartTrigger32(
            UInt32 vi,
            Int32 source,
            Int32 slope);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConfigureStartTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConfigureStartTrigger64(
            UInt32 vi,
            Int32 source,
            Int32 slope);

        /// <summary>
        /// enable is an Int32 here, not the UInt16 used for flags elsewhere in these declarations,
        /// so four bytes are passed.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetAutoZero", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetAutoZero32(
            UInt32 vi,
            Int32 enable);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SetAutoZero", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SetAutoZero64(
            UInt32 vi,
            Int32 enable);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetDigitsOfPrecision", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetDigitsOfPrecision32(
            UInt32 vi,
            out double digits);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetDigitsOfPrecision", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetDigitsOfPrecision64(
            UInt32 vi,
            out double digits);

        /// <summary>
        /// Takes a productID rather than vi and returns its result through a double array with no
        /// length argument. The array is pinned and written in place, so the caller must size it
        /// for whatever the native function writes.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConvertDigitsToAbsolute", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConvertDigitsToAbsolute32(
            Int32 productID,
            Int32 function,
            double range,
            double resolution,
            [MarshalAs(UnmanagedType.LPArray)] double[] absoluteUnits);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConvertDigitsToAbsolute", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConvertDigitsToAbsolute64(
            Int32 productID,
            Int32 function,
            double range,
            double resolution,
            [MarshalAs(UnmanagedType.LPArray)] double[] absoluteUnits);

        /// <summary>
        /// Mirrors ConvertDigitsToAbsolute, with the output array named digits.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConvertAbsoluteToDigits", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConvertAbsoluteToDigits32(
            Int32 productID,
            Int32 function,
            double range,
            double resolution,
            [MarshalAs(UnmanagedType.LPArray)] double[] digits);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_ConvertAbsoluteToDigits", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_ConvertAbsoluteToDigits64(
            Int32 productID,
            Int32 function,
            double range,
            double resolution,
            [MarshalAs(UnmanagedType.LPArray)] double[] digits);

        /// <summary>
        /// Three StringBuilders come back with no sizes, each marshaled as its own buffer sized
        /// from its Capacity. productID takes the place of vi here too.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FormatMeasDigitsResolution", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_FormatMeasDigitsResolution32(
            Int32 productID,
            Int32 function,
            double range,
            double resolution,
            double reading,
            StringBuilder modeString,
            StringBuilder rangeString,
            StringBuilder dataString);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FormatMeasDigitsResolution", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_FormatMeasDigitsResolution64(
            Int32 productID,
            Int32 function,
            double range,
            double resolution,
            double reading,
            StringBuilder modeString,
            StringBuilder rangeString,
            StringBuilder dataString);

        /// <summary>
        /// Same eight parameters as FormatMeasDigitsResolution, bound to the absolute-resolution
        /// export.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FormatMeasAbsoluteResolution", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_FormatMeasAbsoluteResolution32(
            Int32 productID,
            Int32 function,
            double range,
            double resolution,
            double reading,
            StringBuilder modeString,
            StringBuilder rangeString,
            StringBuilder dataString);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FormatMeasAbsoluteResolution", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_FormatMeasAbsoluteResolution64(
            Int32 productID,
            Int32 function,
            double range,
            double resolution,
            double reading,
            StringBuilder modeString,
            StringBuilder rangeString,
            StringBuilder dataString);

        /// <summary>
        /// The same formatting shape without productID: function, range, resolution and reading,
        /// then three output buffers.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FormatMeas", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_FormatMeas32(
            Int32 function,
            double range,
            double resolution,
            double reading,
            StringBuilder modeString,
            StringBuilder rangeString,
            StringBuilder dataString);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FormatMeas", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_FormatMeas64(
            Int32 function,
            double range,
            double resolution,
            double reading,
            StringBuilder modeString,
            StringBuilder rangeString,
            StringBuilder dataString);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FormatMeasAbsolute", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_FormatMeasAbsolute32(
            Int32 function,
            double range,
            double resolution,
            double reading,
            StringBuilder modeString,
            StringBuilder rangeString,
            StringBuilder dataString);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FormatMeasAbsolute", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_FormatMeasAbsolute64(
            Int32 function,
            double range,
            double resolution,
            double reading,
            StringBuilder modeString,
            StringBuilder rangeString,
            StringBuilder dataString);

        /// <summary>
        /// frequency goes in, and two doubles, multiplier and offset, come back through separate
        /// pointers.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CalculateAccuracy", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CalculateAccuracy32(
            UInt32 vi,
            double frequency,
            out double multiplier,
            out double offset);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CalculateAccuracy", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CalculateAccuracy64(
            UInt32 vi,
            double frequency,
            out double multiplier,
            out double offset);

        /// <summary>
        /// value is a double input, and type comes back as an Int32 out value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetViReal64Type", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetViReal64Type32(
            UInt32 vi,
            double value,
            out Int32 type);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetViReal64Type", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetViReal64Type64(
            UInt32 vi,
            double value,
            out Int32 type);

        /// <summary>
        /// Has no out parameter, so any answer native code gives arrives only in the Int32 return
        /// value, the same channel that carries failures.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_AttributeWasSetByUser", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_AttributeWasSetByUser32(
            UInt32 vi,
            String repCapName,
            DmmPropertyId attributeId);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_AttributeWasSetByUser", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_AttributeWasSetByUser64(
            UInt32 vi,
            String repCapName,
            DmmPropertyId attributeId);

        /// <summary>
        /// Unlike Fetch, passes no maxTime, only vi and the out reading.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CachedFetch", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CachedFetch32(
            UInt32 vi,
            out double reading);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CachedFetch", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CachedFetch64(
            UInt32 vi,
            out double reading);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CachedReadStatus", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CachedReadStatus32(
            UInt32 vi,
            out Int32 acqBacklog,
            out Int16 acqDone);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_CachedReadStatus", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_CachedReadStatus64(
            UInt32 vi,
            out Int32 acqBacklog,
            out Int16 acqDone);

        /// <summary>
        /// Four out values of mixed widths, including a 64-bit changeCounter, then an IntPtr
        /// reserved passed as a raw pointer-sized value. IntPtr.Zero arrives as a null pointer.
        /// IntPtr is 4 bytes in the 32-bit binding and 8 in the 64-bit one.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetLastRetrievedMeasurement", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetLastRetrievedMeasurement32(
            UInt32 vi,
            out Int32 acqBacklog,
            out UInt64 changeCounter,
            out double reading,
            out Int32 measFunction,
            IntPtr reserved);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_GetLastRetrievedMeasurement", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_GetLastRetrievedMeasurement64(
            UInt32 vi,
            out Int32 acqBacklog,
            out UInt64 changeCounter,
            out double reading,
            out Int32 measFunction,
            IntPtr reserved);

        /// <summary>
        /// Extends the FetchMultiPoint list with a trailing UInt16 isMonitoring after the out
        /// actualPts. Only position links each argument to the export, so this order must be kept.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FetchMultiPointWithCaching", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_FetchMultiPointWithCaching32(
            UInt32 vi,
            Int32 maxTime,
            Int32 arraySize,
            [MarshalAs(UnmanagedType.LPArray)] double[] readingArray,
            out Int32 actualPts,
            UInt16 isMonitoring);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FetchMultiPointWithCaching", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_FetchMultiPointWithCaching64(
            UInt32 vi,
            Int32 maxTime,
            Int32 arraySize,
            [MarshalAs(UnmanagedType.LPArray)] double[] readingArray,
            out Int32 actualPts,
            UInt16 isMonitoring);

        /// <summary>
        /// isValid comes back as a UInt16, whereas AttributeWasSetByUser reports through its status
        /// alone.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_IsAttributeValid", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_IsAttributeValid32(
            UInt32 vi,
            String repCapName,
            DmmPropertyId attributeId,
            out UInt16 isValid);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_IsAttributeValid", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_IsAttributeValid64(
            UInt32 vi,
            String repCapName,
            DmmPropertyId attributeId,
            out UInt16 isValid);

        /// <summary>
        /// Queries by resourceName instead of vi and returns two UInt16 flags through separate
        /// pointers.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_IsSessionInitialized", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_IsSessionInitialized32(
            String resourceName,
            out UInt16 isInitialized,
            out UInt16 isCalibrationSession);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_IsSessionInitialized", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_IsSessionInitialized64(
            String resourceName,
            out UInt16 isInitialized,
            out UInt16 isCalibrationSession);

        /// <summary>
        /// SaveAttributes, RevertAttributes and RestoreAttributes each take only vi and bind three
        /// separate exports.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SaveAttributes", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SaveAttributes32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_SaveAttributes", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_SaveAttributes64(
            UInt32 vi);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_RevertAttributes", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_RevertAttributes32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_RevertAttributes", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_RevertAttributes64(
            UInt32 vi);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_RestoreAttributes", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_RestoreAttributes32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_RestoreAttributes", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_RestoreAttributes64(
            UInt32 vi);

        // Presentation server only functions

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "InitializeSessionForServer", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 InitializeSessionForServer32(
            string resourceName,
            UInt16 idQuery,
            UInt16 reset,
            string optionsString,
            string additionalOptions,
            out UInt32 newVi);
        /// <summary>
        /// This entry point has no selbeDor_ prefix. The EntryPoint string must stay exactly as the
        /// library exports it, because ExactSpelling disables name probing.
        /// </summary>
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "InitializeSessionForServer", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 InitializeSessionForServer64(
            string resourceName,
            UInt16 idQuery,
            UInt16 reset,
            string optionsString,
            string additionalOptions,
            out UInt32 newVi);

        /// <summary>
        /// Takes only vi, like Close, but binds an export without the selbeDor_ prefix.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "ReleaseSessionForServer", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 ReleaseSessionForServer32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "ReleaseSessionForServer", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 ReleaseSessionForServer64(
            UInt32 vi);

        /// <summary>
        /// serverName comes first and vi second, the reverse of the vi-first order most
        /// declarations here use. Swapped arguments would not compile because the types differ.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_AllocateServer", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_AllocateServer32(
            string serverName,
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_AllocateServer", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_AllocateServer64(
            string serverName,
            UInt32 vi);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FreeServer", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_FreeServer32(
            UInt32 vi);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_FreeServer", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_FreeServer64(
            UInt32 vi);

        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_RequestPrivilege", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_RequestPrivilege32(
            UInt32 vi,
            Int32 privilegeLevel);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_RequestPrivilege", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_RequestPrivilege64(
            UInt32 vi,
            Int32 privilegeLevel);

        /// <summary>
        /// clientWasRevoked comes back as a UInt16 flag through an out pointer.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_RevokeControl", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_RevokeControl32(
            UInt32 vi,
            out UInt16 clientWasRevoked);
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "selbeDor_RevokeControl", ExactSpelling = true, CharSet = CharSet.Ansi, PreserveSig = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        static extern Int32 selbeDor_RevokeControl64(
            UInt32 vi,
            out UInt16 clientWasRevoked);
        #endregion // Platform specific P/Invoke methods

        #region Platform independent P/Invoke methods
        /// <summary>
        /// Runs the native init entry point that matches the process bitness and returns its Int32
        /// status as is. newVi is assigned on both branches, which meets C#'s definite-assignment
        /// rule for out parameters. The marshaler copies newVi back whatever status the call
        /// returns.
        /// </summary>
        [SecurityCritical]
        internal static Int32 Init(string resourceName, UInt16 IDQuery, UInt16 reset, out UInt32 newVi)
        {
            // The zero start value is overwritten on both branches, so the caller never sees a
            // status that did not come from native code.
            Int32 retVal = 0;

            // A true flag means a 64-bit process, where only the 64 variant can load. The flag is
            // a cached copy, not a fresh Environment query.
            if (Is64BitProcess)
            {
                retVal = selbeDor_init64(resourceName, IDQuery, reset, out newVi);
            }
            else
            {
                // Example: on 64-bit Windows, a process running as 32-bit sees the flag as false
                // and takes this branch to selbedor_32.dll.
                retVal = selbeDor_init32(resourceName, IDQuery, reset, out newVi);
            }

            return retVal;
        }

        /// <summary>
        /// Same dispatch as Init, with optionsString passed through between resetDevice and newVi.
        /// The string is not inspected or trimmed here; a null reference goes through as a null
        /// pointer.
        /// </summary>
        [SecurityCritical]
        internal static Int32 InitWithOptions(string resourceName, UInt16 IDQuery, UInt16 resetDevice, string optionsString, out UInt32 newVi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_InitWithOptions64(resourceName, IDQuery, resetDevice, optionsString, out newVi);
            }
            else
            {
                retVal = selbeDor_InitWithOptions32(resourceName, IDQuery, resetDevice, optionsString, out newVi);
            }

            return retVal;
        }

        /// <summary>
        /// Passes vi to selbeDor_close in the matching library and returns its status. Nothing is
        /// cleared in this class because it keeps no state per vi.
        /// </summary>
        [SecurityCritical]
        internal static Int32 Close(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_close64(vi);
            }
            else
            {
                retVal = selbeDor_close32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// Forwards all four arguments in order. The caller creates description with a Capacity of
        /// at least bufferSize before the call. errorCode is filled by native code through the out
        /// pointer.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetError(UInt32 vi, out Int32 errorCode, Int32 bufferSize, StringBuilder description)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_GetError64(vi, out errorCode, bufferSize, description);
            }
            else
            {
                retVal = selbeDor_GetError32(vi, out errorCode, bufferSize, description);
            }

            return retVal;
        }

        /// <summary>
        /// Turns a caller-supplied errorCode into text through the bitness-matched entry point. The
        /// returned Int32 is the status of the lookup call itself, a separate value from errorCode.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetErrorMessage(UInt32 vi, Int32 errorCode, Int32 bufferSize, StringBuilder errMessage)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_GetErrorMessage64(vi, errorCode, bufferSize, errMessage);
            }
            else
            {
                retVal = selbeDor_GetErrorMessage32(vi, errorCode, bufferSize, errMessage);
            }

            return retVal;
        }

        /// <summary>
        /// Passes only vi; the returned status is the whole result.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ClearError(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ClearError64(vi);
            }
            else
            {
                retVal = selbeDor_ClearError32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// Dispatches to selbeDor_reset. The managed name is capitalized differently from the
        /// export, which matters only inside the EntryPoint string.
        /// </summary>
        [SecurityCritical]
        internal static Int32 Reset(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_reset64(vi);
            }
            else
            {
                retVal = selbeDor_reset32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// Routes to the self_test export. selfTestResult is a 16-bit signed value copied back.
        /// selfTestMessage needs enough Capacity before the call because no length is passed.
        /// </summary>
        [SecurityCritical]
        internal static Int32 SelfTest(UInt32 vi, out Int16 selfTestResult, StringBuilder selfTestMessage)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_self_test64(vi, out selfTestResult, selfTestMessage);
            }
            else
            {
                retVal = selbeDor_self_test32(vi, out selfTestResult, selfTestMessage);
            }

            return retVal;
        }

        /// <summary>
        /// Single-argument dispatch to selbeDor_SelfCal. The returned status is the only report of
        /// the outcome.
        /// </summary>
        [SecurityCritical]
        internal static Int32 SelfCal(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_SelfCal64(vi);
            }
            else
            {
                retVal = selbeDor_SelfCal32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// Passes both builders straight through. The caller sets each Capacity, since the export
        /// receives no sizes.
        /// </summary>
        [SecurityCritical]
        internal static Int32 RevisionQuery(UInt32 vi, StringBuilder driverRev, StringBuilder alrirenRev)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_revision_query64(vi, driverRev, alrirenRev);
            }
            else
            {
                retVal = selbeDor_revision_query32(vi, driverRev, alrirenRev);
            }

            return retVal;
        }

        /// <summary>
        /// This class caches no attribute values of its own, so nothing on the managed side needs
        /// clearing alongside the native call.
        /// </summary>
        [SecurityCritical]
        internal static Int32 InvalidateAllAttributes(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_InvalidateAllAttributes64(vi);
            }
            else
            {
                retVal = selbeDor_InvalidateAllAttributes32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// Returns the status from selbeDor_ResetWithDefaults. It has the same shape as Reset but
        /// binds a separate export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ResetWithDefaults(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ResetWithDefaults64(vi);
            }
            else
            {
                retVal = selbeDor_ResetWithDefaults32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// Same dispatch shape as Abort and Initiate; among these wrappers that take only vi, the
        /// export name is the only difference.
        /// </summary>
        [SecurityCritical]
        internal static Int32 Disable(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_Disable64(vi);
            }
            else
            {
                retVal = selbeDor_Disable32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// period is written by native code through the out pointer on whichever branch runs.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetMeasurementPeriod(UInt32 vi, out double period)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_GetMeasurementPeriod64(vi, out period);
            }
            else
            {
                retVal = selbeDor_GetMeasurementPeriod32(vi, out period);
            }

            return retVal;
        }

        /// <summary>
        /// trigSource and triggerDelay are passed by value in that order. No range check happens
        /// here, so native code receives the values exactly as given.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureTrigger(UInt32 vi, Int32 trigSource, double triggerDelay)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureTrigger64(vi, trigSource, triggerDelay);
            }
            else
            {
                retVal = selbeDor_ConfigureTrigger32(vi, trigSource, triggerDelay);
            }

            return retVal;
        }

        /// <summary>
        /// maxTime and reading pass straight through. The wrapper returns as soon as the native
        /// call returns, so any waiting happens inside the native function.
        /// </summary>
        [SecurityCritical]
        internal static Int32 Read(UInt32 vi, Int32 maxTime, out double reading)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_Read64(vi, maxTime, out reading);
            }
            else
            {
                retVal = selbeDor_Read32(vi, maxTime, out reading);
            }

            return retVal;
        }

        /// <summary>
        /// Identical dispatch to Read apart from the export it binds, selbeDor_Fetch.
        /// </summary>
        [SecurityCritical]
        internal static Int32 Fetch(UInt32 vi, Int32 maxTime, out double reading)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_Fetch64(vi, maxTime, out reading);
            }
            else
            {
                retVal = selbeDor_Fetch32(vi, maxTime, out reading);
            }

            return retVal;
        }

        /// <summary>
        /// Takes only vi; no managed state changes on either branch.
        /// </summary>
        [SecurityCritical]
        internal static Int32 Abort(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_Abort64(vi);
            }
            else
            {
                retVal = selbeDor_Abort32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// Takes only vi and returns the status of selbeDor_Initiate unchanged.
        /// </summary>
        [SecurityCritical]
        internal static Int32 Initiate(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_Initiate64(vi);
            }
            else
            {
                retVal = selbeDor_Initiate32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// The flag arrives as a UInt16, and the caller converts it to bool itself. The status and
        /// the flag come from the same single native call.
        /// </summary>
        [SecurityCritical]
        internal static Int32 IsOverRange(UInt32 vi, double measurementValue, out UInt16 isOverRange)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_IsOverRange64(vi, measurementValue, out isOverRange);
            }
            else
            {
                retVal = selbeDor_IsOverRange32(vi, measurementValue, out isOverRange);
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern as IsOverRange, with the under-range export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 IsUnderRange(UInt32 vi, double measurementValue, out UInt16 isUnderRange)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_IsUnderRange64(vi, measurementValue, out isUnderRange);
            }
            else
            {
                retVal = selbeDor_IsUnderRange32(vi, measurementValue, out isUnderRange);
            }

            return retVal;
        }

        /// <summary>
        /// minFreq is forwarded before maxFreq. This wrapper makes no ordering check between the
        /// two.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureACBandwidth(UInt32 vi, double minFreq, double maxFreq)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureACBandwidth64(vi, minFreq, maxFreq);
            }
            else
            {
                retVal = selbeDor_ConfigureACBandwidth32(vi, minFreq, maxFreq);
            }

            return retVal;
        }

        /// <summary>
        /// Forwards a single double unchanged to the bitness-matched export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureFrequencyVoltageRange(UInt32 vi, double frequencyVoltageRange)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureFrequencyVoltageRange64(vi, frequencyVoltageRange);
            }
            else
            {
                retVal = selbeDor_ConfigureFrequencyVoltageRange32(vi, frequencyVoltageRange);
            }

            return retVal;
        }

        /// <summary>
        /// destination is passed as a raw Int32; no managed type limits its value.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureMeasCompleteDest(UInt32 vi, Int32 destination)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureMeasCompleteDest64(vi, destination);
            }
            else
            {
                retVal = selbeDor_ConfigureMeasCompleteDest32(vi, destination);
            }

            return retVal;
        }

        /// <summary>
        /// Forwards four values in native order. Example: triggerCount 1, sampleCount 10 and
        /// sampleInterval 0.01 reach native code as exactly those numbers, with no conversion or
        /// unit scaling here.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureMultiPoint(UInt32 vi, Int32 triggerCount, Int32 sampleCount, Int32 sampleTrigger, double sampleInterval)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureMultiPoint64(vi, triggerCount, sampleCount, sampleTrigger, sampleInterval);
            }
            else
            {
                retVal = selbeDor_ConfigureMultiPoint32(vi, triggerCount, sampleCount, sampleTrigger, sampleInterval);
            }

            return retVal;
        }

        /// <summary>
        /// readingArray is handed over as a pinned block and is not copied. The caller allocates it
        /// with room for arraySize elements before the call. actualPts is assigned on both
        /// branches.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ReadMultiPoint(UInt32 vi, Int32 maxTime, Int32 arraySize, double[] readingArray, out Int32 actualPts)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ReadMultiPoint64(vi, maxTime, arraySize, readingArray, out actualPts);
            }
            else
            {
                retVal = selbeDor_ReadMultiPoint32(vi, maxTime, arraySize, readingArray, out actualPts);
            }

            return retVal;
        }

        /// <summary>
        /// Same contract as ReadMultiPoint; only the bound export differs.
        /// </summary>
        [SecurityCritical]
        internal static Int32 FetchMultiPoint(UInt32 vi, Int32 maxTime, Int32 arraySize, double[] readingArray, out Int32 actualPts)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_FetchMultiPoint64(vi, maxTime, arraySize, readingArray, out actualPts);
            }
            else
            {
                retVal = selbeDor_FetchMultiPoint32(vi, maxTime, arraySize, readingArray, out actualPts);
            }

            return retVal;
        }

        /// <summary>
        /// polarity passes as a raw Int32 to the trigger-slope export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureTriggerSlope(UInt32 vi, Int32 polarity)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureTriggerSlope64(vi, polarity);
            }
            else
            {
                retVal = selbeDor_ConfigureTriggerSlope32(vi, polarity);
            }

            return retVal;
        }

        /// <summary>
        /// One of two software-trigger wrappers, the other being SendSWTrigger; each binds its own
        /// export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 SendSoftwareTrigger(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_SendSoftwareTrigger64(vi);
            }
            else
            {
                retVal = selbeDor_SendSoftwareTrigger32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// Both out values are assigned by whichever branch runs. apertureTimeUnits is an Int32
        /// that the caller interprets.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetApertureTimeInfo(UInt32 vi, out double apertureTime, out Int32 apertureTimeUnits)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_GetApertureTimeInfo64(vi, out apertureTime, out apertureTimeUnits);
            }
            else
            {
                retVal = selbeDor_GetApertureTimeInfo32(vi, out apertureTime, out apertureTimeUnits);
            }

            return retVal;
        }

        /// <summary>
        /// autoRangeValue is a double copied back from the single native call.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetAutoRangeValue(UInt32 vi, out double autoRangeValue)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_GetAutoRangeValue64(vi, out autoRangeValue);
            }
            else
            {
                retVal = selbeDor_GetAutoRangeValue32(vi, out autoRangeValue);
            }

            return retVal;
        }

        /// <summary>
        /// autoZeroMode is forwarded as an Int32. SetAutoZero reaches a different export with its
        /// own Int32.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureAutoZeroMode(UInt32 vi, Int32 autoZeroMode)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureAutoZeroMode64(vi, autoZeroMode);
            }
            else
            {
                retVal = selbeDor_ConfigureAutoZeroMode32(vi, autoZeroMode);
            }

            return retVal;
        }

        /// <summary>
        /// Forwards frequency as a double to the PowerLine export; SetPowerlineFrequency reaches
        /// the other export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigurePowerLineFrequency(UInt32 vi, double frequency)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigurePowerLineFrequency64(vi, frequency);
            }
            else
            {
                retVal = selbeDor_ConfigurePowerLineFrequency32(vi, frequency);
            }

            return retVal;
        }

        /// <summary>
        /// resolutionDigits is forwarded as a double, so fractional digit counts pass through
        /// without rounding in this layer.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureMeasurementDigits(UInt32 vi, Int32 measFunction, double range, double resolutionDigits)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureMeasurementDigits64(vi, measFunction, range, resolutionDigits);
            }
            else
            {
                retVal = selbeDor_ConfigureMeasurementDigits32(vi, measFunction, range, resolutionDigits);
            }

            return retVal;
        }

        /// <summary>
        /// resolutionAbsolute is forwarded unchanged. The Digits and Absolute wrappers differ only
        /// in which export receives the last double.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureMeasurementAbsolute(UInt32 vi, Int32 measFunction, double range, double resolutionAbsolute)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureMeasurementAbsolute64(vi, measFunction, range, resolutionAbsolute);
            }
            else
            {
                retVal = selbeDor_ConfigureMeasurementAbsolute32(vi, measFunction, range, resolutionAbsolute);
            }

            return retVal;
        }

        /// <summary>
        /// polarity goes to the measurement-complete slope export as a raw Int32.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureMeasCompleteSlope(UInt32 vi, Int32 polarity)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureMeasCompleteSlope64(vi, polarity);
            }
            else
            {
                retVal = selbeDor_ConfigureMeasCompleteSlope32(vi, polarity);
            }

            return retVal;
        }

        /// <summary>
        /// polarity goes to the sample-trigger slope export as a raw Int32.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureSampleTriggerSlope(UInt32 vi, Int32 polarity)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureSampleTriggerSlope64(vi, polarity);
            }
            else
            {
                retVal = selbeDor_ConfigureSampleTriggerSlope32(vi, polarity);
            }

            return retVal;
        }

        /// <summary>
        /// Both out values come back from a single native call, so each call reads them afresh;
        /// nothing is remembered here between calls.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ReadStatus(UInt32 vi, out Int32 acqBacklog, out Int16 acqDone)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ReadStatus64(vi, out acqBacklog, out acqDone);
            }
            else
            {
                retVal = selbeDor_ReadStatus32(vi, out acqBacklog, out acqDone);
            }

            return retVal;
        }

        /// <summary>
        /// action is an Int32 passed straight through to selbeDor_Control.
        /// </summary>
        [SecurityCritical]
        internal static Int32 Control(UInt32 vi, Int32 action)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_Control64(vi, action);
            }
            else
            {
                retVal = selbeDor_Control32(vi, action);
            }

            return retVal;
        }

        /// <summary>
        /// adcGainComp is forwarded as an Int32 without validation.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureADCCalibration(UInt32 vi, Int32 adcGainComp)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureADCCalibration64(vi, adcGainComp);
            }
            else
            {
                retVal = selbeDor_ConfigureADCCalibration32(vi, adcGainComp);
            }

            return retVal;
        }

        /// <summary>
        /// offsetCompOhms is forwarded as an Int32 without validation.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureOffsetCompOhms(UInt32 vi, Int32 offsetCompOhms)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureOffsetCompOhms64(vi, offsetCompOhms);
            }
            else
            {
                retVal = selbeDor_ConfigureOffsetCompOhms32(vi, offsetCompOhms);
            }

            return retVal;
        }

        /// <summary>
        /// diodeCurrentSrc is a double passed by value with no scaling.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureCurrentSource(UInt32 vi, double diodeCurrentSrc)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureCurrentSource64(vi, diodeCurrentSrc);
            }
            else
            {
                retVal = selbeDor_ConfigureCurrentSource32(vi, diodeCurrentSrc);
            }

            return retVal;
        }

        /// <summary>
        /// typeOfCompensation is forwarded as an Int32 without validation.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureCableCompType(UInt32 vi, Int32 typeOfCompensation)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureCableCompType64(vi, typeOfCompensation);
            }
            else
            {
                retVal = selbeDor_ConfigureCableCompType32(vi, typeOfCompensation);
            }

            return retVal;
        }

        /// <summary>
        /// Returns conductance and susceptance from native code. Passing them to
        /// ConfigureOpenCableCompValues hands them back in the same order.
        /// </summary>
        [SecurityCritical]
        internal static Int32 PerformOpenCableComp(UInt32 vi, out double conductance, out double susceptance)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_PerformOpenCableComp64(vi, out conductance, out susceptance);
            }
            else
            {
                retVal = selbeDor_PerformOpenCableComp32(vi, out conductance, out susceptance);
            }

            return retVal;
        }

        /// <summary>
        /// Returns resistance and reactance. Passing them to ConfigureShortCableCompValues hands
        /// them back in the same order.
        /// </summary>
        [SecurityCritical]
        internal static Int32 PerformShortCableComp(UInt32 vi, out double resistance, out double reactance)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_PerformShortCableComp64(vi, out resistance, out reactance);
            }
            else
            {
                retVal = selbeDor_PerformShortCableComp32(vi, out resistance, out reactance);
            }

            return retVal;
        }

        /// <summary>
        /// Both doubles are forwarded by value in the order the extern declares.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureOpenCableCompValues(UInt32 vi, double conductance, double susceptance)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureOpenCableCompValues64(vi, conductance, susceptance);
            }
            else
            {
                retVal = selbeDor_ConfigureOpenCableCompValues32(vi, conductance, susceptance);
            }

            return retVal;
        }

        /// <summary>
        /// resistance precedes reactance, matching the outputs of PerformShortCableComp.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureShortCableCompValues(UInt32 vi, double resistance, double reactance)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureShortCableCompValues64(vi, resistance, reactance);
            }
            else
            {
                retVal = selbeDor_ConfigureShortCableCompValues32(vi, resistance, reactance);
            }

            return retVal;
        }

        /// <summary>
        /// callerHasLock is assigned by native code. The wrapper takes no managed lock of its own,
        /// so any exclusion comes only from the native call.
        /// </summary>
        [SecurityCritical]
        internal static Int32 LockSession(UInt32 vi, out UInt16 callerHasLock)
        {  
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_LockSession64(vi, out callerHasLock);
            }
            else
            {
                retVal = selbeDor_LockSession32(vi, out callerHasLock);
            }

            return retVal;
        }

        /// <summary>
        /// Mirrors LockSession. It forwards without checking whether the caller holds the lock.
        /// </summary>
        [SecurityCritical]
        internal static Int32 UnlockSession(UInt32 vi, out UInt16 callerHasLock)
        {  
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_UnlockSession64(vi, out callerHasLock);
            }
            else
            {
                retVal = selbeDor_UnlockSession32(vi, out callerHasLock);
            }

            return retVal;
        }

        /// <summary>
        /// function, range, rate and waveformPoints are forwarded in declaration order with no
        /// conversion.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureWaveformAcquisition(UInt32 vi, Int32 function, double range, double rate, Int32 waveformPoints)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureWaveformAcquisition64(vi, function, range, rate, waveformPoints);
            }
            else
            {
                retVal = selbeDor_ConfigureWaveformAcquisition32(vi, function, range, rate, waveformPoints);
            }

            return retVal;
        }

        /// <summary>
        /// coupling passes as a raw Int32.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureWaveformCoupling(UInt32 vi, Int32 coupling)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureWaveformCoupling64(vi, coupling);
            }
            else
            {
                retVal = selbeDor_ConfigureWaveformCoupling32(vi, coupling);
            }

            return retVal;
        }

        /// <summary>
        /// Forwards the raw pointer. The caller pins the buffer for the duration of this call, for
        /// example with a fixed statement over a double array, because the runtime may move an
        /// unpinned array. The method is unsafe, so callers also need an unsafe context.
        /// </summary>
        [SecurityCritical]
        unsafe internal static Int32 FetchWaveform(UInt32 vi, Int32 maxTime, Int32 arraySize, double* waveformArray, out Int32 actualPoints)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_FetchWaveform64(vi, maxTime, arraySize, waveformArray, out actualPoints);
            }
            else
            {
                retVal = selbeDor_FetchWaveform32(vi, maxTime, arraySize, waveformArray, out actualPoints);
            }

            return retVal;
        }

        /// <summary>
        /// Same pointer contract as FetchWaveform. The pointer is passed as is, and nothing here
        /// checks it against arraySize.
        /// </summary>
        [SecurityCritical]
        unsafe internal static Int32 ReadWaveform(UInt32 vi, Int32 maxTime, Int32 arraySize, double* waveformArray, out Int32 actualPoints)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ReadWaveform64(vi, maxTime, arraySize, waveformArray, out actualPoints);
            }
            else
            {
                retVal = selbeDor_ReadWaveform32(vi, maxTime, arraySize, waveformArray, out actualPoints);
            }

            return retVal;
        }

        /// <summary>
        /// The managed name drops the bitness suffix the externs carry. channelName and attributeId
        /// are forwarded as given, including a null channelName.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetAttributeViInt32(UInt32 vi, string channelName, DmmPropertyId attributeId, out Int32 value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetAttributeViInt3264(vi, channelName, attributeId, out value);
            }
            else
            {
                retVal = selbeDor_GetAttributeViInt3232(vi, channelName, attributeId, out value);
            }
            
            return retVal;
        }

        /// <summary>
        /// value goes in by value; only the status comes back.
        /// </summary>
        [SecurityCritical]
        internal static Int32 SetAttributeViInt32(UInt32 vi, string channelName, DmmPropertyId attributeId, Int32 value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_SetAttributeViInt3264(vi, channelName, attributeId, value);
            }
            else
            {
                retVal = selbeDor_SetAttributeViInt3232(vi, channelName, attributeId, value);
            }
            
            return retVal;
        }

        /// <summary>
        /// The Check wrappers take the candidate value by value and return only the status; they do
        /// not write the attribute value anywhere.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CheckAttributeViInt32(UInt32 vi, string channelName, DmmPropertyId attributeId, Int32 value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CheckAttributeViInt3264(vi, channelName, attributeId, value);
            }
            else
            {
                retVal = selbeDor_CheckAttributeViInt3232(vi, channelName, attributeId, value);
            }
            
            return retVal;
        }

        /// <summary>
        /// value is a double filled through the out pointer.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetAttributeViReal64(UInt32 vi, string channelName, DmmPropertyId attributeId, out double value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetAttributeViReal6464(vi, channelName, attributeId, out value);
            }
            else
            {
                retVal = selbeDor_GetAttributeViReal6432(vi, channelName, attributeId, out value);
            }
            
            return retVal;
        }

        /// <summary>
        /// value is forwarded as a double with no range check.
        /// </summary>
        [SecurityCritical]
        internal static Int32 SetAttributeViReal64(UInt32 vi, string channelName, DmmPropertyId attributeId, double value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_SetAttributeViReal6464(vi, channelName, attributeId, value);
            }
            else
            {
                retVal = selbeDor_SetAttributeViReal6432(vi, channelName, attributeId, value);
            }
            
            return retVal;
        }

        /// <summary>
        /// Same forwarding as SetAttributeViReal64, but to the Check export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CheckAttributeViReal64(UInt32 vi, string channelName, DmmPropertyId attributeId, double value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CheckAttributeViReal6464(vi, channelName, attributeId, value);
            }
            else
            {
                retVal = selbeDor_CheckAttributeViReal6432(vi, channelName, attributeId, value);
            }
            
            return retVal;
        }

        /// <summary>
        /// bufSize and value are forwarded together, so value's Capacity should be at least
        /// bufSize.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetAttributeViString(UInt32 vi, string channelName, DmmPropertyId attributeId, Int32 bufSize, StringBuilder value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetAttributeViString64(vi, channelName, attributeId, bufSize, value);
            }
            else
            {
                retVal = selbeDor_GetAttributeViString32(vi, channelName, attributeId, bufSize, value);
            }
            
            return retVal;
        }

        /// <summary>
        /// The marshaler copies value into an ANSI buffer that lasts for the call. A character
        /// outside the code page throws before native code runs.
        /// </summary>
        [SecurityCritical]
        internal static Int32 SetAttributeViString(UInt32 vi, string channelName, DmmPropertyId attributeId, string value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_SetAttributeViString64(vi, channelName, attributeId, value);
            }
            else
            {
                retVal = selbeDor_SetAttributeViString32(vi, channelName, attributeId, value);
            }
            
            return retVal;
        }

        /// <summary>
        /// value is a StringBuilder, so its contents are marshaled in and copied back out after the
        /// call.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CheckAttributeViString(UInt32 vi, string channelName, DmmPropertyId attributeId, StringBuilder value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CheckAttributeViString64(vi, channelName, attributeId, value);
            }
            else
            {
                retVal = selbeDor_CheckAttributeViString32(vi, channelName, attributeId, value);
            }
            
            return retVal;
        }

        /// <summary>
        /// value is a UInt32 filled through the out pointer.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetAttributeViSession(UInt32 vi, string channelName, DmmPropertyId attributeId, out UInt32 value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetAttributeViSession64(vi, channelName, attributeId, out value);
            }
            else
            {
                retVal = selbeDor_GetAttributeViSession32(vi, channelName, attributeId, out value);
            }
            
            return retVal;
        }

        /// <summary>
        /// value is a UInt32 passed by value.
        /// </summary>
        [SecurityCritical]
        internal static Int32 SetAttributeViSession(UInt32 vi, string channelName, DmmPropertyId attributeId, UInt32 value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_SetAttributeViSession64(vi, channelName, attributeId, value);
            }
            else
            {
                retVal = selbeDor_SetAttributeViSession32(vi, channelName, attributeId, value);
            }
            
            return retVal;
        }

        /// <summary>
        /// Forwards a UInt32 candidate to the Check export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CheckAttributeViSession(UInt32 vi, string channelName, DmmPropertyId attributeId, UInt32 value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CheckAttributeViSession64(vi, channelName, attributeId, value);
            }
            else
            {
                retVal = selbeDor_CheckAttributeViSession32(vi, channelName, attributeId, value);
            }
            
            return retVal;
        }

        /// <summary>
        /// value is returned raw as a UInt16, with no conversion to bool.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetAttributeViBoolean(UInt32 vi, string channelName, DmmPropertyId attributeId, out UInt16 value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetAttributeViBoolean64(vi, channelName, attributeId, out value);
            }
            else
            {
                retVal = selbeDor_GetAttributeViBoolean32(vi, channelName, attributeId, out value);
            }
            
            return retVal;
        }

        /// <summary>
        /// The caller supplies the 16-bit value; no bool-to-integer mapping happens here.
        /// </summary>
        [SecurityCritical]
        internal static Int32 SetAttributeViBoolean(UInt32 vi, string channelName, DmmPropertyId attributeId, UInt16 value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_SetAttributeViBoolean64(vi, channelName, attributeId, value);
            }
            else
            {
                retVal = selbeDor_SetAttributeViBoolean32(vi, channelName, attributeId, value);
            }
            
            return retVal;
        }

        /// <summary>
        /// Forwards a UInt16 candidate to the Check export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CheckAttributeViBoolean(UInt32 vi, string channelName, DmmPropertyId attributeId, UInt16 value)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CheckAttributeViBoolean64(vi, channelName, attributeId, value);
            }
            else
            {
                retVal = selbeDor_CheckAttributeViBoolean32(vi, channelName, attributeId, value);
            }
            
            return retVal;
        }

        /// <summary>
        /// filePath is forwarded without normalization or an existence check.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ImportAttributeConfigurationFile(UInt32 vi, string filePath)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ImportAttributeConfigurationFile64(vi, filePath);
            }
            else
            {
                retVal = selbeDor_ImportAttributeConfigurationFile32(vi, filePath);
            }

            return retVal;
        }

        /// <summary>
        /// filePath is forwarded as given; this wrapper creates no files or directories itself.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ExportAttributeConfigurationFile(UInt32 vi, string filePath)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ExportAttributeConfigurationFile64(vi, filePath);
            }
            else
            {
                retVal = selbeDor_ExportAttributeConfigurationFile32(vi, filePath);
            }

            return retVal;
        }

        /// <summary>
        /// size and configuration are forwarded together. The array is pinned only for the duration
        /// of the call.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ImportAttributeConfigurationBuffer(UInt32 vi, Int32 size, byte[] configuration)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ImportAttributeConfigurationBuffer64(vi, size, configuration);
            }
            else
            {
                retVal = selbeDor_ImportAttributeConfigurationBuffer32(vi, size, configuration);
            }

            return retVal;
        }

        /// <summary>
        /// The caller allocates configuration beforehand, and native bytes land in it directly.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ExportAttributeConfigurationBuffer(UInt32 vi, Int32 size, byte[] configuration)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ExportAttributeConfigurationBuffer64(vi, size, configuration);
            }
            else
            {
                retVal = selbeDor_ExportAttributeConfigurationBuffer32(vi, size, configuration);
            }

            return retVal;
        }

        /// <summary>
        /// Makes exactly one native call per invocation; the wrapper does not loop.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetNextCoercionRecord(UInt32 vi, Int32 bufferSize, StringBuilder record)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_GetNextCoercionRecord64(vi, bufferSize, record);
            }
            else
            {
                retVal = selbeDor_GetNextCoercionRecord32(vi, bufferSize, record);
            }

            return retVal;
        }

        /// <summary>
        /// Same one-call shape as GetNextCoercionRecord, with warnString as the buffer.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetNextInterchangeWarning(UInt32 vi, Int32 bufferSize, StringBuilder warnString)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_GetNextInterchangeWarning64(vi, bufferSize, warnString);
            }
            else
            {
                retVal = selbeDor_GetNextInterchangeWarning32(vi, bufferSize, warnString);
            }

            return retVal;
        }

        /// <summary>
        /// Takes only vi and returns the status of selbeDor_ResetInterchangeCheck.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ResetInterchangeCheck(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ResetInterchangeCheck64(vi);
            }
            else
            {
                retVal = selbeDor_ResetInterchangeCheck32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// Takes only vi and returns the status of selbeDor_ClearInterchangeWarnings.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ClearInterchangeWarnings(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_ClearInterchangeWarnings64(vi);
            }
            else
            {
                retVal = selbeDor_ClearInterchangeWarnings32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// Takes no vi. resourceName is marshaled as ANSI text, and the managed name differs from
        /// the selbeDor_4022Control export it binds.
        /// </summary>
        [SecurityCritical]
        internal static Int32 NI4022Control(string resourceName, Int32 configuration)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_4022Control64(resourceName, configuration);
            }
            else
            {
                retVal = selbeDor_4022Control32(resourceName, configuration);
            }

            return retVal;
        }

        /// <summary>
        /// index and bufferSize are forwarded in order. name needs Capacity for bufferSize
        /// characters.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetChannelName(UInt32 vi, Int32 index, Int32 bufferSize, StringBuilder name)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetChannelName64(vi, index, bufferSize, name);
            }
            else
            {
                retVal = selbeDor_GetChannelName32(vi, index, bufferSize, name);
            }
            
            return retVal;
        }

        /// <summary>
        /// password is a StringBuilder, so its text is marshaled in and any native change is copied
        /// back into the same builder. newVi is assigned on both branches.
        /// </summary>
        [SecurityCritical]
        internal static Int32 InitExtCal(string resourceName, StringBuilder password, out UInt32 newVi)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_InitExtCal64(resourceName, password, out newVi);
            }
            else
            {
                retVal = selbeDor_InitExtCal32(resourceName, password, out newVi);
            }
            
            return retVal;
        }

        /// <summary>
        /// action is forwarded as a raw Int32 alongside vi.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CloseExtCal(UInt32 vi, Int32 action)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CloseExtCal64(vi, action);
            }
            else
            {
                retVal = selbeDor_CloseExtCal32(vi, action);
            }
            
            return retVal;
        }

        /// <summary>
        /// All four adjustment values are forwarded unchanged.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CalAdjustLinearization(UInt32 vi, Int32 mode, double range, double inputR, double expectedValue)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CalAdjustLinearization64(vi, mode, range, inputR, expectedValue);
            }
            else
            {
                retVal = selbeDor_CalAdjustLinearization32(vi, mode, range, inputR, expectedValue);
            }
            
            return retVal;
        }

        /// <summary>
        /// Same argument list as CalAdjustLinearization, sent to the gain export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CalAdjustGain(UInt32 vi, Int32 mode, double range, double inputR, double expectedValue)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CalAdjustGain64(vi, mode, range, inputR, expectedValue);
            }
            else
            {
                retVal = selbeDor_CalAdjustGain32(vi, mode, range, inputR, expectedValue);
            }
            
            return retVal;
        }

        /// <summary>
        /// Forwards mode, range and inputR with no expectedValue.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CalAdjustOffset(UInt32 vi, Int32 mode, double range, double inputR)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CalAdjustOffset64(vi, mode, range, inputR);
            }
            else
            {
                retVal = selbeDor_CalAdjustOffset32(vi, mode, range, inputR);
            }
            
            return retVal;
        }

        /// <summary>
        /// type is a raw Int32 passed straight through.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CalAdjustMisc(UInt32 vi, Int32 type)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CalAdjustMisc64(vi, type);
            }
            else
            {
                retVal = selbeDor_CalAdjustMisc32(vi, type);
            }
            
            return retVal;
        }

        /// <summary>
        /// type is a raw Int32 passed straight through.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CalAdjustLC(UInt32 vi, Int32 type)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CalAdjustLC64(vi, type);
            }
            else
            {
                retVal = selbeDor_CalAdjustLC32(vi, type);
            }
            
            return retVal;
        }

        /// <summary>
        /// frequency takes inputR's position among the forwarded doubles.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CalAdjustACFilter(UInt32 vi, Int32 mode, double range, double frequency, double expectedValue)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CalAdjustACFilter64(vi, mode, range, frequency, expectedValue);
            }
            else
            {
                retVal = selbeDor_CalAdjustACFilter32(vi, mode, range, frequency, expectedValue);
            }
            
            return retVal;
        }

        /// <summary>
        /// Takes only vi and returns the restore status unchanged.
        /// </summary>
        [SecurityCritical]
        internal static Int32 RestoreLastExtCalConstants(UInt32 vi)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_RestoreLastExtCalConstants64(vi);
            }
            else
            {
                retVal = selbeDor_RestoreLastExtCalConstants32(vi);
            }
            
            return retVal;
        }

        /// <summary>
        /// oldPassword then newPassword are forwarded in that order. Both are marshaled as ANSI
        /// copies that exist only for the call.
        /// </summary>
        [SecurityCritical]
        internal static Int32 SetCalPassword(UInt32 vi, string oldPassword, string newPassword)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_SetCalPassword64(vi, oldPassword, newPassword);
            }
            else
            {
                retVal = selbeDor_SetCalPassword32(vi, oldPassword, newPassword);
            }
            
            return retVal;
        }

        /// <summary>
        /// months is an Int32 filled through the out pointer.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetExtCalRecommendedInterval(UInt32 vi, out Int32 months)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetExtCalRecommendedInterval64(vi, out months);
            }
            else
            {
                retVal = selbeDor_GetExtCalRecommendedInterval32(vi, out months);
            }
            
            return retVal;
        }

        /// <summary>
        /// info is forwarded as a string, copied in as ANSI for the call.
        /// </summary>
        [SecurityCritical]
        internal static Int32 SetCalUserDefinedInfo(UInt32 vi, string info)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_SetCalUserDefinedInfo64(vi, info);
            }
            else
            {
                retVal = selbeDor_SetCalUserDefinedInfo32(vi, info);
            }
            
            return retVal;
        }

        /// <summary>
        /// infoSize is an Int32 filled through the out pointer.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetCalUserDefinedInfoMaxSize(UInt32 vi, out Int32 infoSize)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetCalUserDefinedInfoMaxSize64(vi, out infoSize);
            }
            else
            {
                retVal = selbeDor_GetCalUserDefinedInfoMaxSize32(vi, out infoSize);
            }
            
            return retVal;
        }

        /// <summary>
        /// bufferSize and info are forwarded together, so info's Capacity should cover bufferSize.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetCalUserDefinedInfo(UInt32 vi, Int32 bufferSize, StringBuilder info)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetCalUserDefinedInfo64(vi, bufferSize, info);
            }
            else
            {
                retVal = selbeDor_GetCalUserDefinedInfo32(vi, bufferSize, info);
            }
            
            return retVal;
        }

        /// <summary>
        /// selfCalSupported comes back as a raw UInt16.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetSelfCalSupported(UInt32 vi, out UInt16 selfCalSupported)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetSelfCalSupported64(vi, out selfCalSupported);
            }
            else
            {
                retVal = selbeDor_GetSelfCalSupported32(vi, out selfCalSupported);
            }
            
            return retVal;
        }

        /// <summary>
        /// All five out values are assigned by the branch that runs. Example: to build a DateTime
        /// from them a caller writes new DateTime(year, month, day, hour, minute, 0), reordering
        /// from the month-first native order.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetCalDateAndTime(UInt32 vi, Int32 calType, out Int32 month, out Int32 day, out Int32 year, out Int32 hour, out Int32 minute)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetCalDateAndTime64(vi, calType, out month, out day, out year, out hour, out minute);
            }
            else
            {
                retVal = selbeDor_GetCalDateAndTime32(vi, calType, out month, out day, out year, out hour, out minute);
            }
            
            return retVal;
        }

        /// <summary>
        /// count is filled through the out pointer for the given calType.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetCalCount(UInt32 vi, Int32 calType, out Int32 count)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetCalCount64(vi, calType, out count);
            }
            else
            {
                retVal = selbeDor_GetCalCount32(vi, calType, out count);
            }
            
            return retVal;
        }

        /// <summary>
        /// temperature is a double filled through the out pointer for the given calType.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetLastCalTemp(UInt32 vi, Int32 calType, out double temperature)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetLastCalTemp64(vi, calType, out temperature);
            }
            else
            {
                retVal = selbeDor_GetLastCalTemp32(vi, calType, out temperature);
            }
            
            return retVal;
        }

        /// <summary>
        /// reserved is forwarded as given, and temperature is filled by native code.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetDevTemp(UInt32 vi, string reserved, out double temperature)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetDevTemp64(vi, reserved, out temperature);
            }
            else
            {
                retVal = selbeDor_GetDevTemp32(vi, reserved, out temperature);
            }
            
            return retVal;
        }

        /// <summary>
        /// transducerType passes as a raw Int32.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureTransducerType(UInt32 vi, Int32 transducerType)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureTransducerType64(vi, transducerType);
            }
            else
            {
                retVal = selbeDor_ConfigureTransducerType32(vi, transducerType);
            }
            
            return retVal;
        }

        /// <summary>
        /// thermocoupleType and refJunctionType are forwarded in that order.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureThermocouple(UInt32 vi, Int32 thermocoupleType, Int32 refJunctionType)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureThermocouple64(vi, thermocoupleType, refJunctionType);
            }
            else
            {
                retVal = selbeDor_ConfigureThermocouple32(vi, thermocoupleType, refJunctionType);
            }
            
            return retVal;
        }

        /// <summary>
        /// fixedRefJunction is a double passed by value.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureFixedRefJunction(UInt32 vi, double fixedRefJunction)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureFixedRefJunction64(vi, fixedRefJunction);
            }
            else
            {
                retVal = selbeDor_ConfigureFixedRefJunction32(vi, fixedRefJunction);
            }
            
            return retVal;
        }

        /// <summary>
        /// rtdType and resistance are forwarded unchanged.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureRTDType(UInt32 vi, Int32 rtdType, double resistance)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureRTDType64(vi, rtdType, resistance);
            }
            else
            {
                retVal = selbeDor_ConfigureRTDType32(vi, rtdType, resistance);
            }
            
            return retVal;
        }

        /// <summary>
        /// a, b and c are forwarded in order with no conversion.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureRTDCustom(UInt32 vi, double a, double b, double c)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureRTDCustom64(vi, a, b, c);
            }
            else
            {
                retVal = selbeDor_ConfigureRTDCustom32(vi, a, b, c);
            }
            
            return retVal;
        }

        /// <summary>
        /// thermistorType passes as a raw Int32.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureThermistorType(UInt32 vi, Int32 thermistorType)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureThermistorType64(vi, thermistorType);
            }
            else
            {
                retVal = selbeDor_ConfigureThermistorType32(vi, thermistorType);
            }
            
            return retVal;
        }

        /// <summary>
        /// Same three doubles as ConfigureRTDCustom, sent to the thermistor export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureThermistorCustom(UInt32 vi, double a, double b, double c)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureThermistorCustom64(vi, a, b, c);
            }
            else
            {
                retVal = selbeDor_ConfigureThermistorCustom32(vi, a, b, c);
            }
            
            return retVal;
        }

        /// <summary>
        /// The builder's Capacity is the only bound on the text, since no size is passed.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ErrorMessage(UInt32 vi, Int32 errorCode, StringBuilder errMessage)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_error_message64(vi, errorCode, errMessage);
            }
            else
            {
                retVal = selbeDor_error_message32(vi, errorCode, errMessage);
            }
            
            return retVal;
        }

        /// <summary>
        /// primaryError and secondaryError are both filled through out pointers. errorElaboration
        /// receives text without a size argument.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetErrorInfo(UInt32 vi, out Int32 primaryError, out Int32 secondaryError, StringBuilder errorElaboration)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetErrorInfo64(vi, out primaryError, out secondaryError, errorElaboration);
            }
            else
            {
                retVal = selbeDor_GetErrorInfo32(vi, out primaryError, out secondaryError, errorElaboration);
            }
            
            return retVal;
        }

        /// <summary>
        /// Takes only vi and returns the status of selbeDor_ClearErrorInfo.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ClearErrorInfo(UInt32 vi)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_ClearErrorInfo64(vi);
            }
            else
            {
                retVal = selbeDor_ClearErrorInfo32(vi);
            }
            
            return retVal;
        }

        /// <summary>
        /// errorCode is filled by native code, and errMessage must already have its Capacity.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ErrorQuery(UInt32 vi, out Int32 errorCode, StringBuilder errMessage)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_error_query64(vi, out errorCode, errMessage);
            }
            else
            {
                retVal = selbeDor_error_query32(vi, out errorCode, errMessage);
            }
            
            return retVal;
        }

        /// <summary>
        /// All five measurement arguments are forwarded unchanged. Example: range 10.0, resolution
        /// 0.001, minFrequency 20 and maxFrequency 20000 reach native code as those exact doubles.
        /// </summary>
        [SecurityCritical]
        internal static Int32 Configure(UInt32 vi, Int32 measFunction, double range, double resolution, double minFrequency, double maxFrequency)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_Configure64(vi, measFunction, range, resolution, minFrequency, maxFrequency);
            }
            else
            {
                retVal = selbeDor_Configure32(vi, measFunction, range, resolution, minFrequency, maxFrequency);
            }
            
            return retVal;
        }

        /// <summary>
        /// Forwards the first three configuration values without the frequency pair.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureMeasurement(UInt32 vi, Int32 measFunction, double range, double resolution)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureMeasurement64(vi, measFunction, range, resolution);
            }
            else
            {
                retVal = selbeDor_ConfigureMeasurement32(vi, measFunction, range, resolution);
            }
            
            return retVal;
        }

        /// <summary>
        /// sampleDelayMode passes as a raw Int32.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureSampleDelayMode(UInt32 vi, Int32 sampleDelayMode)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureSampleDelayMode64(vi, sampleDelayMode);
            }
            else
            {
                retVal = selbeDor_ConfigureSampleDelayMode32(vi, sampleDelayMode);
            }
            
            return retVal;
        }

        /// <summary>
        /// measFunction is forwarded before maxTime, and reading is filled by native code.
        /// </summary>
        [SecurityCritical]
        internal static Int32 Measure(UInt32 vi, Int32 measFunction, Int32 maxTime, out double reading)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_Measure64(vi, measFunction, maxTime, out reading);
            }
            else
            {
                retVal = selbeDor_Measure32(vi, measFunction, maxTime, out reading);
            }
            
            return retVal;
        }

        /// <summary>
        /// readingArray is pinned for the call; actualPts is assigned on both branches.
        /// </summary>
        [SecurityCritical]
        internal static Int32 MeasureMultiPoint(UInt32 vi, Int32 function, Int32 maxTime, Int32 arraySize, double[] readingArray, out Int32 actualPts)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_MeasureMultiPoint64(vi, function, maxTime, arraySize, readingArray, out actualPts);
            }
            else
            {
                retVal = selbeDor_MeasureMultiPoint32(vi, function, maxTime, arraySize, readingArray, out actualPts);
            }
            
            return retVal;
        }

        /// <summary>
        /// destination and slope are forwarded together in that order.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureMeasurementComplete(UInt32 vi, Int32 destination, Int32 slope)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureMeasurementComplete64(vi, destination, slope);
            }
            else
            {
                retVal = selbeDor_ConfigureMeasurementComplete32(vi, destination, slope);
            }
            
            return retVal;
        }

        /// <summary>
        /// Same dispatch as SendSoftwareTrigger, but to the SWTrigger export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 SendSWTrigger(UInt32 vi)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_SendSWTrigger64(vi);
            }
            else
            {
                retVal = selbeDor_SendSWTrigger32(vi);
            }
            
            return retVal;
        }

        /// <summary>
        /// Same argument as ConfigurePowerLineFrequency, but sent to the Powerline export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 SetPowerlineFrequency(UInt32 vi, double frequency)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_SetPowerlineFrequency64(vi, frequency);
            }
            else
            {
                retVal = selbeDor_SetPowerlineFrequency32(vi, frequency);
            }
            
            return retVal;
        }

        /// <summary>
        /// source and slope are forwarded in that order as raw Int32 values.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConfigureStartTrigger(UInt32 vi, Int32 source, Int32 slope)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_ConfigureStartTrigger64(vi, source, slope);
            }
            else
            {
                retVal = selbeDor_ConfigureStartTrigger32(vi, source, slope);
            }
            
            return retVal;
        }

        /// <summary>
        /// enable is forwarded as a 32-bit value, not a bool.
        /// </summary>
        [SecurityCritical]
        internal static Int32 SetAutoZero(UInt32 vi, Int32 enable)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_SetAutoZero64(vi, enable);
            }
            else
            {
                retVal = selbeDor_SetAutoZero32(vi, enable);
            }
            
            return retVal;
        }

        /// <summary>
        /// digits is a double, so fractional values come back intact.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetDigitsOfPrecision(UInt32 vi, out double digits)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetDigitsOfPrecision64(vi, out digits);
            }
            else
            {
                retVal = selbeDor_GetDigitsOfPrecision32(vi, out digits);
            }
            
            return retVal;
        }

        /// <summary>
        /// No vi is involved. absoluteUnits is allocated by the caller and written in place.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConvertDigitsToAbsolute(Int32 productID, Int32 function, double range, double resolution, double[] absoluteUnits)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_ConvertDigitsToAbsolute64(productID, function, range, resolution, absoluteUnits);
            }
            else
            {
                retVal = selbeDor_ConvertDigitsToAbsolute32(productID, function, range, resolution, absoluteUnits);
            }
            
            return retVal;
        }

        /// <summary>
        /// Same shape as ConvertDigitsToAbsolute, with digits as the output array.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ConvertAbsoluteToDigits(Int32 productID,Int32 function, double range, double resolution, double[] digits)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_ConvertAbsoluteToDigits64(productID, function, range, resolution, digits);
            }
            else
            {
                retVal = selbeDor_ConvertAbsoluteToDigits32(productID, function, range, resolution, digits);
            }
            
            return retVal;
        }

        /// <summary>
        /// Eight arguments are forwarded in order. All three builders need their Capacity set
        /// beforehand.
        /// </summary>
        [SecurityCritical]
        internal static Int32 FormatMeasDigitsResolution(Int32 productID, Int32 function, double range, double resolution, double reading, StringBuilder modeString, StringBuilder rangeString, StringBuilder dataString)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_FormatMeasDigitsResolution64(productID, function, range, resolution, reading, modeString, rangeString, dataString);
            }
            else
            {
                retVal = selbeDor_FormatMeasDigitsResolution32(productID, function, range, resolution, reading, modeString, rangeString, dataString);
            }
            
            return retVal;
        }

        /// <summary>
        /// Same forwarding as FormatMeasDigitsResolution, sent to the absolute export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 FormatMeasAbsoluteResolution(Int32 productID,Int32 function, double range, double resolution, double reading, StringBuilder modeString, StringBuilder rangeString, StringBuilder dataString)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_FormatMeasAbsoluteResolution64(productID, function, range, resolution, reading, modeString, rangeString, dataString);
            }
            else
            {
                retVal = selbeDor_FormatMeasAbsoluteResolution32(productID, function, range, resolution, reading, modeString, rangeString, dataString);
            }
            
            return retVal;
        }

        /// <summary>
        /// Forwards seven arguments without productID.
        /// </summary>
        [SecurityCritical]
        internal static Int32 FormatMeas(Int32 function, double range, double resolution, double reading, StringBuilder modeString, StringBuilder rangeString, StringBuilder dataString)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_FormatMeas64(function, range, resolution, reading, modeString, rangeString, dataString);
            }
            else
            {
                retVal = selbeDor_FormatMeas32(function, range, resolution, reading, modeString, rangeString, dataString);
            }
            
            return retVal;
        }

        /// <summary>
        /// Same forwarding as FormatMeas, sent to the absolute export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 FormatMeasAbsolute(Int32 function, double range, double resolution, double reading, StringBuilder modeString, StringBuilder rangeString, StringBuilder dataString)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_FormatMeasAbsolute64(function, range, resolution, reading, modeString, rangeString, dataString);
            }
            else
            {
                retVal = selbeDor_FormatMeasAbsolute32(function, range, resolution, reading, modeString, rangeString, dataString);
            }
            
            return retVal;
        }

        /// <summary>
        /// multiplier and offset are filled by the branch that runs.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CalculateAccuracy(UInt32 vi, double frequency, out double multiplier, out double offset)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CalculateAccuracy64(vi, frequency, out multiplier, out offset);
            }
            else
            {
                retVal = selbeDor_CalculateAccuracy32(vi, frequency, out multiplier, out offset);
            }
            
            return retVal;
        }

        /// <summary>
        /// value goes in, and type comes back as an Int32.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetViReal64Type(UInt32 vi, double value, out Int32 type)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetViReal64Type64(vi, value, out type);
            }
            else
            {
                retVal = selbeDor_GetViReal64Type32(vi, value, out type);
            }
            
            return retVal;
        }

        /// <summary>
        /// The answer and any failure share the single returned Int32.
        /// </summary>
        [SecurityCritical]
        internal static Int32 AttributeWasSetByUser(UInt32 vi, String repCapName, DmmPropertyId attributeId)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_AttributeWasSetByUser64(vi, repCapName, attributeId);
            }
            else
            {
                retVal = selbeDor_AttributeWasSetByUser32(vi, repCapName, attributeId);
            }
            
            return retVal;
        }

        /// <summary>
        /// reading is filled through the out pointer; no maxTime is forwarded.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CachedFetch(UInt32 vi, out double reading)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CachedFetch64(vi, out reading);
            }
            else
            {
                retVal = selbeDor_CachedFetch32(vi, out reading);
            }
            
            return retVal;
        }

        /// <summary>
        /// Same outputs as ReadStatus, bound to the cached export.
        /// </summary>
        [SecurityCritical]
        internal static Int32 CachedReadStatus(UInt32 vi, out Int32 acqBacklog, out Int16 acqDone)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_CachedReadStatus64(vi, out acqBacklog, out acqDone);
            }
            else
            {
                retVal = selbeDor_CachedReadStatus32(vi, out acqBacklog, out acqDone);
            }
            
            return retVal;
        }

        /// <summary>
        /// reserved is forwarded without change; passing IntPtr.Zero sends a null pointer.
        /// </summary>
        [SecurityCritical]
        internal static Int32 GetLastRetrievedMeasurement(UInt32 vi, out Int32 acqBacklog, out UInt64 changeCounter, out double reading, out Int32 measFunction, IntPtr reserved)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_GetLastRetrievedMeasurement64(vi, out acqBacklog, out changeCounter, out reading, out measFunction, reserved);
            }
            else
            {
                retVal = selbeDor_GetLastRetrievedMeasurement32(vi, out acqBacklog, out changeCounter, out reading, out measFunction, reserved);
            }
            
            return retVal;
        }

        /// <summary>
        /// isMonitoring is forwarded last, after the out actualPts.
        /// </summary>
        [SecurityCritical]
        internal static Int32 FetchMultiPointWithCaching(UInt32 vi, Int32 maxTime, Int32 arraySize, double[] readingArray, out Int32 actualPts, UInt16 isMonitoring)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_FetchMultiPointWithCaching64(vi, maxTime, arraySize, readingArray, out actualPts, isMonitoring);
            }
            else
            {
                retVal = selbeDor_FetchMultiPointWithCaching32(vi, maxTime, arraySize, readingArray, out actualPts, isMonitoring);
            }
            
            return retVal;
        }

        /// <summary>
        /// isValid comes back as a raw UInt16.
        /// </summary>
        [SecurityCritical]
        internal static Int32 IsAttributeValid(UInt32 vi, String repCapName, DmmPropertyId attributeId, out UInt16 isValid)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_IsAttributeValid64(vi, repCapName, attributeId, out isValid);
            }
            else
            {
                retVal = selbeDor_IsAttributeValid32(vi, repCapName, attributeId, out isValid);
            }
            
            return retVal;
        }

        /// <summary>
        /// Neither flag depends on an open vi here. Both are copied back from the single call.
        /// </summary>
        [SecurityCritical]
        internal static Int32 IsSessionInitialized(String resourceName, out UInt16 isInitialized, out UInt16 isCalibrationSession)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_IsSessionInitialized64(resourceName, out isInitialized, out isCalibrationSession);
            }
            else
            {
                retVal = selbeDor_IsSessionInitialized32(resourceName, out isInitialized, out isCalibrationSession);
            }
            
            return retVal;
        }

        /// <summary>
        /// Takes only vi and returns the status of selbeDor_SaveAttributes.
        /// </summary>
        [SecurityCritical]
        internal static Int32 SaveAttributes(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_SaveAttributes64(vi);
            }
            else
            {
                retVal = selbeDor_SaveAttributes32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// Takes only vi and returns the status of selbeDor_RevertAttributes.
        /// </summary>
        [SecurityCritical]
        internal static Int32 RevertAttributes(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_RevertAttributes64(vi);
            }
            else
            {
                retVal = selbeDor_RevertAttributes32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// Takes only vi and returns the status of selbeDor_RestoreAttributes.
        /// </summary>
        [SecurityCritical]
        internal static Int32 RestoreAttributes(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_RestoreAttributes64(vi);
            }
            else
            {
                retVal = selbeDor_RestoreAttributes32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// Like InitWithOptions, with one more string, additionalOptions, placed after
        /// optionsString.
        /// </summary>
        [SecurityCritical]
        internal static Int32 InitializeSessionForServer(string resourceName, UInt16 idQuery, UInt16 reset, string optionsString, string additionalOptions, out UInt32 newVi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = InitializeSessionForServer64(resourceName, idQuery, reset, optionsString, additionalOptions, out newVi);
            }
            else
            {
                retVal = InitializeSessionForServer32(resourceName, idQuery, reset, optionsString, additionalOptions, out newVi);
            }

            return retVal;
        }

        /// <summary>
        /// Takes only vi and binds the export without the prefix.
        /// </summary>
        [SecurityCritical]
        internal static Int32 ReleaseSessionForServer(UInt32 vi)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = ReleaseSessionForServer64(vi);
            }
            else
            {
                retVal = ReleaseSessionForServer32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// serverName is forwarded before vi, matching the extern's reversed order.
        /// </summary>
        [SecurityCritical]
        internal static Int32 AllocateServer(string serverName, UInt32 vi)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_AllocateServer64(serverName, vi);
            }
            else
            {
                retVal = selbeDor_AllocateServer32(serverName, vi);
            }

            return retVal;
        }

        /// <summary>
        /// Takes only vi and returns the status of selbeDor_FreeServer.
        /// </summary>
        [SecurityCritical]
        internal static Int32 FreeServer(UInt32 vi)
        {
            Int32 retVal = 0;
            
            if (Is64BitProcess)
            {
                retVal = selbeDor_FreeServer64(vi);
            }
            else
            {
                retVal = selbeDor_FreeServer32(vi);
            }

            return retVal;
        }

        /// <summary>
        /// privilegeLevel passes as a raw Int32.
        /// </summary>
        [SecurityCritical]
        internal static Int32 RequestPrivilege(UInt32 vi, Int32 privilegeLevel)
        {
            Int32 retVal = 0;
           
            if (Is64BitProcess)
            {
                retVal = selbeDor_RequestPrivilege64(vi, privilegeLevel);
            }
            else
            {
                retVal = selbeDor_RequestPrivilege32(vi, privilegeLevel);
            }

            return retVal;
        }

        /// <summary>
        /// clientWasRevoked comes back as a raw UInt16.
        /// </summary>
        [SecurityCritical]
        internal static Int32 RevokeControl(UInt32 vi, out UInt16 clientWasRevoked)
        {
            Int32 retVal = 0;

            if (Is64BitProcess)
            {
                retVal = selbeDor_RevokeControl64(vi, out clientWasRevoked);
            }
            else
            {
                retVal = selbeDor_RevokeControl32(vi, out clientWasRevoked);
            }

            return retVal;
        }
        #endregion // Platform independent P/Invoke methods

        #region constants

        /// <summary>
        /// Copied once from Environment.Is64BitProcess when the type initializes. A process cannot
        /// change bitness while running, so the cached value holds for its whole life. It decides
        /// each wrapper's branch: true routes to selbedor_64.dll, and false routes to
        /// selbedor_32.dll, including for a 32-bit process on 64-bit Windows.
        /// </summary>
        static bool Is64BitProcess = Environment.Is64BitProcess;

        #endregion // constants
    }
}
