using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace NationalInstruments.NetworkVariable.Internal
{
    /// <summary>
    /// Delegate definition for the method that's called when a low level DataMine operation has completed.
    /// </summary>
    /// <param name="operation">the DataManager operation that just completed</param>
    /// <param name="args">the result of the completed operation</param>
    internal delegate void AsyncOperationCompleteCallback(NetworkVariableOperation operation, AsyncCompletedEventArgs args);

	/// <summary>
	/// Signatures passed to native code use Cdecl. Delegate instances must be kept referenced for
	/// as long as native code may call them.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void GenericCallback(IntPtr handle, IntPtr callbackData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void StatusCallback(IntPtr handle, ConnectionStatus status, int error, IntPtr callbackData);

	/// <summary>
	/// The data pointer is owned by native code and is only valid during the callback.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void DataCallback(IntPtr handle, IntPtr data, IntPtr callbackData);

	/// <summary>
	/// A nonzero error reports a failed transfer.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void DataTransferredCallback(IntPtr handle, int error, IntPtr callbackData);
}
