using System;
using System.Text;
using System.Runtime.InteropServices;

using NationalInstruments.VisaNS;

namespace NationalInstruments.VisaNS.Internal
{
    /// <summary>
    /// This attribute skips the code-access security stack walk that would otherwise run on each
    /// call into the native driver. Code that can reach the public wrappers calls the driver
    /// without that check.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal sealed class Visa32Dll
    {
        #region --- Constants ---

        /// <summary>
        /// Every import shares this name. Windows resolves it through its usual DLL search order at
        /// the first call, and the lookup ignores case.
        /// </summary>
        private const string VisaDriverFileName = "Visa32.Dll";

        #endregion

        #region --- Privatated internal constructor ---

        /// <summary>
        /// The class has only static members. The private constructor stops anyone from creating an
        /// instance, and sealed stops anyone from deriving from it.
        /// </summary>
        private Visa32Dll()
        {
        }

        #endregion

        #region --- Imported DLL Functions ---

        /// <summary>
        /// These imports give no CallingConvention, so they use the platform default, Winapi, which
        /// is StdCall on 32-bit Windows. They give no CharSet, so every string and StringBuilder
        /// argument is marshaled as ANSI, one byte per character.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viOpenDefaultRM")]
        private static extern int OpenDefaultRM(out IntPtr sesn);
        [DllImport(VisaDriverFileName, EntryPoint = "viOpen")]
        private static extern int Open(IntPtr sesn, string rsrcName, AccessModes accessMode, int openTimeout, out IntPtr vi);
        [DllImport(VisaDriverFileName, EntryPoint = "viClose")]
        private static extern int Close(IntPtr vi);

        /// <summary>
        /// Both viRead overloads bind the same export. The StringBuilder form needs a capacity of
        /// at least count, and the byte[] form needs buf.Length of at least count, because the
        /// driver may write that many bytes.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viRead")]
        private static extern int Read(IntPtr vi, StringBuilder buf, int count, out int retCount);
        [DllImport(VisaDriverFileName, EntryPoint = "viRead")]
        private static extern int Read(IntPtr vi, byte[] buf, int count, out int retCount);
        /// <summary>
        /// The string overload sends an ANSI copy, so count is in bytes of that copy. For ASCII
        /// text this equals the string's Length: "*IDN?\n" gives a count of 6.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viWrite")]
        private static extern int Write(IntPtr vi, string buf, int count, out int retCount);
        [DllImport(VisaDriverFileName, EntryPoint = "viWrite")]
        private static extern int Write(IntPtr vi, byte[] buf, int count, out int retCount);

        /// <summary>
        /// These overloads use the same marshaling rules as viWrite. count is in bytes of the ANSI
        /// copy or of the array.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viBufWrite")]
        private static extern int BufWrite(IntPtr vi, string buffer, int count, out int retCount);
        [DllImport(VisaDriverFileName, EntryPoint = "viBufWrite")]
        private static extern int BufWrite(IntPtr vi, byte[] buffer, int count, out int retCount);

        /// <summary>
        /// viPrintf and viScanf are variadic C functions, so they need Cdecl, where the caller
        /// removes the arguments. On 32-bit x86 the default StdCall would leave the stack
        /// unbalanced. Because EntryPoint is not given, each import binds by its own method name.
        /// These imports are public and called directly, so a missing driver shows up here as a
        /// plain DllNotFoundException and does not go through ExceptionBuilder.
        /// </summary>
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viScanf(IntPtr vi, string scanSpecifier, ref int count, sbyte[] data);
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viScanf(IntPtr vi, string scanSpecifier, ref int count, byte[] data);
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viScanf(IntPtr vi, string scanSpecifier, ref int count, ushort[] data);
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viScanf(IntPtr vi, string scanSpecifier, ref int count, short[] data);
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viScanf(IntPtr vi, string scanSpecifier, ref int count, int[] data);
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viScanf(IntPtr vi, string scanSpecifier, ref int count, uint[] data);
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viScanf(IntPtr vi, string scanSpecifier, ref int count, float[] data);
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viScanf(IntPtr vi, string scanSpecifier, ref int count, double[] data);
        /// <summary>
        /// The driver writes into data with no separate length, so the StringBuilder's capacity
        /// must cover the longest string the specifier can store.
        /// </summary>
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viScanf(IntPtr vi, string scanSpecifier, ref int count, StringBuilder data);
        /// <summary>
        /// This overload passes no receiver, so scanSpecifier must not contain any conversion that
        /// stores a value.
        /// </summary>
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viScanf(IntPtr vi, string scanSpecifier);
        /// <summary>
        /// Exactly one conversion that stores a 32-bit integer is allowed, because only one
        /// receiver is passed.
        /// </summary>
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viScanf(IntPtr vi, string scanSpecifier, out int receiver);
        /// <summary>
        /// Exactly one conversion that stores an 8-byte double is allowed, because only one
        /// receiver is passed.
        /// </summary>
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viScanf(IntPtr vi, string scanSpecifier, out double receiver);
        /// <summary>
        /// With the default ANSI CharSet, a char receiver is marshaled as a single byte. The
        /// conversion must store exactly one character.
        /// </summary>
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viScanf(IntPtr vi, string scanSpecifier, out char receiver);

        /// <summary>
        /// data is marshaled as an ANSI copy, so the conversion that consumes it must expect a
        /// narrow C string.
        /// </summary>
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viPrintf(IntPtr vi, string scanSpecifier, string data);
        /// <summary>
        /// No data argument follows, so the specifier may hold only literal text and no conversions
        /// that take a value.
        /// </summary>
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viPrintf(IntPtr vi, string scanSpecifier);
        /// <summary>
        /// count is passed before the array, in the order the specifier consumes the two arguments.
        /// The array must hold at least count elements.
        /// </summary>
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viPrintf(IntPtr vi, string scanSpecifier, int count, byte[] data);
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viPrintf(IntPtr vi, string scanSpecifier, int count, sbyte[] data);
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viPrintf(IntPtr vi, string scanSpecifier, int count, short[] data);
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viPrintf(IntPtr vi, string scanSpecifier, int count, ushort[] data);
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viPrintf(IntPtr vi, string scanSpecifier, int count, int[] data);
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viPrintf(IntPtr vi, string scanSpecifier, int count, uint[] data);
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viPrintf(IntPtr vi, string scanSpecifier, int count, float[] data);
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viPrintf(IntPtr vi, string scanSpecifier, int count, double[] data);

        /// <summary>
        /// This overload is for data already in unmanaged memory. The pointer must stay valid for
        /// count elements of the width the specifier names.
        /// </summary>
        [DllImport(VisaDriverFileName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int viPrintf(IntPtr vi, string scanSpecifier, int count, IntPtr data);
        /// <summary>
        /// Only a byte[] overload exists, so formatted-buffer reads come back as raw bytes, and any
        /// text decoding is left to the caller.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viBufRead")]
        private static extern int BufRead(IntPtr vi, byte[] buf, int count, out int retCount);
        /// <summary>
        /// The driver gets no buffer length here, so buf's capacity must already cover the longest
        /// status description.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viStatusDesc")]
        private static extern int StatusDesc(IntPtr vi, int status, StringBuilder buf);

        /// <summary>
        /// All the typed getters bind the one viGetAttribute export. The driver writes the
        /// attribute's own width into the out location, so the overload chosen must match that
        /// width: byte for 8 bits, the 16-bit types for 16 bits, the 32-bit types for 32 bits.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viGetAttribute")]
        private static extern int _GetAttributeByte(IntPtr vi, AttributeType attribute, out byte attrState);
        [DllImport(VisaDriverFileName, EntryPoint = "viGetAttribute")]
        private static extern int _GetAttributeUInt16(IntPtr vi, AttributeType attribute, out ushort attrState);
        [DllImport(VisaDriverFileName, EntryPoint = "viGetAttribute")]
        private static extern int _GetAttributeUInt32(IntPtr vi, AttributeType attribute, out uint attrState);
        [DllImport(VisaDriverFileName, EntryPoint = "viGetAttribute")]
        private static extern int _GetAttributeInt16(IntPtr vi, AttributeType attribute, out short attrState);
        [DllImport(VisaDriverFileName, EntryPoint = "viGetAttribute")]
        private static extern int _GetAttributeInt32(IntPtr vi, AttributeType attribute, out int attrState);
        /// <summary>
        /// The driver writes the string into attrState with no length argument, so the capacity
        /// must cover the longest value the attribute can hold.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viGetAttribute")]
        private static extern int _GetAttributeString(IntPtr vi, AttributeType attribute, StringBuilder attrState);
        /// <summary>
        /// The array is passed as a raw buffer with no length, so it must be at least as large as
        /// the attribute's data.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viGetAttribute")]
        private static extern int _GetAttributeByteArray(IntPtr vi, AttributeType attribute, byte[] attrState);

        /// <summary>
        /// All the typed setters bind the one viSetAttribute export and pass the value directly, so
        /// the overload chosen must match the attribute's width.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viSetAttribute")]
        private static extern int _SetAttributeByte(IntPtr vi, AttributeType attribute, byte attrState);
        [DllImport(VisaDriverFileName, EntryPoint = "viSetAttribute")]
        private static extern int _SetAttributeUInt16(IntPtr vi, AttributeType attribute, ushort attrState);
        [DllImport(VisaDriverFileName, EntryPoint = "viSetAttribute")]
        private static extern int _SetAttributeUInt32(IntPtr vi, AttributeType attribute, uint attrState);
        [DllImport(VisaDriverFileName, EntryPoint = "viSetAttribute")]
        private static extern int _SetAttributeInt16(IntPtr vi, AttributeType attribute, short attrState);
        [DllImport(VisaDriverFileName, EntryPoint = "viSetAttribute")]
        private static extern int _SetAttributeInt32(IntPtr vi, AttributeType attribute, int attrState);
        [DllImport(VisaDriverFileName, EntryPoint = "viSetAttribute")]
        private static extern int _SetAttributeString(IntPtr vi, AttributeType attribute, string attrState);
        /// <summary>
        /// Without MarshalAs, a .NET bool is marshaled as a 4-byte Win32 BOOL, 1 for true and 0 for
        /// false. Reading goes through the Int32 overload, so both directions use that width.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viSetAttribute")]
        private static extern int _SetAttributeBoolean(IntPtr vi, AttributeType attribute, bool attrState);

        [DllImport(VisaDriverFileName, EntryPoint = "viClear")]
        private static extern int Clear(IntPtr vi);
        /// <summary>
        /// sesn here is the resource manager session, not a device session. The string is parsed
        /// without opening the resource.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viParseRsrc")]
        private static extern int ParseRsrc(IntPtr sesn, string rsrcName, out HardwareInterfaceType intfType,
            out Int16 intfNum);
        /// <summary>
        /// The three StringBuilders are filled with no length arguments, so each needs a capacity
        /// large enough for its result.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viParseRsrcEx")]
        private static extern int ParseRsrcEx(IntPtr rmSesn, string rsrcName, out HardwareInterfaceType intfType,
            out Int16 intfNum, StringBuilder rsrcClass, StringBuilder expandedUnaliasedName, StringBuilder aliasIfExists);
        /// <summary>
        /// alrirenDesc receives the first match at once. The other retcnt - 1 matches come one at a
        /// time from FindNext on findList.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viFindRsrc")]
        private static extern int FindRsrc(IntPtr sesn, string expr, out IntPtr findList, out int retcnt,
            StringBuilder alrirenDesc);
        /// <summary>
        /// Each call fills alrirenDesc with the next match, so its capacity must cover a full
        /// resource name.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viFindNext")]
        private static extern int FindNext(IntPtr findList, StringBuilder alrirenDesc);

        /// <summary>
        /// Enables notification of a VISA event identified by eventType for the specified session.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="eventType">Logical event name.</param>
        /// <param name="mechanism">Notification mechanism by which an event is to be received.</param>
        /// <returns>VISA status code.</returns>
        [DllImport(VisaDriverFileName, EntryPoint = "viEnableEvent")]
        private static extern int EnableEvent(IntPtr vi, EventType eventType, Int16 mechanism, int context);

        /// <summary>
        /// Disables notification of the event type specified.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="eventType">Logical event name.</param>
        /// <param name="mechanism">Specifies event handling mechanisms to be disabled (queuing and/or handler callback).</param>
        /// <returns>VISA status code.</returns>
        [DllImport(VisaDriverFileName, EntryPoint = "viDisableEvent")]
        private static extern int DisableEvent(IntPtr vi, EventType eventType, Int16 mechanism);

        /// <summary>
        /// Discards events of the specified type from the queue.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="eventType">Logical event name.</param>
        /// <param name="mechanism">Specifies event handling mechanisms to be affected.</param>
        /// <returns>VISA status code.</returns>
        [DllImport(VisaDriverFileName, EntryPoint = "viDiscardEvents")]
        private static extern int DiscardEvents(IntPtr vi, int eventType, Int16 mechanism);

        /// <summary>
        /// The locks the session for the access type requested.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="lockType">Requested lock type</param>
        /// <param name="timeout">Milliseconds to wait for the lock to be acquired.</param>
        /// <param name="requestedKey">
        /// Specifies a user-supplied key that is to be used to share a lock.
        /// Set to null if you are not using a shared lock.
        /// </param>
        /// <param name="accesskey">
        /// Specifies an empty string buffer in which the viLock operation returns the shared 
        /// lock key assigned by VISA when the operation succeeds.
        /// </param>
        /// <returns>VISA return code.</returns>
        [DllImport(VisaDriverFileName, EntryPoint = "viLock")]
        private static extern int Lock(IntPtr vi, AccessModes lockType, int timeout, string requestedKey, StringBuilder accesskey);

        /// <summary>
        /// Releases the lock on the VISA session in which this operation is invoked.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <returns>VISA status code.</returns>
        [DllImport(VisaDriverFileName, EntryPoint = "viUnlock")]
        private static extern int Unlock(IntPtr vi);

        /// <summary>
        /// outEventType is declared as an int, and the only caller passes 0 for it.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viWaitOnEvent")]
        private static extern int WaitOnEvent(IntPtr vi, EventType inEventType, int timeout, int outEventType, out IntPtr outContext);
        
        /// <summary>
        /// The handler delegate is marshaled to a native callback. Its lifetime is the caller's
        /// concern, as described at viInstallHandler.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viInstallHandler")]
        private static extern int InstallHandler(IntPtr vi, EventType eventType, VisaDllEventHandler handler, int userHandle);
        [DllImport(VisaDriverFileName, EntryPoint = "viUninstallHandler")]
        private static extern int UninstallHandler(IntPtr vi, EventType eventType, VisaDllEventHandler handler, int userHandle);
        
        /// <summary>
        /// The Int16 and TriggerProtocol overloads bind the same export, so raw protocol numbers
        /// and enum values reach the driver the same way.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viAssertTrigger")]
        private static extern int AssertTrigger(IntPtr vi, Int16 protocol);
        [DllImport(VisaDriverFileName, EntryPoint = "viAssertTrigger")]
        private static extern int AssertTrigger(IntPtr vi, TriggerProtocol protocol);

        /// <summary>
        /// buf is a raw pointer that the driver fills after the call returns. The memory behind it
        /// must stay allocated and unmoved until the job completes or is ended by viTerminate.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viReadAsync")]
        private static extern int ReadAsync(IntPtr vi, IntPtr buf, int count, out int jobId);
        /// <summary>
        /// The status byte comes back in the low 8 bits of the Int16. A status byte of 0x80
        /// therefore reads as 128, not as a negative number.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viReadSTB")]
        private static extern int ReadSTB(IntPtr vi, out Int16 status);
        /// <summary>
        /// fileName is marshaled as an ANSI string, so the path must be representable in the system
        /// ANSI code page.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viReadToFile")]
        private static extern int ReadToFile(IntPtr vi, string fileName, int count, out int retCount);
        [DllImport(VisaDriverFileName, EntryPoint = "viTerminate")]
        private static extern int Terminate(IntPtr vi, Int16 degree, int jobId);
        /// <summary>
        /// The driver reads buf after the call returns. The memory must stay allocated and unmoved
        /// until the job completes or is ended by viTerminate.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viWriteAsync")]
        private static extern int WriteAsync(IntPtr vi, IntPtr buf, int count, out int jobId);
        [DllImport(VisaDriverFileName, EntryPoint = "viWriteFromFile")]
        private static extern int WriteFromFile(IntPtr vi, string fileName, int count, out int retCount);

        [DllImport(VisaDriverFileName, EntryPoint = "viGpibControlREN")]
        private static extern int GpibControlREN(IntPtr vi, RenMode mode);
        [DllImport(VisaDriverFileName, EntryPoint = "viGpibControlATN")]
        private static extern int GpibControlATN(IntPtr vi, AtnMode mode);
        [DllImport(VisaDriverFileName, EntryPoint = "viGpibPassControl")]
        private static extern int GpibPassControl(IntPtr vi, short primAddr, short secAddr);
        [DllImport(VisaDriverFileName, EntryPoint = "viGpibCommand")]
        private static extern int GpibCommand(IntPtr vi, byte[] buf, int count, out int retCount);
        [DllImport(VisaDriverFileName, EntryPoint = "viGpibSendIFC")]
        private static extern int GpibSendIFC(IntPtr vi);

        /// <summary>
        /// Both Flush overloads bind one export. The short form lets a caller pass mask bits that
        /// no BufferTypes member names.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viFlush")]
        private static extern int Flush(IntPtr vi, BufferTypes mask);
        [DllImport(VisaDriverFileName, EntryPoint = "viFlush")]
        private static extern int Flush(IntPtr vi, short mask);
        /// <summary>
        /// mask selects which buffers are resized, and size applies to each of them.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viSetBuf")]
        private static extern int SetBuf(IntPtr vi, BufferTypes mask, int size);

        /// <summary>
        /// Each register access comes in pairs. The plain form takes a 32-bit offset, and the Ex
        /// form takes a 64-bit offset for address spaces beyond 2 GB.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viIn8")]
        private static extern int In8(IntPtr vi, AddressSpace space, int offset, out byte val8);
        [DllImport(VisaDriverFileName, EntryPoint = "viIn8Ex")]
        private static extern int In8Ex(IntPtr vi, AddressSpace space, long offset, out byte val8);
        [DllImport(VisaDriverFileName, EntryPoint = "viIn16")]
        private static extern int In16(IntPtr vi, AddressSpace space, int offset, out Int16 val16);
        [DllImport(VisaDriverFileName, EntryPoint = "viIn16Ex")]
        private static extern int In16Ex(IntPtr vi, AddressSpace space, long offset, out Int16 val16);
        [DllImport(VisaDriverFileName, EntryPoint = "viIn32")]
        private static extern int In32(IntPtr vi, AddressSpace space, int offset, out int val32);
        [DllImport(VisaDriverFileName, EntryPoint = "viIn32Ex")]
        private static extern int In32Ex(IntPtr vi, AddressSpace space, long offset, out int val32);
        [DllImport(VisaDriverFileName, EntryPoint = "viIn64")]
        private static extern int In64(IntPtr vi, AddressSpace space, int offset, out Int64 val64);
        [DllImport(VisaDriverFileName, EntryPoint = "viIn64Ex")]
        private static extern int In64Ex(IntPtr vi, AddressSpace space, long offset, out Int64 val64);

        /// <summary>
        /// length counts elements, not bytes. For example, MoveIn16 with a length of 4 moves 8
        /// bytes and needs a buffer of at least 4 elements.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveIn8")]
        private static extern int MoveIn8(IntPtr vi, AddressSpace space, int offset, int length, byte[] buf8);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveIn8Ex")]
        private static extern int MoveIn8Ex(IntPtr vi, AddressSpace space, long offset, int length, byte[] buf8);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveIn16")]
        private static extern int MoveIn16(IntPtr vi, AddressSpace space, int offset, int length, Int16[] buf16);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveIn16Ex")]
        private static extern int MoveIn16Ex(IntPtr vi, AddressSpace space, long offset, int length, Int16[] buf16);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveIn32")]
        private static extern int MoveIn32(IntPtr vi, AddressSpace space, int offset, int length, int[] buf32);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveIn32Ex")]
        private static extern int MoveIn32Ex(IntPtr vi, AddressSpace space, long offset, int length, int[] buf32);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveIn64")]
        private static extern int MoveIn64(IntPtr vi, AddressSpace space, int offset, int length, Int64[] buf64);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveIn64Ex")]
        private static extern int MoveIn64Ex(IntPtr vi, AddressSpace space, long offset, int length, Int64[] buf64);

        /// <summary>
        /// length counts elements of the buffer's width. MoveOut32 with a length of 3 writes 12
        /// bytes, and the driver reads the first 3 elements of buf32.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveOut8")]
        private static extern int MoveOut8(IntPtr vi, AddressSpace space, int offset, int length, byte[] buf8);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveOut8Ex")]
        private static extern int MoveOut8Ex(IntPtr vi, AddressSpace space, long offset, int length, byte[] buf8);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveOut16")]
        private static extern int MoveOut16(IntPtr vi, AddressSpace space, int offset, int length, Int16[] buf16);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveOut16Ex")]
        private static extern int MoveOut16Ex(IntPtr vi, AddressSpace space, long offset, int length, Int16[] buf16);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveOut32")]
        private static extern int MoveOut32(IntPtr vi, AddressSpace space, int offset, int length, int[] buf32);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveOut32Ex")]
        private static extern int MoveOut32Ex(IntPtr vi, AddressSpace space, long offset, int length, int[] buf32);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveOut64")]
        private static extern int MoveOut64(IntPtr vi, AddressSpace space, int offset, int length, Int64[] buf64);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveOut64Ex")]
        private static extern int MoveOut64Ex(IntPtr vi, AddressSpace space, long offset, int length, Int64[] buf64);

        /// <summary>
        /// Each value is passed directly and written at the given width to the address space and
        /// offset.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viOut8")]
        private static extern int Out8(IntPtr vi, AddressSpace space, int offset, byte val8);
        [DllImport(VisaDriverFileName, EntryPoint = "viOut8Ex")]
        private static extern int Out8Ex(IntPtr vi, AddressSpace space, long offset, byte val8);
        [DllImport(VisaDriverFileName, EntryPoint = "viOut16")]
        private static extern int Out16(IntPtr vi, AddressSpace space, int offset, Int16 val16);
        [DllImport(VisaDriverFileName, EntryPoint = "viOut16Ex")]
        private static extern int Out16Ex(IntPtr vi, AddressSpace space, long offset, Int16 val16);
        [DllImport(VisaDriverFileName, EntryPoint = "viOut32")]
        private static extern int Out32(IntPtr vi, AddressSpace space, int offset, int val32);
        [DllImport(VisaDriverFileName, EntryPoint = "viOut32Ex")]
        private static extern int Out32Ex(IntPtr vi, AddressSpace space, long offset, int val32);
        [DllImport(VisaDriverFileName, EntryPoint = "viOut64")]
        private static extern int Out64(IntPtr vi, AddressSpace space, int offset, Int64 val64);
        [DllImport(VisaDriverFileName, EntryPoint = "viOut64Ex")]
        private static extern int Out64Ex(IntPtr vi, AddressSpace space, long offset, Int64 val64);

        /// <summary>
        /// The plain form takes 32-bit offsets and the Ex form takes 64-bit offsets. length is
        /// counted in elements of the source width, so 10 elements of 16 bits move 20 bytes.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viMove")]
        private static extern int Move(IntPtr vi, AddressSpace srcSpace, int srcOffset, DataWidth srcWidth,
            AddressSpace destSpace, int destOffset, DataWidth destWidth, int length);
        [DllImport(VisaDriverFileName, EntryPoint = "viMoveEx")]
        private static extern int MoveEx(IntPtr vi, AddressSpace srcSpace, long srcOffset, DataWidth srcWidth,
            AddressSpace destSpace, long destOffset, DataWidth destWidth, int length);

        /// <summary>
        /// When the query yields no reply, response comes back as -1.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viVxiCommandQuery")]
        private static extern int VxiCommandQuery(IntPtr vi, VxiCommandMode mode, int cmd, out int response);

        /// <summary>
        /// An offset from MemAlloc goes back through MemFree, and an offset from MemAllocEx goes
        /// back through MemFreeEx, so a 64-bit offset is never cut down to 32 bits.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viMemAlloc")]
        private static extern int MemAlloc(IntPtr vi, int size, out int offset);
        [DllImport(VisaDriverFileName, EntryPoint = "viMemAllocEx")]
        private static extern int MemAllocEx(IntPtr vi, int size, out Int64 offset);

        [DllImport(VisaDriverFileName, EntryPoint = "viMemFree")]
        private static extern int MemFree(IntPtr vi, int offset);
        [DllImport(VisaDriverFileName, EntryPoint = "viMemFreeEx")]
        private static extern int MemFreeEx(IntPtr vi, long offset);

        /// <summary>
        /// statusID is passed unchanged as the interrupt's status/ID value.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viAssertIntrSignal")]
        private static extern int AssertIntrSignal(IntPtr vi, VxiInterrupt mode, int statusID);
        [DllImport(VisaDriverFileName, EntryPoint = "viAssertUtilSignal")]
        private static extern int AssertUtilSignal(IntPtr vi, VxiUtilitySignal line);

        /// <summary>
        /// The last argument of viMapTrigger is a mode that the wrapper always passes as 0.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viMapTrigger")]
        private static extern int MapTrigger(IntPtr vi, TriggerLine trigSrc, TriggerLine trigDest, Int16 mode);
        [DllImport(VisaDriverFileName, EntryPoint = "viUnmapTrigger")]
        private static extern int UnmapTrigger(IntPtr vi, TriggerLine trigSrc, TriggerLine trigDest);

        /// <summary>
        /// Both USB imports use signed 16-bit types for fields that USB defines as unsigned 16-bit.
        /// Callers convert with an unchecked cast, which keeps the bit pattern.
        /// </summary>
        [DllImport(VisaDriverFileName, EntryPoint = "viUsbControlOut")]
        private static extern int UsbControlOut(IntPtr vi, Int16 bmRequestType, Int16 bRequest, Int16 wValue,
            Int16 wIndex, Int16 wLength, byte[] buf);
        [DllImport(VisaDriverFileName, EntryPoint = "viUsbControlIn")]
        private static extern int UsbControlIn(IntPtr vi, Int16 bmRequestType, Int16 bRequest, Int16 wValue,
            Int16 wIndex, Int16 wLength, byte[] buf, out Int16 retCnt);
        #endregion

        #region --- Public Interface ---

        /// <summary>
        /// Creates a new Visa Resource Manager Session. This operation returns a Session Manager object for the 
        /// (DLL). The Resource Manager object is used to access the VISA system. This function must be called once before calling other VISA operations.<br/> <br/>
        ///  
        /// It is also possible to accomplish the same results by using the using NationalInstruments.VisaNS.ResourceManager class. See “SeeAlso:Resource Manager" to use the VISA .NET Object model.<br/>
        /// </summary>
        /// <param name="sesn">Receives the VISA object. This out value must be passed as the sesn parameter to the viOpen (C.), viFindRsrc (C.), and viParseRsrc (C.) operations.</param>
        /// <returns>VISA status code.</returns>
        public static int viOpenDefaultRM(out VisaHandle sesn)
        {
            // The new resource manager session must outlive every session and find list opened
            // through it.
            try
            {
                IntPtr sesnParam;
                // The raw handle stays local until the status is known, so callers only ever see a
                // VisaHandle or null.
                int status = OpenDefaultRM(out sesnParam);
                // In VISA, status codes below zero are errors, and zero or above mean success or a
                // warning. So a warning still yields a usable handle here.
                if(status >= 0)
                {
                    sesn = new VisaHandle(sesnParam);
                }
                else
                {
                    // On an error the raw handle is dropped rather than wrapped, and the out value
                    // is null.
                    sesn = null;
                }
                return status;

            }
            catch(DllNotFoundException ex)
            {
                // The driver DLL is loaded on the first call into it, not at startup. So a missing
                // Visa32.Dll surfaces on whichever wrapper runs first, and it is rethrown through
                // ExceptionBuilder.
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                // This is raised when the DLL loads but does not export the requested function.
                // Exceptions of any other type are not caught and pass through unchanged.
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Establishes a communication session between the current resource manager and the specified device or interface of the device.
        /// <br/> <br/>
        /// This operation initializes the I/O system and optionally, the hardware interface and erforms the appropriate clear function (if required by the hardware).
        /// </summary>
        /// <param name="sesn">Unique logical identifier referencing a session.</param>
        /// <param name="rsrcName">Resource name of the device to which a session is to be opened.</param>
        /// <param name="accessMode">Specifies the mode by which the resource is to be accessed.</param>
        /// <param name="openTimeout">If the ACCESS_MODE parameter requests a locking access mode, 
        /// the openTimeout parameter gets the timeout value to use to continually request a lock. 
        /// If the ACCESS_MODE parameter is NONE, this parameter is ignored.</param>
        /// <param name="vi">Receives the unique identifier that is passed to subsequent operations.</param>
        /// <returns>VISA status code.</returns>
        public static int viOpen(IntPtr sesn, string rsrcName, AccessModes accessMode, int openTimeout, out VisaHandle vi)
        {
            // sesn must be the resource manager session from viOpenDefaultRM, not a device
            // session.
            try
            {
                IntPtr viParam;
                // rsrcName is marshaled as ANSI. openTimeout counts only when accessMode asks for
                // a lock.
                int status = Open(sesn, rsrcName, accessMode, openTimeout, out viParam);
                if(status >= 0)
                {
                    vi = new VisaHandle(viParam);
                }
                else
                {
                    vi = null;
                }
                return status;
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Closes the specified session, event, or find list.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <returns>VISA status code.</returns>
        public static int viClose(IntPtr vi)
        {
            // One close call serves sessions, find lists and event contexts alike, and each raw
            // handle goes through it once.
            try
            {
                return Close(vi);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Reads data from device or interface synchronously.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="buf">Receives the result.</param>
        /// <param name="count">Number of bytes to be read.</param>
        /// <param name="retCount">Receives the number of bytes actually transferred.</param>
        /// <returns>VISA status code.</returns>
        public static int viRead(IntPtr vi, StringBuilder buf, int count, out int retCount)
        {
            try
            {
                // Only the first retCount characters come from this read. retCount can be smaller
                // than count when a termination condition ends the read early.
                return Read(vi, buf, count, out retCount);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Reads data from device or interface synchronously.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="buf">Receives the result.</param>
        /// <param name="count">Number of bytes to be read.</param>
        /// <param name="retCount">Receives the number of bytes actually transferred.</param>
        /// <returns>VISA status code.</returns>
        public static int viRead(IntPtr vi, byte[] buf, int count, out int retCount)
        {
            try
            {
                // Only the first retCount bytes of buf hold data from this read. Later elements
                // are not part of the result.
                return Read(vi, buf, count, out retCount);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Writes data to a device or interface synchronously.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="buf">Write buffer containing a string</param>
        /// <param name="count">Number of bytes to be written.</param>
        /// <param name="retCount">Receives the number of bytes actually transferred.</param>
        /// <returns>VISA status code.</returns>
        public static int viWrite(IntPtr vi, string buf, int count, out int retCount)
        {
            try
            {
                // retCount can be smaller than count, so callers that must send everything check
                // it and resend the rest.
                return Write(vi, buf, count, out retCount);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Writes data to a device or interface synchronously.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="buf">Write buffer containing the data</param>
        /// <param name="count">Number of bytes to be written.</param>
        /// <param name="retCount">Receives the number of bytes actually transferred.</param>
        /// <returns>VISA status code.</returns>
        public static int viWrite(IntPtr vi, byte[] buf, int count, out int retCount)
        {
            try
            {
                // count may be smaller than buf.Length to send only a prefix of the array, but it
                // must never be larger.
                return Write(vi, buf, count, out retCount);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Writes data to a device or interface using the formatted I/O write buffer for the specified session.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="buffer">Data to be written</param>
        /// <param name="count">Number of bytes to be written.</param>
        /// <param name="retCount">Receives the number of bytes actually transferred.</param>
        /// <returns>VISA status code.</returns>
        public static int viBufWrite(IntPtr vi, string buffer, int count, out int retCount)
        {
            try
            {
                // This goes through the session's formatted I/O write buffer rather than straight
                // to the device.
                return BufWrite(vi, buffer, count, out retCount);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Writes data to a device or interface using the formatted I/O write buffer for the specified session.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="buffer">Data to be written</param>
        /// <param name="count">Number of bytes to be written.</param>
        /// <param name="retCount">Receives the number of bytes actually transferred.</param>
        /// <returns>VISA status code.</returns>
        public static int viBufWrite(IntPtr vi, byte[] buffer, int count, out int retCount)
        {
            try
            {
                // As with the string form, count must not exceed the array's length.
                return BufWrite(vi, buffer, count, out retCount);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Reads data from device or interface through the use of the formatted I/O read buffer for the specified session
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="buf">Receives the result.</param>
        /// <param name="count">Number of bytes to be read.</param>
        /// <param name="retCount">Receives the number of bytes actually transferred.</param>
        /// <returns>VISA status code.</returns>
        public static int viBufRead(IntPtr vi, byte[] buf, int count, out int retCount)
        {
            try
            {
                // The read is served through the formatted I/O read buffer. Only the first
                // retCount bytes of buf are valid.
                return BufRead(vi, buf, count, out retCount);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Returns a user-readable description of the status code passed to the operation.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="status">Status code to interpret.</param>
        /// <param name="buf">Receives the status description.</param>
        /// <returns>VISA status code.</returns>
        public static int viStatusDesc(IntPtr vi, int status, StringBuilder buf)
        {
            try
            {
                // status is interpreted as given. The call's own return code shows whether the
                // description in buf was filled.
                return StatusDesc(vi, status, buf);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Retrieves the state of an attribute.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state query is made.</param>
        /// <param name="attrState">The state of the attribute to be read. Interpretation is depends on type of attribute being read.</param>
        /// <returns>VISA status code.</returns>
        public static int GetAttributeByte(IntPtr vi, AttributeType attribute, out byte attrState)
        {
            try
            {
                // An 8-bit getter. It is valid only for attributes whose native width is one byte.
                return _GetAttributeByte(vi, attribute, out attrState);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Retrieves the state of an attribute.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state query is made.</param>
        /// <param name="attrState">The state of the attribute to be read. Interpretation is depends on type of attribute being read.</param>
        /// <returns>VISA status code.</returns>
        public static int GetAttributeUInt16(IntPtr vi, AttributeType attribute, out ushort attrState)
        {
            try
            {
                // An unsigned 16-bit getter. It must match an attribute that is 16 bits wide.
                return _GetAttributeUInt16(vi, attribute, out attrState);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Retrieves the state of an attribute.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state query is made.</param>
        /// <param name="attrState">The state of the attribute to be read. Interpretation is depends on type of attribute being read.</param>
        /// <returns>VISA status code.</returns>
        public static int GetAttributeUInt32(IntPtr vi, AttributeType attribute, out uint attrState)
        {
            try
            {
                // An unsigned 32-bit getter. Attributes with values above int.MaxValue need this
                // form rather than the Int32 one.
                return _GetAttributeUInt32(vi, attribute, out attrState);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Retrieves the state of an attribute.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state query is made.</param>
        /// <param name="attrState">The state of the attribute to be read. Interpretation is depends on type of attribute being read.</param>
        /// <returns>VISA status code.</returns>
        public static int GetAttributeInt16(IntPtr vi, AttributeType attribute, out short attrState)
        {
            try
            {
                // A signed 16-bit getter. It has the same bit width as the UInt16 form, and only
                // the sign reading differs.
                return _GetAttributeInt16(vi, attribute, out attrState);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Retrieves the state of an attribute.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state query is made.</param>
        /// <param name="attrState">The state of the attribute to be read. Interpretation is depends on type of attribute being read.</param>
        /// <returns>VISA status code.</returns>
        public static int GetAttributeInt32(IntPtr vi, AttributeType attribute, out int attrState)
        {
            try
            {
                // A signed 32-bit getter. GetAttributeBoolean also reads through this overload.
                return _GetAttributeInt32(vi, attribute, out attrState);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Retrieves the state of an attribute.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state query is made.</param>
        /// <param name="attrState">The state of the attribute to be read. Interpretation is depends on type of attribute being read.</param>
        /// <returns>VISA status code.</returns>
        public static int GetAttributeString(IntPtr vi, AttributeType attribute, StringBuilder attrState)
        {
            try
            {
                // The capacity of attrState must be set before the call, because the driver writes
                // with no length argument.
                return _GetAttributeString(vi, attribute, attrState);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Retrieves the state of an attribute.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state query is made.</param>
        /// <param name="attrState">The state of the attribute to be read. Interpretation is depends on type of attribute being read.</param>
        /// <returns>VISA status code.</returns>
        public static int GetAttributeBoolean(IntPtr vi, AttributeType attribute, out bool attrState)
        {
            // No try block is needed here. GetAttributeInt32 already turns a missing driver or a
            // missing entry point into the ExceptionBuilder exceptions.
            int retVal;
            // Booleans are read through the 32-bit overload, so the driver writes a 4-byte value
            // here and never a single byte.
            int viStat = GetAttributeInt32(vi, attribute, out retVal);
            // Any nonzero Int32 reads as true and only 0 reads as false, so 1 and -1 both give
            // true. attrState is set whatever viStat holds, so a caller must check viStat before
            // trusting the boolean.
            attrState = (retVal == 0) ? false : true;
            return viStat;
        }

        /// <summary>
        /// Creates the buffer where the attribute state will be stored by the viGetAttribute 
        /// but has to be created by the caller and will hence be returned with the buffer size provided.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state query is made.</param>
        /// <param name="attrState">Receives the newly created buffer holding the state of the attribute.</param>
        /// <param name="bufferSizeToCreate">Size in bytes of the buffer to create.</param>
        /// <returns>VISA status code.</returns>
        public static int GetAttributeByteArray(IntPtr vi, AttributeType attribute, out byte[] attrState, int bufferSizeToCreate)
        {
            try
            {
                // bufferSizeToCreate of 0 gives an empty array. A negative size throws
                // OverflowException from the allocation, and that exception is not one of the two
                // caught below. The array is created before the driver call, so the caller gets it
                // back even when the status is an error.
                attrState = new byte[bufferSizeToCreate];
                // viGetAttribute takes no buffer length, so the new array must already be at least
                // as large as the attribute's data.
                return _GetAttributeByteArray(vi, attribute, attrState);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Sets the state of an attribute.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state is modified.</param>
        /// <param name="attrState">The state of the attribute to be set. Interpretation is depends on type of attribute being set.</param>
        /// <returns>VISA status code.</returns>
        public static int SetAttributeByte(IntPtr vi, AttributeType attribute, byte attrState)
        {
            try
            {
                // An 8-bit setter. The attribute must be one byte wide.
                return _SetAttributeByte(vi, attribute, attrState);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Sets the state of an attribute.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state is modified.</param>
        /// <param name="attrState">The state of the attribute to be set. Interpretation is depends on type of attribute being set.</param>
        /// <returns>VISA status code.</returns>
        public static int SetAttributeUInt16(IntPtr vi, AttributeType attribute, ushort attrState)
        {
            try
            {
                // An unsigned 16-bit setter.
                return _SetAttributeUInt16(vi, attribute, attrState);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Sets the state of an attribute.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state is modified.</param>
        /// <param name="attrState">The state of the attribute to be set. Interpretation is depends on type of attribute being set.</param>
        /// <returns>VISA status code.</returns>
        public static int SetAttributeUInt32(IntPtr vi, AttributeType attribute, uint attrState)
        {
            try
            {
                // An unsigned 32-bit setter. It is needed for values above int.MaxValue.
                return _SetAttributeUInt32(vi, attribute, attrState);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Sets the state of an attribute.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state is modified.</param>
        /// <param name="attrState">The state of the attribute to be set. Interpretation is depends on type of attribute being set.</param>
        /// <returns>VISA status code.</returns>
        public static int SetAttributeInt16(IntPtr vi, AttributeType attribute, short attrState)
        {
            try
            {
                // A signed 16-bit setter. The value is passed as is.
                return _SetAttributeInt16(vi, attribute, attrState);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Sets the state of an attribute.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state is modified.</param>
        /// <param name="attrState">The state of the attribute to be set. Interpretation is depends on type of attribute being set.</param>
        /// <returns>VISA status code.</returns>
        public static int SetAttributeInt32(IntPtr vi, AttributeType attribute, Int32 attrState)
        {
            try
            {
                // A signed 32-bit setter.
                return _SetAttributeInt32(vi, attribute, attrState);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Sets the state of an attribute.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state is modified.</param>
        /// <param name="attrState">The state of the attribute to be set. Interpretation is depends on type of attribute being set.</param>
        /// <returns>VISA status code.</returns>
        public static int SetAttributeString(IntPtr vi, AttributeType attribute, string attrState)
        {
            try
            {
                // attrState is marshaled as an ANSI copy for the duration of the call.
                return _SetAttributeString(vi, attribute, attrState);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Sets the state of an attribute.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="attribute">Resource attribute for which the state is modified.</param>
        /// <param name="attrState">The state of the attribute to be set. Interpretation is depends on type of attribute being set.</param>
        /// <returns>VISA status code.</returns>
        public static int SetAttributeBoolean(IntPtr vi, AttributeType attribute, bool attrState)
        {
            try
            {
                // The value reaches the driver as the 4-byte BOOL described at the import.
                return _SetAttributeBoolean(vi, attribute, attrState);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Clears a device
        /// <li>GPIB ALRIREN: viClear() sends the
        /// device clear (DCL) universal command to the specified session.</li>
        /// <li>VXI ALRIREN: The viClear() sends the word serial protocol Device Clear command to the device.</li>
        /// <li>USB ALRIREN: viClear() issues a request to make the device function go to free clear, if the device
        /// has install the USB Vendor Specific driver. Otherwise an error code is returned and
        /// session corresponding to vi must be closed to flush all pending I/O requests on the
        /// pipes.</li>
        /// </summary>
        /// <param name="vi">Unique logical identifier referencing a session.</param>
        /// <returns>VISA status code.</returns>
        public static int viClear(IntPtr vi)
        {
            try
            {
                // What a clear does depends on the interface type, as listed in the summary.
                return Clear(vi);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Parses a resource string to get the interface type and interface number.
        /// </summary>
        /// <param name="sesn">Unique logical identifier to a session.</param>
        /// <param name="rsrcName">Unique symbolic name of a resource.</param>
        /// <param name="intfType">Receives the interface type of the resource.</param>
        /// <param name="intfNum">Receives the interface number of the resource.</param>
        /// <returns>VISA status code.</returns>
        public static int viParseRsrc(IntPtr sesn, string rsrcName, out HardwareInterfaceType intfType, 
            out Int16 intfNum)
        {
            try
            {
                // rsrcName is parsed without opening anything. intfType and intfNum are meaningful
                // only on a non-negative status.
                return ParseRsrc(sesn, rsrcName, out intfType, out intfNum);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Parses a resource string to get extended interface information.
        /// </summary>
        /// <param name="rmSesn">Unique logical identifier to a session (unlike most VISA calls, here it is the Resource Manager session and not the actual device session).</param>
        /// <param name="rsrcName">Unique symbolic name of a resource.</param>
        /// <param name="intfType">Receives the interface type of the resource.</param>
        /// <param name="intfNum">Receives the board number for the given resource.</param>
        /// <param name="rsrcClass">Receives the resource class (for example, "ALRIREN") for the given resource.</param>
        /// <param name="expandedUnaliasedName">Receives the expanded version of the VISA resource name.</param>
        /// <param name="aliasIfExists">Receives the alias for the given VISA resource name.</param>
        /// <returns>VISA status code.</returns>
        public static int viParseRsrcEx(IntPtr rmSesn, string rsrcName, out HardwareInterfaceType intfType,
            out Int16 intfNum, StringBuilder rsrcClass, StringBuilder expandedUnaliasedName, StringBuilder aliasIfExists)
        {
            try
            {
                // intfType and intfNum are meaningful only on a non-negative status, and the same
                // holds for the three StringBuilders.
                return ParseRsrcEx(rmSesn, rsrcName, out intfType, out intfNum, rsrcClass, expandedUnaliasedName,
                    aliasIfExists);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Queries a VISA system to locate the resources associated with a specified interface.
        /// </summary>
        /// <param name="sesn">Unique logical identifier to a session</param>
        /// <param name="expr">Regular expression followed by an optional logical expression.</param>
        /// <param name="findList">Receives the find list of all resources that match the given expression.</param>
        /// <param name="retcnt">Number of matches.</param>
        /// <param name="alrirenDesc">Receives the first resource found.</param>
        /// <returns>VISA status code.</returns>
        public static int viFindRsrc(IntPtr sesn, string expr, out VisaHandle findList, out int retcnt,
            StringBuilder alrirenDesc)
        {
            try
            {
                IntPtr findListParam;
                // retcnt and alrirenDesc are written even when the search fails, so callers check
                // status before using either.
                int status = FindRsrc(sesn, expr, out findListParam, out retcnt, alrirenDesc);
                if(status >= 0)
                {
                    // Only a successful search produces a find list. It must be closed once the
                    // caller is done walking it.
                    findList = new VisaHandle(findListParam);
                }
                else
                {
                    findList = null;
                }
                return status;
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Gets the next device match referenced by find list id.
        /// </summary>
        /// <param name="findList">Host list identifier created by viFindRsrc (C.) operation.</param>
        /// <param name="alrirenDesc">Receives the resource name of the next resource found.</param>
        /// <returns>VISA status code.</returns>
        public static int viFindNext(IntPtr findList, StringBuilder alrirenDesc)
        {
            try
            {
                // Calling this more than retcnt - 1 times after viFindRsrc runs past the end of
                // the list, and the driver then reports a negative status.
                return FindNext(findList, alrirenDesc);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Enables notification of a VISA event identified by eventType for the specified session.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="eventType">Logical event name.</param>
        /// <param name="mechanism">Notification mechanism by which an event is to be received.</param>
        /// <returns>VISA status code.</returns>
        public static int viEnableEvent(IntPtr vi, EventType eventType, Int16 mechanism)
        {
            try
            {
                // The context argument is always passed as 0.
                return EnableEvent(vi, eventType, mechanism, 0);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Disables notification of the event type specified.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="eventType">Logical event name.</param>
        /// <param name="mechanism">Specifies event handling mechanisms to be disabled (queuing and/or handler callback).</param>
        /// <returns>VISA status code.</returns>
        public static int viDisableEvent(IntPtr vi, EventType eventType, Int16 mechanism)
        {
            try
            {
                // mechanism takes the same values as in viEnableEvent, and it is passed as is.
                return DisableEvent(vi, eventType, mechanism);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Discards events of the specified type from the queue.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="eventType">Logical event name.</param>
        /// <param name="mechanism">Specifies event handling mechanisms to be affected.</param>
        /// <returns>VISA status code.</returns>
        public static int viDiscardEvents(IntPtr vi, int eventType, Int16 mechanism)
        {
            try
            {
                // Unlike the other event wrappers, eventType is a raw int here.
                return DiscardEvents(vi, eventType, mechanism);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// The locks the session for the access type requested.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="lockType">Requested lock type</param>
        /// <param name="timeout">Milliseconds to wait for the lock to be acquired.</param>
        /// <param name="requestedKey">                     
        /// Specifies a user-supplied key that is to be used to share a lock.         
        /// A session that wants to share another session's lock  can use the key value of the owning session as this parameter; in this case each shared session owns the lock.
        /// </param>
        /// <param name="accesskey">Specifies an empty string buffer in which the viLock operation returns the shared lock key assigned by VISA when the operation succeeds.</param>
        /// <returns>VISA status code.</returns>
        public static int viLock(IntPtr vi, AccessModes lockType, int timeout, string requestedKey, 
            StringBuilder accesskey)
        {
            try
            {
                // Pass a null requestedKey for a lock that is not shared. accesskey's capacity
                // must fit the key the driver returns.
                return Lock(vi, lockType, timeout, requestedKey, accesskey);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Releases the lock on the VISA session in which this operation is invoked.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <returns>VISA status code.</returns>
        public static int viUnlock(IntPtr vi)
        {
            try
            {
                // Locks on a session nest, so each successful viLock needs its own viUnlock.
                return Unlock(vi);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Suspends until the specified event occurs or until the specified timeout period expires.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="inEventType">Logical event identifier.</param>
        /// <param name="timeout">Timeout value in milliseconds</param>
        /// <param name="outContext">A handle specifying the unique occurrence of an EN_VISA_EVENT event. Use this handle in the viClose operation to deallocate system resources.</param>
        /// <returns>VISA status code.</returns>
        public static int viWaitOnEvent(IntPtr vi, EventType inEventType, int timeout, out VisaHandle outContext)
        {
            try
            {
                IntPtr outContextParam;
                // The receiver for the event type that actually arrived is passed as 0. This
                // wrapper therefore reports only the context handle and never which event type
                // fired.
                int status = WaitOnEvent(vi, inEventType, timeout, 0, out outContextParam);
                if(status >= 0)
                {
                    // The context is wrapped only on a non-negative status. On an error outContext
                    // is null, so callers test it before passing it on to viClose.
                    outContext = new VisaHandle(outContextParam);
                }
                else
                {
                    outContext = null;
                }
                return status;
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Specifies the event handler function for the specified event for the specified 
        /// session.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session</param>
        /// <param name="eventType">Logical event name</param>
        /// <param name="handler">Event handler function</param>
        /// <returns>VISA status code</returns>
        public static int viInstallHandler(IntPtr vi, EventType eventType, VisaDllEventHandler handler)
        {
            try
            {
                // Marshaling the delegate to a native function pointer does not keep the delegate
                // alive. The caller must hold a reference to handler for as long as it is
                // installed, or the garbage collector can reclaim it while the driver can still
                // call it. The user handle is always passed as 0.
                return InstallHandler(vi, eventType, handler, 0);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Uninstalls the event handler for the specified event for the specified session.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="eventType">Logical event name.</param>
        /// <param name="handler">Event handler function</param>
        /// <returns>VISA status code</returns>
        public static int viUninstallHandler(IntPtr vi, EventType eventType, VisaDllEventHandler handler)
        {
            try
            {
                // The same delegate and the same user handle of 0 as in viInstallHandler are
                // passed, so the pair matches what was installed.
                return UninstallHandler(vi, eventType, handler, 0);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Sends out a command that generates a trigger.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="protocol">Trigger protocol to use during assertion</param>
        /// <returns>VISA status code.</returns>
        public static int viAssertTrigger(IntPtr vi, Int16 protocol)
        {
            try
            {
                // The raw Int16 overload forwards protocol numbers that no TriggerProtocol member
                // names.
                return AssertTrigger(vi, protocol);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Sends out a command that generates a trigger.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="protocol">Trigger protocol to use during assertion</param>
        /// <returns>VISA status code.</returns>
        public static int viAssertTrigger(IntPtr vi, TriggerProtocol protocol)
        {
            try
            {
                // The enum is marshaled as its underlying integer value.
                return AssertTrigger(vi, protocol);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Reads data from device or interface asynchronously.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="buf">Receives the result.</param>
        /// <param name="count">Number of bytes to be read.</param>
        /// <param name="jobId">Receives the job identifier of the asynchronous operation.</param>
        /// <returns>VISA status code.</returns>
        public static int viReadAsync(IntPtr vi, IntPtr buf, int count, out int jobId)
        {
            try
            {
                // jobId is the only handle viTerminate accepts for ending this read. Callers keep
                // it until the transfer is finished.
                return ReadAsync(vi, buf, count, out jobId);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Reads the status byte of the service request.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="status">Returns the status byte that was read from the device/interface.</param>
        /// <returns>VISA status code.</returns>
        public static int viReadSTB(IntPtr vi, out Int16 status)
        {
            try
            {
                // status holds the byte only when the return code is non-negative.
                return ReadSTB(vi, out status);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Reads data synchronously and stores the transferred data in a file.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="fileName">Name of file towhich read data is to be written</param>
        /// <param name="count">Number of bytes to be read.</param>
        /// <param name="retCount">Number of bytes read.</param>
        /// <returns>VISA status code.</returns>
        public static int viReadToFile(IntPtr vi, string fileName, int count, out int retCount)
        {
            try
            {
                // count caps the bytes read, and retCount reports how many reached the file.
                return ReadToFile(vi, fileName, count, out retCount);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Terminates an asynchronous operation by passing the specified jobid to the library.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="jobId">Specifies an operation identifier.</param>
        /// <returns>VISA status code.</returns>
        public static int viTerminate(IntPtr vi, int jobId)
        {
            try
            {
                // The degree argument is always passed as 0, so only jobId selects what is ended.
                return Terminate(vi, 0, jobId);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Asynchronously writes data to device or interface.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="buf">Write buffer containing the data</param>
        /// <param name="count">Number of bytes to be written.</param>
        /// <param name="jobId">Receives the job identifier of the asynchronous operation.</param>
        /// <returns>VISA status code.</returns>
        public static int viWriteAsync(IntPtr vi, IntPtr buf, int count, out int jobId)
        {
            try
            {
                // Until the job is done, the data behind buf still belongs to the transfer.
                // Changing or freeing it early changes or loses what reaches the device.
                return WriteAsync(vi, buf, count, out jobId);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Take data from a file and write it out synchronously.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="fileName">Name of file from which data is to be written.</param>
        /// <param name="count">Number of bytes to be written.</param>
        /// <param name="retCount">Number of bytes transferred.</param>
        /// <returns>VISA status code.</returns>
        public static int viWriteFromFile(IntPtr vi, string fileName, int count, out int retCount)
        {
            try
            {
                // count caps the bytes taken from the file, and retCount reports how many were
                // sent.
                return WriteFromFile(vi, fileName, count, out retCount);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Controls the state of the GPIB Remote Enable (REN) interface line, and optionally the remote/local state of the device.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="mode">Specifies the state of the REN line and optionally the device remote/local state.</param>
        /// <returns>VISA status code.</returns>
        public static int viGpibControlREN(IntPtr vi, RenMode mode)
        {
            try
            {
                // The mode alone decides both the REN line state and whether the device is also
                // moved to remote or local.
                return GpibControlREN(vi, mode);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Asserts or deasserts the GPIB ATN interface line.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="mode">Specifies the state of the ATN line and optionally the local active controller state.</param>
        /// <returns>VISA status code.</returns>
        public static int viGpibControlATN(IntPtr vi, AtnMode mode)
        {
            try
            {
                // The mode also sets whether the local controller stays active.
                return GpibControlATN(vi, mode);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Tells the addressed GPIB device that it is now the Active Controller by asserting ATN and sending the Take Control (TCT) message.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="primAddr">Primary address of the GPIB device to which you want to pass control.</param>
        /// <param name="secAddr">Secondary address of the targeted GPIB device</param>
        /// <returns>VISA status code.</returns>
        public static int viGpibPassControl(IntPtr vi, short primAddr, short secAddr)
        {
            try
            {
                // In IEEE 488 a primary address is 0 to 30. secAddr is forwarded as given.
                return GpibPassControl(vi, primAddr, secAddr);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Write GPIB command bytes on the bus.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="buf">Write buffer contains a sequence of command string. </param>
        /// <param name="count">Number of bytes to be written from the write buffer.</param>
        /// <param name="retCount">Number of bytes actually transferred.</param>
        /// <returns>VISA status code.</returns>
        public static int viGpibCommand(IntPtr vi, byte[] buf, int count, out int retCount)
        {
            try
            {
                // Bytes sent here go out as GPIB command bytes with ATN asserted, not as device
                // data. count must not exceed buf.Length.
                return GpibCommand(vi, buf, count, out retCount);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Asserts the GPIB IFC (Interface Clear) interface line for at least 100 microseconds, making the GPIB interface controller in charge (CIC) of the GPIB bus.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <returns>VISA status code.</returns>
        public static int viGpibSendIFC(IntPtr vi)
        {
            try
            {
                // The session must refer to an interface able to become controller in charge.
                return GpibSendIFC(vi);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Flushes the specified buffers associated with the specified session.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="mask">Specifies the action to be taken with flushing the buffer.</param>
        /// <returns>VISA status code.</returns>
        public static int viFlush(IntPtr vi, BufferTypes mask)
        {
            try
            {
                // The enum mask is forwarded as is. Flags can be combined with bitwise OR.
                return Flush(vi, mask);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Flushes the specified buffers associated with the specified session.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="mask">Specifies the action to be taken with flushing the buffer.</param>
        /// <returns>VISA status code.</returns>
        public static int viFlush(IntPtr vi, Int16 mask)
        {
            try
            {
                // This is the raw form for bit masks that no BufferTypes member names.
                return Flush(vi, mask);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Set the size for the format I/O maintained by VISA system for one or more of the following buffers: formatted I/O read buffer, I/O write buffer and I/O port buffer.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="mask">Specifies the buffer mask of type of buffer to be changed.</param>
        /// <param name="size">Size of the buffers identified by the mask parameter.</param>
        /// <returns>VISA status code.</returns>
        public static int viSetBuf(IntPtr vi, BufferTypes mask, int size)
        {
            try
            {
                // The size applies to each buffer selected in mask.
                return SetBuf(vi, mask, size);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Reads in an 8-bit value from the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="val8">Read the 8-bit value.</param>
        /// <returns>VISA status code.</returns>
        public static int viIn8(IntPtr vi, AddressSpace space, int offset, out byte val8)
        {
            try
            {
                // A 32-bit offset. Use viIn8Ex for offsets beyond int.MaxValue.
                return In8(vi, space, offset, out val8);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Reads in an 8-bit value from the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="val8">Read the 8-bit value.</param>
        /// <returns>VISA status code.</returns>
        public static int viIn8Ex(IntPtr vi, AddressSpace space, long offset, out byte val8)
        {
            try
            {
                // A 64-bit offset form of viIn8.
                return In8Ex(vi, space, offset, out val8);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Reads in a 16-bit value from the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="val16">Read the 16-bit value.</param>
        /// <returns>VISA status code.</returns>
        public static int viIn16(IntPtr vi, AddressSpace space, int offset, out Int16 val16)
        {
            try
            {
                // A 16-bit read. The offset is in bytes.
                return In16(vi, space, offset, out val16);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Reads in a 16-bit value from the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="val16">Read the 16-bit value.</param>
        /// <returns>VISA status code.</returns>
        public static int viIn16Ex(IntPtr vi, AddressSpace space, long offset, out Int16 val16)
        {
            try
            {
                // A 64-bit offset form of viIn16.
                return In16Ex(vi, space, offset, out val16);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Reads in an 32-bit value from the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="val32">Read the 32-bit value.</param>
        /// <returns>VISA status code.</returns>
        public static int viIn32(IntPtr vi, AddressSpace space, int offset, out int val32)
        {
            try
            {
                // A 32-bit read. The offset is in bytes.
                return In32(vi, space, offset, out val32);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Reads in an 32-bit value from the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="val32">Read the 32-bit value.</param>
        /// <returns>VISA status code.</returns>
        public static int viIn32Ex(IntPtr vi, AddressSpace space, long offset, out int val32)
        {
            try
            {
                // A 64-bit offset form of viIn32.
                return In32Ex(vi, space, offset, out val32);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Reads in an 64-bit value from the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="val64">Read the 64-bit value.</param>
        /// <returns>VISA status code.</returns>
        public static int viIn64(IntPtr vi, AddressSpace space, int offset, out Int64 val64)
        {
            try
            {
                // A 64-bit read with a 32-bit offset.
                return In64(vi, space, offset, out val64);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Reads in an 64-bit value from the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="val64">Read the 64-bit value.</param>
        /// <returns>VISA status code.</returns>
        public static int viIn64Ex(IntPtr vi, AddressSpace space, long offset, out Int64 val64)
        {
            try
            {
                // A 64-bit read with a 64-bit offset.
                return In64Ex(vi, space, offset, out val64);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data to local memory from the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf8">Data to read the 8-bit value of the destination address.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveIn8(IntPtr vi, AddressSpace space, int offset, int length, byte[] buf8)
        {
            try
            {
                // buf8 must hold at least length bytes.
                return MoveIn8(vi, space, offset, length, buf8);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data to local memory from the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf8">Data to read the 8-bit value of the destination address.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveIn8Ex(IntPtr vi, AddressSpace space, long offset, int length, byte[] buf8)
        {
            try
            {
                // buf8 must hold at least length bytes. The offset may exceed 2 GB.
                return MoveIn8Ex(vi, space, offset, length, buf8);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data to local memory from the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf16">Data to read the 16-bit value of the destination address.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveIn16(IntPtr vi, AddressSpace space, int offset, int length, Int16[] buf16)
        {
            try
            {
                // buf16 must hold at least length elements, which is 2 × length bytes.
                return MoveIn16(vi, space, offset, length, buf16);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data to local memory from the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf16">Data to read the 16-bit value of the destination address.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveIn16Ex(IntPtr vi, AddressSpace space, long offset, int length, Int16[] buf16)
        {
            try
            {
                // buf16 must hold at least length elements.
                return MoveIn16Ex(vi, space, offset, length, buf16);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data to local memory from the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf32">Data to read the 32-bit value of the destination address.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveIn32(IntPtr vi, AddressSpace space, int offset, int length, int[] buf32)
        {
            try
            {
                // buf32 must hold at least length elements, which is 4 × length bytes.
                return MoveIn32(vi, space, offset, length, buf32);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data to local memory from the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf32">Data to read the 32-bit value of the destination address.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveIn32Ex(IntPtr vi, AddressSpace space, long offset, int length, int[] buf32)
        {
            try
            {
                // buf32 must hold at least length elements.
                return MoveIn32Ex(vi, space, offset, length, buf32);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data to local memory from the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf64">Data to read the 64-bit value of the destination address.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveIn64(IntPtr vi, AddressSpace space, int offset, int length, Int64[] buf64)
        {
            try
            {
                // buf64 must hold at least length elements, which is 8 × length bytes.
                return MoveIn64(vi, space, offset, length, buf64);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data to local memory from the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf64">Data to read the 64-bit value of the destination address.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveIn64Ex(IntPtr vi, AddressSpace space, long offset, int length, Int64[] buf64)
        {
            try
            {
                // buf64 must hold at least length elements.
                return MoveIn64Ex(vi, space, offset, length, buf64);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data from local memory to the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf8">Data containing the 8-bit values to be written.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveOut8(IntPtr vi, AddressSpace space, int offset, int length, byte[] buf8)
        {
            try
            {
                // The driver reads the first length bytes of buf8.
                return MoveOut8(vi, space, offset, length, buf8);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data from local memory to the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf8">Data containing the 8-bit values to be written.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveOut8Ex(IntPtr vi, AddressSpace space, long offset, int length, byte[] buf8)
        {
            try
            {
                // The driver reads the first length bytes of buf8. The offset may exceed 2 GB.
                return MoveOut8Ex(vi, space, offset, length, buf8);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data from local memory to the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf16">Data containing the 16-bit values to be written.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveOut16(IntPtr vi, AddressSpace space, int offset, int length, Int16[] buf16)
        {
            try
            {
                // The driver reads the first length elements of buf16.
                return MoveOut16(vi, space, offset, length, buf16);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data from local memory to the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf16">Data containing the 16-bit values to be written.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveOut16Ex(IntPtr vi, AddressSpace space, long offset, int length, Int16[] buf16)
        {
            try
            {
                // The driver reads the first length elements of buf16.
                return MoveOut16Ex(vi, space, offset, length, buf16);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data from local memory to the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf32">Data containing the 32-bit values to be written.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveOut32(IntPtr vi, AddressSpace space, int offset, int length, int[] buf32)
        {
            try
            {
                // The driver reads the first length elements of buf32.
                return MoveOut32(vi, space, offset, length, buf32);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data from local memory to the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf32">Data containing the 32-bit values to be written.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveOut32Ex(IntPtr vi, AddressSpace space, long offset, int length, int[] buf32)
        {
            try
            {
                // The driver reads the first length elements of buf32.
                return MoveOut32Ex(vi, space, offset, length, buf32);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data from local memory to the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf64">Data containing the 64-bit values to be written.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveOut64(IntPtr vi, AddressSpace space, int offset, int length, Int64[] buf64)
        {
            try
            {
                // The driver reads the first length elements of buf64.
                return MoveOut64(vi, space, offset, length, buf64);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data from local memory to the specified address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="length">Number of elements to transfer, where the data width of the elements to transfer is identical to the source data width.</param>
        /// <param name="buf64">Data containing the 64-bit values to be written.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveOut64Ex(IntPtr vi, AddressSpace space, long offset, int length, Int64[] buf64)
        {
            try
            {
                // The driver reads the first length elements of buf64.
                return MoveOut64Ex(vi, space, offset, length, buf64);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Writes an 8-bit value to the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="val8">Data to be written to the bus.</param>
        /// <returns>VISA status code.</returns>
        public static int viOut8(IntPtr vi, AddressSpace space, int offset, byte val8)
        {
            try
            {
                // The offset is in bytes, and the value goes out as a single 8-bit access.
                return Out8(vi, space, offset, val8);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Writes an 8-bit value to the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="val8">Data to be written to the bus.</param>
        /// <returns>VISA status code.</returns>
        public static int viOut8Ex(IntPtr vi, AddressSpace space, long offset, byte val8)
        {
            try
            {
                // A 64-bit offset form of viOut8.
                return Out8Ex(vi, space, offset, val8);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Writes a 16-bit value to the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="val16">Data to be written to the bus.</param>
        /// <returns>VISA status code.</returns>
        public static int viOut16(IntPtr vi, AddressSpace space, int offset, Int16 val16)
        {
            try
            {
                // The offset is in bytes, and the value goes out as a single 16-bit access.
                return Out16(vi, space, offset, val16);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Writes a 16-bit value to the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="val16">Data to be written to the bus.</param>
        /// <returns>VISA status code.</returns>
        public static int viOut16Ex(IntPtr vi, AddressSpace space, long offset, Int16 val16)
        {
            try
            {
                // A 64-bit offset form of viOut16.
                return Out16Ex(vi, space, offset, val16);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Writes a 32-bit value to the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="val32">Data to be written to the bus.</param>
        /// <returns>VISA status code.</returns>
        public static int viOut32(IntPtr vi, AddressSpace space, int offset, Int32 val32)
        {
            try
            {
                // The offset is in bytes, and the value goes out as a single 32-bit access.
                return Out32(vi, space, offset, val32);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Writes a 32-bit value to the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="val32">Data to be written to the bus.</param>
        /// <returns>VISA status code.</returns>
        public static int viOut32Ex(IntPtr vi, AddressSpace space, long offset, Int32 val32)
        {
            try
            {
                // A 64-bit offset form of viOut32.
                return Out32Ex(vi, space, offset, val32);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Writes a 64-bit value to the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="val64">Data to be written to the bus.</param>
        /// <returns>VISA status code.</returns>
        public static int viOut64(IntPtr vi, AddressSpace space, int offset, Int64 val64)
        {
            try
            {
                // A 64-bit write with a 32-bit offset.
                return Out64(vi, space, offset, val64);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Writes a 64-bit value to the specified memory space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="space">Specifies the address space(LOCAL, MEMORY).</param>
        /// <param name="offset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="val64">Data to be written to the bus.</param>
        /// <returns>VISA status code.</returns>
        public static int viOut64Ex(IntPtr vi, AddressSpace space, long offset, Int64 val64)
        {
            try
            {
                // A 64-bit write with a 64-bit offset.
                return Out64Ex(vi, space, offset, val64);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data from the specified source address space and offset to the specified destination address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="srcSpace">Specifies the address space of the source.</param>
        /// <param name="srcOffset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="srcWidth">Current width of the source data element.</param>
        /// <param name="destSpace">Specifies the address space of the destination.</param>
        /// <param name="destOffset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="destWidth">New width of each data element.</param>
        /// <param name="length">Number of elements of size  data width to move.</param>
        /// <returns>VISA status code.</returns>
        public static int viMove(IntPtr vi, AddressSpace srcSpace, int srcOffset, DataWidth srcWidth,
            AddressSpace destSpace, int destOffset, DataWidth destWidth, int length)
        {
            try
            {
                // Both offsets are 32-bit. length counts source-width elements, not bytes.
                return Move(vi, srcSpace,srcOffset, srcWidth, destSpace, destOffset, destWidth, length);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Moves a block of data from the specified source address space and offset to the specified destination address space and offset.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="srcSpace">Specifies the address space of the source.</param>
        /// <param name="srcOffset">Offset (in bytes) of the address or register from which to read.</param>
        /// <param name="srcWidth">Current width of the source data element.</param>
        /// <param name="destSpace">Specifies the address space of the destination.</param>
        /// <param name="destOffset">Offset (in bytes) of the address or register to which to write.</param>
        /// <param name="destWidth">New width of each data element.</param>
        /// <param name="length">Number of elements of size  data width to move.</param>
        /// <returns>VISA status code.</returns>
        public static int viMoveEx(IntPtr vi, AddressSpace srcSpace, long srcOffset, DataWidth srcWidth,
            AddressSpace destSpace, long destOffset, DataWidth destWidth, int length)
        {
            try
            {
                // This is the 64-bit offset form of viMove, with the same element counting.
                return MoveEx(vi, srcSpace,srcOffset, srcWidth, destSpace, destOffset, destWidth, length);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Sends Word Serial Protocol commands and queries to VXI message-based devices or servants.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="mode">Command transfer mode as specified by the VXI/VISA extensions.</param>
        /// <param name="cmd">Command to be sent to the device.</param>
        /// <param name="response">Response from a query or -1 if no response</param>
        /// <returns>VISA status code.</returns>
        public static int viVxiCommandQuery(IntPtr vi, VxiCommandMode mode, int cmd, out int response)
        {
            try
            {
                // response is valid only when the status is non-negative.
                return VxiCommandQuery(vi, mode, cmd, out response);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Allocates memory from a VXI device's memory service.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="size">Specifies the size of the allocation in bytes.</param>
        /// <param name="offset">Returns the offset of the allocated memory.</param>
        /// <returns>VISA status code.</returns>
        public static int viMemAlloc(IntPtr vi, int size, out int offset)
        {
            try
            {
                // The returned offset is valid only on a non-negative status, and it is later
                // passed to viMemFree.
                return MemAlloc(vi, size, out offset);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Allocates memory from a VXI device's memory service.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="size">Specifies the size of the allocation in bytes.</param>
        /// <param name="offset">Returns the offset of the allocated memory.</param>
        /// <returns>VISA status code.</returns>
        public static int viMemAllocEx(IntPtr vi, int size, out Int64 offset)
        {
            try
            {
                // The returned 64-bit offset is later passed to viMemFreeEx.
                return MemAllocEx(vi, size, out offset);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Frees memory previously allocated using the viMemAlloc (C.) operation.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="offset">Specifies the memory to free by offset.</param>
        /// <returns>VISA status code.</returns>
        public static int viMemFree(IntPtr vi, int offset)
        {
            try
            {
                // offset must be one returned by viMemAlloc on this session.
                return MemFree(vi, offset);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Frees memory previously allocated using the viMemAllocEx (C.) operation.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="offset">Specifies the memory to free by offset.</param>
        /// <returns>VISA status code.</returns>
        public static int viMemFreeEx(IntPtr vi, Int64 offset)
        {
            try
            {
                // offset must be one returned by viMemAllocEx on this session.
                return MemFreeEx(vi, offset);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Asserts the specified interrupt or signal.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="mode">How to assert the interrupt.</param>
        /// <param name="statusID">Status/ID value of an interrupt</param>
        /// <returns>VISA status code.</returns>
        public static int viAssertIntrSignal(IntPtr vi, VxiInterrupt mode, int statusID)
        {
            try
            {
                // mode selects how the interrupt is asserted, and statusID is passed with it.
                return AssertIntrSignal(vi, mode, statusID);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Asserts the specified signal.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="line">VXI Utility Bus Line.</param>
        /// <returns>VISA status code.</returns>
        public static int viAssertUtilSignal(IntPtr vi, VxiUtilitySignal line)
        {
            try
            {
                // Only the utility bus line named by line is asserted.
                return AssertUtilSignal(vi, line);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Maps the specified trigger source line to the specified trigger destination line.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="trigSrc">Source line from which to map.</param>
        /// <param name="trigDest">Destination line to which to map.</param>
        /// <returns>VISA status code.</returns>
        public static int viMapTrigger(IntPtr vi, TriggerLine trigSrc, TriggerLine trigDest)
        {
            try
            {
                // The mode argument is always passed as 0.
                return MapTrigger(vi, trigSrc, trigDest, 0);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Undo a previous map from the specified trigger source line to the specified trigger destination line.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="trigSrc">Source line used in previous map.</param>
        /// <param name="trigDest">Destination line used in previous map.</param>
        /// <returns>VISA status code.</returns>
        public static int viUnmapTrigger(IntPtr vi, TriggerLine trigSrc, TriggerLine trigDest)
        {
            try
            {
                // trigSrc and trigDest must name the same pair used in an earlier viMapTrigger
                // call.
                return UnmapTrigger(vi, trigSrc, trigDest);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Performs a USB control pipe transfer to the device.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="bmRequestType">bmRequestType parameter of the setup stage of a USB control transfer.</param>
        /// <param name="bRequest">bRequest parameter of the setup stage of a USB control transfer.</param>
        /// <param name="wValue">wValue parameter of the setup stage of a USB control transfer.</param>
        /// <param name="wIndex">wIndex parameter of the setup stage of a USB control transfer. This is usually the index of the interface or endpoint.</param>
        /// <param name="wLength">wLength parameter of the setup stage of a USB control transfer. This value also specifies the amount of data to send in the optional data stage of the control transfer.</param>
        /// <param name="buf">Buffer containing the data to send in the optional data stage of the control transfer.</param>
        /// <returns>VISA status code.</returns>
        public static int viUsbControlOut(IntPtr vi, Int16 bmRequestType, Int16 bRequest, Int16 wValue, 
            Int16 wIndex, Int16 wLength, byte[] buf)
        {
            try
            {
                // The Int16 arguments carry the same 16 bits as USB's unsigned setup fields.
                // Values above 32767 are passed as their negative counterparts: 0x8000 goes as
                // -32768, and 0xFFFF goes as -1. buf must hold at least wLength bytes for the data
                // stage.
                return UsbControlOut(vi, bmRequestType, bRequest, wValue, wIndex, wLength, buf);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        /// <summary>
        /// Performs a USB control pipe transfer from the device.
        /// </summary>
        /// <param name="vi">Unique logical identifier to a session.</param>
        /// <param name="bmRequestType">bmRequestType parameter of the setup stage of a USB control transfer.</param>
        /// <param name="bRequest">bRequest parameter of the setup stage of a USB control transfer.</param>
        /// <param name="wValue">wValue parameter of the setup stage of a USB control transfer.</param>
        /// <param name="wIndex">wIndex parameter of the setup stage of a USB control transfer. This is usually the index of the interface or endpoint.</param>
        /// <param name="wLength">wLength parameter of the setup stage of a USB control transfer. This value also specifies the size of the data buffer to receive the data from the optional data stage of the control transfer.</param>
        /// <param name="buf">Buffer to receive data from the optional data stage of the control transfer..</param>
        /// <param name="retCnt">Actual number of bytes that the data stage of the transfer transferred.</param>
        /// <returns>VISA status code.</returns>
        public static int viUsbControlIn(IntPtr vi, Int16 bmRequestType, Int16 bRequest, Int16 wValue, 
            Int16 wIndex, Int16 wLength, byte[] buf, out Int16 retCnt)
        {
            try
            {
                // buf must have room for at least wLength bytes because the driver writes the data
                // stage into it. Only the first retCnt bytes come from this transfer.
                return UsbControlIn(vi, bmRequestType, bRequest, wValue, wIndex, wLength, buf, out retCnt);
            }
            catch(DllNotFoundException ex)
            {
                throw ExceptionBuilder.VisaNotFound(ex);
            }
            catch(EntryPointNotFoundException ex)
            {
                throw ExceptionBuilder.VisaOperationNotFound(ex);
            }
        }

        #endregion
    }
}
