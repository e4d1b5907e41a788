/*
 * Declares the entry points of a native Bluetooth library for managed code. Every import uses the
 * C calling convention, and the channel functions take the native pointer that identifies a
 * channel.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Casper
{
    public static class MacBthNativeMethods
    {
        /// <summary>
        /// The runtime loader resolves this library name for every import below.
        /// </summary>
        private const string DllPath = "bluetooth.dll";

        /// <summary>
        /// With ANSI marshalling, best-fit mapping off and ThrowOnUnmappableChar on, a character
        /// with no ANSI form raises an exception instead of being silently replaced.
        /// </summary>
        [DllImport(DllPath, CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern int DisplayDeviceSelectionDialog(int maxCount, byte[] deviceNames, byte[] deviceAddresses);

        /// <summary>
        /// A StringBuilder is passed as a writable native buffer, so its capacity must be large
        /// enough before the call.
        /// </summary>
        [DllImport(DllPath, CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Ansi,BestFitMapping=false,ThrowOnUnmappableChar=true)]
            internal static extern void HostMacAddress(System.Text.StringBuilder hostAddress);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl,
            CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern System.IntPtr CreateBluetoothChannel(byte[] deviceAddress, System.IntPtr managedDelegate);

        /// <summary>
        /// U1 reads the native return value as a one-byte bool rather than the default four-byte
        /// Win32 BOOL.
        /// </summary>
        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl,
            CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static extern bool BluetoothChannelThreadMain(IntPtr btState, IntPtr managedDelegate);

        /// <summary>
        /// The count is passed on its own, so it must not exceed buffer.Length.
        /// </summary>
        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static extern bool BluetoothChannelSendData(System.IntPtr channel, Int32 count, byte[] buffer);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void BluetoothChannelClose(System.IntPtr channel);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern Int32 BluetoothChannelConnectionStatus(System.IntPtr channel);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void StopBluetoothMessagePump(System.IntPtr channel);

        [DllImport(DllPath, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static extern bool RunBluetoothChannelMessagePump(System.IntPtr channel);
    }
}
