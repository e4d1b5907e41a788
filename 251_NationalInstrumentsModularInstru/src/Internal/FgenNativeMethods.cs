/*
 * Gives the rest of the assembly one internal static method per native drateMex function, and
 * hides which of two native libraries is in use. Each function is declared twice as a private
 * extern: the copy ending in 32 binds the 32-bit library and the copy ending in 64 binds the
 * 64-bit library, both under the same exported entry point. Each internal wrapper reads the cached
 * Is64BitProcess flag, calls the matching extern with its arguments unchanged and returns the
 * native int result without inspecting it. Init, InitWithOptions and InitExtCal write a uint vi,
 * and every other wrapper takes such a vi as its first argument.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Text;

namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    /// <summary>
    /// SuppressUnmanagedCodeSecurity on the class covers every extern declared inside it. Under
    /// code access security the runtime then skips the stack walk for unmanaged code permission on
    /// each call and checks only the immediate caller. Any wider permission check has to be done by
    /// the code that calls these internal wrappers.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static class FgenNativeMethods
    {
        /// <summary>
        /// The library bound by every extern whose name ends in 32. The runtime looks for it
        /// through the normal DLL search only when one of those externs is first called. A 64-bit
        /// process never reaches them, so it does not need this file to be present.
        /// </summary>
        private const string NativeDll32Bit = @"drateMex_32.dll";
        /// <summary>
        /// The library bound by every extern whose name ends in 64, including the 64 suffix
        /// variants whose names end in 6464 or 3264. Binding is deferred to the first call, so a
        /// 32-bit process that only takes the 32 branches never tries to load it.
        /// </summary>
        private const string NativeDll64Bit = @"drateMex_64.dll";

        /// <summary>
        /// EntryPoint maps drateMex_init32 and drateMex_init64 to the same exported name, and
        /// ExactSpelling stops the runtime from also trying A or W suffixed names. CharSet.Ansi
        /// sends resourceName as a null-terminated ANSI string. Because BestFitMapping is off and
        /// ThrowOnUnmappableChar is on, a character with no ANSI equivalent makes the call throw
        /// instead of being quietly replaced. Every extern below carries the same four settings.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint= "drateMex_init", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_init32(string resourceName, ushort IDQuery, ushort resetDevice, out uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint= "drateMex_init", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_init64(string resourceName, ushort IDQuery, ushort resetDevice, out uint vi);

        /// <summary>
        /// Same as drateMex_init32 plus optionString, which also goes through ANSI conversion. A
        /// non-ANSI character in either string therefore throws before the native function runs,
        /// and a null string reaches the native side as a null pointer. The new value comes back
        /// through newVi rather than vi, but it is the same uint type the other calls take.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint= "drateMex_InitWithOptions", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InitWithOptions32(string resourceName, ushort IDQuery, ushort resetDevice, string optionString, out uint newVi);

        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint= "drateMex_InitWithOptions", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InitWithOptions64(string resourceName, ushort IDQuery, ushort resetDevice, string optionString, out uint newVi);
        
        /// <summary>
        /// ReliabilityContract(WillNotCorruptState, Cer.Success) declares that this binding neither
        /// corrupts state nor fails when called inside a constrained execution region. Only the two
        /// close bindings and the Reset wrapper carry this contract in this class.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint= "drateMex_close", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true), ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        static extern int drateMex_close32(uint vi);

        /// <summary>
        /// The 64-bit twin of drateMex_close32, with the same reliability contract. Every extern
        /// pair follows this pattern: identical parameter lists, with only the library constant and
        /// the method-name suffix differing, so that one wrapper can call either copy with the same
        /// arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint= "drateMex_close", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true), ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        static extern int drateMex_close64(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint= "drateMex_reset", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_reset32(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint= "drateMex_reset", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_reset64(uint vi);

        /// <summary>
        /// The StringBuilder is marshaled as an ANSI buffer that the native function fills and the
        /// marshaler copies back into the StringBuilder. No length goes with it, so the
        /// StringBuilder's Capacity is the only bound on how much text can be returned. testResult
        /// is an out short, a 16-bit signed value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint= "drateMex_self_test", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_self_test32(uint vi, out short testResult, System.Text.StringBuilder testMessage);

        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint= "drateMex_self_test", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_self_test64(uint vi, out short testResult, System.Text.StringBuilder testMessage);
    
        /// <summary>
        /// The text buffer is passed without a length, as in drateMex_self_test32, even though its
        /// parameter is named selfTestMessage. errorCode comes back as a 32-bit signed int through
        /// a pointer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_error_query", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_error_query32(uint vi, out int errorCode, System.Text.StringBuilder selfTestMessage);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_error_query", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_error_query64(uint vi, out int errorCode, System.Text.StringBuilder selfTestMessage);

        /// <summary>
        /// statusCode goes in by value and the text comes back through message. A typical use is
        /// turning an int returned by any wrapper in this class into text, by passing that int as
        /// statusCode.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_error_message", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_error_message32(uint vi, int statusCode, System.Text.StringBuilder message);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_error_message", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_error_message64(uint vi, int statusCode, System.Text.StringBuilder message);

        /// <summary>
        /// Two StringBuilder buffers are filled in one call and neither has an accompanying length.
        /// Each one's Capacity must be large enough on its own, because the marshaler sizes each
        /// native buffer from its own StringBuilder.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint= "drateMex_revision_query", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_revision_query32(uint vi, System.Text.StringBuilder driverRev, System.Text.StringBuilder alrirenRev);

        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint= "drateMex_revision_query", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_revision_query64(uint vi, System.Text.StringBuilder driverRev, System.Text.StringBuilder alrirenRev);

        /// <summary>
        /// Unlike drateMex_error_query32, this binding receives an explicit buffer size, passed
        /// just before the StringBuilder. The native side can then limit its writes to that count,
        /// but the count and the StringBuilder's Capacity are two separate values that the caller
        /// must keep consistent.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetError", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetError32(uint vi, out int errorCode, int errorDescriptionBufferSize, System.Text.StringBuilder errorDescription);
    
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetError", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetError64(uint vi, out int errorCode, int errorDescriptionBufferSize, System.Text.StringBuilder errorDescription);
    
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ClearError", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ClearError32(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ClearError", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ClearError64(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ErrorHandler", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ErrorHandler32(uint vi, int statusCode, System.Text.StringBuilder errorMessage);

        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ErrorHandler", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ErrorHandler64(uint vi, int statusCode, System.Text.StringBuilder errorMessage);

        /// <summary>
        /// callerHasLock is an out ushort, so the native side reports through a 16-bit unsigned
        /// value rather than a managed bool. The unlock binding below has the identical shape.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_LockSession", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_LockSession32(uint vi, out ushort callerHasLock);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_LockSession", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_LockSession64(uint vi, out ushort callerHasLock);
                
        /// <summary>
        /// callerHasLock is out here too, mirroring the lock binding, so both report their flag
        /// back through a 16-bit unsigned value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_UnlockSession", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_UnlockSession32(uint vi, out ushort callerHasLock);
    
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_UnlockSession", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_UnlockSession64(uint vi, out ushort callerHasLock);

        /// <summary>
        /// The index selects the entry, and bufferSize together with name form the sized-output
        /// pattern also used by GetError, GetNextInterchangeWarning, GetNextCoercionRecord and
        /// GetAttributeViString.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetChannelName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetChannelName32(uint vi, int index, int bufferSize, System.Text.StringBuilder name);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetChannelName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetChannelName64(uint vi, int index, int bufferSize, System.Text.StringBuilder name);

        /// <summary>
        /// The parameter order is bufferSize before the buffer, with no other inputs besides vi. It
        /// is the same sized-output shape as drateMex_GetNextCoercionRecord32.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetNextInterchangeWarning", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetNextInterchangeWarning32(uint vi, int bufferSize, System.Text.StringBuilder warnString);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetNextInterchangeWarning", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetNextInterchangeWarning64(uint vi, int bufferSize, System.Text.StringBuilder warnString);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ResetInterchangeCheck", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ResetInterchangeCheck32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ResetInterchangeCheck", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ResetInterchangeCheck64(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ClearInterchangeWarnings", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ClearInterchangeWarnings32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ClearInterchangeWarnings", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ClearInterchangeWarnings64(uint vi);

        /// <summary>
        /// Uses the same sized-buffer shape as the interchange-warning binding above. Swapping the
        /// order of bufferSize and record in a caller would not compile, because one is int and the
        /// other StringBuilder, so the marshaling cannot be mixed up.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetNextCoercionRecord", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetNextCoercionRecord32(uint vi, int bufferSize, System.Text.StringBuilder record);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetNextCoercionRecord", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetNextCoercionRecord64(uint vi, int bufferSize, System.Text.StringBuilder record);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_InvalidateAllAttributes", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InvalidateAllAttributes32(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_InvalidateAllAttributes", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InvalidateAllAttributes64(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ResetWithDefaults", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ResetWithDefaults32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ResetWithDefaults", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ResetWithDefaults64(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_Disable", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_Disable32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_Disable", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_Disable64(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_Commit", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_Commit32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_Commit", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_Commit64(uint vi);

        /// <summary>
        /// state is an out int. The class defines no named values for it, so callers receive the
        /// raw number.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetHardwareState", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetHardwareState32(uint vi, out int state);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetHardwareState", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetHardwareState64(uint vi, out int state);

        /// <summary>
        /// maxTime is an int passed by value. Its unit and any special values are defined only by
        /// the native side; this binding does no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_WaitUntilDone", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WaitUntilDone32(uint vi, int maxTime);

        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_WaitUntilDone", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WaitUntilDone64(uint vi, int maxTime);

        /// <summary>
        /// done comes back as a 16-bit unsigned value. This pairs with drateMex_WaitUntilDone32:
        /// one returns a flag, the other takes only a time limit and returns just the int result.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_IsDone", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_IsDone32(uint vi, out ushort done);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_IsDone", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_IsDone64(uint vi, out ushort done);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ResetDevice", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ResetDevice32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ResetDevice", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ResetDevice64(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureOperationMode", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureOperationMode32(uint vi, string channelName, int mode);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureOperationMode", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureOperationMode64(uint vi, string channelName, int mode);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureOutputMode", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureOutputMode32(uint vi, int outputMode);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureOutputMode", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureOutputMode64(uint vi, int outputMode);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureReferenceClock", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureReferenceClock32(uint vi, string referenceClockSource, double referenceClockFrequency);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureReferenceClock", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureReferenceClock64(uint vi, string referenceClockSource, double referenceClockFrequency);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureOutputImpedance", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureOutputImpedance32(uint vi, string channelName, double outputImpedance);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureOutputImpedance", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureOutputImpedance64(uint vi, string channelName, double outputImpedance);

        /// <summary>
        /// enabled is sent as a 16-bit unsigned value, not a managed bool, so callers must convert
        /// a bool themselves before calling ConfigureOutputEnabled.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureOutputEnabled", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureOutputEnabled32(uint vi, string channelName, ushort enabled);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureOutputEnabled", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureOutputEnabled64(uint vi, string channelName, ushort enabled);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureChannels", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureChannels32(uint vi, string channelName);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureChannels", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureChannels64(uint vi, string channelName);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_InitiateGeneration", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InitiateGeneration32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_InitiateGeneration", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InitiateGeneration64(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_AbortGeneration", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_AbortGeneration32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_AbortGeneration", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_AbortGeneration64(uint vi);

        /// <summary>
        /// Passes six arguments in fixed order: channelName, waveform (an int), then four doubles
        /// for amplitude, dcOffset, frequency and startPhase. Because all four doubles share one
        /// type, swapping two of them still compiles, so callers must keep this order.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureStandardWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureStandardWaveform32(uint vi, string channelName, int waveform, double amplitude, double dcOffset, double frequency, double startPhase);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureStandardWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureStandardWaveform64(uint vi, string channelName, int waveform, double amplitude, double dcOffset, double frequency, double startPhase);
    
        /// <summary>
        /// data is a double[]. double is blittable, so the runtime pins the array for the call and
        /// passes a pointer to its first element. The native side learns the length only from
        /// numberOfSamples.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint= "drateMex_DefineUserStandardWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DefineUserStandardWaveform32(uint vi, string channelName, int numberOfSamples, double[] data);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint= "drateMex_DefineUserStandardWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DefineUserStandardWaveform64(uint vi, string channelName, int numberOfSamples, double[] data);
            
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ClearUserStandardWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ClearUserStandardWaveform32(uint vi, string channelName);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ClearUserStandardWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ClearUserStandardWaveform64(uint vi, string channelName);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureFrequency", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureFrequency32(uint vi, string channelName, double Frequency);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureFrequency", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureFrequency64(uint vi, string channelName, double Frequency);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureAmplitude", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureAmplitude32(uint vi, string channelName, double Amplitude);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureAmplitude", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureAmplitude64(uint vi, string channelName, double Amplitude);

        /// <summary>
        /// Four out ints are written in one call. Each is marshaled as a pointer to a separate
        /// local, so the caller gets all four values back together.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_QueryArbWfmCapabilities", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_QueryArbWfmCapabilities32(uint vi, out int maxNumWfms, out int wfmQuantum, out int minNumberOfSamples, out int maxNumberOfSamples);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_QueryArbWfmCapabilities", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_QueryArbWfmCapabilities64(uint vi, out int maxNumWfms, out int wfmQuantum, out int minNumberOfSamples, out int maxNumberOfSamples);

        /// <summary>
        /// Takes a pinned double[] with an explicit count and returns an int through wfmHandle.
        /// That int has the same type as the handle argument of ConfigureArbWaveform,
        /// ClearArbWaveform and CreateArbSequence.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CreateWaveformF64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateWaveformF6432(uint vi, string channelName, int numberOfSamples, double[] wfmData, out int wfmHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CreateWaveformF64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateWaveformF6464(uint vi, string channelName, int numberOfSamples, double[] wfmData, out int wfmHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CreateWaveformI16", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateWaveformI1632(uint vi, string channelName, int numberOfSamples, short[] wfmData, out int wfmHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CreateWaveformI16", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateWaveformI1664(uint vi, string channelName, int numberOfSamples, short[] wfmData, out int wfmHandle);
        
        /// <summary>
        /// wfmData is an array of ComplexDouble. How each element is laid out for the native side
        /// depends on that struct's own layout, since the binding adds no marshaling attribute to
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CreateWaveformComplexF64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateWaveformComplexF6432(uint vi, string channelName, int numberOfSamples, NationalInstruments.ComplexDouble[] wfmData, out int wfmHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CreateWaveformComplexF64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateWaveformComplexF6464(uint vi, string channelName, int numberOfSamples, NationalInstruments.ComplexDouble[] wfmData, out int wfmHandle);
        
        /// <summary>
        /// fileName is an ANSI string like channelName, so a path containing a character that ANSI
        /// cannot represent throws before the call. byteOrder is a plain int with no named values
        /// in this class.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CreateWaveformFromFileI16", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateWaveformFromFileI1632(uint vi, string channelName, string fileName, int byteOrder, out int wfmHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CreateWaveformFromFileI16", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateWaveformFromFileI1664(uint vi, string channelName, string fileName, int byteOrder, out int wfmHandle);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CreateWaveformFromFileF64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateWaveformFromFileF6432(uint vi, string channelName, string fileName, int byteOrder, out int wfmHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CreateWaveformFromFileF64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateWaveformFromFileF6464(uint vi, string channelName, string fileName, int byteOrder, out int wfmHandle);

        /// <summary>
        /// Two 16-bit unsigned flags sit between fileName and the out handle. Both are ushort, so
        /// swapping them still compiles, and callers must keep useRateFromWaveform first.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CreateWaveformFromFileHWS", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateWaveformFromFileHWS32(uint vi, string channelName, string fileName, ushort useRateFromWaveform, ushort useGainAndOffsetFromWaveform, out int wfmHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CreateWaveformFromFileHWS", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateWaveformFromFileHWS64(uint vi, string channelName, string fileName, ushort useRateFromWaveform, ushort useGainAndOffsetFromWaveform, out int wfmHandle);
    
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureSampleRate", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureSampleRate32(uint vi, double sampleRate);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureSampleRate", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureSampleRate64(uint vi, double sampleRate);

        /// <summary>
        /// Takes one int handle plus two doubles, arbGain and arbOffset. The handle has the same
        /// type as the one written by the CreateWaveform bindings.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureArbWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureArbWaveform32(uint vi, string channelName, int wfmHandle, double arbGain, double arbOffset);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureArbWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureArbWaveform64(uint vi, string channelName, int wfmHandle, double arbGain, double arbOffset);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ClearArbWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ClearArbWaveform32(uint vi, int wfmHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ClearArbWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ClearArbWaveform64(uint vi, int wfmHandle);

        /// <summary>
        /// Named waveforms are addressed by the ANSI string wfmName instead of an int handle. The
        /// later named-waveform bindings take the same channelName and wfmName pair.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_AllocateNamedWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_AllocateNamedWaveform32(uint vi, string channelName, string wfmName, int numberOfSamples);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_AllocateNamedWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_AllocateNamedWaveform64(uint vi, string channelName, string wfmName, int numberOfSamples);

        /// <summary>
        /// relativeTo and offset are both ints, passed in that order. Because their types match,
        /// swapping them still compiles.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_SetNamedWaveformNextWritePosition", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetNamedWaveformNextWritePosition32(uint vi, string channelName, string wfmName, int relativeTo, int offset);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_SetNamedWaveformNextWritePosition", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetNamedWaveformNextWritePosition64(uint vi, string channelName, string wfmName, int relativeTo, int offset);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_WriteNamedWaveformF64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteNamedWaveformF6432(uint vi, string channelName, string wfmName, int numberOfSamples, double[] wfmData);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_WriteNamedWaveformF64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteNamedWaveformF6464(uint vi, string channelName, string wfmName, int numberOfSamples, double[] wfmData);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_WriteNamedWaveformI16", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteNamedWaveformI1632(uint vi, string channelName, string wfmName, int numberOfSamples, short[] wfmData);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_WriteNamedWaveformI16", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteNamedWaveformI1664(uint vi, string channelName, string wfmName, int numberOfSamples, short[] wfmData);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_WriteNamedWaveformComplexF64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteNamedWaveformComplexF6432(uint vi, string channelName, string wfmName, int numberOfSamples, NationalInstruments.ComplexDouble[] wfmData);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_WriteNamedWaveformComplexF64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteNamedWaveformComplexF6464(uint vi, string channelName, string wfmName, int numberOfSamples, NationalInstruments.ComplexDouble[] wfmData);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_WriteNamedWaveformComplexI16", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteNamedWaveformComplexI1632(uint vi, string channelName, string wfmName, int numberOfSamples, NationalInstruments.ComplexInt16[] wfmData);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_WriteNamedWaveformComplexI16", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteNamedWaveformComplexI1664(uint vi, string channelName, string wfmName, int numberOfSamples, NationalInstruments.ComplexInt16[] wfmData);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_DeleteNamedWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DeleteNamedWaveform32(uint vi, string channelName, string wfmName);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_DeleteNamedWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DeleteNamedWaveform64(uint vi, string channelName, string wfmName);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_QueryArbSeqCapabilities", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_QueryArbSeqCapabilities32(uint vi, out int maxNumSeqs, out int minSeqLength, out int maxSeqLength, out int maxLoopCount);
    
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_QueryArbSeqCapabilities", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_QueryArbSeqCapabilities64(uint vi, out int maxNumSeqs, out int minSeqLength, out int maxSeqLength, out int maxLoopCount);
        
        /// <summary>
        /// Two int[] arrays go with the single count seqLength. int is blittable, so both arrays
        /// are pinned, and the native side reads seqLength elements from each.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CreateArbSequence", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateArbSequence32(uint vi, int seqLength, int[] wfmHandle, int[] wfmLoopCount, out int seqHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CreateArbSequence", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateArbSequence64(uint vi, int seqLength, int[] wfmHandle, int[] wfmLoopCount, out int seqHandle);

        /// <summary>
        /// Five int[] arrays share the one count seqLength. If the native side writes into
        /// coercedMarkers, those writes land directly in the caller's array, because a blittable
        /// int[] is pinned for the call rather than copied.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CreateAdvancedArbSequence", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateAdvancedArbSequence32(uint vi, int seqLength, int[] wfmHandles, int[] loopCounts, int[] sampleCounts, int[] markers, int[] coercedMarkers, out int seqHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CreateAdvancedArbSequence", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateAdvancedArbSequence64(uint vi, int seqLength, int[] wfmHandles, int[] loopCounts, int[] sampleCounts, int[] markers, int[] coercedMarkers, out int seqHandle);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureArbSequence", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureArbSequence32(uint vi, string channelName, int seqHandle, double arbGain, double arbOffset);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureArbSequence", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureArbSequence64(uint vi, string channelName, int seqHandle, double arbGain, double arbOffset);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ClearArbSequence", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ClearArbSequence32(uint vi, int seqHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ClearArbSequence", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ClearArbSequence64(uint vi, int seqHandle);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ClearArbMemory", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ClearArbMemory32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ClearArbMemory", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ClearArbMemory64(uint vi);

        /// <summary>
        /// Three out ints and three out doubles come back together. Their order and types must
        /// match the native declaration exactly, since nothing at run time checks parameter types
        /// across this boundary.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_QueryFreqListCapabilities", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_QueryFreqListCapabilities32(uint vi, out int maxNumFLists, out int minFListLength, out int maxFListLength, out double minFListDuration, out double maxFListDuration, out double fListDurationQuantum);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_QueryFreqListCapabilities", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_QueryFreqListCapabilities64(uint vi, out int maxNumFLists, out int minFListLength, out int maxFListLength, out double minFListDuration, out double maxFListDuration, out double fListDurationQuantum);

        /// <summary>
        /// The waveform int comes before the length. frequencies and durations are both double[]
        /// and both depend on the single fListLength.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CreateFreqList", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateFreqList32(uint vi, int waveform, int fListLength, double[] frequencies, double[] durations, out int fListHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CreateFreqList", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CreateFreqList64(uint vi, int waveform, int fListLength, double[] frequencies, double[] durations, out int fListHandle);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureFreqList", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureFreqList32(uint vi, string channelName, int FreqListHandle, double amplitude, double dcOffset, double startPhase);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureFreqList", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureFreqList64(uint vi, string channelName, int FreqListHandle, double amplitude, double dcOffset, double startPhase);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ClearFreqList", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ClearFreqList32(uint vi, int FreqListHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ClearFreqList", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ClearFreqList64(uint vi, int FreqListHandle);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_WriteScript", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteScript32(uint vi, string channelName, string script);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_WriteScript", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteScript64(uint vi, string channelName, string script);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_DeleteScript", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DeleteScript32(uint vi, string channelName, string scriptName);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_DeleteScript", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DeleteScript64(uint vi, string channelName, string scriptName);

        /// <summary>
        /// signal is an int and is followed by two ANSI strings, signalIdentifier and
        /// outputTerminal.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ExportSignal", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ExportSignal32(uint vi, int signal, string signalIdentifier, string outputTerminal);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ExportSignal", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ExportSignal64(uint vi, int signal, string signalIdentifier, string outputTerminal);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_RouteSignalOut", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_RouteSignalOut32(uint vi, string channelName, int from, int to);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_RouteSignalOut", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_RouteSignalOut64(uint vi, string channelName, int from, int to);
    
        /// <summary>
        /// triggerName is an int, not a string, despite its name. Only triggerIdentifier goes
        /// through ANSI conversion.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_SendSoftwareEdgeTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SendSoftwareEdgeTrigger32(uint vi, int triggerName, string triggerIdentifier);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_SendSoftwareEdgeTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SendSoftwareEdgeTrigger64(uint vi, int triggerName, string triggerIdentifier);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureDigitalEdgeStartTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureDigitalEdgeStartTrigger32(uint vi, string source, int edge);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureDigitalEdgeStartTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureDigitalEdgeStartTrigger64(uint vi, string source, int edge);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureSoftwareEdgeStartTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureSoftwareEdgeStartTrigger32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureSoftwareEdgeStartTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureSoftwareEdgeStartTrigger64(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_DisableStartTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DisableStartTrigger32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_DisableStartTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DisableStartTrigger64(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureP2PEndpointFullnessStartTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureP2PEndpointFullnessStartTrigger32(uint vi, int p2pEndpointFullnessLevel);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureP2PEndpointFullnessStartTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureP2PEndpointFullnessStartTrigger64(uint vi, int p2pEndpointFullnessLevel);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureDigitalEdgeScriptTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureDigitalEdgeScriptTrigger32(uint vi, string triggerID, string source, int edge);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureDigitalEdgeScriptTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureDigitalEdgeScriptTrigger64(uint vi, string triggerID, string source, int edge);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureDigitalLevelScriptTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureDigitalLevelScriptTrigger32(uint vi, string triggerID, string source, int level);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureDigitalLevelScriptTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureDigitalLevelScriptTrigger64(uint vi, string triggerID, string source, int level);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureSoftwareEdgeScriptTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureSoftwareEdgeScriptTrigger32(uint vi, string triggerID);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureSoftwareEdgeScriptTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureSoftwareEdgeScriptTrigger64(uint vi, string triggerID);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_DisableScriptTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DisableScriptTrigger32(uint vi, string triggerID);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_DisableScriptTrigger", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DisableScriptTrigger64(uint vi, string triggerID);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureClockMode", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureClockMode32(uint vi, int clockMode);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureClockMode", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureClockMode64(uint vi, int clockMode);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_AdjustSampleClockRelativeDelay", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_AdjustSampleClockRelativeDelay32(uint vi, double time);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_AdjustSampleClockRelativeDelay", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_AdjustSampleClockRelativeDelay64(uint vi, double time);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_AllocateWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_AllocateWaveform32(uint vi, string channelName, int numberOfSamples, out int waveformHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_AllocateWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_AllocateWaveform64(uint vi, string channelName, int numberOfSamples, out int waveformHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_SetWaveformNextWritePosition", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetWaveformNextWritePosition32(uint vi, string channelName, int waveformHandle, int relativeTo, int offset);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_SetWaveformNextWritePosition", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetWaveformNextWritePosition64(uint vi, string channelName, int waveformHandle, int relativeTo, int offset);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_WriteWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteWaveform32(uint vi, string channelName, int waveformHandle, int numberOfSamples, double[] wfmData);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_WriteWaveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteWaveform64(uint vi, string channelName, int waveformHandle, int numberOfSamples, double[] wfmData);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_WriteBinary16Waveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteBinary16Waveform32(uint vi, string channelName, int waveformHandle, int numberOfSamples, short[] wfmData);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_WriteBinary16Waveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteBinary16Waveform64(uint vi, string channelName, int waveformHandle, int numberOfSamples, short[] wfmData);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_WriteWaveformComplexF64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteWaveformComplexF6432(uint vi, string channelName, int numberOfSamples, NationalInstruments.ComplexDouble[] wfmData, int wfmHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_WriteWaveformComplexF64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteWaveformComplexF6464(uint vi, string channelName, int numberOfSamples, NationalInstruments.ComplexDouble[] wfmData, int wfmHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_WriteComplexBinary16Waveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteComplexBinary16Waveform32(uint vi, string channelName, int waveformHandle, int numberOfSamples, NationalInstruments.ComplexInt16[] wfmData);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_WriteComplexBinary16Waveform", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteComplexBinary16Waveform64(uint vi, string channelName, int waveformHandle, int numberOfSamples, NationalInstruments.ComplexInt16[] wfmData);

        /// <summary>
        /// Needs no existing vi: it takes resourceName and password as ANSI strings and writes a
        /// new vi. With ThrowOnUnmappableChar on, a password that contains a non-ANSI character
        /// throws rather than being sent in altered form.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_InitExtCal", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InitExtCal32(string resourceName, string password, out uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_InitExtCal", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InitExtCal64(string resourceName, string password, out uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_InitializeOscillatorFrequencyCalibration", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InitializeOscillatorFrequencyCalibration32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_InitializeOscillatorFrequencyCalibration", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InitializeOscillatorFrequencyCalibration64(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_InitializeAnalogOutputCalibration", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InitializeAnalogOutputCalibration32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_InitializeAnalogOutputCalibration", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InitializeAnalogOutputCalibration64(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_InitializeCalADCCalibration", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InitializeCalADCCalibration32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_InitializeCalADCCalibration", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InitializeCalADCCalibration64(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_InitializeFlatnessCalibration", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InitializeFlatnessCalibration32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_InitializeFlatnessCalibration", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_InitializeFlatnessCalibration64(uint vi);

        /// <summary>
        /// action is a plain int with no named values in this class.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CloseExtCal", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CloseExtCal32(uint vi, int action);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CloseExtCal", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CloseExtCal64(uint vi, int action);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_SelfCal", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SelfCal32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_SelfCal", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SelfCal64(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_RestoreLastExtCalConstants", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_RestoreLastExtCalConstants32(uint vi);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_RestoreLastExtCalConstants", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_RestoreLastExtCalConstants64(uint vi);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetSelfCalSupported", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetSelfCalSupported32(uint vi, out ushort selfCalSupported);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetSelfCalSupported", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetSelfCalSupported64(uint vi, out ushort selfCalSupported);

        /// <summary>
        /// Five separate out ints carry year, month, day, hour and minute. There is no seconds
        /// parameter, so any managed timestamp built from them has seconds fixed by the caller.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetSelfCalLastDateAndTime", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetSelfCalLastDateAndTime32(uint vi, out int year, out int month, out int day, out int hour, out int minute);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetSelfCalLastDateAndTime", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetSelfCalLastDateAndTime64(uint vi, out int year, out int month, out int day, out int hour, out int minute);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetExtCalLastDateAndTime", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetExtCalLastDateAndTime32(uint vi, out int year, out int month, out int day, out int hour, out int minute);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetExtCalLastDateAndTime", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetExtCalLastDateAndTime64(uint vi, out int year, out int month, out int day, out int hour, out int minute);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetSelfCalLastTemp", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetSelfCalLastTemp32(uint vi, out double temp);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetSelfCalLastTemp", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetSelfCalLastTemp64(uint vi, out double temp);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetExtCalLastTemp", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetExtCalLastTemp32(uint vi, out double temp);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetExtCalLastTemp", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetExtCalLastTemp64(uint vi, out double temp);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetExtCalRecommendedInterval", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetExtCalRecommendedInterval32(uint vi, out int months);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetExtCalRecommendedInterval", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetExtCalRecommendedInterval64(uint vi, out int months);

        /// <summary>
        /// Both passwords are converted to ANSI independently. An unmappable character in either
        /// one throws before the native function is entered.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ChangeExtCalPassword", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ChangeExtCalPassword32(uint vi, string oldPassword, string newPassword);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ChangeExtCalPassword", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ChangeExtCalPassword64(uint vi, string oldPassword, string newPassword);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_SetCalUserDefinedInfo", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetCalUserDefinedInfo32(uint vi, string info);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_SetCalUserDefinedInfo", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetCalUserDefinedInfo64(uint vi, string info);

        /// <summary>
        /// The info buffer has no length parameter. drateMex_GetCalUserDefinedInfoMaxSize32 below
        /// returns an int that callers can use to size this StringBuilder's Capacity beforehand.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetCalUserDefinedInfo", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetCalUserDefinedInfo32(uint vi, System.Text.StringBuilder info);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetCalUserDefinedInfo", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetCalUserDefinedInfo64(uint vi, System.Text.StringBuilder info);
        
        /// <summary>
        /// infoSize is an out int, and this binding is the only one in the class that reports a
        /// size to use for another call's buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetCalUserDefinedInfoMaxSize", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetCalUserDefinedInfoMaxSize32(uint vi, out int infoSize);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetCalUserDefinedInfoMaxSize", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetCalUserDefinedInfoMaxSize64(uint vi, out int infoSize);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ReadCurrentTemperature", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ReadCurrentTemperature32(uint vi, out double temperature);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ReadCurrentTemperature", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ReadCurrentTemperature64(uint vi, out double temperature);

        /// <summary>
        /// numberOfReadsToAverage is an int, returnCalibratedValue is a 16-bit unsigned flag, and
        /// the result comes back as one out double.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ReadCalADC", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ReadCalADC32(uint vi, int numberOfReadsToAverage, ushort returnCalibratedValue, out double calADCValue);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ReadCalADC", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ReadCalADC64(uint vi, int numberOfReadsToAverage, ushort returnCalibratedValue, out double calADCValue);
        
        /// <summary>
        /// value is a 16-bit signed short passed by value, unlike the short arrays taken by the
        /// waveform-writing bindings.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_WriteBinary16AnalogStaticValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteBinary16AnalogStaticValue32(uint vi, string channelName, short value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_WriteBinary16AnalogStaticValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteBinary16AnalogStaticValue64(uint vi, string channelName, short value);
        
        /// <summary>
        /// Each out parameter is a single scalar even though the names are plural. One int or
        /// double goes back per parameter, not an array.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CalAdjustMainPathPreAmpOffset", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustMainPathPreAmpOffset32(uint vi, string channelName, int configuration, out int gainDACValues, out int offsetDACValues, out double measuredOutputs);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CalAdjustMainPathPreAmpOffset", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustMainPathPreAmpOffset64(uint vi, string channelName, int configuration, out int gainDACValues, out int offsetDACValues, out double measuredOutputs);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CalAdjustMainPathPreAmpGain", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustMainPathPreAmpGain32(uint vi, string channelName, int configuration, out int mainDACValues, out int gainDACValues, out int offsetDACValues, out double measuredOutputs);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CalAdjustMainPathPreAmpGain", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustMainPathPreAmpGain64(uint vi, string channelName, int configuration, out int mainDACValues, out int gainDACValues, out int offsetDACValues, out double measuredOutputs);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CalAdjustMainPathPostAmpGainAndOffset", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustMainPathPostAmpGainAndOffset32(uint vi, string channelName, int configuration, out int mainDACValues, out int gainDACValues, out int offsetDACValues, out double measuredOutputs);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CalAdjustMainPathPostAmpGainAndOffset", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustMainPathPostAmpGainAndOffset64(uint vi, string channelName, int configuration, out int mainDACValues, out int gainDACValues, out int offsetDACValues, out double measuredOutputs);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CalAdjustDirectPathGain", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustDirectPathGain32(uint vi, string channelName, out int mainDACValues, out int gainDACValues, out double measuredOutputs);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CalAdjustDirectPathGain", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustDirectPathGain64(uint vi, string channelName, out int mainDACValues, out int gainDACValues, out double measuredOutputs);

        /// <summary>
        /// Three doubles follow the configuration int. All three are the same type, so their order
        /// is checked only by the caller.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CalAdjustMainPathOutputImpedance", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustMainPathOutputImpedance32(uint vi, string channelName, int configuration, double loadImpedance, double measuredSourceVoltage, double measuredVoltageAcrossLoad);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CalAdjustMainPathOutputImpedance", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustMainPathOutputImpedance64(uint vi, string channelName, int configuration, double loadImpedance, double measuredSourceVoltage, double measuredVoltageAcrossLoad);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CalAdjustDirectPathOutputImpedance", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustDirectPathOutputImpedance32(uint vi, string channelName, int configuration, double loadImpedance, double measuredSourceVoltage, double measuredVoltageAcrossLoad);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CalAdjustDirectPathOutputImpedance", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustDirectPathOutputImpedance64(uint vi, string channelName, int configuration, double loadImpedance, double measuredSourceVoltage, double measuredVoltageAcrossLoad);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CalAdjustOscillatorFrequency", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustOscillatorFrequency32(uint vi, double desiredFrequencyInHz, double measuredFrequencyInHz);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CalAdjustOscillatorFrequency", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustOscillatorFrequency64(uint vi, double desiredFrequencyInHz, double measuredFrequencyInHz);
        
        /// <summary>
        /// Two out doubles are returned. Like the other CalAdjust bindings, each is a single value
        /// despite its plural name.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CalAdjustADC", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustADC32(uint vi, string channelName, int configuration, out double voltagesMeasuredExternally, out double voltagesMeasuredWithCalADC);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CalAdjustADC", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustADC64(uint vi, string channelName, int configuration, out double voltagesMeasuredExternally, out double voltagesMeasuredWithCalADC);
        
        /// <summary>
        /// numberOfMeasurements must not exceed frequencies.Length or measuredAmplitudes.Length.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CalAdjustFlatness", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustFlatness32(uint vi, string channelName, int configuration, double requestedAmplitude, double[] frequencies, double[] measuredAmplitudes, int numberOfMeasurements);
        
        /// <summary>
        /// Mirrors the 32-bit flatness binding above. Both double[] arrays are pinned for the call,
        /// and the native side reads numberOfMeasurements elements from each.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CalAdjustFlatness", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CalAdjustFlatness64(uint vi, string channelName, int configuration, double requestedAmplitude, double[] frequencies, double[] measuredAmplitudes, int numberOfMeasurements);

        /// <summary>
        /// coefficients is a pinned double[], and numberOfCoefficients is the only length the
        /// native side receives.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureCustomFIRFilterCoefficients", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureCustomFIRFilterCoefficients32(uint vi, string channelName, int numberOfCoefficients, double[] coefficients);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureCustomFIRFilterCoefficients", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureCustomFIRFilterCoefficients64(uint vi, string channelName, int numberOfCoefficients, double[] coefficients);

        /// <summary>
        /// coefficients here is an output buffer: arraySize says how many elements the array holds.
        /// Because double[] is pinned, values the native side writes appear directly in the
        /// caller's array, and the out int reports its own count alongside.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetFIRFilterCoefficients", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetFIRFilterCoefficients32(uint vi, string channelName, int arraySize, double[] coefficients, out int numberOfCoefficientsRead);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetFIRFilterCoefficients", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetFIRFilterCoefficients64(uint vi, string channelName, int arraySize, double[] coefficients, out int numberOfCoefficientsRead);

        /// <summary>
        /// readerHandle is an out uint, the same width as vi but coming from a different call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetStreamEndpointHandle", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetStreamEndpointHandle32(uint vi, string streamEndpoint, out uint readerHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetStreamEndpointHandle", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetStreamEndpointHandle64(uint vi, string streamEndpoint, out uint readerHandle);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ManualEnableP2PStream", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ManualEnableP2PStream32(uint vi, string streamEndpoint);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ManualEnableP2PStream", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ManualEnableP2PStream64(uint vi, string streamEndpoint);

        /// <summary>
        /// endpointData is a pinned short[], and the endpoint is named by the ANSI string
        /// fifoEndpointName.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_WriteP2PEndpointI16", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteP2PEndpointI1632(uint vi, string fifoEndpointName, int numberOfSamples, short[] endpointData);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_WriteP2PEndpointI16", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_WriteP2PEndpointI1664(uint vi, string fifoEndpointName, int numberOfSamples, short[] endpointData);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureSynchronization", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureSynchronization32(uint vi, string channelName, int Synchronization);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureSynchronization", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureSynchronization64(uint vi, string channelName, int Synchronization);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_EnableDigitalPatterning", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_EnableDigitalPatterning32(uint vi, string channelName);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_EnableDigitalPatterning", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_EnableDigitalPatterning64(uint vi, string channelName);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_DisableDigitalPatterning", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DisableDigitalPatterning32(uint vi, string channelName);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_DisableDigitalPatterning", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DisableDigitalPatterning64(uint vi, string channelName);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_EnableDigitalFilter", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_EnableDigitalFilter32(uint vi, string channelName);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_EnableDigitalFilter", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_EnableDigitalFilter64(uint vi, string channelName);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_DisableDigitalFilter", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DisableDigitalFilter32(uint vi, string channelName);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_DisableDigitalFilter", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DisableDigitalFilter64(uint vi, string channelName);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_EnableAnalogFilter", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_EnableAnalogFilter32(uint vi, string channelName, double filterCorrectionFreq);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_EnableAnalogFilter", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_EnableAnalogFilter64(uint vi, string channelName, double filterCorrectionFreq);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_DisableAnalogFilter", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DisableAnalogFilter32(uint vi, string channelName);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_DisableAnalogFilter", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_DisableAnalogFilter64(uint vi, string channelName);
        
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureSampleClockSource", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureSampleClockSource32(uint vi, string sampleClockSource);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureSampleClockSource", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureSampleClockSource64(uint vi, string sampleClockSource);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ConfigureTriggerMode", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureTriggerMode32(uint vi, string channelName, int mode);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ConfigureTriggerMode", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ConfigureTriggerMode64(uint vi, string channelName, int mode);
        
        /// <summary>
        /// attributeId is the FgenPropertyId enum, which the marshaler sends as its underlying
        /// integer type. The value is a 64-bit long on both process widths.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_SetAttributeViInt64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetAttributeViInt6432(uint vi, string channelName, FgenPropertyId attributeId, long value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_SetAttributeViInt64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetAttributeViInt6464(uint vi, string channelName, FgenPropertyId attributeId, long value);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CheckAttributeViInt64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CheckAttributeViInt6432(uint vi, string channelName, FgenPropertyId attributeId, long value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CheckAttributeViInt64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CheckAttributeViInt6464(uint vi, string channelName, FgenPropertyId attributeId, long value);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetAttributeViInt64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetAttributeViInt6432(uint vi, string channelName, FgenPropertyId attributeId, out long value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetAttributeViInt64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetAttributeViInt6464(uint vi, string channelName, FgenPropertyId attributeId, out long value);

        /// <summary>
        /// The Int32 attribute bindings take an int value where the Int64 ones take a long. Calling
        /// the wrong width for an attribute still compiles, because the enum does not encode the
        /// attribute's type.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_SetAttributeViInt32", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetAttributeViInt3232(uint vi, string channelName, FgenPropertyId attributeId, int value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_SetAttributeViInt32", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetAttributeViInt3264(uint vi, string channelName, FgenPropertyId attributeId, int value);
    
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_SetAttributeViReal64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetAttributeViReal6432(uint vi, string channelName, FgenPropertyId attributeId, double value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_SetAttributeViReal64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetAttributeViReal6464(uint vi, string channelName, FgenPropertyId attributeId, double value);

        /// <summary>
        /// Both channelName and value go through ANSI conversion, so either string can throw on an
        /// unmappable character.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_SetAttributeViString", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetAttributeViString32(uint vi, string channelName, FgenPropertyId attributeId, string value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_SetAttributeViString", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetAttributeViString64(uint vi, string channelName, FgenPropertyId attributeId, string value);
    
        /// <summary>
        /// Boolean attributes travel as 16-bit unsigned values, the same representation used by
        /// ConfigureOutputEnabled and IsDone.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_SetAttributeViBoolean", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetAttributeViBoolean32(uint vi, string channelName, FgenPropertyId attributeId, ushort value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_SetAttributeViBoolean", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetAttributeViBoolean64(uint vi, string channelName, FgenPropertyId attributeId, ushort value);

        /// <summary>
        /// Session-typed attribute values are uint, the same managed type as vi.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_SetAttributeViSession", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetAttributeViSession32(uint vi, string channelName, FgenPropertyId attributeId, uint value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_SetAttributeViSession", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_SetAttributeViSession64(uint vi, string channelName, FgenPropertyId attributeId, uint value);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CheckAttributeViInt32", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CheckAttributeViInt3232(uint vi, string channelName, FgenPropertyId attributeId, int value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CheckAttributeViInt32", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CheckAttributeViInt3264(uint vi, string channelName, FgenPropertyId attributeId, int value);
    
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CheckAttributeViReal64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CheckAttributeViReal6432(uint vi, string channelName, FgenPropertyId attributeId, double value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CheckAttributeViReal64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CheckAttributeViReal6464(uint vi, string channelName, FgenPropertyId attributeId, double value);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CheckAttributeViString", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CheckAttributeViString32(uint vi, string channelName, FgenPropertyId attributeId, string value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CheckAttributeViString", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CheckAttributeViString64(uint vi, string channelName, FgenPropertyId attributeId, string value);
    
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CheckAttributeViBoolean", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CheckAttributeViBoolean32(uint vi, string channelName, FgenPropertyId attributeId, ushort value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CheckAttributeViBoolean", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CheckAttributeViBoolean64(uint vi, string channelName, FgenPropertyId attributeId, ushort value);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_CheckAttributeViSession", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CheckAttributeViSession32(uint vi, string channelName, FgenPropertyId attributeId, uint value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_CheckAttributeViSession", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_CheckAttributeViSession64(uint vi, string channelName, FgenPropertyId attributeId, uint value);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetAttributeViInt32", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetAttributeViInt3232(uint vi, string channelName, FgenPropertyId attributeId, out int value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetAttributeViInt32", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetAttributeViInt3264(uint vi, string channelName, FgenPropertyId attributeId, out int value);
    
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetAttributeViReal64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetAttributeViReal6432(uint vi, string channelName, FgenPropertyId attributeId, out double value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetAttributeViReal64", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetAttributeViReal6464(uint vi, string channelName, FgenPropertyId attributeId, out double value);

        /// <summary>
        /// bufSize and value follow the same sized-buffer pattern as GetChannelName. This is the
        /// only attribute getter that needs a caller-allocated buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetAttributeViString", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetAttributeViString32(uint vi, string channelName, FgenPropertyId attributeId, int bufSize, System.Text.StringBuilder value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetAttributeViString", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetAttributeViString64(uint vi, string channelName, FgenPropertyId attributeId, int bufSize, System.Text.StringBuilder value);
    
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetAttributeViBoolean", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetAttributeViBoolean32(uint vi, string channelName, FgenPropertyId attributeId, out ushort value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetAttributeViBoolean", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetAttributeViBoolean64(uint vi, string channelName, FgenPropertyId attributeId, out ushort value);

        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_GetAttributeViSession", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetAttributeViSession32(uint vi, string channelName, FgenPropertyId attributeId, out uint value);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_GetAttributeViSession", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_GetAttributeViSession64(uint vi, string channelName, FgenPropertyId attributeId, out uint value);
        
        /// <summary>
        /// Takes no value: only the channel and the attribute identifier.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(NativeDll32Bit, EntryPoint="drateMex_ResetAttribute", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ResetAttribute32(uint vi, string channelName, FgenPropertyId attributeId);
        
        [System.Runtime.InteropServices.DllImport(NativeDll64Bit, EntryPoint="drateMex_ResetAttribute", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping=false, ThrowOnUnmappableChar = true)]
        static extern int drateMex_ResetAttribute64(uint vi, string channelName, FgenPropertyId attributeId);


        //P/Invoke methods
        private static bool Is64BitProcess = Environment.Is64BitProcess;

        /// <summary>
        /// Opens a new session. resourceName and the two ushort flags pass straight to
        /// drateMex_init, and the native function writes vi. No vi is needed as input, which makes
        /// this, InitWithOptions and InitExtCal the only entry points that can produce one.
        /// </summary>
        internal static int Init(string resourceName, ushort IDQuery, ushort resetDevice, out uint vi)
        {
            // The 0 is only a placeholder. Both branches overwrite it, so the value returned is
            // always whatever the native function returned.
            int returnValue = 0;

            // Is64BitProcess is copied from Environment.Is64BitProcess once, when the class is
            // initialized. A process's width cannot change after start, so the cached value stays
            // correct. For example, in a 64-bit process the flag is true, drateMex_init64 runs and
            // only drateMex_64.dll is loaded; the 32 branch is never bound.
            if (Is64BitProcess)
            {
                // vi is written through the out parameter. C# requires it to be assigned on both
                // paths, and each branch does so by passing it as out.
                returnValue = drateMex_init64(resourceName, IDQuery, resetDevice, out vi);
            }
            else
            {
                returnValue = drateMex_init32(resourceName, IDQuery, resetDevice, out vi);
            }

            // The native int comes back without checking. The wrapper throws only if binding or
            // marshaling fails, for example DllNotFoundException when the library for this bitness
            // cannot be found, or EntryPointNotFoundException when the library lacks the export.
            return returnValue;

        }


        /// <summary>
        /// Same flow as Init, with optionString added as a fourth input. The session value is
        /// written to newVi, and callers use it exactly as they use the vi from Init.
        /// </summary>
        internal static int InitWithOptions(string resourceName, ushort IDQuery, ushort resetDevice, string optionString, out uint newVi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_InitWithOptions64(resourceName, IDQuery, resetDevice, optionString, out newVi);
            }
            else
            {
                returnValue = drateMex_InitWithOptions32(resourceName, IDQuery, resetDevice, optionString, out newVi);
            }

            return returnValue;

        }


        /// <summary>
        /// Passes vi to drateMex_close and returns its result. This wrapper itself carries no
        /// reliability contract, although both externs it may call do.
        /// </summary>
        internal static int Close(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_close64(vi);
            }
            else
            {
                returnValue = drateMex_close32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// This contract declares that Reset will not corrupt state and will succeed inside a
        /// constrained execution region. It is the only internal wrapper in the class that makes
        /// such a promise.
        /// </summary>
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        internal static int Reset(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_reset64(vi);
            }
            else
            {
                returnValue = drateMex_reset32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// testResult is written on both branches and testMessage is filled in place. Callers give
        /// testMessage enough Capacity for the longest message, because no size is passed.
        /// </summary>
        internal static int SelfTest(uint vi, out short testResult, StringBuilder testMessage)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_self_test64(vi, out testResult, testMessage);
            }
            else
            {
                returnValue = drateMex_self_test32(vi, out testResult, testMessage);
            }

            return returnValue;

        }


        /// <summary>
        /// The code arrives in errorCode and any text in the caller's StringBuilder. Like SelfTest,
        /// the text buffer has no length argument, so its Capacity is the only limit.
        /// </summary>
        internal static int ErrorQuery(uint vi, out int errorCode, StringBuilder selfTestMessage)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_error_query64(vi, out errorCode, selfTestMessage);
            }
            else
            {
                returnValue = drateMex_error_query32(vi, out errorCode, selfTestMessage);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes a status int, typically one returned by another wrapper here, and fills message.
        /// Because every wrapper returns the raw native int, this is one of the few places in the
        /// class where such a number can become text.
        /// </summary>
        internal static int ErrorMessage(uint vi, int statusCode, StringBuilder message)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_error_message64(vi, statusCode, message);
            }
            else
            {
                returnValue = drateMex_error_message32(vi, statusCode, message);
            }

            return returnValue;

        }


        /// <summary>
        /// Fills driverRev and alrirenRev in a single native call. Each StringBuilder is sized
        /// independently by the caller, and the native side receives no length for either.
        /// </summary>
        internal static int RevisionQuery(uint vi, StringBuilder driverRev, StringBuilder alrirenRev)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_revision_query64(vi, driverRev, alrirenRev);
            }
            else
            {
                returnValue = drateMex_revision_query32(vi, driverRev, alrirenRev);
            }

            return returnValue;

        }


        /// <summary>
        /// errorCode is written and errorDescription is filled up to errorDescriptionBufferSize.
        /// Keep that size no larger than the StringBuilder's Capacity, for example new
        /// StringBuilder(256) with 256, because the wrapper passes both through unchanged.
        /// </summary>
        internal static int GetError(uint vi, out int errorCode, int errorDescriptionBufferSize, StringBuilder errorDescription)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetError64(vi, out errorCode, errorDescriptionBufferSize, errorDescription);
            }
            else
            {
                returnValue = drateMex_GetError32(vi, out errorCode, errorDescriptionBufferSize, errorDescription);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes only vi and returns the native int. Nothing on the managed side records any error
        /// state, so clearing happens entirely inside the native library.
        /// </summary>
        internal static int ClearError(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ClearError64(vi);
            }
            else
            {
                returnValue = drateMex_ClearError32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes an int status plus an output StringBuilder, like ErrorMessage. errorMessage has no
        /// length argument, so its Capacity is the only bound.
        /// </summary>
        internal static int ErrorHandler(uint vi, int statusCode, StringBuilder errorMessage)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ErrorHandler64(vi, statusCode, errorMessage);
            }
            else
            {
                returnValue = drateMex_ErrorHandler32(vi, statusCode, errorMessage);
            }

            return returnValue;

        }


        /// <summary>
        /// The flag is returned in callerHasLock as a ushort. UnlockSession has the identical
        /// signature, so a caller can hold one ushort local and pass it to both.
        /// </summary>
        internal static int LockSession(uint vi, out ushort callerHasLock)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_LockSession64(vi, out callerHasLock);
            }
            else
            {
                returnValue = drateMex_LockSession32(vi, out callerHasLock);
            }

            return returnValue;

        }


        /// <summary>
        /// Mirrors LockSession: vi in, ushort flag out. The class keeps no lock count itself, so
        /// any pairing of lock and unlock calls is tracked by the native side.
        /// </summary>
        internal static int UnlockSession(uint vi, out ushort callerHasLock)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_UnlockSession64(vi, out callerHasLock);
            }
            else
            {
                returnValue = drateMex_UnlockSession32(vi, out callerHasLock);
            }

            return returnValue;

        }


        /// <summary>
        /// index is passed by value and the name is written into the caller's StringBuilder, with
        /// bufferSize as the native-side limit. With a 64-character buffer, for instance, create
        /// the StringBuilder with Capacity 64 and pass 64.
        /// </summary>
        internal static int GetChannelName(uint vi, int index, int bufferSize, StringBuilder name)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetChannelName64(vi, index, bufferSize, name);
            }
            else
            {
                returnValue = drateMex_GetChannelName32(vi, index, bufferSize, name);
            }

            return returnValue;

        }


        /// <summary>
        /// Reads one warning into warnString per call. ClearInterchangeWarnings and
        /// ResetInterchangeCheck take only vi and return no text.
        /// </summary>
        internal static int GetNextInterchangeWarning(uint vi, int bufferSize, StringBuilder warnString)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetNextInterchangeWarning64(vi, bufferSize, warnString);
            }
            else
            {
                returnValue = drateMex_GetNextInterchangeWarning32(vi, bufferSize, warnString);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes only vi. Of the three interchange wrappers, only GetNextInterchangeWarning returns
        /// text; this one and ClearInterchangeWarnings affect state only.
        /// </summary>
        internal static int ResetInterchangeCheck(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ResetInterchangeCheck64(vi);
            }
            else
            {
                returnValue = drateMex_ResetInterchangeCheck32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes only vi, with the same shape as ResetInterchangeCheck. Either can follow a run of
        /// GetNextInterchangeWarning calls without any managed cleanup.
        /// </summary>
        internal static int ClearInterchangeWarnings(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ClearInterchangeWarnings64(vi);
            }
            else
            {
                returnValue = drateMex_ClearInterchangeWarnings32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// Same sized-buffer pattern as GetNextInterchangeWarning: bufferSize bounds the native
        /// write into record, and the StringBuilder's Capacity must be at least that large.
        /// </summary>
        internal static int GetNextCoercionRecord(uint vi, int bufferSize, StringBuilder record)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetNextCoercionRecord64(vi, bufferSize, record);
            }
            else
            {
                returnValue = drateMex_GetNextCoercionRecord32(vi, bufferSize, record);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only call. No attribute values are cached in this class, so any invalidation takes
        /// effect entirely inside the native library.
        /// </summary>
        internal static int InvalidateAllAttributes(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_InvalidateAllAttributes64(vi);
            }
            else
            {
                returnValue = drateMex_InvalidateAllAttributes32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only call that returns the native int unchanged, like Reset and ResetDevice. All
        /// three have the same one-argument signature, so nothing in the types tells them apart.
        /// </summary>
        internal static int ResetWithDefaults(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ResetWithDefaults64(vi);
            }
            else
            {
                returnValue = drateMex_ResetWithDefaults32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only call. The result is the native int, and no managed state changes on either
        /// outcome.
        /// </summary>
        internal static int Disable(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_Disable64(vi);
            }
            else
            {
                returnValue = drateMex_Disable32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only call whose effect depends on settings sent earlier through the Configure and
        /// SetAttribute wrappers. No values are staged on the managed side between those calls and
        /// this one.
        /// </summary>
        internal static int Commit(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_Commit64(vi);
            }
            else
            {
                returnValue = drateMex_Commit32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// state is written as an int on either branch. The class has no enum for it, so callers
        /// compare the raw number.
        /// </summary>
        internal static int GetHardwareState(uint vi, out int state)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetHardwareState64(vi, out state);
            }
            else
            {
                returnValue = drateMex_GetHardwareState32(vi, out state);
            }

            return returnValue;

        }


        /// <summary>
        /// maxTime passes through unchanged as an int. The wrapper adds no timeout of its own, so
        /// the calling thread stays blocked for as long as the native call does.
        /// </summary>
        internal static int WaitUntilDone(uint vi, int maxTime)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_WaitUntilDone64(vi, maxTime);
            }
            else
            {
                returnValue = drateMex_WaitUntilDone32(vi, maxTime);
            }

            return returnValue;

        }


        /// <summary>
        /// done comes back as a ushort. Polling this wrapper and calling WaitUntilDone both take
        /// only vi plus their own one extra argument.
        /// </summary>
        internal static int IsDone(uint vi, out ushort done)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_IsDone64(vi, out done);
            }
            else
            {
                returnValue = drateMex_IsDone32(vi, out done);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only call, sharing its exact signature with Reset and ResetWithDefaults. Only the
        /// entry point name distinguishes them.
        /// </summary>
        internal static int ResetDevice(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ResetDevice64(vi);
            }
            else
            {
                returnValue = drateMex_ResetDevice32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// channelName selects the channel and mode is an int with no named values here.
        /// ConfigureTriggerMode has the same three-argument shape, so swapping the two wrappers
        /// would still compile.
        /// </summary>
        internal static int ConfigureOperationMode(uint vi, string channelName, int mode)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureOperationMode64(vi, channelName, mode);
            }
            else
            {
                returnValue = drateMex_ConfigureOperationMode32(vi, channelName, mode);
            }

            return returnValue;

        }


        /// <summary>
        /// Unlike ConfigureOperationMode, this takes no channelName: just vi and an int.
        /// </summary>
        internal static int ConfigureOutputMode(uint vi, int outputMode)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureOutputMode64(vi, outputMode);
            }
            else
            {
                returnValue = drateMex_ConfigureOutputMode32(vi, outputMode);
            }

            return returnValue;

        }


        /// <summary>
        /// The source is an ANSI string and the frequency a double. A null source is marshaled as a
        /// null pointer, and the wrapper does not check for it.
        /// </summary>
        internal static int ConfigureReferenceClock(uint vi, string referenceClockSource, double referenceClockFrequency)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureReferenceClock64(vi, referenceClockSource, referenceClockFrequency);
            }
            else
            {
                returnValue = drateMex_ConfigureReferenceClock32(vi, referenceClockSource, referenceClockFrequency);
            }

            return returnValue;

        }


        /// <summary>
        /// A channel name plus one double. ConfigureFrequency and ConfigureAmplitude have the same
        /// shape.
        /// </summary>
        internal static int ConfigureOutputImpedance(uint vi, string channelName, double outputImpedance)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureOutputImpedance64(vi, channelName, outputImpedance);
            }
            else
            {
                returnValue = drateMex_ConfigureOutputImpedance32(vi, channelName, outputImpedance);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes the on/off value as a ushort, so a bool must be converted by the caller. Like the
        /// other channelName wrappers, it passes the name through without validation.
        /// </summary>
        internal static int ConfigureOutputEnabled(uint vi, string channelName, ushort enabled)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureOutputEnabled64(vi, channelName, enabled);
            }
            else
            {
                returnValue = drateMex_ConfigureOutputEnabled32(vi, channelName, enabled);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes only a channel string after vi. A non-ANSI character in channelName throws during
        /// marshaling, before the native function is entered.
        /// </summary>
        internal static int ConfigureChannels(uint vi, string channelName)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureChannels64(vi, channelName);
            }
            else
            {
                returnValue = drateMex_ConfigureChannels32(vi, channelName);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only call. AbortGeneration has the identical signature, and this class keeps no
        /// managed flag recording whether generation has started.
        /// </summary>
        internal static int InitiateGeneration(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_InitiateGeneration64(vi);
            }
            else
            {
                returnValue = drateMex_InitiateGeneration32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// The vi-only counterpart of InitiateGeneration, returning the native int unchanged.
        /// </summary>
        internal static int AbortGeneration(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_AbortGeneration64(vi);
            }
            else
            {
                returnValue = drateMex_AbortGeneration32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// Forwards all seven arguments in the order the extern declares. amplitude, dcOffset,
        /// frequency and startPhase are all doubles, so a reordered call compiles and is caught
        /// only by the native side or by the output.
        /// </summary>
        internal static int ConfigureStandardWaveform(uint vi, string channelName, int waveform, double amplitude, double dcOffset, double frequency, double startPhase)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureStandardWaveform64(vi, channelName, waveform, amplitude, dcOffset, frequency, startPhase);
            }
            else
            {
                returnValue = drateMex_ConfigureStandardWaveform32(vi, channelName, waveform, amplitude, dcOffset, frequency, startPhase);
            }

            return returnValue;

        }


        /// <summary>
        /// Keep numberOfSamples at most data.Length. The pinned array reaches the native side only
        /// as a pointer to its first element, and this wrapper does not compare the two. For
        /// example, an array of 1000 doubles with numberOfSamples 1000 is consistent.
        /// </summary>
        internal static int DefineUserStandardWaveform(uint vi, string channelName, int numberOfSamples, double[] data)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_DefineUserStandardWaveform64(vi, channelName, numberOfSamples, data);
            }
            else
            {
                returnValue = drateMex_DefineUserStandardWaveform32(vi, channelName, numberOfSamples, data);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes only vi and channelName, and is the counterpart of DefineUserStandardWaveform.
        /// </summary>
        internal static int ClearUserStandardWaveform(uint vi, string channelName)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ClearUserStandardWaveform64(vi, channelName);
            }
            else
            {
                returnValue = drateMex_ClearUserStandardWaveform32(vi, channelName);
            }

            return returnValue;

        }


        /// <summary>
        /// One double for the given channel. The capitalised parameter name Frequency is local to
        /// this wrapper and has no effect on marshaling.
        /// </summary>
        internal static int ConfigureFrequency(uint vi, string channelName, double Frequency)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureFrequency64(vi, channelName, Frequency);
            }
            else
            {
                returnValue = drateMex_ConfigureFrequency32(vi, channelName, Frequency);
            }

            return returnValue;

        }


        /// <summary>
        /// Same shape as ConfigureFrequency. Amplitude is a double passed by value, with no range
        /// check here.
        /// </summary>
        internal static int ConfigureAmplitude(uint vi, string channelName, double Amplitude)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureAmplitude64(vi, channelName, Amplitude);
            }
            else
            {
                returnValue = drateMex_ConfigureAmplitude32(vi, channelName, Amplitude);
            }

            return returnValue;

        }


        /// <summary>
        /// Four out ints are written in one native call and returned together. A caller can use
        /// them to size arrays before calling the CreateWaveform or WriteWaveform wrappers.
        /// </summary>
        internal static int QueryArbWfmCapabilities(uint vi, out int maxNumWfms, out int wfmQuantum, out int minNumberOfSamples, out int maxNumberOfSamples)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_QueryArbWfmCapabilities64(vi, out maxNumWfms, out wfmQuantum, out minNumberOfSamples, out maxNumberOfSamples);
            }
            else
            {
                returnValue = drateMex_QueryArbWfmCapabilities32(vi, out maxNumWfms, out wfmQuantum, out minNumberOfSamples, out maxNumberOfSamples);
            }

            return returnValue;

        }


        /// <summary>
        /// Returns the native int and writes wfmHandle. Keep numberOfSamples at most
        /// wfmData.Length, because the native side reads that many doubles from the pinned array.
        /// </summary>
        internal static int CreateWaveformF64(uint vi, string channelName, int numberOfSamples, double[] wfmData, out int wfmHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CreateWaveformF6464(vi, channelName, numberOfSamples, wfmData, out wfmHandle);
            }
            else
            {
                returnValue = drateMex_CreateWaveformF6432(vi, channelName, numberOfSamples, wfmData, out wfmHandle);
            }

            return returnValue;

        }

        /// <summary>
        /// The short-sample variant of CreateWaveformF64. wfmData is a pinned short[], and the same
        /// count rule applies to it.
        /// </summary>
        internal static int CreateWaveformI16(uint vi, string channelName, int numberOfSamples, short[] wfmData, out int wfmHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CreateWaveformI1664(vi, channelName, numberOfSamples, wfmData, out wfmHandle);
            }
            else
            {
                returnValue = drateMex_CreateWaveformI1632(vi, channelName, numberOfSamples, wfmData, out wfmHandle);
            }

            return returnValue;

        }

        /// <summary>
        /// Complex variant: the array of ComplexDouble goes to the native side according to that
        /// struct's layout, and wfmHandle is written as in the other Create wrappers.
        /// </summary>
        internal static int CreateWaveformComplexF64(uint vi, string channelName, int numberOfSamples, NationalInstruments.ComplexDouble[] wfmData, out int wfmHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CreateWaveformComplexF6464(vi, channelName, numberOfSamples, wfmData, out wfmHandle);
            }
            else
            {
                returnValue = drateMex_CreateWaveformComplexF6432(vi, channelName, numberOfSamples, wfmData, out wfmHandle);
            }

            return returnValue;

        }

        /// <summary>
        /// Reads samples from fileName instead of an array, so no sample count is passed. byteOrder
        /// is a raw int, and the handle comes back through wfmHandle.
        /// </summary>
        internal static int CreateWaveformFromFileI16(uint vi, string channelName, string fileName, int byteOrder, out int wfmHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CreateWaveformFromFileI1664(vi, channelName, fileName, byteOrder, out wfmHandle);
            }
            else
            {
                returnValue = drateMex_CreateWaveformFromFileI1632(vi, channelName, fileName, byteOrder, out wfmHandle);
            }

            return returnValue;

        }

        /// <summary>
        /// Same inputs as CreateWaveformFromFileI16 but bound to the F64 entry point. The two
        /// differ only in which native function runs.
        /// </summary>
        internal static int CreateWaveformFromFileF64(uint vi, string channelName, string fileName, int byteOrder, out int wfmHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CreateWaveformFromFileF6464(vi, channelName, fileName, byteOrder, out wfmHandle);
            }
            else
            {
                returnValue = drateMex_CreateWaveformFromFileF6432(vi, channelName, fileName, byteOrder, out wfmHandle);
            }

            return returnValue;

        }

        /// <summary>
        /// Takes two ushort flags in place of byteOrder. useRateFromWaveform must come before
        /// useGainAndOffsetFromWaveform, because both have the same type.
        /// </summary>
        internal static int CreateWaveformFromFileHWS(uint vi, string channelName, string fileName, ushort useRateFromWaveform, ushort useGainAndOffsetFromWaveform, out int wfmHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CreateWaveformFromFileHWS64(vi, channelName, fileName, useRateFromWaveform, useGainAndOffsetFromWaveform, out wfmHandle);
            }
            else
            {
                returnValue = drateMex_CreateWaveformFromFileHWS32(vi, channelName, fileName, useRateFromWaveform, useGainAndOffsetFromWaveform, out wfmHandle);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes one double and no channelName, so it applies to the whole vi rather than to a
        /// named channel.
        /// </summary>
        internal static int ConfigureSampleRate(uint vi, double sampleRate)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureSampleRate64(vi, sampleRate);
            }
            else
            {
                returnValue = drateMex_ConfigureSampleRate32(vi, sampleRate);
            }

            return returnValue;

        }


        /// <summary>
        /// Uses a handle of the type written by the CreateWaveform and AllocateWaveform wrappers,
        /// together with gain and offset doubles.
        /// </summary>
        internal static int ConfigureArbWaveform(uint vi, string channelName, int wfmHandle, double arbGain, double arbOffset)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureArbWaveform64(vi, channelName, wfmHandle, arbGain, arbOffset);
            }
            else
            {
                returnValue = drateMex_ConfigureArbWaveform32(vi, channelName, wfmHandle, arbGain, arbOffset);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes the int handle with no channelName. CreateWaveform and AllocateWaveform take a
        /// channel, but clearing addresses the handle directly.
        /// </summary>
        internal static int ClearArbWaveform(uint vi, int wfmHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ClearArbWaveform64(vi, wfmHandle);
            }
            else
            {
                returnValue = drateMex_ClearArbWaveform32(vi, wfmHandle);
            }

            return returnValue;

        }


        /// <summary>
        /// Reserves a waveform by name, numberOfSamples long. No handle is returned, so later calls
        /// refer to it by the same wfmName string.
        /// </summary>
        internal static int AllocateNamedWaveform(uint vi, string channelName, string wfmName, int numberOfSamples)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_AllocateNamedWaveform64(vi, channelName, wfmName, numberOfSamples);
            }
            else
            {
                returnValue = drateMex_AllocateNamedWaveform32(vi, channelName, wfmName, numberOfSamples);
            }

            return returnValue;

        }


        /// <summary>
        /// relativeTo and offset are both ints and pass through in that order. A caller that wants
        /// to move 100 samples from a given reference passes that reference int and 100.
        /// </summary>
        internal static int SetNamedWaveformNextWritePosition(uint vi, string channelName, string wfmName, int relativeTo, int offset)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_SetNamedWaveformNextWritePosition64(vi, channelName, wfmName, relativeTo, offset);
            }
            else
            {
                returnValue = drateMex_SetNamedWaveformNextWritePosition32(vi, channelName, wfmName, relativeTo, offset);
            }

            return returnValue;

        }


        /// <summary>
        /// Writes numberOfSamples doubles from the pinned wfmData into the waveform named wfmName.
        /// The count must not exceed wfmData.Length, since only a pointer is passed.
        /// </summary>
        internal static int WriteNamedWaveformF64(uint vi, string channelName, string wfmName, int numberOfSamples, double[] wfmData)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_WriteNamedWaveformF6464(vi, channelName, wfmName, numberOfSamples, wfmData);
            }
            else
            {
                returnValue = drateMex_WriteNamedWaveformF6432(vi, channelName, wfmName, numberOfSamples, wfmData);
            }

            return returnValue;

        }

        /// <summary>
        /// The short[] counterpart of WriteNamedWaveformF64, with the same rule that
        /// numberOfSamples must not exceed the array's length.
        /// </summary>
        internal static int WriteNamedWaveformI16(uint vi, string channelName, string wfmName, int numberOfSamples, short[] wfmData)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_WriteNamedWaveformI1664(vi, channelName, wfmName, numberOfSamples, wfmData);
            }
            else
            {
                returnValue = drateMex_WriteNamedWaveformI1632(vi, channelName, wfmName, numberOfSamples, wfmData);
            }

            return returnValue;

        }

        /// <summary>
        /// Writes ComplexDouble samples to the named waveform. The layout of each element is
        /// whatever ComplexDouble defines, because the binding adds no marshaling attribute.
        /// </summary>
        internal static int WriteNamedWaveformComplexF64(uint vi, string channelName, string wfmName, int numberOfSamples, NationalInstruments.ComplexDouble[] wfmData)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_WriteNamedWaveformComplexF6464(vi, channelName, wfmName, numberOfSamples, wfmData);
            }
            else
            {
                returnValue = drateMex_WriteNamedWaveformComplexF6432(vi, channelName, wfmName, numberOfSamples, wfmData);
            }

            return returnValue;

        }

        /// <summary>
        /// Writes ComplexInt16 samples to the named waveform. Like the other named writes, it takes
        /// the count separately from the array.
        /// </summary>
        internal static int WriteNamedWaveformComplexI16(uint vi, string channelName, string wfmName, int numberOfSamples, NationalInstruments.ComplexInt16[] wfmData)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_WriteNamedWaveformComplexI1664(vi, channelName, wfmName, numberOfSamples, wfmData);
            }
            else
            {
                returnValue = drateMex_WriteNamedWaveformComplexI1632(vi, channelName, wfmName, numberOfSamples, wfmData);
            }

            return returnValue;

        }

        /// <summary>
        /// Takes only channelName and wfmName, the same pair passed to AllocateNamedWaveform.
        /// </summary>
        internal static int DeleteNamedWaveform(uint vi, string channelName, string wfmName)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_DeleteNamedWaveform64(vi, channelName, wfmName);
            }
            else
            {
                returnValue = drateMex_DeleteNamedWaveform32(vi, channelName, wfmName);
            }

            return returnValue;

        }


        /// <summary>
        /// Four out ints come back in one call, in the same style as QueryArbWfmCapabilities and
        /// QueryFreqListCapabilities.
        /// </summary>
        internal static int QueryArbSeqCapabilities(uint vi, out int maxNumSeqs, out int minSeqLength, out int maxSeqLength, out int maxLoopCount)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_QueryArbSeqCapabilities64(vi, out maxNumSeqs, out minSeqLength, out maxSeqLength, out maxLoopCount);
            }
            else
            {
                returnValue = drateMex_QueryArbSeqCapabilities32(vi, out maxNumSeqs, out minSeqLength, out maxSeqLength, out maxLoopCount);
            }

            return returnValue;

        }


        /// <summary>
        /// Both arrays must hold at least seqLength elements. With seqLength 3, the native side
        /// reads wfmHandle[0..2] and wfmLoopCount[0..2], and the resulting handle is written to
        /// seqHandle.
        /// </summary>
        internal static int CreateArbSequence(uint vi, int seqLength, int[] wfmHandle, int[] wfmLoopCount, out int seqHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CreateArbSequence64(vi, seqLength, wfmHandle, wfmLoopCount, out seqHandle);
            }
            else
            {
                returnValue = drateMex_CreateArbSequence32(vi, seqLength, wfmHandle, wfmLoopCount, out seqHandle);
            }

            return returnValue;

        }


        /// <summary>
        /// All five arrays are read, and coercedMarkers possibly written, for seqLength elements
        /// each, so each must be at least that long. The sequence handle comes back through
        /// seqHandle as in CreateArbSequence.
        /// </summary>
        internal static int CreateAdvancedArbSequence(uint vi, int seqLength, int[] wfmHandles, int[] loopCounts, int[] sampleCounts, int[] markers, int[] coercedMarkers, out int seqHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CreateAdvancedArbSequence64(vi, seqLength, wfmHandles, loopCounts, sampleCounts, markers, coercedMarkers, out seqHandle);
            }
            else
            {
                returnValue = drateMex_CreateAdvancedArbSequence32(vi, seqLength, wfmHandles, loopCounts, sampleCounts, markers, coercedMarkers, out seqHandle);
            }

            return returnValue;

        }


        /// <summary>
        /// Same shape as ConfigureArbWaveform, but takes seqHandle in place of wfmHandle. Both are
        /// plain ints, so passing a waveform handle here by mistake still compiles.
        /// </summary>
        internal static int ConfigureArbSequence(uint vi, string channelName, int seqHandle, double arbGain, double arbOffset)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureArbSequence64(vi, channelName, seqHandle, arbGain, arbOffset);
            }
            else
            {
                returnValue = drateMex_ConfigureArbSequence32(vi, channelName, seqHandle, arbGain, arbOffset);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes only the sequence int. ClearArbWaveform and ClearFreqList share this shape.
        /// </summary>
        internal static int ClearArbSequence(uint vi, int seqHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ClearArbSequence64(vi, seqHandle);
            }
            else
            {
                returnValue = drateMex_ClearArbSequence32(vi, seqHandle);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only call with no handle argument. Its effect on handles held by callers depends
        /// wholly on the native side, since this class tracks none of them.
        /// </summary>
        internal static int ClearArbMemory(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ClearArbMemory64(vi);
            }
            else
            {
                returnValue = drateMex_ClearArbMemory32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// Three out ints and three out doubles are written together. All six must be declared in
        /// the caller, because C# requires an out argument for each.
        /// </summary>
        internal static int QueryFreqListCapabilities(uint vi, out int maxNumFLists, out int minFListLength, out int maxFListLength, out double minFListDuration, out double maxFListDuration, out double fListDurationQuantum)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_QueryFreqListCapabilities64(vi, out maxNumFLists, out minFListLength, out maxFListLength, out minFListDuration, out maxFListDuration, out fListDurationQuantum);
            }
            else
            {
                returnValue = drateMex_QueryFreqListCapabilities32(vi, out maxNumFLists, out minFListLength, out maxFListLength, out minFListDuration, out maxFListDuration, out fListDurationQuantum);
            }

            return returnValue;

        }


        /// <summary>
        /// frequencies and durations must both hold at least fListLength doubles, since each is
        /// pinned and read as a raw pointer. The new handle comes back in fListHandle.
        /// </summary>
        internal static int CreateFreqList(uint vi, int waveform, int fListLength, double[] frequencies, double[] durations, out int fListHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CreateFreqList64(vi, waveform, fListLength, frequencies, durations, out fListHandle);
            }
            else
            {
                returnValue = drateMex_CreateFreqList32(vi, waveform, fListLength, frequencies, durations, out fListHandle);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes the handle from CreateFreqList together with three doubles: amplitude, dcOffset
        /// and startPhase. Their order matches ConfigureStandardWaveform apart from frequency,
        /// which the list supplies.
        /// </summary>
        internal static int ConfigureFreqList(uint vi, string channelName, int FreqListHandle, double amplitude, double dcOffset, double startPhase)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureFreqList64(vi, channelName, FreqListHandle, amplitude, dcOffset, startPhase);
            }
            else
            {
                returnValue = drateMex_ConfigureFreqList32(vi, channelName, FreqListHandle, amplitude, dcOffset, startPhase);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes the list handle only. The handle name's capitalisation does not matter to
        /// marshaling, which is positional.
        /// </summary>
        internal static int ClearFreqList(uint vi, int FreqListHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ClearFreqList64(vi, FreqListHandle);
            }
            else
            {
                returnValue = drateMex_ClearFreqList32(vi, FreqListHandle);
            }

            return returnValue;

        }


        /// <summary>
        /// The whole script text is converted to one ANSI string. Any character outside the ANSI
        /// code page throws, so non-ASCII text in comments within the script text can make the call
        /// fail.
        /// </summary>
        internal static int WriteScript(uint vi, string channelName, string script)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_WriteScript64(vi, channelName, script);
            }
            else
            {
                returnValue = drateMex_WriteScript32(vi, channelName, script);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes channelName and scriptName, both ANSI strings.
        /// </summary>
        internal static int DeleteScript(uint vi, string channelName, string scriptName)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_DeleteScript64(vi, channelName, scriptName);
            }
            else
            {
                returnValue = drateMex_DeleteScript32(vi, channelName, scriptName);
            }

            return returnValue;

        }


        /// <summary>
        /// An int selects the signal and two strings name it and its output terminal. Either string
        /// may be null, which the marshaler sends as a null pointer.
        /// </summary>
        internal static int ExportSignal(uint vi, int signal, string signalIdentifier, string outputTerminal)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ExportSignal64(vi, signal, signalIdentifier, outputTerminal);
            }
            else
            {
                returnValue = drateMex_ExportSignal32(vi, signal, signalIdentifier, outputTerminal);
            }

            return returnValue;

        }


        /// <summary>
        /// from and to are ints passed by value in that order. Being the same type, a swapped pair
        /// still compiles.
        /// </summary>
        internal static int RouteSignalOut(uint vi, string channelName, int from, int to)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_RouteSignalOut64(vi, channelName, from, to);
            }
            else
            {
                returnValue = drateMex_RouteSignalOut32(vi, channelName, from, to);
            }

            return returnValue;

        }


        /// <summary>
        /// triggerName is an int and triggerIdentifier a string.
        /// ConfigureSoftwareEdgeScriptTrigger, by contrast, takes its trigger ID as a string.
        /// </summary>
        internal static int SendSoftwareEdgeTrigger(uint vi, int triggerName, string triggerIdentifier)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_SendSoftwareEdgeTrigger64(vi, triggerName, triggerIdentifier);
            }
            else
            {
                returnValue = drateMex_SendSoftwareEdgeTrigger32(vi, triggerName, triggerIdentifier);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes an ANSI source name and an int edge, with no channelName. The start-trigger
        /// wrappers all work on the whole vi.
        /// </summary>
        internal static int ConfigureDigitalEdgeStartTrigger(uint vi, string source, int edge)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureDigitalEdgeStartTrigger64(vi, source, edge);
            }
            else
            {
                returnValue = drateMex_ConfigureDigitalEdgeStartTrigger32(vi, source, edge);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only call. It and DisableStartTrigger share this signature, and the class keeps no
        /// record of which was called last.
        /// </summary>
        internal static int ConfigureSoftwareEdgeStartTrigger(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureSoftwareEdgeStartTrigger64(vi);
            }
            else
            {
                returnValue = drateMex_ConfigureSoftwareEdgeStartTrigger32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only counterpart to the start-trigger configure wrappers.
        /// </summary>
        internal static int DisableStartTrigger(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_DisableStartTrigger64(vi);
            }
            else
            {
                returnValue = drateMex_DisableStartTrigger32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes one int level and no endpoint name. The endpoint-specific wrappers,
        /// ManualEnableP2PStream and WriteP2PEndpointI16, take the endpoint as a string.
        /// </summary>
        internal static int ConfigureP2PEndpointFullnessStartTrigger(uint vi, int p2pEndpointFullnessLevel)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureP2PEndpointFullnessStartTrigger64(vi, p2pEndpointFullnessLevel);
            }
            else
            {
                returnValue = drateMex_ConfigureP2PEndpointFullnessStartTrigger32(vi, p2pEndpointFullnessLevel);
            }

            return returnValue;

        }


        /// <summary>
        /// Script triggers are named by the string triggerID, followed by an ANSI source and an int
        /// edge. This mirrors ConfigureDigitalEdgeStartTrigger with the ID added in front.
        /// </summary>
        internal static int ConfigureDigitalEdgeScriptTrigger(uint vi, string triggerID, string source, int edge)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureDigitalEdgeScriptTrigger64(vi, triggerID, source, edge);
            }
            else
            {
                returnValue = drateMex_ConfigureDigitalEdgeScriptTrigger32(vi, triggerID, source, edge);
            }

            return returnValue;

        }


        /// <summary>
        /// Same arguments as ConfigureDigitalEdgeScriptTrigger, but the last int is level instead
        /// of edge. Both wrappers compile with the same argument types, so the method name alone
        /// picks the behaviour.
        /// </summary>
        internal static int ConfigureDigitalLevelScriptTrigger(uint vi, string triggerID, string source, int level)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureDigitalLevelScriptTrigger64(vi, triggerID, source, level);
            }
            else
            {
                returnValue = drateMex_ConfigureDigitalLevelScriptTrigger32(vi, triggerID, source, level);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes only the triggerID string. SendSoftwareEdgeTrigger is the wrapper that takes both
        /// an int and an identifier string.
        /// </summary>
        internal static int ConfigureSoftwareEdgeScriptTrigger(uint vi, string triggerID)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureSoftwareEdgeScriptTrigger64(vi, triggerID);
            }
            else
            {
                returnValue = drateMex_ConfigureSoftwareEdgeScriptTrigger32(vi, triggerID);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes the same triggerID string as the script-trigger configure wrappers.
        /// </summary>
        internal static int DisableScriptTrigger(uint vi, string triggerID)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_DisableScriptTrigger64(vi, triggerID);
            }
            else
            {
                returnValue = drateMex_DisableScriptTrigger32(vi, triggerID);
            }

            return returnValue;

        }


        /// <summary>
        /// A single int with no named values in this class, passed unchanged.
        /// </summary>
        internal static int ConfigureClockMode(uint vi, int clockMode)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureClockMode64(vi, clockMode);
            }
            else
            {
                returnValue = drateMex_ConfigureClockMode32(vi, clockMode);
            }

            return returnValue;

        }


        /// <summary>
        /// time is a double passed by value. Its unit is set by the native function, and no
        /// conversion happens here.
        /// </summary>
        internal static int AdjustSampleClockRelativeDelay(uint vi, double time)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_AdjustSampleClockRelativeDelay64(vi, time);
            }
            else
            {
                returnValue = drateMex_AdjustSampleClockRelativeDelay32(vi, time);
            }

            return returnValue;

        }


        /// <summary>
        /// Allocates by sample count and returns an int handle, unlike AllocateNamedWaveform, which
        /// identifies the waveform by name and returns nothing.
        /// </summary>
        internal static int AllocateWaveform(uint vi, string channelName, int numberOfSamples, out int waveformHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_AllocateWaveform64(vi, channelName, numberOfSamples, out waveformHandle);
            }
            else
            {
                returnValue = drateMex_AllocateWaveform32(vi, channelName, numberOfSamples, out waveformHandle);
            }

            return returnValue;

        }


        /// <summary>
        /// The handle-based counterpart of SetNamedWaveformNextWritePosition, taking waveformHandle
        /// where that one takes wfmName.
        /// </summary>
        internal static int SetWaveformNextWritePosition(uint vi, string channelName, int waveformHandle, int relativeTo, int offset)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_SetWaveformNextWritePosition64(vi, channelName, waveformHandle, relativeTo, offset);
            }
            else
            {
                returnValue = drateMex_SetWaveformNextWritePosition32(vi, channelName, waveformHandle, relativeTo, offset);
            }

            return returnValue;

        }


        /// <summary>
        /// Writes numberOfSamples doubles from the pinned array into the handle's waveform. The
        /// handle comes before the count here, while WriteWaveformComplexF64 puts the handle last.
        /// </summary>
        internal static int WriteWaveform(uint vi, string channelName, int waveformHandle, int numberOfSamples, double[] wfmData)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_WriteWaveform64(vi, channelName, waveformHandle, numberOfSamples, wfmData);
            }
            else
            {
                returnValue = drateMex_WriteWaveform32(vi, channelName, waveformHandle, numberOfSamples, wfmData);
            }

            return returnValue;

        }

        /// <summary>
        /// The short[] version of WriteWaveform, with the same argument order and the same rule
        /// that the count must not exceed the array length.
        /// </summary>
        internal static int WriteBinary16Waveform(uint vi, string channelName, int waveformHandle, int numberOfSamples, short[] wfmData)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_WriteBinary16Waveform64(vi, channelName, waveformHandle, numberOfSamples, wfmData);
            }
            else
            {
                returnValue = drateMex_WriteBinary16Waveform32(vi, channelName, waveformHandle, numberOfSamples, wfmData);
            }

            return returnValue;

        }

        /// <summary>
        /// The argument order differs from the other handle-based writes: the count and data come
        /// first and wfmHandle last. A caller that copies the order from WriteWaveform will not
        /// compile here, because an array sits where the handle int would be.
        /// </summary>
        internal static int WriteWaveformComplexF64(uint vi, string channelName, int numberOfSamples, NationalInstruments.ComplexDouble[] wfmData, int wfmHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_WriteWaveformComplexF6464(vi, channelName, numberOfSamples, wfmData, wfmHandle);
            }
            else
            {
                returnValue = drateMex_WriteWaveformComplexF6432(vi, channelName, numberOfSamples, wfmData, wfmHandle);
            }

            return returnValue;

        }

        /// <summary>
        /// Keeps the WriteWaveform order of handle, then count, then data, with ComplexInt16
        /// elements.
        /// </summary>
        internal static int WriteComplexBinary16Waveform(uint vi, string channelName, int waveformHandle, int numberOfSamples, NationalInstruments.ComplexInt16[] wfmData)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_WriteComplexBinary16Waveform64(vi, channelName, waveformHandle, numberOfSamples, wfmData);
            }
            else
            {
                returnValue = drateMex_WriteComplexBinary16Waveform32(vi, channelName, waveformHandle, numberOfSamples, wfmData);
            }

            return returnValue;

        }


        /// <summary>
        /// Produces a vi without needing an existing one, taking a resource name and password.
        /// CloseExtCal is the shown counterpart that takes a vi and an action int.
        /// </summary>
        internal static int InitExtCal(string resourceName, string password, out uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_InitExtCal64(resourceName, password, out vi);
            }
            else
            {
                returnValue = drateMex_InitExtCal32(resourceName, password, out vi);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only call. The four Initialize...Calibration wrappers share this signature, so only
        /// the entry point differs.
        /// </summary>
        internal static int InitializeOscillatorFrequencyCalibration(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_InitializeOscillatorFrequencyCalibration64(vi);
            }
            else
            {
                returnValue = drateMex_InitializeOscillatorFrequencyCalibration32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only call that returns the native int, the same as the oscillator variant above.
        /// </summary>
        internal static int InitializeAnalogOutputCalibration(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_InitializeAnalogOutputCalibration64(vi);
            }
            else
            {
                returnValue = drateMex_InitializeAnalogOutputCalibration32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only call. ReadCalADC and CalAdjustADC are the other wrappers whose entry points
        /// mention the cal ADC.
        /// </summary>
        internal static int InitializeCalADCCalibration(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_InitializeCalADCCalibration64(vi);
            }
            else
            {
                returnValue = drateMex_InitializeCalADCCalibration32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only call. CalAdjustFlatness, further down, is the wrapper that takes frequency and
        /// amplitude arrays.
        /// </summary>
        internal static int InitializeFlatnessCalibration(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_InitializeFlatnessCalibration64(vi);
            }
            else
            {
                returnValue = drateMex_InitializeFlatnessCalibration32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// action is passed unchanged as an int. It is the only input besides vi.
        /// </summary>
        internal static int CloseExtCal(uint vi, int action)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CloseExtCal64(vi, action);
            }
            else
            {
                returnValue = drateMex_CloseExtCal32(vi, action);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only call that may take a long time natively. The calling thread waits for it,
        /// because the wrapper is synchronous.
        /// </summary>
        internal static int SelfCal(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_SelfCal64(vi);
            }
            else
            {
                returnValue = drateMex_SelfCal32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// A vi-only call. Its result, like every wrapper's, is returned raw.
        /// </summary>
        internal static int RestoreLastExtCalConstants(uint vi)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_RestoreLastExtCalConstants64(vi);
            }
            else
            {
                returnValue = drateMex_RestoreLastExtCalConstants32(vi);
            }

            return returnValue;

        }


        /// <summary>
        /// The result comes back as a ushort in selfCalSupported, which callers compare against
        /// zero or convert themselves.
        /// </summary>
        internal static int GetSelfCalSupported(uint vi, out ushort selfCalSupported)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetSelfCalSupported64(vi, out selfCalSupported);
            }
            else
            {
                returnValue = drateMex_GetSelfCalSupported32(vi, out selfCalSupported);
            }

            return returnValue;

        }


        /// <summary>
        /// Five out ints are returned. Building a DateTime from them throws
        /// ArgumentOutOfRangeException if any of them is outside the valid range, for example a
        /// month of 0.
        /// </summary>
        internal static int GetSelfCalLastDateAndTime(uint vi, out int year, out int month, out int day, out int hour, out int minute)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetSelfCalLastDateAndTime64(vi, out year, out month, out day, out hour, out minute);
            }
            else
            {
                returnValue = drateMex_GetSelfCalLastDateAndTime32(vi, out year, out month, out day, out hour, out minute);
            }

            return returnValue;

        }


        /// <summary>
        /// Same five outs as GetSelfCalLastDateAndTime, read from a different entry point.
        /// </summary>
        internal static int GetExtCalLastDateAndTime(uint vi, out int year, out int month, out int day, out int hour, out int minute)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetExtCalLastDateAndTime64(vi, out year, out month, out day, out hour, out minute);
            }
            else
            {
                returnValue = drateMex_GetExtCalLastDateAndTime32(vi, out year, out month, out day, out hour, out minute);
            }

            return returnValue;

        }


        /// <summary>
        /// A single out double. GetExtCalLastTemp and ReadCurrentTemperature return temperatures in
        /// the same way.
        /// </summary>
        internal static int GetSelfCalLastTemp(uint vi, out double temp)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetSelfCalLastTemp64(vi, out temp);
            }
            else
            {
                returnValue = drateMex_GetSelfCalLastTemp32(vi, out temp);
            }

            return returnValue;

        }


        /// <summary>
        /// The external counterpart of GetSelfCalLastTemp, with an identical signature.
        /// </summary>
        internal static int GetExtCalLastTemp(uint vi, out double temp)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetExtCalLastTemp64(vi, out temp);
            }
            else
            {
                returnValue = drateMex_GetExtCalLastTemp32(vi, out temp);
            }

            return returnValue;

        }


        /// <summary>
        /// months is an int written through an out pointer. Its name is the only indication of its
        /// unit.
        /// </summary>
        internal static int GetExtCalRecommendedInterval(uint vi, out int months)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetExtCalRecommendedInterval64(vi, out months);
            }
            else
            {
                returnValue = drateMex_GetExtCalRecommendedInterval32(vi, out months);
            }

            return returnValue;

        }


        /// <summary>
        /// Both passwords cross as ANSI strings. The wrapper does not compare them or check for
        /// null.
        /// </summary>
        internal static int ChangeExtCalPassword(uint vi, string oldPassword, string newPassword)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ChangeExtCalPassword64(vi, oldPassword, newPassword);
            }
            else
            {
                returnValue = drateMex_ChangeExtCalPassword32(vi, oldPassword, newPassword);
            }

            return returnValue;

        }


        /// <summary>
        /// info is sent as one ANSI string. GetCalUserDefinedInfoMaxSize returns an int that
        /// relates to its length.
        /// </summary>
        internal static int SetCalUserDefinedInfo(uint vi, string info)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_SetCalUserDefinedInfo64(vi, info);
            }
            else
            {
                returnValue = drateMex_SetCalUserDefinedInfo32(vi, info);
            }

            return returnValue;

        }


        /// <summary>
        /// info must be preallocated. A safe pattern is to call GetCalUserDefinedInfoMaxSize first
        /// and create the StringBuilder with at least that Capacity, since no size is passed here.
        /// </summary>
        internal static int GetCalUserDefinedInfo(uint vi, StringBuilder info)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetCalUserDefinedInfo64(vi, info);
            }
            else
            {
                returnValue = drateMex_GetCalUserDefinedInfo32(vi, info);
            }

            return returnValue;

        }


        /// <summary>
        /// infoSize is written as an int, typically for sizing the StringBuilder passed to
        /// GetCalUserDefinedInfo.
        /// </summary>
        internal static int GetCalUserDefinedInfoMaxSize(uint vi, out int infoSize)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetCalUserDefinedInfoMaxSize64(vi, out infoSize);
            }
            else
            {
                returnValue = drateMex_GetCalUserDefinedInfoMaxSize32(vi, out infoSize);
            }

            return returnValue;

        }


        /// <summary>
        /// The reading comes back in one out double, with no channel argument.
        /// </summary>
        internal static int ReadCurrentTemperature(uint vi, out double temperature)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ReadCurrentTemperature64(vi, out temperature);
            }
            else
            {
                returnValue = drateMex_ReadCurrentTemperature32(vi, out temperature);
            }

            return returnValue;

        }


        /// <summary>
        /// The averaging count and the calibrated-value flag go in by value, and one double comes
        /// out. A count of 10, for example, is passed as 10 with no clamping here.
        /// </summary>
        internal static int ReadCalADC(uint vi, int numberOfReadsToAverage, ushort returnCalibratedValue, out double calADCValue)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ReadCalADC64(vi, numberOfReadsToAverage, returnCalibratedValue, out calADCValue);
            }
            else
            {
                returnValue = drateMex_ReadCalADC32(vi, numberOfReadsToAverage, returnCalibratedValue, out calADCValue);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes a single short for one channel. The array-based writes such as
        /// WriteBinary16Waveform take short[] instead.
        /// </summary>
        internal static int WriteBinary16AnalogStaticValue(uint vi, string channelName, short value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_WriteBinary16AnalogStaticValue64(vi, channelName, value);
            }
            else
            {
                returnValue = drateMex_WriteBinary16AnalogStaticValue32(vi, channelName, value);
            }

            return returnValue;

        }


        /// <summary>
        /// Writes two out ints and one out double for the given channel and configuration. Each out
        /// is a single value.
        /// </summary>
        internal static int CalAdjustMainPathPreAmpOffset(uint vi, string channelName, int configuration, out int gainDACValues, out int offsetDACValues, out double measuredOutputs)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CalAdjustMainPathPreAmpOffset64(vi, channelName, configuration, out gainDACValues, out offsetDACValues, out measuredOutputs);
            }
            else
            {
                returnValue = drateMex_CalAdjustMainPathPreAmpOffset32(vi, channelName, configuration, out gainDACValues, out offsetDACValues, out measuredOutputs);
            }

            return returnValue;

        }


        /// <summary>
        /// Like CalAdjustMainPathPreAmpOffset with one more out int, mainDACValues, at the front of
        /// the results.
        /// </summary>
        internal static int CalAdjustMainPathPreAmpGain(uint vi, string channelName, int configuration, out int mainDACValues, out int gainDACValues, out int offsetDACValues, out double measuredOutputs)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CalAdjustMainPathPreAmpGain64(vi, channelName, configuration, out mainDACValues, out gainDACValues, out offsetDACValues, out measuredOutputs);
            }
            else
            {
                returnValue = drateMex_CalAdjustMainPathPreAmpGain32(vi, channelName, configuration, out mainDACValues, out gainDACValues, out offsetDACValues, out measuredOutputs);
            }

            return returnValue;

        }


        /// <summary>
        /// Same outs as CalAdjustMainPathPreAmpGain, in the same order, bound to a different entry
        /// point.
        /// </summary>
        internal static int CalAdjustMainPathPostAmpGainAndOffset(uint vi, string channelName, int configuration, out int mainDACValues, out int gainDACValues, out int offsetDACValues, out double measuredOutputs)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CalAdjustMainPathPostAmpGainAndOffset64(vi, channelName, configuration, out mainDACValues, out gainDACValues, out offsetDACValues, out measuredOutputs);
            }
            else
            {
                returnValue = drateMex_CalAdjustMainPathPostAmpGainAndOffset32(vi, channelName, configuration, out mainDACValues, out gainDACValues, out offsetDACValues, out measuredOutputs);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes no configuration int, unlike the main-path adjustments, and returns two ints and
        /// one double.
        /// </summary>
        internal static int CalAdjustDirectPathGain(uint vi, string channelName, out int mainDACValues, out int gainDACValues, out double measuredOutputs)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CalAdjustDirectPathGain64(vi, channelName, out mainDACValues, out gainDACValues, out measuredOutputs);
            }
            else
            {
                returnValue = drateMex_CalAdjustDirectPathGain32(vi, channelName, out mainDACValues, out gainDACValues, out measuredOutputs);
            }

            return returnValue;

        }


        /// <summary>
        /// All inputs: the channel, a configuration int and three doubles. Nothing comes back
        /// except the int result.
        /// </summary>
        internal static int CalAdjustMainPathOutputImpedance(uint vi, string channelName, int configuration, double loadImpedance, double measuredSourceVoltage, double measuredVoltageAcrossLoad)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CalAdjustMainPathOutputImpedance64(vi, channelName, configuration, loadImpedance, measuredSourceVoltage, measuredVoltageAcrossLoad);
            }
            else
            {
                returnValue = drateMex_CalAdjustMainPathOutputImpedance32(vi, channelName, configuration, loadImpedance, measuredSourceVoltage, measuredVoltageAcrossLoad);
            }

            return returnValue;

        }


        /// <summary>
        /// Same signature as CalAdjustMainPathOutputImpedance, bound to the direct-path entry
        /// point.
        /// </summary>
        internal static int CalAdjustDirectPathOutputImpedance(uint vi, string channelName, int configuration, double loadImpedance, double measuredSourceVoltage, double measuredVoltageAcrossLoad)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CalAdjustDirectPathOutputImpedance64(vi, channelName, configuration, loadImpedance, measuredSourceVoltage, measuredVoltageAcrossLoad);
            }
            else
            {
                returnValue = drateMex_CalAdjustDirectPathOutputImpedance32(vi, channelName, configuration, loadImpedance, measuredSourceVoltage, measuredVoltageAcrossLoad);
            }

            return returnValue;

        }


        /// <summary>
        /// Two doubles, desired then measured. Swapping them compiles, because both are double.
        /// </summary>
        internal static int CalAdjustOscillatorFrequency(uint vi, double desiredFrequencyInHz, double measuredFrequencyInHz)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CalAdjustOscillatorFrequency64(vi, desiredFrequencyInHz, measuredFrequencyInHz);
            }
            else
            {
                returnValue = drateMex_CalAdjustOscillatorFrequency32(vi, desiredFrequencyInHz, measuredFrequencyInHz);
            }

            return returnValue;

        }


        /// <summary>
        /// Returns two doubles for the channel and configuration, each a single value despite the
        /// plural names.
        /// </summary>
        internal static int CalAdjustADC(uint vi, string channelName, int configuration, out double voltagesMeasuredExternally, out double voltagesMeasuredWithCalADC)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CalAdjustADC64(vi, channelName, configuration, out voltagesMeasuredExternally, out voltagesMeasuredWithCalADC);
            }
            else
            {
                returnValue = drateMex_CalAdjustADC32(vi, channelName, configuration, out voltagesMeasuredExternally, out voltagesMeasuredWithCalADC);
            }

            return returnValue;

        }


        /// <summary>
        /// numberOfMeasurements must not exceed frequencies.Length or measuredAmplitudes.Length.
        /// </summary>
        internal static int CalAdjustFlatness(uint vi, string channelName, int configuration, double requestedAmplitude, double[] frequencies, double[] measuredAmplitudes, int numberOfMeasurements)
        {
            int returnValue = 0;

            // Both arrays are pinned for the call. With numberOfMeasurements 5, the native side
            // reads frequencies[0..4] and measuredAmplitudes[0..4].
            if (Is64BitProcess)
            {
                returnValue = drateMex_CalAdjustFlatness64(vi, channelName, configuration, requestedAmplitude, frequencies, measuredAmplitudes, numberOfMeasurements);
            }
            else
            {
                returnValue = drateMex_CalAdjustFlatness32(vi, channelName, configuration, requestedAmplitude, frequencies, measuredAmplitudes, numberOfMeasurements);
            }

            return returnValue;

        }


        /// <summary>
        /// Keep numberOfCoefficients at most coefficients.Length. The count is the only length the
        /// native side sees.
        /// </summary>
        internal static int ConfigureCustomFIRFilterCoefficients(uint vi, string channelName, int numberOfCoefficients, double[] coefficients)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureCustomFIRFilterCoefficients64(vi, channelName, numberOfCoefficients, coefficients);
            }
            else
            {
                returnValue = drateMex_ConfigureCustomFIRFilterCoefficients32(vi, channelName, numberOfCoefficients, coefficients);
            }

            return returnValue;

        }


        /// <summary>
        /// The caller allocates coefficients with arraySize elements. Native writes land in that
        /// pinned array, and numberOfCoefficientsRead is returned separately.
        /// </summary>
        internal static int GetFIRFilterCoefficients(uint vi, string channelName, int arraySize, double[] coefficients, out int numberOfCoefficientsRead)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetFIRFilterCoefficients64(vi, channelName, arraySize, coefficients, out numberOfCoefficientsRead);
            }
            else
            {
                returnValue = drateMex_GetFIRFilterCoefficients32(vi, channelName, arraySize, coefficients, out numberOfCoefficientsRead);
            }

            return returnValue;

        }


        /// <summary>
        /// readerHandle is written as a uint for the endpoint named by the ANSI string
        /// streamEndpoint.
        /// </summary>
        internal static int GetStreamEndpointHandle(uint vi, string streamEndpoint, out uint readerHandle)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetStreamEndpointHandle64(vi, streamEndpoint, out readerHandle);
            }
            else
            {
                returnValue = drateMex_GetStreamEndpointHandle32(vi, streamEndpoint, out readerHandle);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes the same streamEndpoint string as GetStreamEndpointHandle and returns only the int
        /// result.
        /// </summary>
        internal static int ManualEnableP2PStream(uint vi, string streamEndpoint)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ManualEnableP2PStream64(vi, streamEndpoint);
            }
            else
            {
                returnValue = drateMex_ManualEnableP2PStream32(vi, streamEndpoint);
            }

            return returnValue;

        }

        /// <summary>
        /// Sends numberOfSamples shorts from the pinned endpointData to the endpoint named by
        /// fifoEndpointName. The count must not exceed the array length.
        /// </summary>
        internal static int WriteP2PEndpointI16(uint vi, string fifoEndpointName, int numberOfSamples, short[] endpointData)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_WriteP2PEndpointI1664(vi, fifoEndpointName, numberOfSamples, endpointData);
            }
            else
            {
                returnValue = drateMex_WriteP2PEndpointI1632(vi, fifoEndpointName, numberOfSamples, endpointData);
            }

            return returnValue;

        }


        /// <summary>
        /// channelName plus an int whose name is capitalised, Synchronization. The name has no
        /// effect on marshaling.
        /// </summary>
        internal static int ConfigureSynchronization(uint vi, string channelName, int Synchronization)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureSynchronization64(vi, channelName, Synchronization);
            }
            else
            {
                returnValue = drateMex_ConfigureSynchronization32(vi, channelName, Synchronization);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes only channelName. DisableDigitalPatterning has the identical signature.
        /// </summary>
        internal static int EnableDigitalPatterning(uint vi, string channelName)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_EnableDigitalPatterning64(vi, channelName);
            }
            else
            {
                returnValue = drateMex_EnableDigitalPatterning32(vi, channelName);
            }

            return returnValue;

        }


        /// <summary>
        /// Same arguments as EnableDigitalPatterning, bound to the disable entry point.
        /// </summary>
        internal static int DisableDigitalPatterning(uint vi, string channelName)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_DisableDigitalPatterning64(vi, channelName);
            }
            else
            {
                returnValue = drateMex_DisableDigitalPatterning32(vi, channelName);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes only channelName. DisableDigitalFilter is its counterpart.
        /// </summary>
        internal static int EnableDigitalFilter(uint vi, string channelName)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_EnableDigitalFilter64(vi, channelName);
            }
            else
            {
                returnValue = drateMex_EnableDigitalFilter32(vi, channelName);
            }

            return returnValue;

        }


        /// <summary>
        /// Same shape as EnableDigitalFilter.
        /// </summary>
        internal static int DisableDigitalFilter(uint vi, string channelName)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_DisableDigitalFilter64(vi, channelName);
            }
            else
            {
                returnValue = drateMex_DisableDigitalFilter32(vi, channelName);
            }

            return returnValue;

        }


        /// <summary>
        /// Unlike EnableDigitalFilter, this also takes a double, filterCorrectionFreq.
        /// </summary>
        internal static int EnableAnalogFilter(uint vi, string channelName, double filterCorrectionFreq)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_EnableAnalogFilter64(vi, channelName, filterCorrectionFreq);
            }
            else
            {
                returnValue = drateMex_EnableAnalogFilter32(vi, channelName, filterCorrectionFreq);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes only channelName, without the frequency that EnableAnalogFilter needs.
        /// </summary>
        internal static int DisableAnalogFilter(uint vi, string channelName)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_DisableAnalogFilter64(vi, channelName);
            }
            else
            {
                returnValue = drateMex_DisableAnalogFilter32(vi, channelName);
            }

            return returnValue;

        }


        /// <summary>
        /// One ANSI string and no channel: the source applies to the whole vi.
        /// </summary>
        internal static int ConfigureSampleClockSource(uint vi, string sampleClockSource)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureSampleClockSource64(vi, sampleClockSource);
            }
            else
            {
                returnValue = drateMex_ConfigureSampleClockSource32(vi, sampleClockSource);
            }

            return returnValue;

        }


        /// <summary>
        /// Same argument types as ConfigureOperationMode. The entry point alone decides which
        /// setting the int controls.
        /// </summary>
        internal static int ConfigureTriggerMode(uint vi, string channelName, int mode)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ConfigureTriggerMode64(vi, channelName, mode);
            }
            else
            {
                returnValue = drateMex_ConfigureTriggerMode32(vi, channelName, mode);
            }

            return returnValue;

        }


        /// <summary>
        /// The long is sent as 64 bits on both process widths. Attribute identifiers come from
        /// FgenPropertyId, which is marshaled as its underlying integer type.
        /// </summary>
        internal static int SetAttributeViInt64(uint vi, string channelName, FgenPropertyId attributeId, long value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_SetAttributeViInt6464(vi, channelName, attributeId, value);
            }
            else
            {
                returnValue = drateMex_SetAttributeViInt6432(vi, channelName, attributeId, value);
            }

            return returnValue;

        }


        /// <summary>
        /// Same inputs as SetAttributeViInt64, but bound to the Check entry point, which receives
        /// the value without a Set.
        /// </summary>
        internal static int CheckAttributeViInt64(uint vi, string channelName, FgenPropertyId attributeId, long value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CheckAttributeViInt6464(vi, channelName, attributeId, value);
            }
            else
            {
                returnValue = drateMex_CheckAttributeViInt6432(vi, channelName, attributeId, value);
            }

            return returnValue;

        }


        /// <summary>
        /// value is written as a long through an out pointer, for the same channel and attribute
        /// pair used by the setter.
        /// </summary>
        internal static int GetAttributeViInt64(uint vi, string channelName, FgenPropertyId attributeId, out long value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetAttributeViInt6464(vi, channelName, attributeId, out value);
            }
            else
            {
                returnValue = drateMex_GetAttributeViInt6432(vi, channelName, attributeId, out value);
            }

            return returnValue;

        }

        /// <summary>
        /// Takes an Int32, the same type as int. Calling this for an attribute that the native side
        /// treats as 64-bit still compiles.
        /// </summary>
        internal static int SetAttributeViInt32(uint vi, string channelName, FgenPropertyId attributeId, Int32 value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_SetAttributeViInt3264(vi, channelName, attributeId, value);
            }
            else
            {
                returnValue = drateMex_SetAttributeViInt3232(vi, channelName, attributeId, value);
            }

            return returnValue;

        }

        /// <summary>
        /// Passes a double value for the given channel and attribute.
        /// </summary>
        internal static int SetAttributeViReal64(uint vi, string channelName, FgenPropertyId attributeId, double value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_SetAttributeViReal6464(vi, channelName, attributeId, value);
            }
            else
            {
                returnValue = drateMex_SetAttributeViReal6432(vi, channelName, attributeId, value);
            }

            return returnValue;

        }

        /// <summary>
        /// Both channelName and value are ANSI strings. A non-ANSI character in either one throws
        /// before the native call.
        /// </summary>
        internal static int SetAttributeViString(uint vi, string channelName, FgenPropertyId attributeId, string value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_SetAttributeViString64(vi, channelName, attributeId, value);
            }
            else
            {
                returnValue = drateMex_SetAttributeViString32(vi, channelName, attributeId, value);
            }

            return returnValue;

        }

        /// <summary>
        /// The value is a ushort, so bool attributes need converting by the caller, as with
        /// ConfigureOutputEnabled.
        /// </summary>
        internal static int SetAttributeViBoolean(uint vi, string channelName, FgenPropertyId attributeId, ushort value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_SetAttributeViBoolean64(vi, channelName, attributeId, value);
            }
            else
            {
                returnValue = drateMex_SetAttributeViBoolean32(vi, channelName, attributeId, value);
            }

            return returnValue;

        }

        /// <summary>
        /// Takes a uint value, the same type as vi, so a vi can be passed directly as the attribute
        /// value.
        /// </summary>
        internal static int SetAttributeViSession(uint vi, string channelName, FgenPropertyId attributeId, uint value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_SetAttributeViSession64(vi, channelName, attributeId, value);
            }
            else
            {
                returnValue = drateMex_SetAttributeViSession32(vi, channelName, attributeId, value);
            }

            return returnValue;

        }

        /// <summary>
        /// The check counterpart of SetAttributeViInt32, with identical arguments.
        /// </summary>
        internal static int CheckAttributeViInt32(uint vi, string channelName, FgenPropertyId attributeId, Int32 value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CheckAttributeViInt3264(vi, channelName, attributeId, value);
            }
            else
            {
                returnValue = drateMex_CheckAttributeViInt3232(vi, channelName, attributeId, value);
            }

            return returnValue;

        }

        /// <summary>
        /// The check counterpart of SetAttributeViReal64.
        /// </summary>
        internal static int CheckAttributeViReal64(uint vi, string channelName, FgenPropertyId attributeId, double value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CheckAttributeViReal6464(vi, channelName, attributeId, value);
            }
            else
            {
                returnValue = drateMex_CheckAttributeViReal6432(vi, channelName, attributeId, value);
            }

            return returnValue;

        }

        /// <summary>
        /// The check counterpart of SetAttributeViString, with the same ANSI conversion rules for
        /// both strings.
        /// </summary>
        internal static int CheckAttributeViString(uint vi, string channelName, FgenPropertyId attributeId, string value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CheckAttributeViString64(vi, channelName, attributeId, value);
            }
            else
            {
                returnValue = drateMex_CheckAttributeViString32(vi, channelName, attributeId, value);
            }

            return returnValue;

        }

        /// <summary>
        /// The check counterpart of SetAttributeViBoolean, taking a ushort value.
        /// </summary>
        internal static int CheckAttributeViBoolean(uint vi, string channelName, FgenPropertyId attributeId, ushort value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CheckAttributeViBoolean64(vi, channelName, attributeId, value);
            }
            else
            {
                returnValue = drateMex_CheckAttributeViBoolean32(vi, channelName, attributeId, value);
            }

            return returnValue;

        }

        /// <summary>
        /// The check counterpart of SetAttributeViSession, taking a uint value.
        /// </summary>
        internal static int CheckAttributeViSession(uint vi, string channelName, FgenPropertyId attributeId, uint value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_CheckAttributeViSession64(vi, channelName, attributeId, value);
            }
            else
            {
                returnValue = drateMex_CheckAttributeViSession32(vi, channelName, attributeId, value);
            }

            return returnValue;

        }

        /// <summary>
        /// Returns the Int32 value through an out pointer on either branch.
        /// </summary>
        internal static int GetAttributeViInt32(uint vi, string channelName, FgenPropertyId attributeId, out Int32 value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetAttributeViInt3264(vi, channelName, attributeId, out value);
            }
            else
            {
                returnValue = drateMex_GetAttributeViInt3232(vi, channelName, attributeId, out value);
            }

            return returnValue;

        }

        /// <summary>
        /// Returns the double value through an out pointer on either branch.
        /// </summary>
        internal static int GetAttributeViReal64(uint vi, string channelName, FgenPropertyId attributeId, out double value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetAttributeViReal6464(vi, channelName, attributeId, out value);
            }
            else
            {
                returnValue = drateMex_GetAttributeViReal6432(vi, channelName, attributeId, out value);
            }

            return returnValue;

        }

        /// <summary>
        /// The caller supplies bufSize and a StringBuilder of at least that Capacity, for example
        /// 512 and new StringBuilder(512), and receives the value as text.
        /// </summary>
        internal static int GetAttributeViString(uint vi, string channelName, FgenPropertyId attributeId, int bufSize, StringBuilder value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetAttributeViString64(vi, channelName, attributeId, bufSize, value);
            }
            else
            {
                returnValue = drateMex_GetAttributeViString32(vi, channelName, attributeId, bufSize, value);
            }

            return returnValue;

        }

        /// <summary>
        /// Returns the value as a ushort, which the caller converts to bool.
        /// </summary>
        internal static int GetAttributeViBoolean(uint vi, string channelName, FgenPropertyId attributeId, out ushort value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetAttributeViBoolean64(vi, channelName, attributeId, out value);
            }
            else
            {
                returnValue = drateMex_GetAttributeViBoolean32(vi, channelName, attributeId, out value);
            }

            return returnValue;

        }

        /// <summary>
        /// Returns a uint, the same type as vi.
        /// </summary>
        internal static int GetAttributeViSession(uint vi, string channelName, FgenPropertyId attributeId, out uint value)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_GetAttributeViSession64(vi, channelName, attributeId, out value);
            }
            else
            {
                returnValue = drateMex_GetAttributeViSession32(vi, channelName, attributeId, out value);
            }

            return returnValue;

        }


        /// <summary>
        /// Takes only the channel and attribute identifier, with no value.
        /// </summary>
        internal static int ResetAttribute(uint vi, string channelName, FgenPropertyId attributeId)
        {
            int returnValue = 0;

            if (Is64BitProcess)
            {
                returnValue = drateMex_ResetAttribute64(vi, channelName, attributeId);
            }
            else
            {
                returnValue = drateMex_ResetAttribute32(vi, channelName, attributeId);
            }

            // As with every wrapper, the native int is returned raw, so checking it and turning
            // failures into exceptions is left to callers.
            return returnValue;

        }

    }
}
