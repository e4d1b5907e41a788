/*
 * Declares the native entry points that the network variable classes call, grouped into
 * connections, browsing, data values and error text. Every import uses the C calling convention
 * and the default ANSI marshalling for strings. New objects come back through out handles of typed
 * handle classes, while the three dispose imports take a raw IntPtr. Reading a value follows a
 * size-then-fill order: one call reports a type, a dimension count or an item count, the caller
 * allocates an array of that size, and a second call fills it in place. The only member with a
 * body turns the library's error text into a managed string.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace NationalInstruments.NetworkVariable.Internal
{
	/// <summary>
	/// The calls into the native network variable library, which the network variable engine installs. The device side
	/// is not rebuilt: without the library every call throws DllNotFoundException. Each function returns a status
	/// code that ExceptionBuilder.CheckErrorAndThrow turns into an exception (negative: error, 1: value absent).
	/// The typed overloads share one native function per family, as the callers pass each element type.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static class NetworkVariableDll
	{
		/// <summary>
		/// The native library of the network variable engine.
		/// </summary>
		internal const string LibraryName = "cvinetv.dll";

		#region Connections

		/// <summary>
		/// The status callback is a managed delegate handed to native code, and marshalling does
		/// not keep it alive, so the caller must hold a reference to it for as long as the native
		/// side may still call it. The location goes over as ANSI text.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateReader(string location, StatusCallback statusCallback, IntPtr statusCallbackData, int waitTime, IntPtr reserved, out ReaderHandle reader);

		/// <summary>
		/// Reads from a reader made by CNVCreateReader into a DataHandle, which the Data imports,
		/// starting with CNVGetDataType, take as input.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVRead(ReaderHandle reader, int waitTime, out DataHandle data);

		/// <summary>
		/// flushOnWrite is a plain int rather than a marshalled bool, so the caller passes the
		/// integer itself.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateWriter(string location, StatusCallback statusCallback, IntPtr statusCallbackData, int waitTime, int flushOnWrite, IntPtr reserved, out WriterHandle writer);

		/// <summary>
		/// The data handle is built beforehand, for instance with CNVCreateScalar or
		/// CNVCreateArray, and sent through a writer from CNVCreateWriter.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVWrite(WriterHandle writer, DataHandle data, int waitTime);

		/// <summary>
		/// Unlike the reader, this takes two delegates that share one callbackData pointer; both
		/// must stay referenced by the caller while the subscription lives, since the marshaller
		/// does not root them.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateSubscriber(string location, DataCallback dataCallback, StatusCallback statusCallback, IntPtr callbackData, int waitTime, IntPtr reserved, out SubscriberHandle subscriber);

		/// <summary>
		/// There is no data callback here; data is pulled later with CNVGetDataFromBuffer, and
		/// clientBufferMaxItems is fixed as a plain int at creation.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateBufferedSubscriber(string location, StatusCallback statusCallback, IntPtr callbackData, int clientBufferMaxItems, int waitTime, IntPtr reserved, out BufferedSubscriberHandle subscriber);

		/// <summary>
		/// Two results come back through out parameters, the data handle and a
		/// BufferedSubscriberDataStatus, in addition to the status code the function returns.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetDataFromBuffer(BufferedSubscriberHandle subscriber, out DataHandle data, out BufferedSubscriberDataStatus status);

		/// <summary>
		/// The dataTransferredCallback, like the status callback, is a delegate the caller must
		/// keep referenced for as long as the writer is open.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateBufferedWriter(string location, DataTransferredCallback dataTransferredCallback, StatusCallback statusCallback, IntPtr callbackData, int clientBufferMaxItems, int waitTime, IntPtr reserved, out BufferedWriterHandle writer);

		/// <summary>
		/// Same argument shape as CNVWrite but on a BufferedWriterHandle, so the typed handles keep
		/// a plain writer and a buffered writer from being swapped at compile time.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVPutDataInBuffer(BufferedWriterHandle writer, DataHandle data, int waitTime);

		/// <summary>
		/// The attribute calls share one shape: a ConnectionHandle rather than a reader- or
		/// writer-specific handle, plus a ConnectionAttribute that selects what is read or set.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetConnectionStatus(ConnectionHandle connection, ConnectionAttribute attribute, out ConnectionStatus status);

		/// <summary>
		/// Same attribute-selector shape as the status query, but the result is a DataHandle rather
		/// than a number.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetMostRecentData(ConnectionHandle connection, ConnectionAttribute attribute, out DataHandle data);

		/// <summary>
		/// The int goes by ref, so the native side gets the address of the caller's variable and
		/// the written value is copied back into it; the variable's starting value is passed in as
		/// well.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetClientBufferMaxItems(ConnectionHandle connection, ConnectionAttribute attribute, ref int value);

		/// <summary>
		/// The setter takes int[] instead of int: the array is passed as a pointer to its first
		/// element, so a one-element array carries the new value in the same pointer form the ref
		/// getters use.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVSetClientBufferMaxItems(ConnectionHandle connection, ConnectionAttribute attribute, int[] value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetClientNumberOfItems(ConnectionHandle connection, ConnectionAttribute attribute, ref int value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetFlushOnWrite(ConnectionHandle connection, ConnectionAttribute attribute, ref int value);

		/// <summary>
		/// Same int[] convention as CNVSetClientBufferMaxItems: the value travels in the first
		/// element of the array.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVSetFlushOnWrite(ConnectionHandle connection, ConnectionAttribute attribute, int[] value);

		/// <summary>
		/// Takes a raw IntPtr rather than one of the typed handle classes the other connection
		/// imports use.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVDispose(IntPtr handle);

		#endregion

		#region Browsing

		/// <summary>
		/// The browser comes back through an out BrowserHandle; its dispose import is
		/// CNVDisposeBrowser, a separate entry point from CNVDispose.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateBrowser(out BrowserHandle browser);

		/// <summary>
		/// The path goes over as ANSI text.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVBrowse(BrowserHandle browser, string path);

		/// <summary>
		/// isLeaf is a bool, which default marshalling treats as a four-byte Win32 BOOL, so the
		/// native side writes an int-sized value; the item name comes back as a StringHandle and
		/// typeDescription as a DataHandle the Data imports can inspect.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVBrowseNextItem(BrowserHandle browser, out StringHandle item, out bool isLeaf, out BrowserItemType itemType, out DataHandle typeDescription);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVDisposeBrowser(IntPtr browser);

		/// <summary>
		/// The machine name goes over as ANSI text.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVRegisterMachine(string machine);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVUnregisterMachine(string machine);

		/// <summary>
		/// Returns a raw handle and a count; CNVHandleToStrings takes both to produce the
		/// individual strings.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetRegisteredMachines(out IntPtr machines, out uint count);

		/// <summary>
		/// strings is [Out] and filled in place, so the caller allocates it with count elements
		/// beforehand; each element is a native pointer that still has to be read into a managed
		/// string, for example with Marshal.PtrToStringAnsi as CNVGetErrorDescription does.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVHandleToStrings(IntPtr handle, [Out] IntPtr[] strings, uint count);

		#endregion

		#region Data

		/// <summary>
		/// Like CNVDispose, this takes the raw IntPtr rather than a DataHandle.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVDisposeData(IntPtr data);

		/// <summary>
		/// Besides the private GetErrorDescription import, this is the only import that returns no
		/// status code: it returns void, so there is nothing to pass to CheckErrorAndThrow.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern void CNVFreeMemory(IntPtr memory);

		/// <summary>
		/// First step of reading a value: the DataType chooses which typed overload of
		/// CNVGetScalar, CNVGetArray or CNVGetMatrix fits, and dimensions gives the size of the
		/// lengths array that CNVGetArrayDimensions fills next.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetDataType(DataHandle data, out DataType type, out uint dimensions);

		/// <summary>
		/// lengths is [Out] and filled in place, so it is allocated with dimensions elements; a
		/// managed array sized from the lengths, such as new int[3, 4] for lengths 3 and 4, holds
		/// 12 elements.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetArrayDimensions(DataHandle data, uint dimensions, [Out] uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetDataWaveformState(DataHandle data, out WaveformState state);

		/// <summary>
		/// The single-waveform info call gives type before count, while CNVGetWaveformsDataInfo
		/// gives count before type; as the two out types differ, a call site with them swapped
		/// fails to compile instead of mixing them up.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetWaveformDataInfo(DataHandle data, out DataType type, out uint count);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetWaveformsDataInfo(DataHandle data, out uint count, out DataType type);

		/// <summary>
		/// counts is [Out] and filled in place, so the caller allocates it from the count reported
		/// by CNVGetWaveformsDataInfo.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetWaveformsDataCounts(DataHandle data, uint count, [Out] uint[] counts);

		/// <summary>
		/// counts, values, t0, dt and attributes are parallel arrays that belong together by index,
		/// each meant to hold count entries. values holds IntPtr addresses, so every sample block
		/// it points to must stay valid, for example pinned, for the whole call.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateArrayWaveform(out DataHandle data, uint count, DataType type, uint[] counts, IntPtr[] values, AbsTime[] t0, double[] dt, IntPtr[] attributes);

		/// <summary>
		/// Unlike the create call, t0 is a raw IntPtr, so the caller provides the memory for the
		/// start times; dt and attributes are [Out] arrays filled in place, and values carries
		/// addresses of sample buffers the caller provides.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetArrayWaveform(DataHandle data, uint count, DataType type, uint[] counts, IntPtr[] values, IntPtr t0, [Out] double[] dt, [Out] IntPtr[] attributes);

		/// <summary>
		/// count goes by ref and is overwritten; the result sizes the names array of
		/// CNVGetDataAttributeNames.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetNumberOfDataAttributes(DataHandle data, ref uint count);

		/// <summary>
		/// names is [Out] and filled in place with one native pointer per attribute name, so it
		/// must hold count elements.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetDataAttributeNames(DataHandle data, [Out] IntPtr[] names, uint count);

		/// <summary>
		/// The name goes over as ANSI text; the attribute comes back as its own DataHandle and is
		/// read with the same Data imports as any other value.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetDataAttribute(DataHandle data, string name, out DataHandle value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVSetDataAttribute(DataHandle data, string name, DataHandle value);

		/// <summary>
		/// The timestamp comes back through ref as a 64-bit integer; its unit and epoch are set by
		/// the native library, not by this declaration.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetDataUTCTimestamp(DataHandle data, ref long timeStamp);

		/// <summary>
		/// The quality enum crosses as its underlying integer type, by reference, and the written
		/// value is copied back into the caller's variable.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetDataQuality(DataHandle data, ref NetworkVariableDataQualities quality);

		/// <summary>
		/// isGood is a bool passed by ref, which default marshalling treats as a four-byte Win32
		/// BOOL.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCheckDataQuality(NetworkVariableDataQualities quality, ref bool isGood);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetDataServerError(DataHandle data, ref uint serverError);

		/// <summary>
		/// The element type is given twice, by the overload and by the DataType argument, and the
		/// two must agree, since the array reaches native code only as a pointer to its first
		/// element and the DataType is the only description of that memory; a one-element array is
		/// how a single number is passed.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateScalar(out DataHandle data, DataType type, sbyte[] value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateScalar(out DataHandle data, DataType type, short[] value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateScalar(out DataHandle data, DataType type, int[] value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateScalar(out DataHandle data, DataType type, long[] value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateScalar(out DataHandle data, DataType type, byte[] value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateScalar(out DataHandle data, DataType type, ushort[] value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateScalar(out DataHandle data, DataType type, uint[] value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateScalar(out DataHandle data, DataType type, ulong[] value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateScalar(out DataHandle data, DataType type, double[] value);

		/// <summary>
		/// The string overload passes the text itself as an ANSI char pointer instead of an array.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateScalar(out DataHandle data, DataType type, string value);

		/// <summary>
		/// The getters write through ref into the caller's variable; its type must match the
		/// DataType, because the native side sees only the variable's address.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetScalar(DataHandle data, DataType type, ref sbyte value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetScalar(DataHandle data, DataType type, ref short value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetScalar(DataHandle data, DataType type, ref int value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetScalar(DataHandle data, DataType type, ref long value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetScalar(DataHandle data, DataType type, ref byte value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetScalar(DataHandle data, DataType type, ref ushort value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetScalar(DataHandle data, DataType type, ref uint value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetScalar(DataHandle data, DataType type, ref ulong value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetScalar(DataHandle data, DataType type, ref float value);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetScalar(DataHandle data, DataType type, ref double value);

		/// <summary>
		/// For strings the result is a StringHandle rather than a managed string.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetScalar(DataHandle data, DataType type, ref StringHandle value);

		/// <summary>
		/// values is the flat element data, lengths has one entry per dimension, and dimensions is
		/// the number of entries in lengths; a 2 by 3 array, for example, is six values with
		/// dimensions 2 and lengths 2 and 3.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateArray(out DataHandle data, DataType type, sbyte[] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateArray(out DataHandle data, DataType type, short[] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateArray(out DataHandle data, DataType type, int[] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateArray(out DataHandle data, DataType type, long[] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateArray(out DataHandle data, DataType type, byte[] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateArray(out DataHandle data, DataType type, ushort[] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateArray(out DataHandle data, DataType type, uint[] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateArray(out DataHandle data, DataType type, ulong[] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateArray(out DataHandle data, DataType type, float[] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateArray(out DataHandle data, DataType type, double[] values, uint dimensions, uint[] lengths);

		/// <summary>
		/// A string[] is marshalled as an array of ANSI char pointers, one per element, built just
		/// for the call.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateArray(out DataHandle data, DataType type, string[] values, uint dimensions, uint[] lengths);

		/// <summary>
		/// values is [Out] and filled in place, so it is allocated before the call from the sizes
		/// read through CNVGetDataType and CNVGetArrayDimensions.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetArray(DataHandle data, DataType type, [Out] sbyte[] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetArray(DataHandle data, DataType type, [Out] short[] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetArray(DataHandle data, DataType type, [Out] int[] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetArray(DataHandle data, DataType type, [Out] long[] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetArray(DataHandle data, DataType type, [Out] byte[] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetArray(DataHandle data, DataType type, [Out] ushort[] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetArray(DataHandle data, DataType type, [Out] uint[] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetArray(DataHandle data, DataType type, [Out] ulong[] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetArray(DataHandle data, DataType type, [Out] float[] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetArray(DataHandle data, DataType type, [Out] double[] values, uint length);

		/// <summary>
		/// String elements come back as raw IntPtr values, one per element, rather than as managed
		/// strings.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetArray(DataHandle data, DataType type, [Out] IntPtr[] values, uint length);

		/// <summary>
		/// A T[,] is passed as one contiguous block in row-major order, so element [i, j] of a 2 by
		/// 3 matrix sits at flat position i * 3 + j; lengths lists the dimensions in the same
		/// order.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateMatrix(out DataHandle data, DataType type, sbyte[,] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateMatrix(out DataHandle data, DataType type, short[,] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateMatrix(out DataHandle data, DataType type, int[,] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateMatrix(out DataHandle data, DataType type, long[,] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateMatrix(out DataHandle data, DataType type, byte[,] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateMatrix(out DataHandle data, DataType type, ushort[,] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateMatrix(out DataHandle data, DataType type, uint[,] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateMatrix(out DataHandle data, DataType type, ulong[,] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateMatrix(out DataHandle data, DataType type, float[,] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateMatrix(out DataHandle data, DataType type, double[,] values, uint dimensions, uint[] lengths);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateMatrix(out DataHandle data, DataType type, string[,] values, uint dimensions, uint[] lengths);

		/// <summary>
		/// The matrix is allocated by the caller in its final shape and filled in place in the same
		/// row-major order that CNVCreateMatrix reads.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetMatrix(DataHandle data, DataType type, [Out] sbyte[,] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetMatrix(DataHandle data, DataType type, [Out] short[,] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetMatrix(DataHandle data, DataType type, [Out] int[,] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetMatrix(DataHandle data, DataType type, [Out] long[,] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetMatrix(DataHandle data, DataType type, [Out] byte[,] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetMatrix(DataHandle data, DataType type, [Out] ushort[,] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetMatrix(DataHandle data, DataType type, [Out] uint[,] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetMatrix(DataHandle data, DataType type, [Out] ulong[,] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetMatrix(DataHandle data, DataType type, [Out] float[,] values, uint length);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetMatrix(DataHandle data, DataType type, [Out] double[,] values, uint length);

		/// <summary>
		/// String matrices come back as raw IntPtr elements, laid out row-major like the numeric
		/// ones.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetMatrix(DataHandle data, DataType type, [Out] IntPtr[,] values, uint length);

		/// <summary>
		/// t0 goes by ref, so the native side receives the address of the caller's AbsTime; count
		/// gives the length of values, and attributes is an existing DataHandle passed in with the
		/// samples.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateSingleWaveform(out DataHandle data, DataType type, uint count, sbyte[] values, ref AbsTime t0, double dt, DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateSingleWaveform(out DataHandle data, DataType type, uint count, short[] values, ref AbsTime t0, double dt, DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateSingleWaveform(out DataHandle data, DataType type, uint count, int[] values, ref AbsTime t0, double dt, DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateSingleWaveform(out DataHandle data, DataType type, uint count, long[] values, ref AbsTime t0, double dt, DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateSingleWaveform(out DataHandle data, DataType type, uint count, byte[] values, ref AbsTime t0, double dt, DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateSingleWaveform(out DataHandle data, DataType type, uint count, ushort[] values, ref AbsTime t0, double dt, DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateSingleWaveform(out DataHandle data, DataType type, uint count, uint[] values, ref AbsTime t0, double dt, DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateSingleWaveform(out DataHandle data, DataType type, uint count, ulong[] values, ref AbsTime t0, double dt, DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateSingleWaveform(out DataHandle data, DataType type, uint count, float[] values, ref AbsTime t0, double dt, DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVCreateSingleWaveform(out DataHandle data, DataType type, uint count, double[] values, ref AbsTime t0, double dt, DataHandle attributes);

		/// <summary>
		/// The samples land in the caller's [Out] array, which must be sized to count beforehand;
		/// the start time, dt and attributes come back through out parameters.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetSingleWaveform(DataHandle data, DataType type, uint count, [Out] sbyte[] values, out AbsTime t0, out double dt, out DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetSingleWaveform(DataHandle data, DataType type, uint count, [Out] short[] values, out AbsTime t0, out double dt, out DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetSingleWaveform(DataHandle data, DataType type, uint count, [Out] int[] values, out AbsTime t0, out double dt, out DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetSingleWaveform(DataHandle data, DataType type, uint count, [Out] long[] values, out AbsTime t0, out double dt, out DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetSingleWaveform(DataHandle data, DataType type, uint count, [Out] byte[] values, out AbsTime t0, out double dt, out DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetSingleWaveform(DataHandle data, DataType type, uint count, [Out] ushort[] values, out AbsTime t0, out double dt, out DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetSingleWaveform(DataHandle data, DataType type, uint count, [Out] uint[] values, out AbsTime t0, out double dt, out DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetSingleWaveform(DataHandle data, DataType type, uint count, [Out] ulong[] values, out AbsTime t0, out double dt, out DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetSingleWaveform(DataHandle data, DataType type, uint count, [Out] float[] values, out AbsTime t0, out double dt, out DataHandle attributes);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern int CNVGetSingleWaveform(DataHandle data, DataType type, uint count, [Out] double[] values, out AbsTime t0, out double dt, out DataHandle attributes);

		#endregion

		#region Errors

		/// <summary>
		/// The import gets a private managed name through EntryPoint because the wrapper below uses
		/// the native name with the same int parameter, and two methods cannot differ only in
		/// return type.
		/// </summary>
		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CNVGetErrorDescription")]
		private static extern IntPtr GetErrorDescription(int error);

		/// <summary>
		/// The description is a string of the library's own, so it is copied and not freed.
		/// </summary>
		internal static string CNVGetErrorDescription(int error)
		{
			// The pointer is read up to its first zero byte as ANSI text; a zero pointer gives
			// null rather than an exception.
			return Marshal.PtrToStringAnsi(GetErrorDescription(error));
		}

		#endregion
	}
}
