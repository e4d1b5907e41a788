/*
 * Declares managed signatures for the native switch block configuration library. Open produces a
 * SafeSwitchBlockHandle, which is then passed to the per-session calls: reset, self test,
 * attribute reads, device and simulated card insertion and removal, analog bus line reservation,
 * and commit. Close takes the raw pointer instead. The static attribute reads need no session at
 * all. Every entry point returns an int, and any other result comes back through out or ref
 * parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    /// <summary>
    /// Declarations from natively exported methods. Used by the rest of the code for calling the native methods. Don't
    /// call these methods directly unless you have a good reason.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// This is a bare library name without an extension; DllImport probing adds the platform
        /// extension when the library is loaded.
        /// </summary>
        private const string SwitchDllName = "niswdu";

        /// <summary>
        /// The carrier name and hostname are byte arrays, so callers encode the text themselves,
        /// and the Ansi and mapping settings only govern strings the marshaler converts. The
        /// marshaler builds the SafeSwitchBlockHandle from the out value. openResult reports an
        /// outcome separate from the int return.
        /// </summary>
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_Open(byte[] carrierName, byte[] hostname, SwitchBlockConfigurationSessionAccess access, out SafeSwitchBlockHandle session, out SwitchBlockConfigurationOpenResult openResult);
        
        /// <summary>
        /// Close takes a raw IntPtr rather than SafeSwitchBlockHandle. The caller therefore passes
        /// the underlying pointer value, and the marshaler does not add or release a reference on a
        /// safe handle around this call.
        /// </summary>
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_Close(IntPtr session);
        
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_Reset(SafeSwitchBlockHandle session);
        
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_ResetConfiguration(SafeSwitchBlockHandle session);

        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_SelfTest(SafeSwitchBlockHandle session);
        
        /// <summary>
        /// The detection result is an int, not a bool, so the caller interprets the value itself.
        /// </summary>
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_IsIntegratedRelayTestPathDetected(SafeSwitchBlockHandle session, out int pathDetected);
        
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_GetAttributeU32(SafeSwitchBlockHandle session, SwitchBlockConfigurationAttributeType type, int slot, int attributeId, out uint valuePtr);
        
        /// <summary>
        /// arrayPtr is a ref to a single uint. The caller passes the first element of its buffer
        /// and gives that buffer's length in arraySize, and sizeNeededPtr carries back the size the
        /// native side asks for.
        /// </summary>
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_GetAttributeU32Array(SafeSwitchBlockHandle session, SwitchBlockConfigurationAttributeType type, int slot, int attributeId, ref uint arrayPtr, int arraySize, out int sizeNeededPtr);
        
        /// <summary>
        /// The caller allocates stringPtr and gives its length in stringSize. sizeNeededPtr returns
        /// the size wanted, so the caller can check it against stringSize.
        /// </summary>
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_GetAttributeString(SafeSwitchBlockHandle session, SwitchBlockConfigurationAttributeType type, int slot, int attributeId, byte[] stringPtr, int stringSize, out int sizeNeededPtr);

        /// <summary>
        /// Static reads take no session handle, so they can be called without an open session. PID
        /// and attributeId select the value instead of a session and slot.
        /// </summary>
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_GetStaticAttributeU32(SwitchBlockConfigurationAttributeType type, int PID, int attributeId, out uint valuePtr);
        
        /// <summary>
        /// Unlike the per-session array read, this buffer element is int rather than uint, so
        /// callers must pass an int buffer here.
        /// </summary>
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_GetStaticAttributeU32Array(SwitchBlockConfigurationAttributeType type, int PID, int attributeId, ref int arrayPtr, int arraySize, out int sizeNeededPtr);
        
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_GetStaticAttributeString(SwitchBlockConfigurationAttributeType type, int PID, int attributeId, byte[] stringPtr, int stringSize, out int sizeNeededPtr);
        
        /// <summary>
        /// slotArray lists numberOfSlots slots. No length is passed for deviceNameUsed, so the
        /// buffer the caller allocates must already be large enough for whatever the native side
        /// writes into it.
        /// </summary>
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_InsertDeviceWithUniqueName(SafeSwitchBlockHandle session, int[] slotArray, int numberOfSlots, byte[] requestedDeviceName, byte[] deviceNameUsed, out SwitchBlockConfigurationInsertionResult insertionResult);
        
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_RemoveDevice(SafeSwitchBlockHandle session, int slot);
        
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_Commit(SafeSwitchBlockHandle session);

        /// <summary>
        /// The reservation type is marshaled as its underlying int value, for example -1 for
        /// DoNotCare, so these numbers must stay in step with the native enumeration.
        /// </summary>
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_ReserveAnalogBusLine(SafeSwitchBlockHandle session, int slot, int analogBusLine, SwitchBlockConfigurationAnalogBusReservationType analogBusReservationType);
        
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_UnreserveAnalogBusLine(SafeSwitchBlockHandle session, int slot, int analogBusLine);
        
        /// <summary>
        /// Reservability comes back as an int through isReservable, separately from the int status
        /// return.
        /// </summary>
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_IsAnalogBusLineReservable(SafeSwitchBlockHandle session, int slot, int analogBusLine, SwitchBlockConfigurationAnalogBusReservationType analogBusReservationTypee, out int isReservable);

        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_InsertSimulatedCard(SafeSwitchBlockHandle session, int slot, int productID);
        
        [DllImport(SwitchDllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int galdaLorBlockConfig_RemoveSimulatedCard(SafeSwitchBlockHandle session, int slot);
    }
}
