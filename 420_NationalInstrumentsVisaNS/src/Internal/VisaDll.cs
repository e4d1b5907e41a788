/*
 * Binds each VISA driver operation used here to both the 32-bit and the 64-bit driver DLL, and
 * routes every call to the one that matches the running process. Most operations follow one chain:
 * a pair of extern imports sharing a native entry point, a private selector that branches on
 * Is64BitProcess, and a public wrapper that catches the loader's DllNotFoundException and
 * EntryPointNotFoundException and throws what ExceptionBuilder returns instead. Wrappers that
 * receive a session, find list or event context from the driver wrap it in a VisaHandle only when
 * the status is not negative. Apart from that sign test, every status code goes back to the caller
 * unread, so callers must check each one.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.VisaNS.Internal
{
    /// <summary>
    /// SuppressUnmanagedCodeSecurity tells the runtime to skip its stack walk for the
    /// unmanaged-code permission on each call into these imports; that walk only applies where code
    /// access security is enforced. The class is sealed and has only static members, so it serves
    /// purely as a container for the interop calls and their 32/64-bit routing.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal sealed class VisaDll
    {
        /// <summary>
        /// Both file names are declared up front, but DllImport resolves a library only on the
        /// first call to an import that names it. Because each selector calls only one side, a
        /// 32-bit process never tries to load the 64-bit file and a 64-bit process never loads the
        /// 32-bit one, so only the driver matching the process needs to be installed.
        /// </summary>
        private const string VisaDriverFileName32 = "Visa32.Dll";
        private const string VisaDriverFileName64 = "Visa64.Dll";
        /// <summary>
        /// IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one. The value is computed once,
        /// when the type is initialized, and every selector below branches on this single field, so
        /// one process can never mix calls into the two DLLs.
        /// </summary>
        private static readonly bool Is64BitProcess = IntPtr.Size == 8;

        /// <summary>
        /// The private constructor stops anyone creating an instance; every member is static.
        /// </summary>
        private VisaDll() { }
    #region P/Invoke

        /// <summary>
        /// The fixed-argument VISA functions are declared StdCall, the convention they use on
        /// 32-bit Windows; on x64 there is one calling convention and this setting has no effect.
        /// SetLastError is false throughout because the driver reports status through the int
        /// return value, not the Win32 last-error slot, so capturing it after each call would be
        /// wasted work.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOpenDefaultRM")]
        private static extern int OpenDefaultRM32(out IntPtr sesn);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOpenDefaultRM")]
        private static extern int OpenDefaultRM64(out IntPtr sesn);

        /// <summary>
        /// Each private selector of this shape forwards its arguments unchanged to the import
        /// matching the process bitness. Keeping the branch here leaves the public wrapper with
        /// only the handle wrapping and error translation, and gives every operation a single place
        /// to change if the bitness test ever changes.
        /// </summary>
        private static int OpenDefaultRM(out IntPtr sesn)
        {
            return Is64BitProcess ? OpenDefaultRM64(out sesn) : OpenDefaultRM32(out sesn);
        }

        /// <summary>
        /// Opens the default resource manager session, the session from which resources are found,
        /// parsed and opened. The raw handle becomes a VisaHandle only when the status is zero or
        /// positive; on a negative status sesn is null. A positive status is a success code
        /// carrying extra information and still yields a handle, so callers should test for a
        /// negative status rather than for zero.
        /// </summary>
        public static int viOpenDefaultRM(out VisaHandle sesn)
        {
            try
            {
                IntPtr rawHandle;
                int returnValue = OpenDefaultRM(out rawHandle);
                // The handle is wrapped only after the status is known, so no wrapper is ever made
                // around a value the driver did not produce; a negative code leaves sesn null and
                // the code is still returned.
                sesn = returnValue < 0 ? null : new VisaHandle(rawHandle);
                return returnValue;
            }
            catch (DllNotFoundException e)
            {
                // Loader failures show up on the first call, when the runtime first binds the DLL,
                // not when the type loads. The exception that ExceptionBuilder.VisaNotFound builds
                // from e is thrown in place of the raw DllNotFoundException; the wrappers that
                // follow repeat this same pair of catch blocks.
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                // EntryPointNotFoundException means the DLL loaded but does not export the name
                // given in EntryPoint; it is replaced by what
                // ExceptionBuilder.VisaOperationNotFound returns, so callers can tell a missing
                // driver from a missing operation.
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// rsrcName is marshalled as a null-terminated ANSI string (LPStr), so characters outside
        /// the system code page cannot pass through unchanged. openTimeout is handed to the driver
        /// as is; the access mode value goes across as its numeric form.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOpen")]
        private static extern int Open32(IntPtr sesn, [MarshalAs(UnmanagedType.LPStr)] string rsrcName, AccessModes accessMode, int openTimeout, out IntPtr vi);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOpen")]
        private static extern int Open64(IntPtr sesn, [MarshalAs(UnmanagedType.LPStr)] string rsrcName, AccessModes accessMode, int openTimeout, out IntPtr vi);

        private static int Open(IntPtr sesn, string rsrcName, AccessModes accessMode, int openTimeout, out IntPtr vi)
        {
            return Is64BitProcess ? Open64(sesn, rsrcName, accessMode, openTimeout, out vi) : Open32(sesn, rsrcName, accessMode, openTimeout, out vi);
        }

        /// <summary>
        /// Opens a session to the named resource through sesn, which must be a resource manager
        /// session from viOpenDefaultRM that is still open. It takes the raw IntPtr rather than a
        /// VisaHandle, so the caller is responsible for keeping that session alive for the call. As
        /// with viOpenDefaultRM, vi becomes a VisaHandle only for a non-negative status and is null
        /// otherwise.
        /// </summary>
        public static int viOpen(IntPtr sesn, string rsrcName, AccessModes accessMode, int openTimeout, out VisaHandle vi)
        {
            try
            {
                IntPtr rawHandle;
                int returnValue = Open(sesn, rsrcName, accessMode, openTimeout, out rawHandle);
                vi = returnValue < 0 ? null : new VisaHandle(rawHandle);
                return returnValue;
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// viClose takes only the object handle and returns a status like every other import.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viClose")]
        private static extern int Close32(IntPtr vi);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viClose")]
        private static extern int Close64(IntPtr vi);

        private static int Close(IntPtr vi)
        {
            return Is64BitProcess ? Close64(vi) : Close32(vi);
        }

        /// <summary>
        /// Closes any VISA object given as a raw handle: a session, a find list from viFindRsrc, or
        /// an event context from viWaitOnEvent. Because it receives an IntPtr, not a VisaHandle,
        /// nothing here marks the handle as closed; whatever owns it must stop using it after this
        /// call, or a later call would pass a stale value to the driver.
        /// </summary>
        public static int viClose(IntPtr vi)
        {
            try
            {
                return Close(vi);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// There are two viRead shapes per bitness. This StringBuilder form marshals the builder as
        /// an ANSI character buffer, and on return the text is taken up to the first zero byte, so
        /// binary responses or data containing zero bytes should use the byte[] form, which keeps
        /// every byte.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viRead")]
        private static extern int Read32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buf, int count, out int retCount);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viRead")]
        private static extern int Read64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buf, int count, out int retCount);

        /// <summary>
        /// The byte[] form passes the array as a pointer to unsigned bytes. Byte arrays are
        /// blittable, so the runtime pins the array for the duration of the call and the driver
        /// writes straight into it with no copy back.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viRead")]
        private static extern int Read32(IntPtr vi, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] byte[] buf, int count, out int retCount);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viRead")]
        private static extern int Read64(IntPtr vi, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] byte[] buf, int count, out int retCount);

        /// <summary>
        /// C# overload resolution picks Read32 or Read64 by the type of buf, so the StringBuilder
        /// and byte[] paths stay separate all the way down to the import.
        /// </summary>
        private static int Read(IntPtr vi, StringBuilder buf, int count, out int retCount)
        {
            return Is64BitProcess ? Read64(vi, buf, count, out retCount) : Read32(vi, buf, count, out retCount);
        }

        /// <summary>
        /// count is the most bytes the driver may store and must not exceed the builder's capacity,
        /// because the driver sees only count, not the buffer size. retCount receives the number
        /// actually read, which can be smaller than count when the read ends early, for instance on
        /// a termination character or END.
        /// </summary>
        public static int viRead(IntPtr vi, StringBuilder buf, int count, out int retCount)
        {
            try
            {
                return Read(vi, buf, count, out retCount);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// Same routing as the text form, chosen here because buf is a byte array.
        /// </summary>
        private static int Read(IntPtr vi, byte[] buf, int count, out int retCount)
        {
            return Is64BitProcess ? Read64(vi, buf, count, out retCount) : Read32(vi, buf, count, out retCount);
        }

        /// <summary>
        /// Binary read into buf, with count no larger than buf.Length. Example: a 1024-byte array,
        /// count 1024, and a device that sends 10 bytes and then signals END gives retCount 10, and
        /// only buf[0] to buf[9] hold new data; the caller should use retCount, not the array
        /// length, as the size of what arrived.
        /// </summary>
        public static int viRead(IntPtr vi, byte[] buf, int count, out int retCount)
        {
            try
            {
                return Read(vi, buf, count, out retCount);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The string form converts buf to ANSI text before the call. count is the number of bytes
        /// to send from that converted text; for a single-byte code page it equals buf.Length, and
        /// it must not exceed the converted length because the driver reads exactly count bytes
        /// from the pointer it gets.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viWrite")]
        private static extern int Write32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string buf, int count, out int retCount);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viWrite")]
        private static extern int Write64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string buf, int count, out int retCount);

        private static int Write(IntPtr vi, string buf, int count, out int retCount)
        {
            return Is64BitProcess ? Write64(vi, buf, count, out retCount) : Write32(vi, buf, count, out retCount);
        }

        /// <summary>
        /// retCount reports how many bytes the driver accepted; it can be less than count, so a
        /// caller that needs every byte sent must compare the two and send the remainder.
        /// </summary>
        public static int viWrite(IntPtr vi, string buf, int count, out int retCount)
        {
            try
            {
                return Write(vi, buf, count, out retCount);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The byte[] write imports pass the array as unsigned bytes, pinned for the call, so the
        /// driver reads the caller's array directly.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viWrite")]
        private static extern int Write32(IntPtr vi, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] byte[] buf, int count, out int retCount);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viWrite")]
        private static extern int Write64(IntPtr vi, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] byte[] buf, int count, out int retCount);

        private static int Write(IntPtr vi, byte[] buf, int count, out int retCount)
        {
            return Is64BitProcess ? Write64(vi, buf, count, out retCount) : Write32(vi, buf, count, out retCount);
        }

        /// <summary>
        /// Sends buf[0] to buf[count-1] as raw bytes; zero bytes and values outside any code page
        /// pass unchanged, which the string form cannot guarantee. Example: count 3 on a 10-byte
        /// array sends only the first three bytes.
        /// </summary>
        public static int viWrite(IntPtr vi, byte[] buf, int count, out int retCount)
        {
            try
            {
                return Write(vi, buf, count, out retCount);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// viBufWrite writes into the formatted I/O write buffer, the one viPrintf also fills,
        /// rather than going straight to the device as viWrite does. Data can therefore sit in that
        /// buffer until it is flushed with viFlush or the driver's own flush rules send it, so
        /// mixing this with viWrite on one session can change the order in which bytes reach the
        /// device.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viBufWrite")]
        private static extern int BufWrite32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string buffer, int count, out int retCount);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viBufWrite")]
        private static extern int BufWrite64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string buffer, int count, out int retCount);

        /// <summary>
        /// Byte-array variants of the same entry point, for binary data that must keep zero bytes.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viBufWrite")]
        private static extern int BufWrite32(IntPtr vi, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] byte[] buffer, int count, out int retCount);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viBufWrite")]
        private static extern int BufWrite64(IntPtr vi, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] byte[] buffer, int count, out int retCount);

        /// <summary>
        /// As with the read and write selectors, the buffer type alone decides which of the two
        /// imports per bitness is called.
        /// </summary>
        private static int BufWrite(IntPtr vi, string buffer, int count, out int retCount)
        {
            return Is64BitProcess ? BufWrite64(vi, buffer, count, out retCount) : BufWrite32(vi, buffer, count, out retCount);
        }

        /// <summary>
        /// count and retCount mean the same as for viWrite, except that retCount counts bytes
        /// accepted into the buffer, not bytes already sent to the device.
        /// </summary>
        public static int viBufWrite(IntPtr vi, string buffer, int count, out int retCount)
        {
            try
            {
                return BufWrite(vi, buffer, count, out retCount);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        private static int BufWrite(IntPtr vi, byte[] buffer, int count, out int retCount)
        {
            return Is64BitProcess ? BufWrite64(vi, buffer, count, out retCount) : BufWrite32(vi, buffer, count, out retCount);
        }

        /// <summary>
        /// Binary form of viBufWrite: buffer[0] to buffer[count-1] go into the formatted write
        /// buffer as raw bytes.
        /// </summary>
        public static int viBufWrite(IntPtr vi, byte[] buffer, int count, out int retCount)
        {
            try
            {
                return BufWrite(vi, buffer, count, out retCount);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// viScanf is a C function with a variable argument list, so these imports use Cdecl: the
        /// caller removes the arguments from the stack, the only arrangement a variable list
        /// allows. Each extern fixes one argument list after the format. The driver cannot see how
        /// many arguments actually follow or their types, so the conversions in scanSpecifier must
        /// consume exactly the arguments this overload passes, in this order and of these widths.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out, MarshalAs(UnmanagedType.LPArray)] sbyte[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out, MarshalAs(UnmanagedType.LPArray)] sbyte[] data);

        /// <summary>
        /// For counted-array conversions, count is passed by reference: the driver reads it as the
        /// capacity of data and writes back how many elements it stored. The array is pinned during
        /// the call, so the driver writes into it directly.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] byte[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] byte[] data);

        /// <summary>
        /// The 16-bit, 32-bit and floating-point array forms have the same shape. The element type
        /// chosen must match the width the format asks for, because the driver writes elements of
        /// that width into whatever array it is given.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out][MarshalAs(UnmanagedType.LPArray)] ushort[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out][MarshalAs(UnmanagedType.LPArray)] ushort[] data);

        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out][MarshalAs(UnmanagedType.LPArray)] short[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out][MarshalAs(UnmanagedType.LPArray)] short[] data);

        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out][MarshalAs(UnmanagedType.LPArray)] int[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out][MarshalAs(UnmanagedType.LPArray)] int[] data);

        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out][MarshalAs(UnmanagedType.LPArray)] uint[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out][MarshalAs(UnmanagedType.LPArray)] uint[] data);

        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out][MarshalAs(UnmanagedType.LPArray)] float[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out][MarshalAs(UnmanagedType.LPArray)] float[] data);

        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out][MarshalAs(UnmanagedType.LPArray)] double[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out][MarshalAs(UnmanagedType.LPArray)] double[] data);

        /// <summary>
        /// Text form: count by reference carries the room available in data in and the number of
        /// characters stored out, so the builder's capacity must be at least the count passed in.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder data);

        /// <summary>
        /// Format-only form, for specifiers with no conversion that stores a value; any storing
        /// conversion would write through an argument that is not there.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier);

        /// <summary>
        /// Single-value forms pass one pointer to a receiver. The format must contain exactly one
        /// storing conversion whose type matches the receiver: a 32-bit integer here, a double in
        /// the next pair, a single character in the last pair.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, out int receiver);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, out int receiver);

        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, out double receiver);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, out double receiver);

        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, out char receiver);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viScanf")]
        private static extern int viScanf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, out char receiver);

        /// <summary>
        /// The viScanf wrappers only choose the bitness; they have no catch blocks, so a missing
        /// DLL or export reaches the caller as the raw DllNotFoundException or
        /// EntryPointNotFoundException rather than the ExceptionBuilder exceptions. Example for a
        /// counted-array format: data of 100 elements with count 100, and a response of 40 values,
        /// leaves count at 40 and data[0] to data[39] filled.
        /// </summary>
        public static int viScanf(IntPtr vi, string scanSpecifier, ref int count, sbyte[] data)
        {
            return Is64BitProcess ? viScanf64(vi, scanSpecifier, ref count, data) :
                viScanf32(vi, scanSpecifier, ref count, data);
        }

        /// <summary>
        /// Unsigned byte elements; otherwise the same as the sbyte form, with count updated in
        /// place.
        /// </summary>
        public static int viScanf(IntPtr vi, string scanSpecifier, ref int count, byte[] data)
        {
            return Is64BitProcess ? viScanf64(vi, scanSpecifier, ref count, data) :
                viScanf32(vi, scanSpecifier, ref count, data);
        }

        /// <summary>
        /// Unsigned 16-bit elements; the format must name 16-bit values or each value will straddle
        /// two array entries.
        /// </summary>
        public static int viScanf(IntPtr vi, string scanSpecifier, ref int count, ushort[] data)
        {
            return Is64BitProcess ? viScanf64(vi, scanSpecifier, ref count, data) :
                viScanf32(vi, scanSpecifier, ref count, data);
        }

        /// <summary>
        /// Signed 16-bit elements, same count rules as the other array forms.
        /// </summary>
        public static int viScanf(IntPtr vi, string scanSpecifier, ref int count, short[] data)
        {
            return Is64BitProcess ? viScanf64(vi, scanSpecifier, ref count, data) :
                viScanf32(vi, scanSpecifier, ref count, data);
        }

        /// <summary>
        /// Signed 32-bit elements; the array must hold at least the count passed in.
        /// </summary>
        public static int viScanf(IntPtr vi, string scanSpecifier, ref int count, int[] data)
        {
            return Is64BitProcess ? viScanf64(vi, scanSpecifier, ref count, data) :
                viScanf32(vi, scanSpecifier, ref count, data);
        }

        /// <summary>
        /// Unsigned 32-bit elements; identical marshalling to the int form.
        /// </summary>
        public static int viScanf(IntPtr vi, string scanSpecifier, ref int count, uint[] data)
        {
            return Is64BitProcess ? viScanf64(vi, scanSpecifier, ref count, data) :
                viScanf32(vi, scanSpecifier, ref count, data);
        }

        /// <summary>
        /// Single-precision elements; the format must ask for 32-bit floats, not doubles.
        /// </summary>
        public static int viScanf(IntPtr vi, string scanSpecifier, ref int count, float[] data)
        {
            return Is64BitProcess ? viScanf64(vi, scanSpecifier, ref count, data) :
                viScanf32(vi, scanSpecifier, ref count, data);
        }

        /// <summary>
        /// Double-precision elements, eight bytes each in the pinned array.
        /// </summary>
        public static int viScanf(IntPtr vi, string scanSpecifier, ref int count, double[] data)
        {
            return Is64BitProcess ? viScanf64(vi, scanSpecifier, ref count, data) :
                viScanf32(vi, scanSpecifier, ref count, data);
        }

        /// <summary>
        /// The builder receives the text and count comes back as the number of characters stored.
        /// </summary>
        public static int viScanf(IntPtr vi, string scanSpecifier, ref int count, StringBuilder data)
        {
            return Is64BitProcess ? viScanf64(vi, scanSpecifier, ref count, data) :
                viScanf32(vi, scanSpecifier, ref count, data);
        }

        /// <summary>
        /// Passes only the format, so nothing is stored in managed memory.
        /// </summary>
        public static int viScanf(IntPtr vi, string scanSpecifier)
        {
            return Is64BitProcess ? viScanf64(vi, scanSpecifier) :
                viScanf32(vi, scanSpecifier);
        }

        /// <summary>
        /// receiver is written only by a matching integer conversion; if the status is negative its
        /// value should not be used.
        /// </summary>
        public static int viScanf(IntPtr vi, string scanSpecifier, out int receiver)
        {
            return Is64BitProcess ? viScanf64(vi, scanSpecifier, out receiver) :
                viScanf32(vi, scanSpecifier, out receiver);
        }

        /// <summary>
        /// Reads one double; the format must ask for a 64-bit floating value so the driver writes
        /// eight bytes.
        /// </summary>
        public static int viScanf(IntPtr vi, string scanSpecifier, out double receiver)
        {
            return Is64BitProcess ? viScanf64(vi, scanSpecifier, out receiver) :
                viScanf32(vi, scanSpecifier, out receiver);
        }

        /// <summary>
        /// Reads one character into receiver, with no catch blocks around the call like the other
        /// viScanf wrappers.
        /// </summary>
        public static int viScanf(IntPtr vi, string scanSpecifier, out char receiver)
        {
            return Is64BitProcess ? viScanf64(vi, scanSpecifier, out receiver) :
                viScanf32(vi, scanSpecifier, out receiver);
        }

        /// <summary>
        /// viPrintf is also a variable-argument C function and uses Cdecl for the same reason as
        /// viScanf. The format string travels in the parameter named scanSpecifier; in this string
        /// form, data is one ANSI string consumed by a single string conversion in that format.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, [MarshalAs(UnmanagedType.LPStr)] string data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, [MarshalAs(UnmanagedType.LPStr)] string data);

        /// <summary>
        /// Format-only form: the driver writes the format text alone, so it must contain no
        /// conversion that reads an argument; a literal percent sign has to be written as two of
        /// them.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier);

        /// <summary>
        /// Counted-array form: unlike viScanf, count is passed by value, as the number of elements
        /// the driver reads from data. data must hold at least count elements of the width the
        /// format names, since the driver has no other way to know the array's length.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out, MarshalAs(UnmanagedType.LPArray)] byte[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out, MarshalAs(UnmanagedType.LPArray)] byte[] data);

        /// <summary>
        /// Signed-byte elements; the same count rule applies, one byte per element.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out, MarshalAs(UnmanagedType.LPArray)] sbyte[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out, MarshalAs(UnmanagedType.LPArray)] sbyte[] data);

        /// <summary>
        /// The 16-bit, 32-bit and floating-point forms differ only in element type, which must
        /// match the width the format expects.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out][MarshalAs(UnmanagedType.LPArray)] short[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out][MarshalAs(UnmanagedType.LPArray)] short[] data);

        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out][MarshalAs(UnmanagedType.LPArray)] ushort[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out][MarshalAs(UnmanagedType.LPArray)] ushort[] data);

        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out][MarshalAs(UnmanagedType.LPArray)] int[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out][MarshalAs(UnmanagedType.LPArray)] int[] data);

        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out][MarshalAs(UnmanagedType.LPArray)] uint[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out][MarshalAs(UnmanagedType.LPArray)] uint[] data);

        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out][MarshalAs(UnmanagedType.LPArray)] float[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out][MarshalAs(UnmanagedType.LPArray)] float[] data);

        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out][MarshalAs(UnmanagedType.LPArray)] double[] data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, [Out][MarshalAs(UnmanagedType.LPArray)] double[] data);

        /// <summary>
        /// Pointer form: data is a raw address, for memory the caller has allocated outside the
        /// managed heap. It must hold count elements and stay valid for the whole call; nothing
        /// here pins or frees it.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, IntPtr data);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.Cdecl, SetLastError = false, EntryPoint = "viPrintf")]
        private static extern int viPrintf64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, IntPtr data);

        /// <summary>
        /// The viPrintf wrappers, like the viScanf ones, select the bitness only and let loader
        /// exceptions reach the caller unchanged.
        /// </summary>
        public static int viPrintf(IntPtr vi, string scanSpecifier, string data)
        {
            return Is64BitProcess ? viPrintf64(vi, scanSpecifier, data) :
                viPrintf32(vi, scanSpecifier, data);
        }

        /// <summary>
        /// Writes the format text with no arguments.
        /// </summary>
        public static int viPrintf(IntPtr vi, string scanSpecifier)
        {
            return Is64BitProcess ? viPrintf64(vi, scanSpecifier) :
                viPrintf32(vi, scanSpecifier);
        }

        /// <summary>
        /// count elements of data are formatted; data.Length beyond count is ignored.
        /// </summary>
        public static int viPrintf(IntPtr vi, string scanSpecifier, int count, byte[] data)
        {
            return Is64BitProcess ? viPrintf64(vi, scanSpecifier, count, data) :
                viPrintf32(vi, scanSpecifier, count, data);
        }

        /// <summary>
        /// Signed-byte array output; count bounds how many bytes the driver reads.
        /// </summary>
        public static int viPrintf(IntPtr vi, string scanSpecifier, int count, sbyte[] data)
        {
            return Is64BitProcess ? viPrintf64(vi, scanSpecifier, count, data) :
                viPrintf32(vi, scanSpecifier, count, data);
        }

        /// <summary>
        /// Signed 16-bit array output, count elements of two bytes each.
        /// </summary>
        public static int viPrintf(IntPtr vi, string scanSpecifier, int count, short[] data)
        {
            return Is64BitProcess ? viPrintf64(vi, scanSpecifier, count, data) :
                viPrintf32(vi, scanSpecifier, count, data);
        }

        /// <summary>
        /// Unsigned 16-bit array output; the bits are the same as the short form, only the managed
        /// type differs.
        /// </summary>
        public static int viPrintf(IntPtr vi, string scanSpecifier, int count, ushort[] data)
        {
            return Is64BitProcess ? viPrintf64(vi, scanSpecifier, count, data) :
                viPrintf32(vi, scanSpecifier, count, data);
        }

        /// <summary>
        /// Signed 32-bit array output, count elements of four bytes each.
        /// </summary>
        public static int viPrintf(IntPtr vi, string scanSpecifier, int count, int[] data)
        {
            return Is64BitProcess ? viPrintf64(vi, scanSpecifier, count, data) :
                viPrintf32(vi, scanSpecifier, count, data);
        }

        /// <summary>
        /// Unsigned 32-bit array output with the same marshalling as the int form.
        /// </summary>
        public static int viPrintf(IntPtr vi, string scanSpecifier, int count, uint[] data)
        {
            return Is64BitProcess ? viPrintf64(vi, scanSpecifier, count, data) :
                viPrintf32(vi, scanSpecifier, count, data);
        }

        /// <summary>
        /// Single-precision array output; the format must name 32-bit floats.
        /// </summary>
        public static int viPrintf(IntPtr vi, string scanSpecifier, int count, float[] data)
        {
            return Is64BitProcess ? viPrintf64(vi, scanSpecifier, count, data) :
                viPrintf32(vi, scanSpecifier, count, data);
        }

        /// <summary>
        /// Double-precision array output, eight bytes per element.
        /// </summary>
        public static int viPrintf(IntPtr vi, string scanSpecifier, int count, double[] data)
        {
            return Is64BitProcess ? viPrintf64(vi, scanSpecifier, count, data) :
                viPrintf32(vi, scanSpecifier, count, data);
        }

        /// <summary>
        /// Raw-pointer output; the caller keeps ownership of the memory and must release it after
        /// the call.
        /// </summary>
        public static int viPrintf(IntPtr vi, string scanSpecifier, int count, IntPtr data)
        {
            return Is64BitProcess ? viPrintf64(vi, scanSpecifier, count, data) :
                viPrintf32(vi, scanSpecifier, count, data);
        }

        /// <summary>
        /// viBufRead reads from the formatted I/O read buffer that viScanf uses, rather than from
        /// the device directly like viRead, so bytes already buffered by an earlier formatted read
        /// come out here first.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viBufRead")]
        private static extern int BufRead32(IntPtr vi, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] byte[] buf, int count, out int retCount);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viBufRead")]
        private static extern int BufRead64(IntPtr vi, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] byte[] buf, int count, out int retCount);

        private static int BufRead(IntPtr vi, byte[] buf, int count, out int retCount)
        {
            return Is64BitProcess ? BufRead64(vi, buf, count, out retCount) : BufRead32(vi, buf, count, out retCount);
        }

        /// <summary>
        /// count must not exceed buf.Length; retCount gives the number of bytes copied into buf.
        /// </summary>
        public static int viBufRead(IntPtr vi, byte[] buf, int count, out int retCount)
        {
            try
            {
                return BufRead(vi, buf, count, out retCount);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// buf receives the description text for status. No buffer size is passed to the driver, so
        /// the builder's capacity must already be large enough for any description; the VISA
        /// standard asks for room for at least 256 characters.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viStatusDesc")]
        private static extern int StatusDesc32(IntPtr vi, int status, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder buf);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viStatusDesc")]
        private static extern int StatusDesc64(IntPtr vi, int status, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder buf);

        private static int StatusDesc(IntPtr vi, int status, StringBuilder buf)
        {
            return Is64BitProcess ? StatusDesc64(vi, status, buf) :
                StatusDesc32(vi, status, buf);

        }

        /// <summary>
        /// vi is the session or object the status came from; the driver can use it to produce
        /// session-specific text. The returned value is a status for this call itself, separate
        /// from the status being described.
        /// </summary>
        public static int viStatusDesc(IntPtr vi, int status, StringBuilder buf)
        {
            try
            {
                return StatusDesc(vi, status, buf);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// Both imports receive the attribute value through a 64-bit slot; attribute is passed to
        /// the driver as the numeric attribute id.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGetAttribute")]
        private static extern int _GetAttributeUInt64_32(IntPtr vi, AttributeType attribute, out UInt64 attrState);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGetAttribute")]
        private static extern int _GetAttributeUInt64_64(IntPtr vi, AttributeType attribute, out UInt64 attrState);

        private static int _GetAttributeUInt64(IntPtr vi, AttributeType attribute, out UInt64 attrState)
        {
            return Is64BitProcess ? _GetAttributeUInt64_64(vi, attribute, out attrState) :
                _GetAttributeUInt64_32(vi, attribute, out attrState);
        }

        /// <summary>
        /// Reads one numeric attribute into attrState. When the status is negative attrState should
        /// not be trusted.
        /// </summary>
        public static int GetAttributeUInt64(IntPtr vi, AttributeType attribute, out UInt64 attrState)
        {
            try
            {
                return _GetAttributeUInt64(vi, attribute, out attrState);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The string attribute form hands the driver an ANSI buffer built from the StringBuilder
        /// and copies the text back after the call.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGetAttribute")]
        private static extern int _GetAttributeString32(IntPtr vi, AttributeType attribute, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder attrState);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGetAttribute")]
        private static extern int _GetAttributeString64(IntPtr vi, AttributeType attribute, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder attrState);

        private static int _GetAttributeString(IntPtr vi, AttributeType attribute, StringBuilder attrState)
        {
            return Is64BitProcess ? _GetAttributeString64(vi, attribute, attrState) :
                _GetAttributeString32(vi, attribute, attrState);
        }

        /// <summary>
        /// attrState receives the attribute's text. The driver is not told the buffer size, so the
        /// builder's capacity must fit the longest value that attribute can hold.
        /// </summary>
        public static int GetAttributeString(IntPtr vi, AttributeType attribute, StringBuilder attrState)
        {
            try
            {
                return _GetAttributeString(vi, attribute, attrState);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The byte-array form passes the array as unsigned bytes; the [Out] marking means only the
        /// driver's writes matter.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGetAttribute")]
        private static extern int _GetAttributeByteArray32(IntPtr vi, AttributeType attribute, [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] byte[] attrState);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGetAttribute")]
        private static extern int _GetAttributeByteArray64(IntPtr vi, AttributeType attribute, [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] byte[] attrState);

        private static int _GetAttributeByteArray(IntPtr vi, AttributeType attribute, byte[] attrState)
        {
            return Is64BitProcess ? _GetAttributeByteArray64(vi, attribute, attrState) :
                _GetAttributeByteArray32(vi, attribute, attrState);
        }

        /// <summary>
        /// Allocates the receiving array itself, bufferSizeToCreate bytes long, and assigns it to
        /// attrState before calling the driver, so attrState is set even when the status is
        /// negative. Zero gives an empty array; a negative size throws OverflowException from the
        /// allocation, which the two catch blocks do not handle. The driver is not told the size,
        /// so it must cover whatever that attribute writes.
        /// </summary>
        public static int GetAttributeByteArray(IntPtr vi, AttributeType attribute, out byte[] attrState, int bufferSizeToCreate)
        {
            try
            {
                attrState = new byte[bufferSizeToCreate];
                return _GetAttributeByteArray(vi, attribute, attrState);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The two imports differ in the width of the value: a 32-bit process passes a UInt32 and a
        /// 64-bit process a UInt64, matching a native attribute-state parameter whose width follows
        /// the process.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viSetAttribute")]
        private static extern int _SetAttributeUInt64_32(IntPtr vi, AttributeType attribute, UInt32 attrState);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viSetAttribute")]
        private static extern int _SetAttributeUInt64_64(IntPtr vi, AttributeType attribute, UInt64 attrState);

        /// <summary>
        /// On 32-bit the cast, in an unchecked context, keeps only the low 32 bits: 0x1_0000_0007
        /// arrives as 7, while every value up to 0xFFFFFFFF passes unchanged. On 64-bit the value
        /// goes through whole.
        /// </summary>
        private static int _SetAttributeUInt64(IntPtr vi, AttributeType attribute, UInt64 attrState)
        {
            return Is64BitProcess ? _SetAttributeUInt64_64(vi, attribute, attrState) :
                _SetAttributeUInt64_32(vi, attribute, (UInt32)attrState);
        }

        /// <summary>
        /// attrState is handed on as is; the meaning of the number depends entirely on the
        /// attribute id.
        /// </summary>
        public static int SetAttributeUInt64(IntPtr vi, AttributeType attribute, UInt64 attrState)
        {
            try
            {
                return _SetAttributeUInt64(vi, attribute, attrState);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// With no MarshalAs, the string uses the default P/Invoke string marshalling, which for
        /// declarations with no CharSet is ANSI, the same as the explicit LPStr imports elsewhere
        /// in this class.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viSetAttribute")]
        private static extern int _SetAttributeString_32(IntPtr vi, AttributeType attribute, string attrState);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viSetAttribute")]
        private static extern int _SetAttributeString_64(IntPtr vi, AttributeType attribute, string attrState);

        private static int _SetAttributeString(IntPtr vi, AttributeType attribute, string attrState)
        {
            return Is64BitProcess ? _SetAttributeString_64(vi, attribute, attrState) :
                _SetAttributeString_32(vi, attribute, attrState);
        }

        /// <summary>
        /// Sets a string attribute; attrState is converted to ANSI before the driver sees it.
        /// </summary>
        public static int SetAttributeString(IntPtr vi, AttributeType attribute, string attrState)
        {
            try
            {
                return _SetAttributeString(vi, attribute, attrState);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// viClear takes only the session handle.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viClear")]
        private static extern int Clear32(IntPtr vi);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viClear")]
        private static extern int Clear64(IntPtr vi);

        private static int Clear(IntPtr vi)
        {
            return Is64BitProcess ? Clear64(vi) : Clear32(vi);
        }

        /// <summary>
        /// Sends a device clear on the session; the status is returned unchanged.
        /// </summary>
        public static int viClear(IntPtr vi)
        {
            try
            {
                return Clear(vi);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// Parses a resource name without opening it: intfType and intfNum come back through out
        /// parameters, and sesn is the resource manager session. The interface type is received
        /// directly into the enum type.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viParseRsrc")]
        private static extern int ParseRsrc32(IntPtr sesn, [MarshalAs(UnmanagedType.LPStr)] string rsrcName, out HardwareInterfaceType intfType, out short intfNum);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viParseRsrc")]
        private static extern int ParseRsrc64(IntPtr sesn, [MarshalAs(UnmanagedType.LPStr)] string rsrcName, out HardwareInterfaceType intfType, out short intfNum);

        private static int ParseRsrc(IntPtr sesn, string rsrcName, out HardwareInterfaceType intfType, out short intfNum)
        {
            return Is64BitProcess ? ParseRsrc64(sesn, rsrcName, out intfType, out intfNum) :
                ParseRsrc32(sesn, rsrcName, out intfType, out intfNum);
        }

        /// <summary>
        /// intfType and intfNum are only meaningful when the status is not negative.
        /// </summary>
        public static int viParseRsrc(IntPtr sesn, string rsrcName, out HardwareInterfaceType intfType, out short intfNum)
        {
            try
            {
                return ParseRsrc(sesn, rsrcName, out intfType, out intfNum);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The extended parse adds three output buffers: the resource class, the expanded unaliased
        /// name, and the alias if one exists. The driver gets no sizes for any of them, so each
        /// builder's capacity must fit a full resource name.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viParseRsrcEx")]
        private static extern int ParseRsrcEx32(IntPtr rmSesn, [MarshalAs(UnmanagedType.LPStr)] string rsrcName, out HardwareInterfaceType intfType, out short intfNum, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder rsrcClass, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder expandedUnaliasedName, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder aliasIfExists);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viParseRsrcEx")]
        private static extern int ParseRsrcEx64(IntPtr rmSesn, [MarshalAs(UnmanagedType.LPStr)] string rsrcName, out HardwareInterfaceType intfType, out short intfNum, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder rsrcClass, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder expandedUnaliasedName, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder aliasIfExists);

        private static int ParseRsrcEx(IntPtr rmSesn, string rsrcName, out HardwareInterfaceType intfType, out short intfNum, StringBuilder rsrcClass, StringBuilder expandedUnaliasedName, StringBuilder aliasIfExists)
        {
            return Is64BitProcess ? ParseRsrcEx64(rmSesn, rsrcName, out intfType, out intfNum, rsrcClass, expandedUnaliasedName, aliasIfExists) :
                ParseRsrcEx32(rmSesn, rsrcName, out intfType, out intfNum, rsrcClass, expandedUnaliasedName, aliasIfExists);
        }

        /// <summary>
        /// Fills all five outputs in one call; aliasIfExists is left as whatever the driver writes
        /// when the name has no alias.
        /// </summary>
        public static int viParseRsrcEx(IntPtr rmSesn, string rsrcName, out HardwareInterfaceType intfType, out short intfNum, StringBuilder rsrcClass, StringBuilder expandedUnaliasedName, StringBuilder aliasIfExists)
        {
            try
            {
                return ParseRsrcEx(rmSesn, rsrcName, out intfType, out intfNum, rsrcClass, expandedUnaliasedName, aliasIfExists);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The find list comes back as a raw pointer; alrirenDesc is an ANSI output buffer for the
        /// first match.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viFindRsrc")]
        private static extern int FindRsrc32(IntPtr sesn, [MarshalAs(UnmanagedType.LPStr)] string expr, out IntPtr findList, out int retcnt, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder alrirenDesc);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viFindRsrc")]
        private static extern int FindRsrc64(IntPtr sesn, [MarshalAs(UnmanagedType.LPStr)] string expr, out IntPtr findList, out int retcnt, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder alrirenDesc);

        private static int FindRsrc(IntPtr sesn, string expr, out IntPtr findList, out int retcnt, StringBuilder alrirenDesc)
        {
            return Is64BitProcess ? FindRsrc64(sesn, expr, out findList, out retcnt, alrirenDesc) :
                FindRsrc32(sesn, expr, out findList, out retcnt, alrirenDesc);
        }

        /// <summary>
        /// Starts a search for resources matching expr on the resource manager session. On success
        /// retcnt holds the number of matches and alrirenDesc the first one, and the list handle is
        /// wrapped so it can be closed later. On a negative status findList is null and retcnt and
        /// alrirenDesc should not be read.
        /// </summary>
        public static int viFindRsrc(IntPtr sesn, string expr, out VisaHandle findList, out int retcnt, StringBuilder alrirenDesc)
        {
            try
            {
                IntPtr rawHandle;
                int returnValue = FindRsrc(sesn, expr, out rawHandle, out retcnt, alrirenDesc);
                findList = returnValue < 0 ? null : new VisaHandle(rawHandle);
                return returnValue;
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// viFindNext reads the next entry from a find list, writing it into an ANSI buffer.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viFindNext")]
        private static extern int FindNext32(IntPtr findList, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder alrirenDesc);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viFindNext")]
        private static extern int FindNext64(IntPtr findList, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder alrirenDesc);

        private static int FindNext(IntPtr findList, StringBuilder alrirenDesc)
        {
            return Is64BitProcess ? FindNext64(findList, alrirenDesc) : FindNext32(findList, alrirenDesc);
        }

        /// <summary>
        /// Takes the raw value of the find-list handle viFindRsrc produced and fills alrirenDesc
        /// with the next match. Calling it retcnt minus one times after viFindRsrc visits every
        /// match, since the first one came back from viFindRsrc itself.
        /// </summary>
        public static int viFindNext(IntPtr findList, StringBuilder alrirenDesc)
        {
            try
            {
                return FindNext(findList, alrirenDesc);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The native function has a fourth context argument, declared here as a plain int.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viEnableEvent")]
        private static extern int EnableEvent32(IntPtr vi, EventType eventType, short mechanism, int context);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viEnableEvent")]
        private static extern int EnableEvent64(IntPtr vi, EventType eventType, short mechanism, int context);

        private static int EnableEvent(IntPtr vi, EventType eventType, short mechanism, int context)
        {
            return Is64BitProcess ? EnableEvent64(vi, eventType, mechanism, context) : EnableEvent32(vi, eventType, mechanism, context);
        }

        /// <summary>
        /// Turns on delivery of eventType through mechanism, a numeric code picking how events
        /// arrive, such as queueing them for viWaitOnEvent or calling an installed handler. The
        /// native context argument is always passed as 0 by this wrapper.
        /// </summary>
        public static int viEnableEvent(IntPtr vi, EventType eventType, short mechanism)
        {
            try
            {
                return EnableEvent(vi, eventType, mechanism, 0);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// viDisableEvent mirrors viEnableEvent without the context argument.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viDisableEvent")]
        private static extern int DisableEvent32(IntPtr vi, EventType eventType, short mechanism);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viDisableEvent")]
        private static extern int DisableEvent64(IntPtr vi, EventType eventType, short mechanism);

        private static int DisableEvent(IntPtr vi, EventType eventType, short mechanism)
        {
            return Is64BitProcess ? DisableEvent64(vi, eventType, mechanism) : DisableEvent32(vi, eventType, mechanism);
        }

        /// <summary>
        /// Stops delivery of eventType through mechanism; events already queued are not removed by
        /// this call, which is what viDiscardEvents is for.
        /// </summary>
        public static int viDisableEvent(IntPtr vi, EventType eventType, short mechanism)
        {
            try
            {
                return DisableEvent(vi, eventType, mechanism);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// Unlike the enable and disable imports, these declare eventType as a plain int.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viDiscardEvents")]
        private static extern int DiscardEvents32(IntPtr vi, int eventType, short mechanism);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viDiscardEvents")]
        private static extern int DiscardEvents64(IntPtr vi, int eventType, short mechanism);

        private static int DiscardEvents(IntPtr vi, int eventType, short mechanism)
        {
            return Is64BitProcess ? DiscardEvents64(vi, eventType, mechanism) : DiscardEvents32(vi, eventType, mechanism);
        }

        /// <summary>
        /// Because eventType is an int here, any event id can be passed, including values the
        /// EventType type does not list; mechanism selects which delivery path is cleared.
        /// </summary>
        public static int viDiscardEvents(IntPtr vi, int eventType, short mechanism)
        {
            try
            {
                return DiscardEvents(vi, eventType, mechanism);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// requestedKey goes in as ANSI text and accesskey is an output buffer for the key the
        /// driver grants.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viLock")]
        private static extern int Lock32(IntPtr vi, AccessModes lockType, int timeout, [MarshalAs(UnmanagedType.LPStr)] string requestedKey, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder accesskey);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viLock")]
        private static extern int Lock64(IntPtr vi, AccessModes lockType, int timeout, [MarshalAs(UnmanagedType.LPStr)] string requestedKey, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder accesskey);

        private static int Lock(IntPtr vi, AccessModes lockType, int timeout, string requestedKey, StringBuilder accesskey)
        {
            return Is64BitProcess ? Lock64(vi, lockType, timeout, requestedKey, accesskey) :
                Lock32(vi, lockType, timeout, requestedKey, accesskey);
        }

        /// <summary>
        /// Acquires a lock of lockType on the session, waiting up to timeout for it. accesskey
        /// receives the granted key, and because the driver gets no length its capacity must fit
        /// the key. The status must be checked, since a timeout leaves the session unlocked.
        /// </summary>
        public static int viLock(IntPtr vi, AccessModes lockType, int timeout, string requestedKey, StringBuilder accesskey)
        {
            try
            {
                return Lock(vi, lockType, timeout, requestedKey, accesskey);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// viUnlock needs only the session handle.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viUnlock")]
        private static extern int Unlock32(IntPtr vi);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viUnlock")]
        private static extern int Unlock64(IntPtr vi);

        private static int Unlock(IntPtr vi)
        {
            return Is64BitProcess ? Unlock64(vi) : Unlock32(vi);
        }

        /// <summary>
        /// Releases one lock acquisition. VISA locks nest, so each successful viLock needs its own
        /// viUnlock before the session is fully unlocked.
        /// </summary>
        public static int viUnlock(IntPtr vi)
        {
            try
            {
                return Unlock(vi);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// outEventType is declared as an int and outContext as a pointer-sized output.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viWaitOnEvent")]
        private static extern int WaitOnEvent32(IntPtr vi, EventType inEventType, int timeout, int outEventType, out IntPtr outContext);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viWaitOnEvent")]
        private static extern int WaitOnEvent64(IntPtr vi, EventType inEventType, int timeout, int outEventType, out IntPtr outContext);

        private static int WaitOnEvent(IntPtr vi, EventType inEventType, int timeout, int outEventType, out IntPtr outContext)
        {
            return Is64BitProcess ? WaitOnEvent64(vi, inEventType, timeout, outEventType, out outContext) :
                WaitOnEvent32(vi, inEventType, timeout, outEventType, out outContext);
        }

        /// <summary>
        /// Blocks for up to timeout waiting for an event of inEventType, for events enabled for
        /// queueing with viEnableEvent. outEventType is fixed at 0, so only the event context comes
        /// back; it is wrapped in a VisaHandle only for a non-negative status, and on timeout or
        /// error outContext is null. A received context is a VISA object that needs viClose once
        /// its attributes have been read.
        /// </summary>
        public static int viWaitOnEvent(IntPtr vi, EventType inEventType, int timeout, out VisaHandle outContext)
        {
            try
            {
                IntPtr rawHandle;
                int returnValue = WaitOnEvent(vi, inEventType, timeout, 0, out rawHandle);
                outContext = returnValue < 0 ? null : new VisaHandle(rawHandle);
                return returnValue;
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// As a delegate, handler reaches the driver as a function pointer. The runtime keeps the
        /// delegate alive only for the length of this call, so the caller must hold a reference to
        /// it for as long as the handler stays installed, or the driver may later call through a
        /// pointer to a collected delegate.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viInstallHandler")]
        private static extern int InstallHandler32(IntPtr vi, EventType eventType, VisaDllEventHandler handler, int userHandle);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viInstallHandler")]
        private static extern int InstallHandler64(IntPtr vi, EventType eventType, VisaDllEventHandler handler, int userHandle);

        private static int InstallHandler(IntPtr vi, EventType eventType, VisaDllEventHandler handler, int userHandle)
        {
            return Is64BitProcess ? InstallHandler64(vi, eventType, handler, userHandle) :
                InstallHandler32(vi, eventType, handler, userHandle);
        }

        /// <summary>
        /// userHandle is always 0 here, so every handler installed through this wrapper for an
        /// event carries the same user value and is told apart only by the delegate itself.
        /// </summary>
        public static int viInstallHandler(IntPtr vi, EventType eventType, VisaDllEventHandler handler)
        {
            try
            {
                return InstallHandler(vi, eventType, handler, 0);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// Same argument list as installation, so removal matches on event type, handler and user
        /// value.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viUninstallHandler")]
        private static extern int UninstallHandler32(IntPtr vi, EventType eventType, VisaDllEventHandler handler, int userHandle);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viUninstallHandler")]
        private static extern int UninstallHandler64(IntPtr vi, EventType eventType, VisaDllEventHandler handler, int userHandle);

        private static int UninstallHandler(IntPtr vi, EventType eventType, VisaDllEventHandler handler, int userHandle)
        {
            return Is64BitProcess ? UninstallHandler64(vi, eventType, handler, userHandle) :
                UninstallHandler32(vi, eventType, handler, userHandle);
        }

        /// <summary>
        /// Pass the same delegate instance that was installed: the runtime gives one delegate
        /// instance one function pointer, and with userHandle 0 on both sides the pair matches the
        /// installed entry. A different delegate wrapping the same method yields a different
        /// pointer.
        /// </summary>
        public static int viUninstallHandler(IntPtr vi, EventType eventType, VisaDllEventHandler handler)
        {
            try
            {
                return UninstallHandler(vi, eventType, handler, 0);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// This pair takes the trigger protocol as a raw short.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viAssertTrigger")]
        private static extern int AssertTrigger32(IntPtr vi, short protocol);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viAssertTrigger")]
        private static extern int AssertTrigger64(IntPtr vi, short protocol);

        private static int AssertTrigger(IntPtr vi, short protocol)
        {
            return Is64BitProcess ? AssertTrigger64(vi, protocol) : AssertTrigger32(vi, protocol);
        }

        /// <summary>
        /// Lets callers pass a protocol code directly as a number.
        /// </summary>
        public static int viAssertTrigger(IntPtr vi, short protocol)
        {
            try
            {
                return AssertTrigger(vi, protocol);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The second pair reaches the same viAssertTrigger export but takes the TriggerProtocol
        /// type, passed as its numeric value.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viAssertTrigger")]
        private static extern int AssertTrigger32(IntPtr vi, TriggerProtocol protocol);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viAssertTrigger")]
        private static extern int AssertTrigger64(IntPtr vi, TriggerProtocol protocol);

        private static int AssertTrigger(IntPtr vi, TriggerProtocol protocol)
        {
            return Is64BitProcess ? AssertTrigger64(vi, protocol) : AssertTrigger32(vi, protocol);
        }

        /// <summary>
        /// Typed form of viAssertTrigger; the driver sees the same number either way.
        /// </summary>
        public static int viAssertTrigger(IntPtr vi, TriggerProtocol protocol)
        {
            try
            {
                return AssertTrigger(vi, protocol);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The buffer is a raw address because the driver fills it after the call has returned. A
        /// managed array is pinned only for the duration of a call, so the caller must pass memory
        /// that stays fixed and allocated until the job completes or is stopped with viTerminate.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viReadAsync")]
        private static extern int ReadAsync32(IntPtr vi, IntPtr buf, int count, out int jobId);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viReadAsync")]
        private static extern int ReadAsync64(IntPtr vi, IntPtr buf, int count, out int jobId);

        private static int ReadAsync(IntPtr vi, IntPtr buf, int count, out int jobId)
        {
            return Is64BitProcess ? ReadAsync64(vi, buf, count, out jobId) : ReadAsync32(vi, buf, count, out jobId);
        }

        /// <summary>
        /// jobId identifies the started read, for passing to viTerminate and for matching it to its
        /// completion notification.
        /// </summary>
        public static int viReadAsync(IntPtr vi, IntPtr buf, int count, out int jobId)
        {
            try
            {
                return ReadAsync(vi, buf, count, out jobId);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The status byte is received into a 16-bit slot.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viReadSTB")]
        private static extern int ReadSTB32(IntPtr vi, out short status);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viReadSTB")]
        private static extern int ReadSTB64(IntPtr vi, out short status);

        private static int ReadSTB(IntPtr vi, out short status)
        {
            return Is64BitProcess ? ReadSTB64(vi, out status) : ReadSTB32(vi, out status);
        }

        /// <summary>
        /// status holds the device's status byte as a short; only its low eight bits carry the
        /// byte.
        /// </summary>
        public static int viReadSTB(IntPtr vi, out short status)
        {
            try
            {
                return ReadSTB(vi, out status);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// fileName is marshalled as ANSI text, and the driver opens and writes the file itself.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viReadToFile")]
        private static extern int ReadToFile32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string fileName, int count, out int retCount);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viReadToFile")]
        private static extern int ReadToFile64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string fileName, int count, out int retCount);

        private static int ReadToFile(IntPtr vi, string fileName, int count, out int retCount)
        {
            return Is64BitProcess ? ReadToFile64(vi, fileName, count, out retCount) : ReadToFile32(vi, fileName, count, out retCount);
        }

        /// <summary>
        /// Reads up to count bytes from the device straight into the file named fileName; retCount
        /// reports how many were transferred, and the path must be expressible in the ANSI code
        /// page.
        /// </summary>
        public static int viReadToFile(IntPtr vi, string fileName, int count, out int retCount)
        {
            try
            {
                return ReadToFile(vi, fileName, count, out retCount);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The native call has a degree argument, declared here as a short.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viTerminate")]
        private static extern int Terminate32(IntPtr vi, short degree, int jobId);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viTerminate")]
        private static extern int Terminate64(IntPtr vi, short degree, int jobId);

        private static int Terminate(IntPtr vi, short degree, int jobId)
        {
            return Is64BitProcess ? Terminate64(vi, degree, jobId) : Terminate32(vi, degree, jobId);
        }

        /// <summary>
        /// Stops the asynchronous job jobId on the session; degree is always passed as 0.
        /// </summary>
        public static int viTerminate(IntPtr vi, int jobId)
        {
            try
            {
                return Terminate(vi, 0, jobId);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// Like viReadAsync, the buffer is an address that outlives the call.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viWriteAsync")]
        private static extern int WriteAsync32(IntPtr vi, IntPtr buf, int count, out int jobId);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viWriteAsync")]
        private static extern int WriteAsync64(IntPtr vi, IntPtr buf, int count, out int jobId);

        private static int WriteAsync(IntPtr vi, IntPtr buf, int count, out int jobId)
        {
            return Is64BitProcess ? WriteAsync64(vi, buf, count, out jobId) : WriteAsync32(vi, buf, count, out jobId);
        }

        /// <summary>
        /// The driver reads buf after the call returns, so the memory must hold the data and stay
        /// allocated until the job completes.
        /// </summary>
        public static int viWriteAsync(IntPtr vi, IntPtr buf, int count, out int jobId)
        {
            try
            {
                return WriteAsync(vi, buf, count, out jobId);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The driver opens fileName itself and sends its contents.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viWriteFromFile")]
        private static extern int WriteFromFile32(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string fileName, int count, out int retCount);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viWriteFromFile")]
        private static extern int WriteFromFile64(IntPtr vi, [MarshalAs(UnmanagedType.LPStr)] string fileName, int count, out int retCount);

        private static int WriteFromFile(IntPtr vi, string fileName, int count, out int retCount)
        {
            return Is64BitProcess ? WriteFromFile64(vi, fileName, count, out retCount) : WriteFromFile32(vi, fileName, count, out retCount);
        }

        /// <summary>
        /// count is the number of bytes to take from the file; retCount reports how many were
        /// written.
        /// </summary>
        public static int viWriteFromFile(IntPtr vi, string fileName, int count, out int retCount)
        {
            try
            {
                return WriteFromFile(vi, fileName, count, out retCount);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }
        
        #region GPIB

        /// <summary>
        /// REN control takes a mode value that picks how the remote-enable line and addressing are
        /// handled.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGpibControlREN")]
        private static extern int GpibControlREN32(IntPtr vi, RenMode mode);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGpibControlREN")]
        private static extern int GpibControlREN64(IntPtr vi, RenMode mode);

        private static int GpibControlREN(IntPtr vi, RenMode mode)
        {
            return Is64BitProcess ? GpibControlREN64(vi, mode) : GpibControlREN32(vi, mode);
        }

        /// <summary>
        /// Drives the remote-enable line as mode asks and returns the status.
        /// </summary>
        public static int viGpibControlREN(IntPtr vi, RenMode mode)
        {
            try
            {
                return GpibControlREN(vi, mode);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// ATN control likewise takes a single mode value.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGpibControlATN")]
        private static extern int GpibControlATN32(IntPtr vi, AtnMode mode);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGpibControlATN")]
        private static extern int GpibControlATN64(IntPtr vi, AtnMode mode);

        private static int GpibControlATN(IntPtr vi, AtnMode mode)
        {
            return Is64BitProcess ? GpibControlATN64(vi, mode) : GpibControlATN32(vi, mode);
        }

        /// <summary>
        /// Sets the attention line state as mode asks.
        /// </summary>
        public static int viGpibControlATN(IntPtr vi, AtnMode mode)
        {
            try
            {
                return GpibControlATN(vi, mode);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The primary and secondary addresses are passed as shorts.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGpibPassControl")]
        private static extern int GpibPassControl32(IntPtr vi, short primAddr, short secAddr);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGpibPassControl")]
        private static extern int GpibPassControl64(IntPtr vi, short primAddr, short secAddr);

        private static int GpibPassControl(IntPtr vi, short primAddr, short secAddr)
        {
            return Is64BitProcess ? GpibPassControl64(vi, primAddr, secAddr) : GpibPassControl32(vi, primAddr, secAddr);
        }

        /// <summary>
        /// Passes controller role to the device at primAddr and secAddr on the bus this session
        /// belongs to.
        /// </summary>
        public static int viGpibPassControl(IntPtr vi, short primAddr, short secAddr)
        {
            try
            {
                return GpibPassControl(vi, primAddr, secAddr);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// Command bytes go as a pinned array of unsigned bytes.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGpibCommand")]
        private static extern int GpibCommand32(IntPtr vi, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] byte[] buf, int count, out int retCount);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGpibCommand")]
        private static extern int GpibCommand64(IntPtr vi, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] byte[] buf, int count, out int retCount);

        private static int GpibCommand(IntPtr vi, byte[] buf, int count, out int retCount)
        {
            return Is64BitProcess ? GpibCommand64(vi, buf, count, out retCount) : GpibCommand32(vi, buf, count, out retCount);
        }

        /// <summary>
        /// Sends buf[0] to buf[count-1] as GPIB command bytes rather than device data; retCount
        /// reports how many were sent, which can be fewer than count on failure.
        /// </summary>
        public static int viGpibCommand(IntPtr vi, byte[] buf, int count, out int retCount)
        {
            try
            {
                return GpibCommand(vi, buf, count, out retCount);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// viGpibSendIFC takes only the session handle.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGpibSendIFC")]
        private static extern int GpibSendIFC32(IntPtr vi);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viGpibSendIFC")]
        private static extern int GpibSendIFC64(IntPtr vi);

        private static int GpibSendIFC(IntPtr vi)
        {
            return Is64BitProcess ? GpibSendIFC64(vi) : GpibSendIFC32(vi);
        }

        /// <summary>
        /// Pulses interface clear on the bus this session belongs to.
        /// </summary>
        public static int viGpibSendIFC(IntPtr vi)
        {
            try
            {
                return GpibSendIFC(vi);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }
        
        #endregion

        #region Buffer Operations

        /// <summary>
        /// The typed flush takes a BufferTypes value as the mask of buffers to act on.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viFlush")]
        private static extern int Flush32(IntPtr vi, BufferTypes mask);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viFlush")]
        private static extern int Flush64(IntPtr vi, BufferTypes mask);

        private static int Flush(IntPtr vi, BufferTypes mask)
        {
            return Is64BitProcess ? Flush64(vi, mask) : Flush32(vi, mask);
        }

        /// <summary>
        /// mask names which buffers to flush or discard; the value is passed as its numeric form.
        /// </summary>
        public static int viFlush(IntPtr vi, BufferTypes mask)
        {
            try
            {
                return Flush(vi, mask);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// A second pair reaches the same viFlush export with the mask as a raw short.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viFlush")]
        private static extern int Flush32(IntPtr vi, short mask);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viFlush")]
        private static extern int Flush64(IntPtr vi, short mask);

        private static int Flush(IntPtr vi, short mask)
        {
            return Is64BitProcess ? Flush64(vi, mask) : Flush32(vi, mask);
        }

        /// <summary>
        /// Same operation as the typed overload, for callers that already hold the mask as a
        /// number.
        /// </summary>
        public static int viFlush(IntPtr vi, short mask)
        {
            try
            {
                return Flush(vi, mask);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// viSetBuf takes the buffer mask and a size.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viSetBuf")]
        private static extern int SetBuf32(IntPtr vi, BufferTypes mask, int size);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viSetBuf")]
        private static extern int SetBuf64(IntPtr vi, BufferTypes mask, int size);

        private static int SetBuf(IntPtr vi, BufferTypes mask, int size)
        {
            return Is64BitProcess ? SetBuf64(vi, mask, size) : SetBuf32(vi, mask, size);
        }

        /// <summary>
        /// size is the size requested for each buffer named in mask.
        /// </summary>
        public static int viSetBuf(IntPtr vi, BufferTypes mask, int size)
        {
            try
            {
                return SetBuf(vi, mask, size);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }
        
        #endregion

        #region memoryIn

        /// <summary>
        /// The plain register reads take an offset whose width follows the process, UInt32 on
        /// 32-bit and UInt64 on 64-bit, matching a native bus-address parameter as wide as a
        /// pointer.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn8")]
        private static extern int In8_32(IntPtr vi, AddressSpace space, UInt32 offset, out byte val8);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn8")]
        private static extern int In8_64(IntPtr vi, AddressSpace space, UInt64 offset, out byte val8);

        /// <summary>
        /// offset is cast to UInt32 for both imports; on 64-bit that UInt32 then widens to UInt64
        /// with zero fill, so the driver sees the same unsigned value in both builds. Example: an
        /// int offset of -16 arrives as 4294967280 (0xFFFFFFF0) either way. Offsets beyond 32 bits
        /// need the Ex forms.
        /// </summary>
        private static int In8(IntPtr vi, AddressSpace space, int offset, out byte val8)
        {
            return Is64BitProcess ? In8_64(vi, space, (UInt32)offset, out val8) :
                In8_32(vi, space, (UInt32)offset, out val8);
        }

        /// <summary>
        /// Reads one byte at offset within space into val8.
        /// </summary>
        public static int viIn8(IntPtr vi, AddressSpace space, int offset, out byte val8)
        {
            try
            {
                return In8(vi, space, offset, out val8);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The Ex imports take a 64-bit signed offset on both bitnesses, so the value needs no
        /// conversion.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn8Ex")]
        private static extern int In8Ex_32(IntPtr vi, AddressSpace space, Int64 offset, out byte val8);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn8Ex")]
        private static extern int In8Ex_64(IntPtr vi, AddressSpace space, Int64 offset, out byte val8);

        /// <summary>
        /// offset reaches the driver unchanged, including values above 32 bits.
        /// </summary>
        private static int In8Ex(IntPtr vi, AddressSpace space, long offset, out byte val8)
        {
            return Is64BitProcess ? In8Ex_64(vi, space, offset, out val8) :
                In8Ex_32(vi, space, offset, out val8);
        }

        /// <summary>
        /// Reads one byte at a 64-bit offset into val8.
        /// </summary>
        public static int viIn8Ex(IntPtr vi, AddressSpace space, long offset, out byte val8)
        {
            try
            {
                return In8Ex(vi, space, offset, out val8);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 16-bit reads follow the same offset rules as the 8-bit ones.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn16")]
        private static extern int In16_32(IntPtr vi, AddressSpace space, UInt32 offset, out short val16);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn16")]
        private static extern int In16_64(IntPtr vi, AddressSpace space, UInt64 offset, out short val16);

        /// <summary>
        /// The offset conversion is the same as for In8.
        /// </summary>
        private static int In16(IntPtr vi, AddressSpace space, int offset, out short val16)
        {
            return Is64BitProcess ? In16_64(vi, space, (UInt32)offset, out val16) :
                In16_32(vi, space, (UInt32)offset, out val16);
        }

        /// <summary>
        /// val16 is a signed short, so register patterns of 0x8000 and above read as negative
        /// numbers: 0xFFFE arrives as -2.
        /// </summary>
        public static int viIn16(IntPtr vi, AddressSpace space, int offset, out short val16)
        {
            try
            {
                return In16(vi, space, offset, out val16);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit offset form of the 16-bit read.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn16Ex")]
        private static extern int In16Ex_32(IntPtr vi, AddressSpace space, Int64 offset, out short val16);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn16Ex")]
        private static extern int In16Ex_64(IntPtr vi, AddressSpace space, Int64 offset, out short val16);

        private static int In16Ex(IntPtr vi, AddressSpace space, long offset, out short val16)
        {
            return Is64BitProcess ? In16Ex_64(vi, space, offset, out val16) :
                In16Ex_32(vi, space, offset, out val16);
        }

        /// <summary>
        /// Reads 16 bits at a 64-bit offset into val16.
        /// </summary>
        public static int viIn16Ex(IntPtr vi, AddressSpace space, long offset, out short val16)
        {
            try
            {
                return In16Ex(vi, space, offset, out val16);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 32-bit reads, with the receiver declared as a signed int.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn32")]
        private static extern int In32_32(IntPtr vi, AddressSpace space, UInt32 offset, out int val32);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn32")]
        private static extern int In32_64(IntPtr vi, AddressSpace space, UInt64 offset, out int val32);

        /// <summary>
        /// The offset goes through the same UInt32 conversion.
        /// </summary>
        private static int In32(IntPtr vi, AddressSpace space, int offset, out int val32)
        {
            return Is64BitProcess ? In32_64(vi, space, (UInt32)offset, out val32) :
                In32_32(vi, space, (UInt32)offset, out val32);
        }

        /// <summary>
        /// val32 is signed, so 0xFFFFFFFF reads as -1.
        /// </summary>
        public static int viIn32(IntPtr vi, AddressSpace space, int offset, out int val32)
        {
            try
            {
                return In32(vi, space, offset, out val32);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit offset form of the 32-bit read.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn32Ex")]
        private static extern int In32Ex_32(IntPtr vi, AddressSpace space, Int64 offset, out int val32);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn32Ex")]
        private static extern int In32Ex_64(IntPtr vi, AddressSpace space, Int64 offset, out int val32);

        private static int In32Ex(IntPtr vi, AddressSpace space, long offset, out int val32)
        {
            return Is64BitProcess ? In32Ex_64(vi, space, offset, out val32) :
                In32Ex_32(vi, space, offset, out val32);
        }

        /// <summary>
        /// Reads 32 bits at a 64-bit offset into val32.
        /// </summary>
        public static int viIn32Ex(IntPtr vi, AddressSpace space, long offset, out int val32)
        {
            try
            {
                return In32Ex(vi, space, offset, out val32);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit reads, with the receiver declared as a signed long.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn64")]
        private static extern int In64_32(IntPtr vi, AddressSpace space, UInt32 offset, out long val64);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn64")]
        private static extern int In64_64(IntPtr vi, AddressSpace space, UInt64 offset, out long val64);

        /// <summary>
        /// Only the offset is narrowed; the 64-bit value itself comes back whole.
        /// </summary>
        private static int In64(IntPtr vi, AddressSpace space, int offset, out long val64)
        {
            return Is64BitProcess ? In64_64(vi, space, (UInt32)offset, out val64) :
                In64_32(vi, space, (UInt32)offset, out val64);
        }

        /// <summary>
        /// Reads 64 bits at offset into val64.
        /// </summary>
        public static int viIn64(IntPtr vi, AddressSpace space, int offset, out long val64)
        {
            try
            {
                return In64(vi, space, offset, out val64);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit value, 64-bit offset.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn64Ex")]
        private static extern int In64Ex_32(IntPtr vi, AddressSpace space, Int64 offset, out long val64);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viIn64Ex")]
        private static extern int In64Ex_64(IntPtr vi, AddressSpace space, Int64 offset, out long val64);

        private static int In64Ex(IntPtr vi, AddressSpace space, long offset, out long val64)
        {
            return Is64BitProcess ? In64Ex_64(vi, space, offset, out val64) :
                In64Ex_32(vi, space, offset, out val64);
        }

        /// <summary>
        /// Reads 64 bits at a 64-bit offset into val64.
        /// </summary>
        public static int viIn64Ex(IntPtr vi, AddressSpace space, long offset, out long val64)
        {
            try
            {
                return In64Ex(vi, space, offset, out val64);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// Block reads mark the array [Out] because only the driver's writes matter. length counts
        /// elements, bytes in this form, so buf8 must hold at least length entries.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn8")]
        private static extern int MoveIn8_32(IntPtr vi, AddressSpace space, UInt32 offset, int length, [Out] byte[] buf8);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn8")]
        private static extern int MoveIn8_64(IntPtr vi, AddressSpace space, UInt64 offset, int length, [Out] byte[] buf8);

        /// <summary>
        /// The offset goes through the same UInt32 conversion as the single reads.
        /// </summary>
        private static int MoveIn8(IntPtr vi, AddressSpace space, int offset, int length, byte[] buf8)
        {
            return Is64BitProcess ? MoveIn8_64(vi, space, (UInt32)offset, length, buf8) :
                MoveIn8_32(vi, space, (UInt32)offset, length, buf8);
        }

        /// <summary>
        /// Moves length bytes from offset in space into buf8[0] onward.
        /// </summary>
        public static int viMoveIn8(IntPtr vi, AddressSpace space, int offset, int length, byte[] buf8)
        {
            try
            {
                return MoveIn8(vi, space, offset, length, buf8);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit offset form of the 8-bit block read.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn8Ex")]
        private static extern int MoveIn8Ex_32(IntPtr vi, AddressSpace space, Int64 offset, int length, [Out] byte[] buf8);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn8Ex")]
        private static extern int MoveIn8Ex_64(IntPtr vi, AddressSpace space, Int64 offset, int length, [Out] byte[] buf8);

        private static int MoveIn8Ex(IntPtr vi, AddressSpace space, long offset, int length, byte[] buf8)
        {
            return Is64BitProcess ? MoveIn8Ex_64(vi, space, offset, length, buf8) :
                MoveIn8Ex_32(vi, space, offset, length, buf8);
        }

        /// <summary>
        /// Block read of length bytes from a 64-bit offset.
        /// </summary>
        public static int viMoveIn8Ex(IntPtr vi, AddressSpace space, long offset, int length, byte[] buf8)
        {
            try
            {
                return MoveIn8Ex(vi, space, offset, length, buf8);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// length counts 16-bit elements, not bytes: length 8 moves 16 bytes into buf16[0] to
        /// buf16[7].
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn16")]
        private static extern int MoveIn16_32(IntPtr vi, AddressSpace space, UInt32 offset, int length, [Out] short[] buf16);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn16")]
        private static extern int MoveIn16_64(IntPtr vi, AddressSpace space, UInt64 offset, int length, [Out] short[] buf16);

        /// <summary>
        /// The offset conversion matches the other plain forms.
        /// </summary>
        private static int MoveIn16(IntPtr vi, AddressSpace space, int offset, int length, short[] buf16)
        {
            return Is64BitProcess ? MoveIn16_64(vi, space, (UInt32)offset, length, buf16) :
                MoveIn16_32(vi, space, (UInt32)offset, length, buf16);
        }

        /// <summary>
        /// buf16 must hold at least length elements.
        /// </summary>
        public static int viMoveIn16(IntPtr vi, AddressSpace space, int offset, int length, short[] buf16)
        {
            try
            {
                return MoveIn16(vi, space, offset, length, buf16);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit offset form of the 16-bit block read.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn16Ex")]
        private static extern int MoveIn16Ex_32(IntPtr vi, AddressSpace space, Int64 offset, int length, [Out] short[] buf16);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn16Ex")]
        private static extern int MoveIn16Ex_64(IntPtr vi, AddressSpace space, Int64 offset, int length, [Out] short[] buf16);

        private static int MoveIn16Ex(IntPtr vi, AddressSpace space, long offset, int length, short[] buf16)
        {
            return Is64BitProcess ? MoveIn16Ex_64(vi, space, offset, length, buf16) :
                MoveIn16Ex_32(vi, space, offset, length, buf16);
        }

        /// <summary>
        /// Block read of length 16-bit elements from a 64-bit offset.
        /// </summary>
        public static int viMoveIn16Ex(IntPtr vi, AddressSpace space, long offset, int length, short[] buf16)
        {
            try
            {
                return MoveIn16Ex(vi, space, offset, length, buf16);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// length counts 32-bit elements: length 8 moves 32 bytes.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn32")]
        private static extern int MoveIn32_32(IntPtr vi, AddressSpace space, UInt32 offset, int length, [Out] int[] buf32);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn32")]
        private static extern int MoveIn32_64(IntPtr vi, AddressSpace space, UInt64 offset, int length, [Out] int[] buf32);

        /// <summary>
        /// The offset conversion matches the other plain forms.
        /// </summary>
        private static int MoveIn32(IntPtr vi, AddressSpace space, int offset, int length, int[] buf32)
        {
            return Is64BitProcess ? MoveIn32_64(vi, space, (UInt32)offset, length, buf32) :
                MoveIn32_32(vi, space, (UInt32)offset, length, buf32);
        }

        /// <summary>
        /// buf32 must hold at least length elements.
        /// </summary>
        public static int viMoveIn32(IntPtr vi, AddressSpace space, int offset, int length, int[] buf32)
        {
            try
            {
                return MoveIn32(vi, space, offset, length, buf32);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit offset form of the 32-bit block read.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn32Ex")]
        private static extern int MoveIn32Ex_32(IntPtr vi, AddressSpace space, Int64 offset, int length, [Out] int[] buf32);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn32Ex")]
        private static extern int MoveIn32Ex_64(IntPtr vi, AddressSpace space, Int64 offset, int length, [Out] int[] buf32);

        private static int MoveIn32Ex(IntPtr vi, AddressSpace space, long offset, int length, int[] buf32)
        {
            return Is64BitProcess ? MoveIn32Ex_64(vi, space, offset, length, buf32) :
                MoveIn32Ex_32(vi, space, offset, length, buf32);
        }

        /// <summary>
        /// Block read of length 32-bit elements from a 64-bit offset.
        /// </summary>
        public static int viMoveIn32Ex(IntPtr vi, AddressSpace space, long offset, int length, int[] buf32)
        {
            try
            {
                return MoveIn32Ex(vi, space, offset, length, buf32);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// length counts 64-bit elements: length 4 moves 32 bytes.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn64")]
        private static extern int MoveIn64_32(IntPtr vi, AddressSpace space, UInt32 offset, int length, [Out] long[] buf64);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn64")]
        private static extern int MoveIn64_64(IntPtr vi, AddressSpace space, UInt64 offset, int length, [Out] long[] buf64);

        /// <summary>
        /// The offset conversion matches the other plain forms.
        /// </summary>
        private static int MoveIn64(IntPtr vi, AddressSpace space, int offset, int length, long[] buf64)
        {
            return Is64BitProcess ? MoveIn64_64(vi, space, (UInt32)offset, length, buf64) :
                MoveIn64_32(vi, space, (UInt32)offset, length, buf64);
        }

        /// <summary>
        /// buf64 must hold at least length elements.
        /// </summary>
        public static int viMoveIn64(IntPtr vi, AddressSpace space, int offset, int length, long[] buf64)
        {
            try
            {
                return MoveIn64(vi, space, offset, length, buf64);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit offset form of the 64-bit block read.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn64Ex")]
        private static extern int MoveIn64Ex_32(IntPtr vi, AddressSpace space, Int64 offset, int length, [Out] long[] buf64);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveIn64Ex")]
        private static extern int MoveIn64Ex_64(IntPtr vi, AddressSpace space, Int64 offset, int length, [Out] long[] buf64);

        private static int MoveIn64Ex(IntPtr vi, AddressSpace space, long offset, int length, long[] buf64)
        {
            return Is64BitProcess ? MoveIn64Ex_64(vi, space, offset, length, buf64) :
                MoveIn64Ex_32(vi, space, offset, length, buf64);
        }

        /// <summary>
        /// Block read of length 64-bit elements from a 64-bit offset.
        /// </summary>
        public static int viMoveIn64Ex(IntPtr vi, AddressSpace space, long offset, int length, long[] buf64)
        {
            try
            {
                return MoveIn64Ex(vi, space, offset, length, buf64);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        #endregion

        #region memoryOut

        /// <summary>
        /// Block writes mark the array [In] because the driver only reads it. length counts
        /// elements, so buf8 must hold at least length entries.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut8")]
        private static extern int MoveOut8_32(IntPtr vi, AddressSpace space, UInt32 offset, int length, [In] byte[] buf8);        

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut8")]
        private static extern int MoveOut8_64(IntPtr vi, AddressSpace space, UInt64 offset, int length, [In] byte[] buf8);        

        /// <summary>
        /// The offset goes through the same UInt32 conversion as the block reads.
        /// </summary>
        private static int MoveOut8(IntPtr vi, AddressSpace space, int offset, int length, byte[] buf8)
        {
            return Is64BitProcess ? MoveOut8_64(vi, space, (UInt32)offset, length, buf8) :
                MoveOut8_32(vi, space, (UInt32)offset, length, buf8);
        }

        /// <summary>
        /// Writes buf8[0] to buf8[length-1] to offset in space.
        /// </summary>
        public static int viMoveOut8(IntPtr vi, AddressSpace space, int offset, int length, byte[] buf8)
        {
            try
            {
                return MoveOut8(vi, space, offset, length, buf8);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit offset form of the 8-bit block write.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut8Ex")]
        private static extern int MoveOut8Ex_32(IntPtr vi, AddressSpace space, Int64 offset, int length, [In] byte[] buf8);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut8Ex")]
        private static extern int MoveOut8Ex_64(IntPtr vi, AddressSpace space, Int64 offset, int length, [In] byte[] buf8);

        private static int MoveOut8Ex(IntPtr vi, AddressSpace space, long offset, int length, byte[] buf8)
        {
            return Is64BitProcess ? MoveOut8Ex_64(vi, space, offset, length, buf8) :
                MoveOut8Ex_32(vi, space, offset, length, buf8);
        }

        /// <summary>
        /// Block write of length bytes at a 64-bit offset.
        /// </summary>
        public static int viMoveOut8Ex(IntPtr vi, AddressSpace space, long offset, int length, byte[] buf8)
        {
            try
            {
                return MoveOut8Ex(vi, space, offset, length, buf8);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 16-bit block writes; length counts 16-bit elements.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut16")]
        private static extern int MoveOut16_32(IntPtr vi, AddressSpace space, UInt32 offset, int length, short[] buf16);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut16")]
        private static extern int MoveOut16_64(IntPtr vi, AddressSpace space, UInt64 offset, int length, [In] short[] buf16);

        /// <summary>
        /// The offset conversion matches the other plain forms.
        /// </summary>
        private static int MoveOut16(IntPtr vi, AddressSpace space, int offset, int length, short[] buf16)
        {
            return Is64BitProcess ? MoveOut16_64(vi, space, (UInt32)offset, length, buf16) :
                MoveOut16_32(vi, space, (UInt32)offset, length, buf16);
        }

        /// <summary>
        /// Writes length 16-bit elements from buf16 starting at offset.
        /// </summary>
        public static int viMoveOut16(IntPtr vi, AddressSpace space, int offset, int length, short[] buf16)
        {
            try
            {
                return MoveOut16(vi, space, offset, length, buf16);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit offset form of the 16-bit block write.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut16Ex")]
        private static extern int MoveOut16Ex_32(IntPtr vi, AddressSpace space, Int64 offset, int length, short[] buf16);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut16Ex")]
        private static extern int MoveOut16Ex_64(IntPtr vi, AddressSpace space, Int64 offset, int length, [In] short[] buf16);

        private static int MoveOut16Ex(IntPtr vi, AddressSpace space, long offset, int length, short[] buf16)
        {
            return Is64BitProcess ? MoveOut16Ex_64(vi, space, offset, length, buf16) :
                MoveOut16Ex_32(vi, space, offset, length, buf16);
        }

        /// <summary>
        /// Block write of length 16-bit elements at a 64-bit offset.
        /// </summary>
        public static int viMoveOut16Ex(IntPtr vi, AddressSpace space, long offset, int length, short[] buf16)
        {
            try
            {
                return MoveOut16Ex(vi, space, offset, length, buf16);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 32-bit block writes; length counts 32-bit elements.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut32")]
        private static extern int MoveOut32_32(IntPtr vi, AddressSpace space, UInt32 offset, int length, int[] buf32);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut32")]
        private static extern int MoveOut32_64(IntPtr vi, AddressSpace space, UInt64 offset, int length, [In] int[] buf32);        

        /// <summary>
        /// The offset conversion matches the other plain forms.
        /// </summary>
        private static int MoveOut32(IntPtr vi, AddressSpace space, int offset, int length, int[] buf32)
        {
            return Is64BitProcess ? MoveOut32_64(vi, space, (UInt32)offset, length, buf32) :
                MoveOut32_32(vi, space, (UInt32)offset, length, buf32);
        }

        /// <summary>
        /// Writes length 32-bit elements from buf32 starting at offset.
        /// </summary>
        public static int viMoveOut32(IntPtr vi, AddressSpace space, int offset, int length, int[] buf32)
        {
            try
            {
                return MoveOut32(vi, space, offset, length, buf32);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit offset form of the 32-bit block write.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut32Ex")]
        private static extern int MoveOut32Ex_32(IntPtr vi, AddressSpace space, Int64 offset, int length, int[] buf32);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut32Ex")]
        private static extern int MoveOut32Ex_64(IntPtr vi, AddressSpace space, Int64 offset, int length, [In] int[] buf32);

        private static int MoveOut32Ex(IntPtr vi, AddressSpace space, long offset, int length, int[] buf32)
        {
            return Is64BitProcess ? MoveOut32Ex_64(vi, space, offset, length, buf32) :
                MoveOut32Ex_32(vi, space, offset, length, buf32);
        }

        /// <summary>
        /// Block write of length 32-bit elements at a 64-bit offset.
        /// </summary>
        public static int viMoveOut32Ex(IntPtr vi, AddressSpace space, long offset, int length, int[] buf32)
        {
            try
            {
                return MoveOut32Ex(vi, space, offset, length, buf32);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit block writes; length counts 64-bit elements.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut64")]
        private static extern int MoveOut64_32(IntPtr vi, AddressSpace space, UInt32 offset, int length, long[] buf64);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut64")]
        private static extern int MoveOut64_64(IntPtr vi, AddressSpace space, UInt64 offset, int length, [In] long[] buf64);

        /// <summary>
        /// The offset conversion matches the other plain forms.
        /// </summary>
        private static int MoveOut64(IntPtr vi, AddressSpace space, int offset, int length, long[] buf64)
        {
            return Is64BitProcess ? MoveOut64_64(vi, space, (UInt32)offset, length, buf64) :
                MoveOut64_32(vi, space, (UInt32)offset, length, buf64);
        }

        /// <summary>
        /// Writes length 64-bit elements from buf64 starting at offset.
        /// </summary>
        public static int viMoveOut64(IntPtr vi, AddressSpace space, int offset, int length, long[] buf64)
        {
            try
            {
                return MoveOut64(vi, space, offset, length, buf64);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }        

        /// <summary>
        /// 64-bit offset form of the 64-bit block write.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut64Ex")]
        private static extern int MoveOut64Ex_32(IntPtr vi, AddressSpace space, Int64 offset, int length, long[] buf64);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveOut64Ex")]
        private static extern int MoveOut64Ex_64(IntPtr vi, AddressSpace space, Int64 offset, int length, [In] long[] buf64);

        private static int MoveOut64Ex(IntPtr vi, AddressSpace space, long offset, int length, long[] buf64)
        {
            return Is64BitProcess ? MoveOut64Ex_64(vi, space, offset, length, buf64) :
                MoveOut64Ex_32(vi, space, offset, length, buf64);
        }

        /// <summary>
        /// Block write of length 64-bit elements at a 64-bit offset.
        /// </summary>
        public static int viMoveOut64Ex(IntPtr vi, AddressSpace space, long offset, int length, long[] buf64)
        {
            try
            {
                return MoveOut64Ex(vi, space, offset, length, buf64);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// Single-value writes use the same offset widths as the reads.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut8")]
        private static extern int Out8_32(IntPtr vi, AddressSpace space, UInt32 offset, byte val8);        

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut8")]
        private static extern int Out8_64(IntPtr vi, AddressSpace space, UInt64 offset, byte val8);        

        /// <summary>
        /// Same UInt32 conversion of offset as the register reads.
        /// </summary>
        private static int Out8(IntPtr vi, AddressSpace space, int offset, byte val8)
        {
            return Is64BitProcess ? Out8_64(vi, space, (UInt32)offset, val8) :
                Out8_32(vi, space, (UInt32)offset, val8);
        }

        /// <summary>
        /// Writes val8 at offset within space.
        /// </summary>
        public static int viOut8(IntPtr vi, AddressSpace space, int offset, byte val8)
        {
            try
            {
                return Out8(vi, space, offset, val8);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit offset form of the 8-bit write.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut8Ex")]
        private static extern int Out8Ex_32(IntPtr vi, AddressSpace space, Int64 offset, byte val8);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut8Ex")]
        private static extern int Out8Ex_64(IntPtr vi, AddressSpace space, Int64 offset, byte val8);

        private static int Out8Ex(IntPtr vi, AddressSpace space, long offset, byte val8)
        {
            return Is64BitProcess ? Out8Ex_64(vi, space, offset, val8) :
                Out8Ex_32(vi, space, offset, val8);
        }

        /// <summary>
        /// Writes one byte at a 64-bit offset.
        /// </summary>
        public static int viOut8Ex(IntPtr vi, AddressSpace space, long offset, byte val8)
        {
            try
            {
                return Out8Ex(vi, space, offset, val8);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 16-bit value, pointer-width offset.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut16")]
        private static extern int Out16_32(IntPtr vi, AddressSpace space, UInt32 offset, short val16);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut16")]
        private static extern int Out16_64(IntPtr vi, AddressSpace space, UInt64 offset, short val16);

        /// <summary>
        /// The offset conversion matches the other plain forms.
        /// </summary>
        private static int Out16(IntPtr vi, AddressSpace space, int offset, short val16)
        {
            return Is64BitProcess ? Out16_64(vi, space, (UInt32)offset, val16) :
                Out16_32(vi, space, (UInt32)offset, val16);
        }

        /// <summary>
        /// val16 is sent as its 16-bit pattern, so -2 writes 0xFFFE.
        /// </summary>
        public static int viOut16(IntPtr vi, AddressSpace space, int offset, short val16)
        {
            try
            {
                return Out16(vi, space, offset, val16);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit offset form of the 16-bit write.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut16Ex")]
        private static extern int Out16Ex_32(IntPtr vi, AddressSpace space, Int64 offset, short val16);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut16Ex")]
        private static extern int Out16Ex_64(IntPtr vi, AddressSpace space, Int64 offset, short val16);

        private static int Out16Ex(IntPtr vi, AddressSpace space, long offset, short val16)
        {
            return Is64BitProcess ? Out16Ex_64(vi, space, offset, val16) :
                Out16Ex_32(vi, space, offset, val16);
        }

        /// <summary>
        /// Writes 16 bits at a 64-bit offset.
        /// </summary>
        public static int viOut16Ex(IntPtr vi, AddressSpace space, long offset, short val16)
        {
            try
            {
                return Out16Ex(vi, space, offset, val16);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 32-bit value, pointer-width offset.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut32")]
        private static extern int Out32_32(IntPtr vi, AddressSpace space, UInt32 offset, int val32);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut32")]
        private static extern int Out32_64(IntPtr vi, AddressSpace space, UInt64 offset, int val32);

        /// <summary>
        /// The offset conversion matches the other plain forms.
        /// </summary>
        private static int Out32(IntPtr vi, AddressSpace space, int offset, int val32)
        {
            return Is64BitProcess ? Out32_64(vi, space, (UInt32)offset, val32) :
                Out32_32(vi, space, (UInt32)offset, val32);
        }

        /// <summary>
        /// val32 is sent as its 32-bit pattern, so -1 writes 0xFFFFFFFF.
        /// </summary>
        public static int viOut32(IntPtr vi, AddressSpace space, int offset, int val32)
        {
            try
            {
                return Out32(vi, space, offset, val32);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit offset form of the 32-bit write.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut32Ex")]
        private static extern int Out32Ex_32(IntPtr vi, AddressSpace space, Int64 offset, int val32);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut32Ex")]
        private static extern int Out32Ex_64(IntPtr vi, AddressSpace space, Int64 offset, int val32);

        private static int Out32Ex(IntPtr vi, AddressSpace space, long offset, int val32)
        {
            return Is64BitProcess ? Out32Ex_64(vi, space, offset, val32) :
                Out32Ex_32(vi, space, offset, val32);
        }

        /// <summary>
        /// Writes 32 bits at a 64-bit offset.
        /// </summary>
        public static int viOut32Ex(IntPtr vi, AddressSpace space, long offset, int val32)
        {
            try
            {
                return Out32Ex(vi, space, offset, val32);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit value, pointer-width offset.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut64")]
        private static extern int Out64_32(IntPtr vi, AddressSpace space, UInt32 offset, long val64);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut64")]
        private static extern int Out64_64(IntPtr vi, AddressSpace space, UInt64 offset, long val64);

        /// <summary>
        /// Only the offset is narrowed; val64 is passed whole.
        /// </summary>
        private static int Out64(IntPtr vi, AddressSpace space, int offset, long val64)
        {
            return Is64BitProcess ? Out64_64(vi, space, (UInt32)offset, val64) :
                Out64_32(vi, space, (UInt32)offset, val64);
        }

        /// <summary>
        /// Writes 64 bits at offset within space.
        /// </summary>
        public static int viOut64(IntPtr vi, AddressSpace space, int offset, long val64)
        {
            try
            {
                return Out64(vi, space, offset, val64);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit value and 64-bit offset.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut64Ex")]
        private static extern int Out64Ex_32(IntPtr vi, AddressSpace space, Int64 offset, long val64);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viOut64Ex")]
        private static extern int Out64Ex_64(IntPtr vi, AddressSpace space, Int64 offset, long val64);

        private static int Out64Ex(IntPtr vi, AddressSpace space, long offset, long val64)
        {
            return Is64BitProcess ? Out64Ex_64(vi, space, offset, val64) :
                Out64Ex_32(vi, space, offset, val64);
        }

        /// <summary>
        /// Writes 64 bits at a 64-bit offset.
        /// </summary>
        public static int viOut64Ex(IntPtr vi, AddressSpace space, long offset, long val64)
        {
            try
            {
                return Out64Ex(vi, space, offset, val64);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// viMove copies between two locations, each with its own space, offset and data width, so
        /// both offsets need the pointer-width type.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMove")]
        private static extern int Move_32(IntPtr vi, AddressSpace srcSpace, UInt32 srcOffset, DataWidth srcWidth, AddressSpace destSpace, UInt32 destOffset, DataWidth destWidth, int length);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMove")]
        private static extern int Move_64(IntPtr vi, AddressSpace srcSpace, UInt64 srcOffset, DataWidth srcWidth, AddressSpace destSpace, UInt64 destOffset, DataWidth destWidth, int length);

        /// <summary>
        /// Both srcOffset and destOffset go through the same UInt32 conversion as the single
        /// accesses, so a negative int on either side arrives as its unsigned 32-bit value.
        /// </summary>
        private static int Move(IntPtr vi, AddressSpace srcSpace, int srcOffset, DataWidth srcWidth, AddressSpace destSpace, int destOffset, DataWidth destWidth, int length)
        {
            return Is64BitProcess ? Move_64(vi, srcSpace, (UInt32)srcOffset, srcWidth, destSpace, (UInt32)destOffset, destWidth, length) :
                Move_32(vi, srcSpace, (UInt32)srcOffset, srcWidth, destSpace, (UInt32)destOffset, destWidth, length);
        }

        /// <summary>
        /// Copies length elements of srcWidth from the source location to the destination location.
        /// </summary>
        public static int viMove(IntPtr vi, AddressSpace srcSpace, int srcOffset, DataWidth srcWidth, AddressSpace destSpace, int destOffset, DataWidth destWidth, int length)
        {
            try
            {
                return Move(vi, srcSpace, srcOffset, srcWidth, destSpace, destOffset, destWidth, length);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit offsets on both sides, with no conversion.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveEx")]
        private static extern int MoveEx_32(IntPtr vi, AddressSpace srcSpace, Int64 srcOffset, DataWidth srcWidth, AddressSpace destSpace, Int64 destOffset, DataWidth destWidth, int length);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMoveEx")]
        private static extern int MoveEx_64(IntPtr vi, AddressSpace srcSpace, Int64 srcOffset, DataWidth srcWidth, AddressSpace destSpace, Int64 destOffset, DataWidth destWidth, int length);

        private static int MoveEx(IntPtr vi, AddressSpace srcSpace, long srcOffset, DataWidth srcWidth, AddressSpace destSpace, long destOffset, DataWidth destWidth, int length)
        {
            return Is64BitProcess ? MoveEx_64(vi, srcSpace, srcOffset, srcWidth, destSpace, destOffset, destWidth, length) :
                MoveEx_32(vi, srcSpace, srcOffset, srcWidth, destSpace, destOffset, destWidth, length);
        }

        /// <summary>
        /// Same copy with full 64-bit source and destination offsets.
        /// </summary>
        public static int viMoveEx(IntPtr vi, AddressSpace srcSpace, long srcOffset, DataWidth srcWidth, AddressSpace destSpace, long destOffset, DataWidth destWidth, int length)
        {
            try
            {
                return MoveEx(vi, srcSpace, srcOffset, srcWidth, destSpace, destOffset, destWidth, length);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        #endregion

        #region VXI Operations

        /// <summary>
        /// cmd and response are declared as 32-bit ints on both bitnesses.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viVxiCommandQuery")]
        private static extern int VxiCommandQuery_32(IntPtr vi, VxiCommandMode mode, int cmd, out int response);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viVxiCommandQuery")]
        private static extern int VxiCommandQuery_64(IntPtr vi, VxiCommandMode mode, int cmd, out int response);

        private static int VxiCommandQuery(IntPtr vi, VxiCommandMode mode, int cmd, out int response)
        {
            return Is64BitProcess ? VxiCommandQuery_64(vi, mode, cmd, out response) :
                VxiCommandQuery_32(vi, mode, cmd, out response);
        }

        /// <summary>
        /// Sends cmd in the form mode selects; response is filled for modes that return a value and
        /// should be ignored for the rest.
        /// </summary>
        public static int viVxiCommandQuery(IntPtr vi, VxiCommandMode mode, int cmd, out int response)
        {
            try
            {
                return VxiCommandQuery(vi, mode, cmd, out response);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The two imports differ: 32-bit receives the offset as an int, 64-bit as a UInt64.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMemAlloc")]
        private static extern int MemAlloc_32(IntPtr vi, int size, out int offset);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMemAlloc")]
        private static extern int MemAlloc_64(IntPtr vi, int size, out UInt64 offset);

        /// <summary>
        /// On 64-bit the driver returns a UInt64 offset and the unchecked cast keeps its low 32
        /// bits as an int. Example: 0x80000000 becomes int.MinValue (-2147483648); viMemFree later
        /// casts that back to UInt32, giving 0x80000000 again, which widens to the same 64-bit
        /// value, so offsets that fit in 32 bits round-trip intact. Larger offsets keep their full
        /// value only through viMemAllocEx.
        /// </summary>
        private static int MemAlloc(IntPtr vi, int size, out int offset)
        {
            if (Is64BitProcess)
            {
                UInt64 offset64;
                int returnValue = MemAlloc_64(vi, size, out offset64);
                offset = unchecked((int)offset64);
                return returnValue;
            }
            return MemAlloc_32(vi, size, out offset);
        }

        /// <summary>
        /// Allocates size bytes of shared memory and returns its offset, to be released later with
        /// viMemFree.
        /// </summary>
        public static int viMemAlloc(IntPtr vi, int size, out int offset)
        {
            try
            {
                return MemAlloc(vi, size, out offset);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// The Ex form receives a 64-bit offset on both bitnesses.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMemAllocEx")]
        private static extern int MemAllocEx_32(IntPtr vi, int size, out long offset);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMemAllocEx")]
        private static extern int MemAllocEx_64(IntPtr vi, int size, out long offset);

        private static int MemAllocEx(IntPtr vi, int size, out long offset)
        {
            return Is64BitProcess ? MemAllocEx_64(vi, size, out offset) : MemAllocEx_32(vi, size, out offset);
        }

        /// <summary>
        /// offset comes back whole, with no narrowing.
        /// </summary>
        public static int viMemAllocEx(IntPtr vi, int size, out long offset)
        {
            try
            {
                return MemAllocEx(vi, size, out offset);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }


        /// <summary>
        /// viMemFree takes a pointer-width offset, like the register access calls.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMemFree")]
        private static extern int MemFree_32(IntPtr vi, UInt32 offset);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMemFree")]
        private static extern int MemFree_64(IntPtr vi, UInt64 offset);

        /// <summary>
        /// The int offset is cast to UInt32 for both imports and zero-widens on 64-bit, undoing the
        /// narrowing in MemAlloc.
        /// </summary>
        private static int MemFree(IntPtr vi, int offset)
        {
            return Is64BitProcess ? MemFree_64(vi, (UInt32)offset) : MemFree_32(vi, (UInt32)offset);
        }

        /// <summary>
        /// Frees memory at an offset obtained from viMemAlloc.
        /// </summary>
        public static int viMemFree(IntPtr vi, int offset)
        {
            try
            {
                return MemFree(vi, offset);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// 64-bit offset on both bitnesses.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMemFreeEx")]
        private static extern int MemFreeEx_32(IntPtr vi, Int64 offset);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMemFreeEx")]
        private static extern int MemFreeEx_64(IntPtr vi, Int64 offset);

        private static int MemFreeEx(IntPtr vi, long offset)
        {
            return Is64BitProcess ? MemFreeEx_64(vi, offset) : MemFreeEx_32(vi, offset);
        }

        /// <summary>
        /// Frees memory at a full 64-bit offset, as returned by viMemAllocEx.
        /// </summary>
        public static int viMemFreeEx(IntPtr vi, long offset)
        {
            try
            {
                return MemFreeEx(vi, offset);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// Interrupt assertion takes a mode value and a 32-bit status id.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viAssertIntrSignal")]
        private static extern int AssertIntrSignal_32(IntPtr vi, VxiInterrupt mode, int statusID);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viAssertIntrSignal")]
        private static extern int AssertIntrSignal_64(IntPtr vi, VxiInterrupt mode, int statusID);

        private static int AssertIntrSignal(IntPtr vi, VxiInterrupt mode, int statusID)
        {
            return Is64BitProcess ? AssertIntrSignal_64(vi, mode, statusID) :
                AssertIntrSignal_32(vi, mode, statusID);
        }

        /// <summary>
        /// Asserts the interrupt mode selects, carrying statusID.
        /// </summary>
        public static int viAssertIntrSignal(IntPtr vi, VxiInterrupt mode, int statusID)
        {
            try
            {
                return AssertIntrSignal(vi, mode, statusID);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// A single utility-signal line value is the only argument besides the session.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viAssertUtilSignal")]
        private static extern int AssertUtilSignal_32(IntPtr vi, VxiUtilitySignal line);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viAssertUtilSignal")]
        private static extern int AssertUtilSignal_64(IntPtr vi, VxiUtilitySignal line);

        private static int AssertUtilSignal(IntPtr vi, VxiUtilitySignal line)
        {
            return Is64BitProcess ? AssertUtilSignal_64(vi, line) : AssertUtilSignal_32(vi, line);
        }

        /// <summary>
        /// Asserts the utility signal named by line.
        /// </summary>
        public static int viAssertUtilSignal(IntPtr vi, VxiUtilitySignal line)
        {
            try
            {
                return AssertUtilSignal(vi, line);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }
        
        #endregion

        #region Trigger Operations

        /// <summary>
        /// The native function takes a mode argument after the two trigger lines.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMapTrigger")]
        private static extern int MapTrigger_32(IntPtr vi, TriggerLine trigSrc, TriggerLine trigDest, short mode);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viMapTrigger")]
        private static extern int MapTrigger_64(IntPtr vi, TriggerLine trigSrc, TriggerLine trigDest, short mode);

        private static int MapTrigger(IntPtr vi, TriggerLine trigSrc, TriggerLine trigDest, short mode)
        {
            return Is64BitProcess ? MapTrigger_64(vi, trigSrc, trigDest, mode) : MapTrigger_32(vi, trigSrc, trigDest, mode);
        }

        /// <summary>
        /// Routes trigSrc to trigDest; mode is always passed as 0 by this wrapper.
        /// </summary>
        public static int viMapTrigger(IntPtr vi, TriggerLine trigSrc, TriggerLine trigDest)
        {
            try
            {
                return MapTrigger(vi, trigSrc, trigDest, 0);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// Unmapping takes the same two lines without a mode.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viUnmapTrigger")]
        private static extern int UnmapTrigger_32(IntPtr vi, TriggerLine trigSrc, TriggerLine trigDest);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viUnmapTrigger")]
        private static extern int UnmapTrigger_64(IntPtr vi, TriggerLine trigSrc, TriggerLine trigDest);

        private static int UnmapTrigger(IntPtr vi, TriggerLine trigSrc, TriggerLine trigDest)
        {
            return Is64BitProcess ? UnmapTrigger_64(vi, trigSrc, trigDest) : UnmapTrigger_32(vi, trigSrc, trigDest);
        }

        /// <summary>
        /// Removes the route from trigSrc to trigDest set up by viMapTrigger.
        /// </summary>
        public static int viUnmapTrigger(IntPtr vi, TriggerLine trigSrc, TriggerLine trigDest)
        {
            try
            {
                return UnmapTrigger(vi, trigSrc, trigDest);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }
       
        #endregion

        #region USB

        /// <summary>
        /// The setup packet fields travel as signed shorts, and buf is marked [In] because the
        /// driver only reads it.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viUsbControlOut")]
        private static extern int UsbControlOut_32(IntPtr vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, [In] byte[] buf);        

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viUsbControlOut")]
        private static extern int UsbControlOut_64(IntPtr vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, [In] byte[] buf);        

        /// <summary>
        /// All fields are forwarded without range checks.
        /// </summary>
        private static int UsbControlOut(IntPtr vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, byte[] buf)
        {
            return Is64BitProcess ? UsbControlOut_64(vi, bmRequestType, bRequest, wValue, wIndex, wLength, buf) :
                UsbControlOut_32(vi, bmRequestType, bRequest, wValue, wIndex, wLength, buf);
        }

        /// <summary>
        /// Values above 0x7FFF in a 16-bit field must be passed as their short bit pattern: 0x8000
        /// is -32768. buf supplies the wLength data bytes sent after the setup packet.
        /// </summary>
        public static int viUsbControlOut(IntPtr vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, byte[] buf)
        {
            try
            {
                return UsbControlOut(vi, bmRequestType, bRequest, wValue, wIndex, wLength, buf);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        /// <summary>
        /// buf is marked [Out] for the data the device returns, and retCnt receives the count.
        /// </summary>
        [DllImport(VisaDriverFileName32, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viUsbControlIn")]
        private static extern int UsbControlIn_32(IntPtr vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, [Out] byte[] buf, out short retCnt);

        [DllImport(VisaDriverFileName64, CallingConvention = CallingConvention.StdCall, SetLastError = false, EntryPoint = "viUsbControlIn")]
        private static extern int UsbControlIn_64(IntPtr vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, [Out] byte[] buf, out short retCnt);        

        /// <summary>
        /// Forwards the setup fields and buffer unchanged.
        /// </summary>
        private static int UsbControlIn(IntPtr vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, byte[] buf, out short retCnt)
        {
            return Is64BitProcess ? UsbControlIn_64(vi, bmRequestType, bRequest, wValue, wIndex, wLength, buf, out retCnt) :
                UsbControlIn_32(vi, bmRequestType, bRequest, wValue, wIndex, wLength, buf, out retCnt);
        }

        /// <summary>
        /// buf must hold at least wLength bytes; retCnt tells how many actually arrived.
        /// </summary>
        public static int viUsbControlIn(IntPtr vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, byte[] buf, out short retCnt)
        {
            try
            {
                return UsbControlIn(vi, bmRequestType, bRequest, wValue, wIndex, wLength, buf, out retCnt);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.VisaNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.VisaOperationNotFound(e);
            }
        }

        #endregion

    #endregion
    }
}
