/*
 * Exposes the VISA C API to managed code as static methods that pick, on every call, between two
 * imports of the same native entry point: one bound to visa32.Dll and one to nivisa64.Dll, chosen
 * by Environment.Is64BitProcess. Most entry points have three layers: a private extern pair, a
 * private dispatcher that tests the process bitness, and a public method that calls the
 * dispatcher. That public method turns DllNotFoundException and EntryPointNotFoundException into
 * VisaException, with the caught exception kept as the inner one. The viScanf and viPrintf
 * families have no translating layer. Where the native length or size type follows the pointer
 * width, the dispatcher range-checks a long argument and narrows it for 32-bit processes; no state
 * is kept between calls.
 */
using Ivi.Visa;
using System;
using System.Security;
using System.Text;
using System.Runtime.InteropServices;


namespace NationalInstruments.Visa.Internal
{
    /// <summary>
    /// On .NET Framework this attribute removes the per-call stack walk that demands unmanaged code
    /// permission on every transition into the driver. It has no bearing on marshaling, and none of
    /// the signatures below change because of it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal sealed class NativeMethods
    {
        /// <summary>
        /// Bound only by the 32-bit imports. DllImport resolves its library on the first call
        /// through an entry, so a 64-bit process never tries to load this file, and only the
        /// library that matches the process bitness has to be installed.
        /// </summary>
        private const string VisaDriverFileName32 = "visa32.Dll";
        /// <summary>
        /// Bound only by the 64-bit imports, which run when Environment.Is64BitProcess is true. If
        /// this file cannot be loaded, the first call fails with DllNotFoundException, and the
        /// public methods rethrow it as VisaException.
        /// </summary>
        private const string VisaDriverFileName64 = "nivisa64.Dll";

        /// <summary>
        /// Passed where the native call has a context, user handle, degree or mode argument that
        /// the public method does not expose. Being a constant int equal to 0, it converts
        /// implicitly to the short parameters of Terminate and MapTrigger as well as to int.
        /// </summary>
        public const int VI_NULL = 0;

        /// <summary>
        /// The private constructor keeps the class from being instantiated; every member is static
        /// and is reached through the class name.
        /// </summary>
        private NativeMethods()
        {
        }

        /// <summary>
        /// This pair shares the native entry name and differs only in the library each import binds
        /// to. The new resource manager session comes back through the out SafeVisaHandle
        /// parameter, and the int result is the driver's status code.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viOpenDefaultRM", CallingConvention = CallingConvention.StdCall)]
        private static extern int OpenDefaultRM32(out SafeVisaHandle sesn);
        [DllImport(VisaDriverFileName64, EntryPoint = "viOpenDefaultRM", CallingConvention = CallingConvention.StdCall)]
        private static extern int OpenDefaultRM64(out SafeVisaHandle sesn);
        /// <summary>
        /// The dispatcher evaluates Environment.Is64BitProcess on each call. An import whose branch
        /// is never taken is never bound, so its library is never loaded.
        /// </summary>
        private static int OpenDefaultRM(out SafeVisaHandle sesn)
        {
        if (!Environment.Is64BitProcess)
        {
        return OpenDefaultRM32(out sesn);
        }else
        {
        return OpenDefaultRM64(out sesn);
        }
        }
        /// <summary>Wrapper around viOpenDefaultRM NI-VISA method.</summary>
        public static int viOpenDefaultRM(out SafeVisaHandle sesn)
        {
        // The try covers the first call into the library, which is when the runtime loads the file
        // and resolves the export. Only those two loader failures are caught, and the driver's
        // status code passes through unchanged for the caller to check.
        try
        {
        return OpenDefaultRM(out sesn);
        }
        catch (DllNotFoundException e)
        {
        // The message stays generic; the inner DllNotFoundException keeps the loader's detail,
        // including the library name that failed to load.
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        // This exception means the library loaded but does not export the requested name, so the
        // failure is about the entry rather than the file.
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// rsrcName goes out as a null-terminated ANSI string. With BestFitMapping off and
        /// ThrowOnUnmappableChar on, a character outside the system ANSI code page raises
        /// ArgumentException during marshaling instead of being replaced by a look-alike. The
        /// wrappers do not catch that exception.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viOpen", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int Open32(SafeVisaHandle sesn, [In, MarshalAs(UnmanagedType.LPStr)] string rsrcName, int accessMode, int openTimeout, out SafeVisaHandle vi);
        [DllImport(VisaDriverFileName64, EntryPoint = "viOpen", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int Open64(SafeVisaHandle sesn, [In, MarshalAs(UnmanagedType.LPStr)] string rsrcName, int accessMode, int openTimeout, out SafeVisaHandle vi);
        /// <summary>
        /// The dispatcher passes sesn, accessMode and openTimeout unchanged to whichever import
        /// matches the bitness, and the new session comes back in vi.
        /// </summary>
        private static int Open(SafeVisaHandle sesn, string rsrcName, int accessMode, int openTimeout, out SafeVisaHandle vi)
        {
        if (!Environment.Is64BitProcess)
        {
        return Open32(sesn, rsrcName, accessMode, openTimeout, out vi);
        }else
        {
        return Open64(sesn, rsrcName, accessMode, openTimeout, out vi);
        }
        }
        /// <summary>Wrapper around viOpen NI-VISA method.</summary>
        public static int viOpen(SafeVisaHandle sesn, string rsrcName, int accessMode, int openTimeout, out SafeVisaHandle vi)
        {
        // A failed open is reported only through the returned status, not by an exception. Callers
        // must therefore test the status before they use vi.
        try
        {
        return Open(sesn, rsrcName, accessMode, openTimeout, out vi);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// Unlike the other imports, viClose takes a raw IntPtr rather than a SafeVisaHandle. A
        /// bare handle value can be passed directly with no wrapper object.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viClose", CallingConvention = CallingConvention.StdCall)]
        private static extern int Close32(IntPtr vi);
        [DllImport(VisaDriverFileName64, EntryPoint = "viClose", CallingConvention = CallingConvention.StdCall)]
        private static extern int Close64(IntPtr vi);
        /// <summary>
        /// The value in vi is passed through unchanged. Nothing here records whether that handle
        /// was already closed, so tracking that is up to the caller.
        /// </summary>
        private static int Close(IntPtr vi)
        {
        if (!Environment.Is64BitProcess)
        {
        return Close32(vi);
        }else
        {
        return Close64(vi);
        }
        }
        /// <summary>Wrapper around viClose NI-VISA method.</summary>
        public static int viClose(IntPtr vi)
        {
        // Loader failures here are also rethrown as VisaException. Cleanup code that closes
        // handles sees that exception type when the library cannot be loaded.
        try
        {
        return Close(vi);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// buf is a raw pointer, so the caller must keep the memory pinned, for example with fixed,
        /// for the whole call. The memory must hold at least count bytes, because the driver writes
        /// up to count bytes there and reports in retCount how many it wrote.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viRead", CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int Read32(SafeVisaHandle vi, byte* buf, int count, out int retCount);
        [DllImport(VisaDriverFileName64, EntryPoint = "viRead", CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int Read64(SafeVisaHandle vi, byte* buf, int count, out int retCount);
        /// <summary>
        /// The same pointer is handed to either import. Its width matches the library because the
        /// branch follows the bitness of the running process.
        /// </summary>
        private static unsafe int Read(SafeVisaHandle vi, byte* buf, int count, out int retCount)
        {
        if (!Environment.Is64BitProcess)
        {
        return Read32(vi, buf, count, out retCount);
        }else
        {
        return Read64(vi, buf, count, out retCount);
        }
        }
        /// <summary>Wrapper around viRead NI-VISA method.</summary>
        public static unsafe int viRead(SafeVisaHandle vi, byte* buf, int count, out int retCount)
        {
        // retCount is an out parameter filled by the native call. If a loader failure throws
        // instead, the caller never sees a value for it.
        try
        {
        return Read(vi, buf, count, out retCount);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// The driver sends count bytes starting at buf, and retCount reports how many were
        /// actually transferred. The memory must stay pinned and readable for at least count bytes
        /// until the call returns.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viWrite", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern unsafe int Write32(SafeVisaHandle vi, byte* buf, int count, out int retCount);
        [DllImport(VisaDriverFileName64, EntryPoint = "viWrite", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern unsafe int Write64(SafeVisaHandle vi, byte* buf, int count, out int retCount);
        /// <summary>
        /// The dispatcher forwards pointer, count and retCount unchanged; neither branch checks the
        /// values.
        /// </summary>
        private static unsafe int Write(SafeVisaHandle vi, byte* buf, int count, out int retCount)
        {
        if (!Environment.Is64BitProcess)
        {
        return Write32(vi, buf, count, out retCount);
        }else
        {
        return Write64(vi, buf, count, out retCount);
        }
        }
        /// <summary>Wrapper around viWrite NI-VISA method.</summary>
        public static unsafe int viWrite(SafeVisaHandle vi, byte* buf, int count, out int retCount)
        {
        // A partial transfer is not turned into an exception: the returned status and retCount are
        // the only signs of it, so callers compare retCount with count.
        try
        {
        return Write(vi, buf, count, out retCount);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// This overload marshals buffer as an ANSI C string, so count counts ANSI bytes rather
        /// than UTF-16 characters. For ASCII text the two agree: "*IDN?\n" is 6 characters and 6
        /// bytes. A character with no ANSI mapping throws ArgumentException before the driver is
        /// reached.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viBufWrite", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int BufWrite32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string buffer, int count, out int retCount);
        [DllImport(VisaDriverFileName64, EntryPoint = "viBufWrite", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int BufWrite64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string buffer, int count, out int retCount);
        /// <summary>
        /// Overload resolution sends string arguments here and byte[] arguments to the dispatcher
        /// below. Each dispatcher calls only its own pair of imports.
        /// </summary>
        private static int BufWrite(SafeVisaHandle vi, string buffer, int count, out int retCount)
        {
        if (!Environment.Is64BitProcess)
        {
        return BufWrite32(vi, buffer, count, out retCount);
        }else
        {
        return BufWrite64(vi, buffer, count, out retCount);
        }
        }
        /// <summary>Wrapper around viBufWrite NI-VISA method.</summary>
        public static int viBufWrite(SafeVisaHandle vi, string buffer, int count, out int retCount)
        {
        // The string form and the byte[] form share one native entry and the same exception
        // translation.
        try
        {
        return BufWrite(vi, buffer, count, out retCount);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// The byte[] form sends raw bytes with no text conversion, which suits binary payloads. A
        /// byte array is blittable, so the marshaler pins it and passes its address. count must not
        /// exceed buffer.Length, because no bound is checked before the call.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viBufWrite", CallingConvention = CallingConvention.StdCall)]
        private static extern int BufWrite32(SafeVisaHandle vi, byte[] buffer, int count, out int retCount);
        [DllImport(VisaDriverFileName64, EntryPoint = "viBufWrite", CallingConvention = CallingConvention.StdCall)]
        private static extern int BufWrite64(SafeVisaHandle vi, byte[] buffer, int count, out int retCount);
        /// <summary>
        /// The byte[] dispatcher mirrors the string one; only the parameter type of buffer differs.
        /// </summary>
        private static int BufWrite(SafeVisaHandle vi, byte[] buffer, int count, out int retCount)
        {
        if (!Environment.Is64BitProcess)
        {
        return BufWrite32(vi, buffer, count, out retCount);
        }else
        {
        return BufWrite64(vi, buffer, count, out retCount);
        }
        }
        /// <summary>Wrapper around viBufWrite NI-VISA method.</summary>
        public static int viBufWrite(SafeVisaHandle vi, byte[] buffer, int count, out int retCount)
        {
        // Exceptions from the byte[] path are translated the same way as from the string path, so
        // callers see VisaException from either overload.
        try
        {
        return BufWrite(vi, buffer, count, out retCount);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// viScanf is a C variadic function, which is why these imports use Cdecl rather than
        /// StdCall: the caller removes the arguments from the stack, which is the only arrangement
        /// that works with a variable argument list. Each pair fixes one argument-list shape, and
        /// the two imports in a pair differ only by library.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, sbyte[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, sbyte[] data);
        /// <summary>
        /// Each array overload passes a ref count followed by the pinned address of data. The
        /// conversion in scanSpecifier has to match the element width of data, because the driver
        /// writes according to the format, not according to the managed array type.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, byte[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, byte[] data);
        /// <summary>
        /// ushort[] and short[] both give 16-bit elements, so either fits a 16-bit conversion; they
        /// differ only in how the caller reads the stored bits.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, ushort[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, ushort[] data);
        [DllImport(VisaDriverFileName32, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, short[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, short[] data);
        /// <summary>
        /// int[] and uint[] both take 32-bit elements; the element signedness matters only on the
        /// managed side.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, int[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, int[] data);
        [DllImport(VisaDriverFileName32, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, uint[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, uint[] data);
        /// <summary>
        /// float[] takes 4-byte elements and double[] takes 8-byte ones, so the format's element
        /// size decides which overload fits.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, float[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, float[] data);
        [DllImport(VisaDriverFileName32, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, double[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, double[] data);
        /// <summary>
        /// Under the default ANSI character set, StringBuilder data is marshaled as a native buffer
        /// of its Capacity plus a terminator, and the text is copied back after the call. Capacity
        /// must cover what scanSpecifier lets the driver store.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, StringBuilder data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, ref int count, StringBuilder data);
        /// <summary>
        /// This shape has no arguments after scanSpecifier. It suits a format that consumes input
        /// without storing anything.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier);
        [DllImport(VisaDriverFileName64, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier);
        /// <summary>
        /// Each single-receiver shape passes the address of one value. The format must store
        /// exactly one item, of the width of receiver.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, out int receiver);
        [DllImport(VisaDriverFileName64, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, out int receiver);
        /// <summary>
        /// The out double receives one 8-byte floating value; the format must name an 8-byte
        /// floating conversion.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, out double receiver);
        [DllImport(VisaDriverFileName64, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, out double receiver);
        /// <summary>
        /// The out char receives one character through its address, for a format that reads a
        /// single character.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, out char receiver);
        [DllImport(VisaDriverFileName64, EntryPoint = "viScanf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viScanf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, out char receiver);
        /// <summary>
        /// No try/catch wraps the viScanf or viPrintf methods. A library that cannot be loaded
        /// therefore reaches the caller as DllNotFoundException or EntryPointNotFoundException, not
        /// as VisaException.
        /// </summary>
        public static int viScanf(SafeVisaHandle vi, string scanSpecifier, ref int count, sbyte[] data)
        {
        	// The test chooses the library exactly as the other dispatchers do; the sbyte[] array
        	// is then pinned and its address passed.
        	if (!Environment.Is64BitProcess)
        	{
        		return viScanf32(vi, scanSpecifier, ref count, data);
        	}
        	else
        	{
        		return viScanf64(vi, scanSpecifier, ref count, data);
        	}
        }
        /// <summary>
        /// count goes by reference. The value passed in limits how many elements may be stored, and
        /// the value on return tells how many were. Passing 1024 with a 1024-element array might
        /// return 37 after a short response. Passing a count larger than data.Length lets the
        /// driver write past the array.
        /// </summary>
        public static int viScanf(SafeVisaHandle vi, string scanSpecifier, ref int count, byte[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viScanf32(vi, scanSpecifier, ref count, data);
        	}
        	else
        	{
        		return viScanf64(vi, scanSpecifier, ref count, data);
        	}
        }
        /// <summary>
        /// count is read and written by reference in the same way for ushort[]; the caller should
        /// pass data.Length or less.
        /// </summary>
        public static int viScanf(SafeVisaHandle vi, string scanSpecifier, ref int count, ushort[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viScanf32(vi, scanSpecifier, ref count, data);
        	}
        	else
        	{
        		return viScanf64(vi, scanSpecifier, ref count, data);
        	}
        }
        /// <summary>
        /// Same shape with short[]: count goes in and out by reference, and data is pinned for the
        /// call.
        /// </summary>
        public static int viScanf(SafeVisaHandle vi, string scanSpecifier, ref int count, short[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viScanf32(vi, scanSpecifier, ref count, data);
        	}
        	else
        	{
        		return viScanf64(vi, scanSpecifier, ref count, data);
        	}
        }
        /// <summary>
        /// For int[], count is an element count rather than a byte count, so a 10-element array
        /// takes count 10, not 40.
        /// </summary>
        public static int viScanf(SafeVisaHandle vi, string scanSpecifier, ref int count, int[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viScanf32(vi, scanSpecifier, ref count, data);
        	}
        	else
        	{
        		return viScanf64(vi, scanSpecifier, ref count, data);
        	}
        }
        /// <summary>
        /// uint[] works like int[]; only the managed view of the 32-bit values differs.
        /// </summary>
        public static int viScanf(SafeVisaHandle vi, string scanSpecifier, ref int count, uint[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viScanf32(vi, scanSpecifier, ref count, data);
        	}
        	else
        	{
        		return viScanf64(vi, scanSpecifier, ref count, data);
        	}
        }
        /// <summary>
        /// For float[], count is the element limit on entry and the stored count on return.
        /// </summary>
        public static int viScanf(SafeVisaHandle vi, string scanSpecifier, ref int count, float[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viScanf32(vi, scanSpecifier, ref count, data);
        	}
        	else
        	{
        		return viScanf64(vi, scanSpecifier, ref count, data);
        	}
        }
        /// <summary>
        /// For double[], each element is 8 bytes, so count 8 fills at most 64 bytes of the pinned
        /// array.
        /// </summary>
        public static int viScanf(SafeVisaHandle vi, string scanSpecifier, ref int count, double[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viScanf32(vi, scanSpecifier, ref count, data);
        	}
        	else
        	{
        		return viScanf64(vi, scanSpecifier, ref count, data);
        	}
        }
        /// <summary>
        /// Capacity of data is the only size the marshaler knows, and the native buffer is sized
        /// from it, so it must be set before the call. count also goes by reference here and is
        /// updated by the driver.
        /// </summary>
        public static int viScanf(SafeVisaHandle vi, string scanSpecifier, ref int count, StringBuilder data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viScanf32(vi, scanSpecifier, ref count, data);
        	}
        	else
        	{
        		return viScanf64(vi, scanSpecifier, ref count, data);
        	}
        }
        /// <summary>
        /// The no-argument form passes only the session and the format text.
        /// </summary>
        public static int viScanf(SafeVisaHandle vi, string scanSpecifier)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viScanf32(vi, scanSpecifier);
        	}
        	else
        	{
        		return viScanf64(vi, scanSpecifier);
        	}
        }
        /// <summary>
        /// receiver is an out parameter, so C# treats it as assigned after the call even when the
        /// returned status reports a failed conversion. Test the status before trusting the value.
        /// </summary>
        public static int viScanf(SafeVisaHandle vi, string scanSpecifier, out int receiver)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viScanf32(vi, scanSpecifier, out receiver);
        	}
        	else
        	{
        		return viScanf64(vi, scanSpecifier, out receiver);
        	}
        }
        /// <summary>
        /// The out double form follows the same rule: the value is meaningful only when the
        /// returned status shows success.
        /// </summary>
        public static int viScanf(SafeVisaHandle vi, string scanSpecifier, out double receiver)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viScanf32(vi, scanSpecifier, out receiver);
        	}
        	else
        	{
        		return viScanf64(vi, scanSpecifier, out receiver);
        	}
        }
        /// <summary>
        /// Like the other single-receiver forms, the out char variant passes one address and
        /// returns the driver status unchanged.
        /// </summary>
        public static int viScanf(SafeVisaHandle vi, string scanSpecifier, out char receiver)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viScanf32(vi, scanSpecifier, out receiver);
        	}
        	else
        	{
        		return viScanf64(vi, scanSpecifier, out receiver);
        	}
        }
        /// <summary>
        /// viPrintf is variadic like viScanf, so these imports use Cdecl. In this shape, data is
        /// sent as a second ANSI string after the format, which suits a format with a single string
        /// conversion.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, string data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, string data);
        /// <summary>
        /// The format-only shape writes the text of scanSpecifier itself, with any conversions in
        /// it resolved without extra arguments.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier);
        /// <summary>
        /// In the count-plus-array shapes, count goes by value before the array address. That
        /// matches a conversion that takes its element count from the argument list ahead of the
        /// data pointer.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, byte[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, byte[] data);
        /// <summary>
        /// sbyte[] and byte[] both carry 8-bit elements; the array is pinned for the call and must
        /// hold at least count entries.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, sbyte[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, sbyte[] data);
        /// <summary>
        /// short[] and ushort[] carry 16-bit elements, and count is an element count, so 50
        /// elements cover 100 bytes.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, short[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, short[] data);
        [DllImport(VisaDriverFileName32, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, ushort[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, ushort[] data);
        /// <summary>
        /// int[] and uint[] carry 32-bit elements, and the same rule applies: count must not exceed
        /// the array length.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, int[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, int[] data);
        [DllImport(VisaDriverFileName32, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, uint[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, uint[] data);
        /// <summary>
        /// float[] and double[] carry 4-byte and 8-byte elements; the format decides how the driver
        /// reads them.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, float[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, float[] data);
        [DllImport(VisaDriverFileName32, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, double[] data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, double[] data);
        /// <summary>
        /// The IntPtr shape sends an arbitrary native address. The memory behind data must stay
        /// valid for the call and hold at least count elements of the size that scanSpecifier
        /// names.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, IntPtr data);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPrintf", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int viPrintf64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string scanSpecifier, int count, IntPtr data);
        /// <summary>
        /// As with viScanf, these methods have no try/catch, so loader failures reach the caller
        /// without being rethrown as VisaException.
        /// </summary>
        public static int viPrintf(SafeVisaHandle vi, string scanSpecifier, string data)
        {
        	// The string data is converted to ANSI for whichever import runs; an unmappable
        	// character throws ArgumentException here, before any I/O.
        	if (!Environment.Is64BitProcess)
        	{
        		return viPrintf32(vi, scanSpecifier, data);
        	}
        	else
        	{
        		return viPrintf64(vi, scanSpecifier, data);
        	}
        }
        /// <summary>
        /// The format-only overload passes just the session and the text.
        /// </summary>
        public static int viPrintf(SafeVisaHandle vi, string scanSpecifier)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viPrintf32(vi, scanSpecifier);
        	}
        	else
        	{
        		return viPrintf64(vi, scanSpecifier);
        	}
        }
        /// <summary>
        /// count and data go through unchanged. The caller keeps count within data.Length, because
        /// the marshaler does not compare them.
        /// </summary>
        public static int viPrintf(SafeVisaHandle vi, string scanSpecifier, int count, byte[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viPrintf32(vi, scanSpecifier, count, data);
        	}
        	else
        	{
        		return viPrintf64(vi, scanSpecifier, count, data);
        	}
        }
        /// <summary>
        /// The sbyte[] counterpart of the byte[] overload, with the same count rule.
        /// </summary>
        public static int viPrintf(SafeVisaHandle vi, string scanSpecifier, int count, sbyte[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viPrintf32(vi, scanSpecifier, count, data);
        	}
        	else
        	{
        		return viPrintf64(vi, scanSpecifier, count, data);
        	}
        }
        /// <summary>
        /// The short[] overload has the same shape; the array is pinned only for the duration of
        /// the call.
        /// </summary>
        public static int viPrintf(SafeVisaHandle vi, string scanSpecifier, int count, short[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viPrintf32(vi, scanSpecifier, count, data);
        	}
        	else
        	{
        		return viPrintf64(vi, scanSpecifier, count, data);
        	}
        }
        /// <summary>
        /// The ushort[] overload differs from short[] only in managed element type.
        /// </summary>
        public static int viPrintf(SafeVisaHandle vi, string scanSpecifier, int count, ushort[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viPrintf32(vi, scanSpecifier, count, data);
        	}
        	else
        	{
        		return viPrintf64(vi, scanSpecifier, count, data);
        	}
        }
        /// <summary>
        /// The int[] overload; count is in elements.
        /// </summary>
        public static int viPrintf(SafeVisaHandle vi, string scanSpecifier, int count, int[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viPrintf32(vi, scanSpecifier, count, data);
        	}
        	else
        	{
        		return viPrintf64(vi, scanSpecifier, count, data);
        	}
        }
        /// <summary>
        /// The uint[] overload; count is in elements.
        /// </summary>
        public static int viPrintf(SafeVisaHandle vi, string scanSpecifier, int count, uint[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viPrintf32(vi, scanSpecifier, count, data);
        	}
        	else
        	{
        		return viPrintf64(vi, scanSpecifier, count, data);
        	}
        }
        /// <summary>
        /// The float[] overload; each element is 4 bytes in the pinned array.
        /// </summary>
        public static int viPrintf(SafeVisaHandle vi, string scanSpecifier, int count, float[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viPrintf32(vi, scanSpecifier, count, data);
        	}
        	else
        	{
        		return viPrintf64(vi, scanSpecifier, count, data);
        	}
        }
        /// <summary>
        /// The double[] overload; each element is 8 bytes in the pinned array.
        /// </summary>
        public static int viPrintf(SafeVisaHandle vi, string scanSpecifier, int count, double[] data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viPrintf32(vi, scanSpecifier, count, data);
        	}
        	else
        	{
        		return viPrintf64(vi, scanSpecifier, count, data);
        	}
        }
        /// <summary>
        /// The IntPtr overload; the memory behind data must remain valid until this call returns.
        /// </summary>
        public static int viPrintf(SafeVisaHandle vi, string scanSpecifier, int count, IntPtr data)
        {
        	if (!Environment.Is64BitProcess)
        	{
        		return viPrintf32(vi, scanSpecifier, count, data);
        	}
        	else
        	{
        		return viPrintf64(vi, scanSpecifier, count, data);
        	}
        }
        /// <summary>
        /// buf is a managed byte[]. The marshaler pins it and passes its address, so the bytes the
        /// driver writes land in the array even without an [Out] attribute. count must not exceed
        /// buf.Length, because nothing here checks it.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viBufRead", CallingConvention = CallingConvention.StdCall)]
        private static extern int BufRead32(SafeVisaHandle vi, byte[] buf, int count, out int retCount);
        [DllImport(VisaDriverFileName64, EntryPoint = "viBufRead", CallingConvention = CallingConvention.StdCall)]
        private static extern int BufRead64(SafeVisaHandle vi, byte[] buf, int count, out int retCount);
        /// <summary>
        /// The dispatcher hands buf, count and retCount to the import for the current bitness
        /// without inspecting them.
        /// </summary>
        private static int BufRead(SafeVisaHandle vi, byte[] buf, int count, out int retCount)
        {
        if (!Environment.Is64BitProcess)
        {
        return BufRead32(vi, buf, count, out retCount);
        }else
        {
        return BufRead64(vi, buf, count, out retCount);
        }
        }
        /// <summary>Wrapper around viBufRead NI-VISA method.</summary>
        public static int viBufRead(SafeVisaHandle vi, byte[] buf, int count, out int retCount)
        {
        // On success, retCount tells how many leading bytes of buf hold the data just read.
        try
        {
        return BufRead(vi, buf, count, out retCount);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// buf is an [Out] ANSI buffer whose native size comes from its Capacity. No length is
        /// passed to the driver, so the caller must set a Capacity large enough for the longest
        /// description; the text is copied back into buf after the call.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viStatusDesc", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int StatusDesc32(SafeVisaHandle vi, int status, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder buf);
        [DllImport(VisaDriverFileName64, EntryPoint = "viStatusDesc", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int StatusDesc64(SafeVisaHandle vi, int status, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder buf);
        /// <summary>
        /// vi and status go through unchanged; only the buffer is marshaled.
        /// </summary>
        private static int StatusDesc(SafeVisaHandle vi, int status, StringBuilder buf)
        {
        if (!Environment.Is64BitProcess)
        {
        return StatusDesc32(vi, status, buf);
        }else
        {
        return StatusDesc64(vi, status, buf);
        }
        }
        /// <summary>Wrapper around viStatusDesc NI-VISA method.</summary>
        public static int viStatusDesc(SafeVisaHandle vi, int status, StringBuilder buf)
        {
        // The returned int is the status of the lookup itself, separate from the status argument
        // whose text is requested.
        try
        {
        return StatusDesc(vi, status, buf);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// Both imports pass a pointer to an 8-byte ulong slot, and the attribute id goes as the
        /// underlying integer of its enum.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viGetAttribute", CallingConvention = CallingConvention.StdCall)]
        private static extern int _GetAttributeUInt64_32(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, out ulong attrState);
        [DllImport(VisaDriverFileName64, EntryPoint = "viGetAttribute", CallingConvention = CallingConvention.StdCall)]
        private static extern int _GetAttributeUInt64_64(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, out ulong attrState);
        /// <summary>
        /// Unlike the setter further down, the getter keeps ulong for both bitnesses.
        /// </summary>
        private static int _GetAttributeUInt64(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, out ulong attrState)
        {
        if (!Environment.Is64BitProcess)
        {
        return _GetAttributeUInt64_32(vi, attribute, out attrState);
        }else
        {
        return _GetAttributeUInt64_64(vi, attribute, out attrState);
        }
        }
        /// <summary>Wrapper around viGetAttribute NI-VISA method.</summary>
        public static int GetAttributeUInt64(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, out ulong attrState)
        {
        // attrState holds whatever the driver stored. Test the returned status before using it.
        try
        {
        return _GetAttributeUInt64(vi, attribute, out attrState);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// This is a second binding of viGetAttribute, with a StringBuilder so that the attribute
        /// comes back as ANSI text. The buffer Capacity is the only bound on how much text is
        /// copied back.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viGetAttribute", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int _GetAttributeString32(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder attrState);
        [DllImport(VisaDriverFileName64, EntryPoint = "viGetAttribute", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int _GetAttributeString64(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder attrState);
        /// <summary>
        /// The dispatcher sends the StringBuilder to the matching import; the text is copied back
        /// into it only after the call.
        /// </summary>
        private static int _GetAttributeString(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, StringBuilder attrState)
        {
        if (!Environment.Is64BitProcess)
        {
        return _GetAttributeString32(vi, attribute, attrState);
        }else
        {
        return _GetAttributeString64(vi, attribute, attrState);
        }
        }
        /// <summary>Wrapper around viGetAttribute NI-VISA method.</summary>
        public static int GetAttributeString(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, StringBuilder attrState)
        {
        // Loader failures from this binding are translated like the others. Choosing an attribute
        // of the wrong kind for this binding is reported only by the driver's status, if at all.
        try
        {
        return _GetAttributeString(vi, attribute, attrState);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// This is a third binding of viGetAttribute. It passes a pinned byte[] so the driver can
        /// write raw bytes into it.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viGetAttribute", CallingConvention = CallingConvention.StdCall)]
        private static extern int _GetAttributeByteArray32(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, byte[] attrState);
        [DllImport(VisaDriverFileName64, EntryPoint = "viGetAttribute", CallingConvention = CallingConvention.StdCall)]
        private static extern int _GetAttributeByteArray64(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, byte[] attrState);
        /// <summary>
        /// The dispatcher passes the array unchanged to the import for the current bitness.
        /// </summary>
        private static int _GetAttributeByteArray(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, byte[] attrState)
        {
        if (!Environment.Is64BitProcess)
        {
        return _GetAttributeByteArray32(vi, attribute, attrState);
        }else
        {
        return _GetAttributeByteArray64(vi, attribute, attrState);
        }
        }
        /// <summary>Wrapper around viGetAttribute NI-VISA method.</summary>
        public static int GetAttributeByteArray(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, out byte[] attrState, int bufferSizeToCreate)
        {
        try
        {
        // The array is created here from bufferSizeToCreate, and the driver receives only its
        // address, so the size must cover the attribute. A negative size throws OverflowException
        // from the allocation, and the catches below do not handle it.
        attrState = new byte[bufferSizeToCreate];
        // The newly allocated array goes to the dispatcher and reaches the caller through
        // attrState, holding whatever the driver wrote.
        return _GetAttributeByteArray(vi, attribute, attrState);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// The 32-bit import takes a uint value and the 64-bit import a ulong, so the value
        /// argument matches the pointer width that each library expects for an attribute state.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viSetAttribute", CallingConvention = CallingConvention.StdCall)]
        private static extern int _SetAttributeUInt64_32(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, uint attrState);
        [DllImport(VisaDriverFileName64, EntryPoint = "viSetAttribute", CallingConvention = CallingConvention.StdCall)]
        private static extern int _SetAttributeUInt64_64(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, ulong attrState);

        /// <summary>
        /// The public signature always takes ulong, so one call site works for both bitnesses.
        /// </summary>
        private static int _SetAttributeUInt64(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, ulong attrState)
        {
        if (!Environment.Is64BitProcess)
        {
        // On 32-bit processes the (uint) cast keeps only the low 32 bits. For example,
        // 0x1_0000_0002 is sent as 2, while 0xFFFFFFFF is sent unchanged.
        return _SetAttributeUInt64_32(vi, attribute, (uint)attrState);
        }else
        {
        // On 64-bit processes the full 64-bit value reaches the driver.
        return _SetAttributeUInt64_64(vi, attribute, attrState);
        }
        }
        /// <summary>Wrapper around viSetAttribute NI-VISA method.</summary>
        public static int SetAttributeUInt64(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, ulong attrState)
        {
        try
        {
        // The status from the driver tells whether the attribute accepted the value; exceptions
        // here come only from loading.
        return _SetAttributeUInt64(vi, attribute, attrState);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// String attributes go out as ANSI C strings. An unmappable character throws
        /// ArgumentException during marshaling, before the driver is called.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viSetAttribute", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int _SetAttributeString_32(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, [In, MarshalAs(UnmanagedType.LPStr)] string attrState);
        [DllImport(VisaDriverFileName64, EntryPoint = "viSetAttribute", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int _SetAttributeString_64(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, [In, MarshalAs(UnmanagedType.LPStr)] string attrState);
        /// <summary>
        /// The dispatcher passes attrState unchanged to the matching import.
        /// </summary>
        private static int _SetAttributeString(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, string attrState)
        {
        if (!Environment.Is64BitProcess)
        {
        return _SetAttributeString_32(vi, attribute, attrState);
        }else
        {
        return _SetAttributeString_64(vi, attribute, attrState);
        }
        }
        /// <summary>Wrapper around viSetAttribute NI-VISA method.</summary>
        public static int SetAttributeString(SafeVisaHandle vi, Ivi.Visa.NativeVisaAttribute attribute, string attrState)
        {
        try
        {
        // As with the other setters, rejection by the driver shows up only in the returned status.
        return _SetAttributeString(vi, attribute, attrState);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// viClear receives only the session handle, so its status is the one thing it reports.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viClear", CallingConvention = CallingConvention.StdCall)]
        private static extern int Clear32(SafeVisaHandle vi);
        [DllImport(VisaDriverFileName64, EntryPoint = "viClear", CallingConvention = CallingConvention.StdCall)]
        private static extern int Clear64(SafeVisaHandle vi);
        /// <summary>
        /// The dispatcher forwards the session handle to the import that matches the process
        /// bitness.
        /// </summary>
        private static int Clear(SafeVisaHandle vi)
        {
        if (!Environment.Is64BitProcess)
        {
        return Clear32(vi);
        }else
        {
        return Clear64(vi);
        }
        }
        /// <summary>Wrapper around viClear NI-VISA method.</summary>
        public static int viClear(SafeVisaHandle vi)
        {
        try
        {
        // Loader failures are rethrown as VisaException; a failed clear is reported through the
        // status.
        return Clear(vi);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// One call fills three [Out] ANSI buffers: rsrcClass, expandedUnaliasedName and
        /// aliasIfExists. Each is sized only by its StringBuilder Capacity, so all three must be
        /// sized before the call; intfType and intfNum come back as out shorts.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viParseRsrcEx", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int ParseRsrcEx32(SafeVisaHandle rmSesn, [In, MarshalAs(UnmanagedType.LPStr)] string rsrcName, out short intfType, out short intfNum, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder rsrcClass, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder expandedUnaliasedName, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder aliasIfExists);
        [DllImport(VisaDriverFileName64, EntryPoint = "viParseRsrcEx", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int ParseRsrcEx64(SafeVisaHandle rmSesn, [In, MarshalAs(UnmanagedType.LPStr)] string rsrcName, out short intfType, out short intfNum, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder rsrcClass, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder expandedUnaliasedName, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder aliasIfExists);
        /// <summary>
        /// The dispatcher forwards all seven arguments in the same order to the import for the
        /// current bitness.
        /// </summary>
        private static int ParseRsrcEx(SafeVisaHandle rmSesn, string rsrcName, out short intfType, out short intfNum, StringBuilder rsrcClass, StringBuilder expandedUnaliasedName, StringBuilder aliasIfExists)
        {
        if (!Environment.Is64BitProcess)
        {
        return ParseRsrcEx32(rmSesn, rsrcName, out intfType, out intfNum, rsrcClass, expandedUnaliasedName, aliasIfExists);
        }else
        {
        return ParseRsrcEx64(rmSesn, rsrcName, out intfType, out intfNum, rsrcClass, expandedUnaliasedName, aliasIfExists);
        }
        }
        /// <summary>Wrapper around viParseRsrcEx NI-VISA method.</summary>
        public static int viParseRsrcEx(SafeVisaHandle rmSesn, [In, MarshalAs(UnmanagedType.LPStr)] string rsrcName, out short intfType, out short intfNum, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder rsrcClass, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder expandedUnaliasedName, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder aliasIfExists)
        {
        try
        {
        // The MarshalAs attributes on the public method's parameters have no effect on this
        // managed call. Marshaling is governed by the attributes on ParseRsrcEx32 and
        // ParseRsrcEx64.
        return ParseRsrcEx(rmSesn, rsrcName, out intfType, out intfNum, rsrcClass, expandedUnaliasedName, aliasIfExists);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// findList is a new driver handle owned by the caller through SafeVisaHandle. retcnt is
        /// the total match count, and alrirenDesc holds the first match only.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viFindRsrc", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int FindRsrc32(SafeVisaHandle sesn, [In, MarshalAs(UnmanagedType.LPStr)] string expr, out SafeVisaHandle findList, out int retcnt, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder alrirenDesc);
        /// <summary>
        /// The 64-bit import has the same layout as the 32-bit one: expr goes out as an ANSI
        /// string, and alrirenDesc is an [Out] buffer bounded only by its Capacity.
        /// </summary>
        [DllImport(VisaDriverFileName64, EntryPoint = "viFindRsrc", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int FindRsrc64(SafeVisaHandle sesn, [In, MarshalAs(UnmanagedType.LPStr)] string expr, out SafeVisaHandle findList, out int retcnt, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder alrirenDesc);
        /// <summary>
        /// The dispatcher sends sesn, expr and the buffer to the import for the current bitness;
        /// findList and retcnt are filled on the way back.
        /// </summary>
        private static int FindRsrc(SafeVisaHandle sesn, string expr, out SafeVisaHandle findList, out int retcnt, StringBuilder alrirenDesc)
        {
        if (!Environment.Is64BitProcess)
        {
        return FindRsrc32(sesn, expr, out findList, out retcnt, alrirenDesc);
        }else
        {
        return FindRsrc64(sesn, expr, out findList, out retcnt, alrirenDesc);
        }
        }
        /// <summary>Wrapper around viFindRsrc NI-VISA method.</summary>
        public static int viFindRsrc(SafeVisaHandle sesn, string expr, out SafeVisaHandle findList, out int retcnt, StringBuilder alrirenDesc)
        {
        try
        {
        // A failed search is signalled only by the status. findList and retcnt are still assigned
        // as out parameters, so test the status before walking the list.
        return FindRsrc(sesn, expr, out findList, out retcnt, alrirenDesc);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// Writes the next match into alrirenDesc. Repeated calls walk the list that viFindRsrc
        /// created.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viFindNext", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int FindNext32(SafeVisaHandle findList, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder alrirenDesc);
        /// <summary>
        /// The 64-bit counterpart of FindNext32. Capacity of alrirenDesc bounds what is copied back
        /// after each call.
        /// </summary>
        [DllImport(VisaDriverFileName64, EntryPoint = "viFindNext", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int FindNext64(SafeVisaHandle findList, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder alrirenDesc);
        /// <summary>
        /// The dispatcher passes the list handle and buffer unchanged.
        /// </summary>
        private static int FindNext(SafeVisaHandle findList, StringBuilder alrirenDesc)
        {
        if (!Environment.Is64BitProcess)
        {
        return FindNext32(findList, alrirenDesc);
        }else
        {
        return FindNext64(findList, alrirenDesc);
        }
        }
        /// <summary>Wrapper around viFindNext NI-VISA method.</summary>
        public static int viFindNext(SafeVisaHandle findList, StringBuilder alrirenDesc)
        {
        try
        {
        // After viFindRsrc reports a retcnt of 3, two calls here reach the second and third
        // matches, because the first match already arrived with viFindRsrc.
        return FindNext(findList, alrirenDesc);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// The native call has a fourth context argument. The imports keep it, and the public
        /// method below always passes VI_NULL for it.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viEnableEvent", CallingConvention = CallingConvention.StdCall)]
        private static extern int EnableEvent32(SafeVisaHandle vi, Ivi.Visa.EventType eventType, short mechanism, int context);
        [DllImport(VisaDriverFileName64, EntryPoint = "viEnableEvent", CallingConvention = CallingConvention.StdCall)]
        private static extern int EnableEvent64(SafeVisaHandle vi, Ivi.Visa.EventType eventType, short mechanism, int context);
        /// <summary>
        /// The dispatcher passes all four arguments, including context, to the matching import.
        /// </summary>
        private static int EnableEvent(SafeVisaHandle vi, Ivi.Visa.EventType eventType, short mechanism, int context)
        {
        if (!Environment.Is64BitProcess)
        {
        return EnableEvent32(vi, eventType, mechanism, context);
        }else
        {
        return EnableEvent64(vi, eventType, mechanism, context);
        }
        }
        /// <summary>Wrapper around viEnableEvent NI-VISA method.</summary>
        public static int viEnableEvent(SafeVisaHandle vi, Ivi.Visa.EventType eventType, short mechanism)
        {
        try
        {
        // Because context is always VI_NULL here, callers choose only eventType and mechanism.
        return EnableEvent(vi, eventType, mechanism, VI_NULL);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// viDisableEvent has no context argument, so the public method passes its three inputs
        /// straight through.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viDisableEvent", CallingConvention = CallingConvention.StdCall)]
        private static extern int DisableEvent32(SafeVisaHandle vi, Ivi.Visa.EventType eventType, short mechanism);
        [DllImport(VisaDriverFileName64, EntryPoint = "viDisableEvent", CallingConvention = CallingConvention.StdCall)]
        private static extern int DisableEvent64(SafeVisaHandle vi, Ivi.Visa.EventType eventType, short mechanism);
        /// <summary>
        /// The dispatcher takes the same arguments as the public method, so nothing is added or
        /// defaulted.
        /// </summary>
        private static int DisableEvent(SafeVisaHandle vi, Ivi.Visa.EventType eventType, short mechanism)
        {
        if (!Environment.Is64BitProcess)
        {
        return DisableEvent32(vi, eventType, mechanism);
        }else
        {
        return DisableEvent64(vi, eventType, mechanism);
        }
        }
        /// <summary>Wrapper around viDisableEvent NI-VISA method.</summary>
        public static int viDisableEvent(SafeVisaHandle vi, Ivi.Visa.EventType eventType, short mechanism)
        {
        try
        {
        // A mechanism the driver does not accept is reported through the status, not by an
        // exception.
        return DisableEvent(vi, eventType, mechanism);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// eventType is a plain int here, whereas EnableEvent and DisableEvent take
        /// Ivi.Visa.EventType. Callers that hold the enum must cast it to int.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viDiscardEvents", CallingConvention = CallingConvention.StdCall)]
        private static extern int DiscardEvents32(SafeVisaHandle vi, int eventType, short mechanism);
        [DllImport(VisaDriverFileName64, EntryPoint = "viDiscardEvents", CallingConvention = CallingConvention.StdCall)]
        private static extern int DiscardEvents64(SafeVisaHandle vi, int eventType, short mechanism);
        /// <summary>
        /// The dispatcher passes the int event type and mechanism through unchanged.
        /// </summary>
        private static int DiscardEvents(SafeVisaHandle vi, int eventType, short mechanism)
        {
        if (!Environment.Is64BitProcess)
        {
        return DiscardEvents32(vi, eventType, mechanism);
        }else
        {
        return DiscardEvents64(vi, eventType, mechanism);
        }
        }
        /// <summary>Wrapper around viDiscardEvents NI-VISA method.</summary>
        public static int viDiscardEvents(SafeVisaHandle vi, int eventType, short mechanism)
        {
        try
        {
        // The returned status reflects the discard; exceptions come only from loading.
        return DiscardEvents(vi, eventType, mechanism);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// requestedKey goes in as an ANSI string, and accesskey comes back in an [Out] buffer
        /// sized by its Capacity. lockType and timeout pass as plain ints.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viLock", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int Lock32(SafeVisaHandle vi, int lockType, int timeout, [In, MarshalAs(UnmanagedType.LPStr)] string requestedKey, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder accesskey);
        [DllImport(VisaDriverFileName64, EntryPoint = "viLock", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int Lock64(SafeVisaHandle vi, int lockType, int timeout, [In, MarshalAs(UnmanagedType.LPStr)] string requestedKey, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder accesskey);
        /// <summary>
        /// The dispatcher forwards all five arguments in order to the matching import.
        /// </summary>
        private static int Lock(SafeVisaHandle vi, int lockType, int timeout, string requestedKey, StringBuilder accesskey)
        {
        if (!Environment.Is64BitProcess)
        {
        return Lock32(vi, lockType, timeout, requestedKey, accesskey);
        }else
        {
        return Lock64(vi, lockType, timeout, requestedKey, accesskey);
        }
        }
        /// <summary>Wrapper around viLock NI-VISA method.</summary>
        public static int viLock(SafeVisaHandle vi, int lockType, int timeout, string requestedKey, StringBuilder accesskey)
        {
        try
        {
        // Whether the lock was granted is reported only through the status. accesskey holds
        // meaningful text only after success.
        return Lock(vi, lockType, timeout, requestedKey, accesskey);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// viUnlock takes only the session.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viUnlock", CallingConvention = CallingConvention.StdCall)]
        private static extern int Unlock32(SafeVisaHandle vi);
        [DllImport(VisaDriverFileName64, EntryPoint = "viUnlock", CallingConvention = CallingConvention.StdCall)]
        private static extern int Unlock64(SafeVisaHandle vi);
        /// <summary>
        /// The dispatcher forwards the session handle to the import for the current bitness.
        /// </summary>
        private static int Unlock(SafeVisaHandle vi)
        {
        if (!Environment.Is64BitProcess)
        {
        return Unlock32(vi);
        }else
        {
        return Unlock64(vi);
        }
        }
        /// <summary>Wrapper around viUnlock NI-VISA method.</summary>
        public static int viUnlock(SafeVisaHandle vi)
        {
        try
        {
        // An unlock the driver refuses shows up only in the status.
        return Unlock(vi);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// inEventType is an int, while outEventType comes back typed as Ivi.Visa.EventType. The
        /// event context returns through out SafeVisaHandle.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viWaitOnEvent", CallingConvention = CallingConvention.StdCall)]
        private static extern int WaitOnEvent32(SafeVisaHandle vi, int inEventType, int timeout, out Ivi.Visa.EventType outEventType, out SafeVisaHandle outContext);
        [DllImport(VisaDriverFileName64, EntryPoint = "viWaitOnEvent", CallingConvention = CallingConvention.StdCall)]
        private static extern int WaitOnEvent64(SafeVisaHandle vi, int inEventType, int timeout, out Ivi.Visa.EventType outEventType, out SafeVisaHandle outContext);
        /// <summary>
        /// The dispatcher forwards timeout and inEventType and collects both out values.
        /// </summary>
        private static int WaitOnEvent(SafeVisaHandle vi, int inEventType, int timeout, out Ivi.Visa.EventType outEventType, out SafeVisaHandle outContext)
        {
        if (!Environment.Is64BitProcess)
        {
        return WaitOnEvent32(vi, inEventType, timeout, out outEventType, out outContext);
        }else
        {
        return WaitOnEvent64(vi, inEventType, timeout, out outEventType, out outContext);
        }
        }
        /// <summary>Wrapper around viWaitOnEvent NI-VISA method.</summary>
        public static int viWaitOnEvent(SafeVisaHandle vi, int inEventType, int timeout, out SafeVisaHandle outContext)
        {
        // The event type is received into this local and then dropped, so only the status and
        // outContext reach the caller.
        Ivi.Visa.EventType outEventType;
        // This overload delegates to the five-argument one, so loader failures are rethrown there
        // and it needs no try block of its own.
        return viWaitOnEvent(vi, inEventType, timeout, out outEventType, out outContext);
        }
        /// <summary>Wrapper around viWaitOnEvent NI-VISA method.</summary>
        public static int viWaitOnEvent(SafeVisaHandle vi, int inEventType, int timeout, out Ivi.Visa.EventType outEventType, out SafeVisaHandle outContext)
        {
        try
        {
        // Both out values come straight from the driver. The status tells whether an event arrived
        // before the timeout.
        return WaitOnEvent(vi, inEventType, timeout, out outEventType, out outContext);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// handler is marshaled as a native function pointer. The delegate must stay referenced
        /// from managed code for as long as it is installed, because the driver keeps only the
        /// pointer and the garbage collector cannot see that reference.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viInstallHandler", CallingConvention = CallingConvention.StdCall)]
        private static extern int InstallHandler32(SafeVisaHandle vi, Ivi.Visa.EventType eventType, VisaDllEventHandler handler, int userHandle);
        [DllImport(VisaDriverFileName64, EntryPoint = "viInstallHandler", CallingConvention = CallingConvention.StdCall)]
        private static extern int InstallHandler64(SafeVisaHandle vi, Ivi.Visa.EventType eventType, VisaDllEventHandler handler, int userHandle);
        /// <summary>
        /// The dispatcher passes the delegate and userHandle unchanged to the import for the
        /// current bitness.
        /// </summary>
        private static int InstallHandler(SafeVisaHandle vi, Ivi.Visa.EventType eventType, VisaDllEventHandler handler, int userHandle)
        {
        if (!Environment.Is64BitProcess)
        {
        return InstallHandler32(vi, eventType, handler, userHandle);
        }else
        {
        return InstallHandler64(vi, eventType, handler, userHandle);
        }
        }
        /// <summary>Wrapper around viInstallHandler NI-VISA method.</summary>
        public static int viInstallHandler(SafeVisaHandle vi, Ivi.Visa.EventType eventType, VisaDllEventHandler handler)
        {
        try
        {
        // userHandle is always VI_NULL, so the driver hands the same user value to every
        // installation made through this method.
        return InstallHandler(vi, eventType, handler, VI_NULL);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// When removing a handler, pass the same delegate instance that was installed. A different
        /// instance wrapping the same method gets its own native pointer, and the driver would not
        /// recognise it.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viUninstallHandler", CallingConvention = CallingConvention.StdCall)]
        private static extern int UninstallHandler32(SafeVisaHandle vi, Ivi.Visa.EventType eventType, VisaDllEventHandler handler, int userHandle);
        [DllImport(VisaDriverFileName64, EntryPoint = "viUninstallHandler", CallingConvention = CallingConvention.StdCall)]
        private static extern int UninstallHandler64(SafeVisaHandle vi, Ivi.Visa.EventType eventType, VisaDllEventHandler handler, int userHandle);
        /// <summary>
        /// Like InstallHandler, the dispatcher forwards the delegate and user handle untouched.
        /// </summary>
        private static int UninstallHandler(SafeVisaHandle vi, Ivi.Visa.EventType eventType, VisaDllEventHandler handler, int userHandle)
        {
        if (!Environment.Is64BitProcess)
        {
        return UninstallHandler32(vi, eventType, handler, userHandle);
        }else
        {
        return UninstallHandler64(vi, eventType, handler, userHandle);
        }
        }
        /// <summary>Wrapper around viUninstallHandler NI-VISA method.</summary>
        public static int viUninstallHandler(SafeVisaHandle vi, Ivi.Visa.EventType eventType, VisaDllEventHandler handler)
        {
        try
        {
        // VI_NULL here matches the user handle used at installation.
        return UninstallHandler(vi, eventType, handler, VI_NULL);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// protocol is NativeTriggerProtocol, passed as its underlying integer.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viAssertTrigger", CallingConvention = CallingConvention.StdCall)]
        private static extern int AssertTrigger32(SafeVisaHandle vi, NativeTriggerProtocol protocol);
        [DllImport(VisaDriverFileName64, EntryPoint = "viAssertTrigger", CallingConvention = CallingConvention.StdCall)]
        private static extern int AssertTrigger64(SafeVisaHandle vi, NativeTriggerProtocol protocol);
        /// <summary>
        /// The dispatcher forwards vi and protocol to the matching import.
        /// </summary>
        private static int AssertTrigger(SafeVisaHandle vi, NativeTriggerProtocol protocol)
        {
        if (!Environment.Is64BitProcess)
        {
        return AssertTrigger32(vi, protocol);
        }else
        {
        return AssertTrigger64(vi, protocol);
        }
        }
        /// <summary>Wrapper around viAssertTrigger NI-VISA method.</summary>
        public static int viAssertTrigger(SafeVisaHandle vi, NativeTriggerProtocol protocol)
        {
        try
        {
        // The driver's status tells whether the chosen protocol applies to the session.
        return AssertTrigger(vi, protocol);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// buses and lines are parallel short arrays, pinned for the call, and count tells the
        /// driver how many entries to read from each. Both arrays must hold at least count items;
        /// failureIndex comes back as an out short.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPxiReserveTriggers", CallingConvention = CallingConvention.StdCall)]
        private static extern int PxiReserveTriggers32(SafeVisaHandle vi, short count, short[] buses, short[] lines, out short failureIndex);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPxiReserveTriggers", CallingConvention = CallingConvention.StdCall)]
        private static extern int PxiReserveTriggers64(SafeVisaHandle vi, short count, short[] buses, short[] lines, out short failureIndex);
        /// <summary>
        /// The dispatcher passes the arrays and count without comparing count with their lengths.
        /// </summary>
        private static int PxiReserveTriggers(SafeVisaHandle vi, short count, short[] buses, short[] lines, out short failureIndex)
        {
        if (!Environment.Is64BitProcess)
        {
        return PxiReserveTriggers32(vi, count, buses, lines, out failureIndex);
        }else
        {
        return PxiReserveTriggers64(vi, count, buses, lines, out failureIndex);
        }
        }
        /// <summary>Wrapper around viPxiReserveTriggers NI-VISA method.</summary>
        public static int viPxiReserveTriggers(SafeVisaHandle vi, short count, short[] buses, short[] lines, out short failureIndex)
        {
        try
        {
        // count is a short, so at most 32767 entries can be described in one call.
        return PxiReserveTriggers(vi, count, buses, lines, out failureIndex);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// buf is a bare address, and jobId names the queued job. The driver can write into the
        /// memory after this method returns, so it must stay allocated and unmoved until the job
        /// completes or viTerminate ends it.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viReadAsync", CallingConvention = CallingConvention.StdCall)]
        private static extern int ReadAsync32(SafeVisaHandle vi, IntPtr buf, int count, out int jobId);
        [DllImport(VisaDriverFileName64, EntryPoint = "viReadAsync", CallingConvention = CallingConvention.StdCall)]
        private static extern int ReadAsync64(SafeVisaHandle vi, IntPtr buf, int count, out int jobId);
        /// <summary>
        /// The dispatcher passes buf, count and jobId through without touching the memory.
        /// </summary>
        private static int ReadAsync(SafeVisaHandle vi, IntPtr buf, int count, out int jobId)
        {
        if (!Environment.Is64BitProcess)
        {
        return ReadAsync32(vi, buf, count, out jobId);
        }else
        {
        return ReadAsync64(vi, buf, count, out jobId);
        }
        }
        /// <summary>Wrapper around viReadAsync NI-VISA method.</summary>
        public static int viReadAsync(SafeVisaHandle vi, IntPtr buf, int count, out int jobId)
        {
        try
        {
        // A jobId is meaningful only when the returned status shows the job was queued.
        return ReadAsync(vi, buf, count, out jobId);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// status comes back as a signed short through an out parameter.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viReadSTB", CallingConvention = CallingConvention.StdCall)]
        private static extern int ReadSTB32(SafeVisaHandle vi, out short status);
        [DllImport(VisaDriverFileName64, EntryPoint = "viReadSTB", CallingConvention = CallingConvention.StdCall)]
        private static extern int ReadSTB64(SafeVisaHandle vi, out short status);
        /// <summary>
        /// The dispatcher forwards vi and the out short to the matching import.
        /// </summary>
        private static int ReadSTB(SafeVisaHandle vi, out short status)
        {
        if (!Environment.Is64BitProcess)
        {
        return ReadSTB32(vi, out status);
        }else
        {
        return ReadSTB64(vi, out status);
        }
        }
        /// <summary>Wrapper around viReadSTB NI-VISA method.</summary>
        public static int viReadSTB(SafeVisaHandle vi, out short status)
        {
        try
        {
        // Test the returned status before reading status.
        return ReadSTB(vi, out status);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// fileName is an ANSI path. A path character with no ANSI mapping throws ArgumentException
        /// during marshaling, so paths that need such characters cannot be passed here.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viReadToFile", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int ReadToFile32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string fileName, int count, out int retCount);
        [DllImport(VisaDriverFileName64, EntryPoint = "viReadToFile", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int ReadToFile64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string fileName, int count, out int retCount);
        /// <summary>
        /// The dispatcher passes the path, count and retCount through unchanged.
        /// </summary>
        private static int ReadToFile(SafeVisaHandle vi, string fileName, int count, out int retCount)
        {
        if (!Environment.Is64BitProcess)
        {
        return ReadToFile32(vi, fileName, count, out retCount);
        }else
        {
        return ReadToFile64(vi, fileName, count, out retCount);
        }
        }
        /// <summary>Wrapper around viReadToFile NI-VISA method.</summary>
        public static int viReadToFile(SafeVisaHandle vi, string fileName, int count, out int retCount)
        {
        try
        {
        // retCount reports how many bytes went into the file, which can be fewer than count when
        // the read stops early.
        return ReadToFile(vi, fileName, count, out retCount);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// degree is part of the native signature; the public method below always passes VI_NULL
        /// for it.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viTerminate", CallingConvention = CallingConvention.StdCall)]
        private static extern int Terminate32(SafeVisaHandle vi, short degree, int jobId);
        [DllImport(VisaDriverFileName64, EntryPoint = "viTerminate", CallingConvention = CallingConvention.StdCall)]
        private static extern int Terminate64(SafeVisaHandle vi, short degree, int jobId);
        /// <summary>
        /// The dispatcher forwards degree and jobId unchanged.
        /// </summary>
        private static int Terminate(SafeVisaHandle vi, short degree, int jobId)
        {
        if (!Environment.Is64BitProcess)
        {
        return Terminate32(vi, degree, jobId);
        }else
        {
        return Terminate64(vi, degree, jobId);
        }
        }
        /// <summary>Wrapper around viTerminate NI-VISA method.</summary>
        public static int viTerminate(SafeVisaHandle vi, int jobId)
        {
        try
        {
        // VI_NULL is a constant int equal to 0, which C# converts implicitly to the short degree
        // parameter because the value fits. jobId is expected to come from viReadAsync or
        // viWriteAsync on the same session.
        return Terminate(vi, VI_NULL, jobId);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// This follows the same lifetime rule as viReadAsync. The driver reads from buf after this
        /// method returns, so the data must stay valid and fixed in place until the job ends.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viWriteAsync", CallingConvention = CallingConvention.StdCall)]
        private static extern int WriteAsync32(SafeVisaHandle vi, IntPtr buf, int count, out int jobId);
        [DllImport(VisaDriverFileName64, EntryPoint = "viWriteAsync", CallingConvention = CallingConvention.StdCall)]
        private static extern int WriteAsync64(SafeVisaHandle vi, IntPtr buf, int count, out int jobId);
        /// <summary>
        /// The dispatcher passes the address and count unchanged and returns the job id.
        /// </summary>
        private static int WriteAsync(SafeVisaHandle vi, IntPtr buf, int count, out int jobId)
        {
        if (!Environment.Is64BitProcess)
        {
        return WriteAsync32(vi, buf, count, out jobId);
        }else
        {
        return WriteAsync64(vi, buf, count, out jobId);
        }
        }
        /// <summary>Wrapper around viWriteAsync NI-VISA method.</summary>
        public static int viWriteAsync(SafeVisaHandle vi, IntPtr buf, int count, out int jobId)
        {
        try
        {
        // jobId is meaningful only when the status shows the write was queued.
        return WriteAsync(vi, buf, count, out jobId);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// fileName is marshaled as an ANSI path, with the same unmappable-character rule as
        /// viReadToFile. retCount reports how many bytes were sent.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viWriteFromFile", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int WriteFromFile32(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string fileName, int count, out int retCount);
        [DllImport(VisaDriverFileName64, EntryPoint = "viWriteFromFile", CallingConvention = CallingConvention.StdCall, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int WriteFromFile64(SafeVisaHandle vi, [In, MarshalAs(UnmanagedType.LPStr)] string fileName, int count, out int retCount);
        /// <summary>
        /// The dispatcher forwards path, count and retCount unchanged.
        /// </summary>
        private static int WriteFromFile(SafeVisaHandle vi, string fileName, int count, out int retCount)
        {
        if (!Environment.Is64BitProcess)
        {
        return WriteFromFile32(vi, fileName, count, out retCount);
        }else
        {
        return WriteFromFile64(vi, fileName, count, out retCount);
        }
        }
        /// <summary>Wrapper around viWriteFromFile NI-VISA method.</summary>
        public static int viWriteFromFile(SafeVisaHandle vi, string fileName, int count, out int retCount)
        {
        try
        {
        // A shorter file or an interrupted transfer shows up through the status and retCount, not
        // through an exception.
        return WriteFromFile(vi, fileName, count, out retCount);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// mode is a short passed to the driver exactly as given.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viGpibControlREN", CallingConvention = CallingConvention.StdCall)]
        private static extern int GpibControlREN32(SafeVisaHandle vi, short mode);
        [DllImport(VisaDriverFileName64, EntryPoint = "viGpibControlREN", CallingConvention = CallingConvention.StdCall)]
        private static extern int GpibControlREN64(SafeVisaHandle vi, short mode);
        /// <summary>
        /// The dispatcher forwards vi and mode to the import for the current bitness.
        /// </summary>
        private static int GpibControlREN(SafeVisaHandle vi, short mode)
        {
        if (!Environment.Is64BitProcess)
        {
        return GpibControlREN32(vi, mode);
        }else
        {
        return GpibControlREN64(vi, mode);
        }
        }
        /// <summary>Wrapper around viGpibControlREN NI-VISA method.</summary>
        public static int viGpibControlREN(SafeVisaHandle vi, short mode)
        {
        try
        {
        // The status alone reports whether the interface accepted the mode.
        return GpibControlREN(vi, mode);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// mode is Ivi.Visa.AtnMode, passed as its underlying integer.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viGpibControlATN", CallingConvention = CallingConvention.StdCall)]
        private static extern int GpibControlATN32(SafeVisaHandle vi, Ivi.Visa.AtnMode mode);
        [DllImport(VisaDriverFileName64, EntryPoint = "viGpibControlATN", CallingConvention = CallingConvention.StdCall)]
        private static extern int GpibControlATN64(SafeVisaHandle vi, Ivi.Visa.AtnMode mode);
        /// <summary>
        /// The dispatcher forwards the enum value unchanged.
        /// </summary>
        private static int GpibControlATN(SafeVisaHandle vi, Ivi.Visa.AtnMode mode)
        {
        if (!Environment.Is64BitProcess)
        {
        return GpibControlATN32(vi, mode);
        }else
        {
        return GpibControlATN64(vi, mode);
        }
        }
        /// <summary>Wrapper around viGpibControlATN NI-VISA method.</summary>
        public static int viGpibControlATN(SafeVisaHandle vi, Ivi.Visa.AtnMode mode)
        {
        try
        {
        // An unsupported mode for the session is reported through the status.
        return GpibControlATN(vi, mode);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// primAddr and secAddr travel as shorts and reach the driver unchanged.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viGpibPassControl", CallingConvention = CallingConvention.StdCall)]
        private static extern int GpibPassControl32(SafeVisaHandle vi, short primAddr, short secAddr);
        [DllImport(VisaDriverFileName64, EntryPoint = "viGpibPassControl", CallingConvention = CallingConvention.StdCall)]
        private static extern int GpibPassControl64(SafeVisaHandle vi, short primAddr, short secAddr);
        /// <summary>
        /// The dispatcher forwards both addresses to the matching import.
        /// </summary>
        private static int GpibPassControl(SafeVisaHandle vi, short primAddr, short secAddr)
        {
        if (!Environment.Is64BitProcess)
        {
        return GpibPassControl32(vi, primAddr, secAddr);
        }else
        {
        return GpibPassControl64(vi, primAddr, secAddr);
        }
        }
        /// <summary>Wrapper around viGpibPassControl NI-VISA method.</summary>
        public static int viGpibPassControl(SafeVisaHandle vi, short primAddr, short secAddr)
        {
        try
        {
        // Address values the driver rejects come back as a status, not an exception.
        return GpibPassControl(vi, primAddr, secAddr);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// buf is pinned and passed by address with count bytes to send. count must not exceed
        /// buf.Length, and retCount tells how many bytes were sent.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viGpibCommand", CallingConvention = CallingConvention.StdCall)]
        private static extern int GpibCommand32(SafeVisaHandle vi, byte[] buf, int count, out int retCount);
        [DllImport(VisaDriverFileName64, EntryPoint = "viGpibCommand", CallingConvention = CallingConvention.StdCall)]
        private static extern int GpibCommand64(SafeVisaHandle vi, byte[] buf, int count, out int retCount);
        /// <summary>
        /// The dispatcher forwards buf, count and retCount without checking them.
        /// </summary>
        private static int GpibCommand(SafeVisaHandle vi, byte[] buf, int count, out int retCount)
        {
        if (!Environment.Is64BitProcess)
        {
        return GpibCommand32(vi, buf, count, out retCount);
        }else
        {
        return GpibCommand64(vi, buf, count, out retCount);
        }
        }
        /// <summary>Wrapper around viGpibCommand NI-VISA method.</summary>
        public static int viGpibCommand(SafeVisaHandle vi, byte[] buf, int count, out int retCount)
        {
        try
        {
        // Compare retCount with count to detect a partial send.
        return GpibCommand(vi, buf, count, out retCount);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// viGpibSendIFC takes only the session.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viGpibSendIFC", CallingConvention = CallingConvention.StdCall)]
        private static extern int GpibSendIFC32(SafeVisaHandle vi);
        [DllImport(VisaDriverFileName64, EntryPoint = "viGpibSendIFC", CallingConvention = CallingConvention.StdCall)]
        private static extern int GpibSendIFC64(SafeVisaHandle vi);
        /// <summary>
        /// The dispatcher forwards the session handle to the import for the current bitness.
        /// </summary>
        private static int GpibSendIFC(SafeVisaHandle vi)
        {
        if (!Environment.Is64BitProcess)
        {
        return GpibSendIFC32(vi);
        }else
        {
        return GpibSendIFC64(vi);
        }
        }
        /// <summary>Wrapper around viGpibSendIFC NI-VISA method.</summary>
        public static int viGpibSendIFC(SafeVisaHandle vi)
        {
        try
        {
        // Only loader failures are translated here.
        return GpibSendIFC(vi);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// mask is a short bit set handed to the driver unchanged, so several flags can be combined
        /// with bitwise OR before the call.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viFlush", CallingConvention = CallingConvention.StdCall)]
        private static extern int Flush32(SafeVisaHandle vi, short mask);
        [DllImport(VisaDriverFileName64, EntryPoint = "viFlush", CallingConvention = CallingConvention.StdCall)]
        private static extern int Flush64(SafeVisaHandle vi, short mask);
        /// <summary>
        /// The dispatcher forwards vi and mask to the matching import.
        /// </summary>
        private static int Flush(SafeVisaHandle vi, short mask)
        {
        if (!Environment.Is64BitProcess)
        {
        return Flush32(vi, mask);
        }else
        {
        return Flush64(vi, mask);
        }
        }
        /// <summary>Wrapper around viFlush NI-VISA method.</summary>
        public static int viFlush(SafeVisaHandle vi, short mask)
        {
        try
        {
        // The status reports whether every buffer named in mask was handled.
        return Flush(vi, mask);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// mask and size pass through unchanged to the driver.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viSetBuf", CallingConvention = CallingConvention.StdCall)]
        private static extern int SetBuf32(SafeVisaHandle vi, short mask, int size);
        [DllImport(VisaDriverFileName64, EntryPoint = "viSetBuf", CallingConvention = CallingConvention.StdCall)]
        private static extern int SetBuf64(SafeVisaHandle vi, short mask, int size);
        /// <summary>
        /// The dispatcher forwards all three arguments to the matching import.
        /// </summary>
        private static int SetBuf(SafeVisaHandle vi, short mask, int size)
        {
        if (!Environment.Is64BitProcess)
        {
        return SetBuf32(vi, mask, size);
        }else
        {
        return SetBuf64(vi, mask, size);
        }
        }
        /// <summary>Wrapper around viSetBuf NI-VISA method.</summary>
        public static int viSetBuf(SafeVisaHandle vi, short mask, int size)
        {
        try
        {
        // Errors from an unsupported mask or size are reported through the status.
        return SetBuf(vi, mask, size);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// offset stays a long in both imports, so no narrowing happens here, unlike the MoveIn and
        /// MoveOut calls further down, which narrow their length.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viIn8Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int In8Ex_32(SafeVisaHandle vi, short space, long offset, out byte val8);
        [DllImport(VisaDriverFileName64, EntryPoint = "viIn8Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int In8Ex_64(SafeVisaHandle vi, short space, long offset, out byte val8);
        /// <summary>
        /// The dispatcher forwards space, offset and val8 unchanged.
        /// </summary>
        private static int In8Ex(SafeVisaHandle vi, short space, long offset, out byte val8)
        {
        if (!Environment.Is64BitProcess)
        {
        return In8Ex_32(vi, space, offset, out val8);
        }else
        {
        return In8Ex_64(vi, space, offset, out val8);
        }
        }
        /// <summary>Wrapper around viIn8Ex NI-VISA method.</summary>
        public static int viIn8Ex(SafeVisaHandle vi, short space, long offset, out byte val8)
        {
        try
        {
        // val8 is usable only when the status shows success.
        return In8Ex(vi, space, offset, out val8);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// For 16-bit reads the value comes back as a signed short; offset is handled as in In8Ex.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viIn16Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int In16Ex_32(SafeVisaHandle vi, short space, long offset, out short val16);
        [DllImport(VisaDriverFileName64, EntryPoint = "viIn16Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int In16Ex_64(SafeVisaHandle vi, short space, long offset, out short val16);
        /// <summary>
        /// The dispatcher forwards the arguments unchanged.
        /// </summary>
        private static int In16Ex(SafeVisaHandle vi, short space, long offset, out short val16)
        {
        if (!Environment.Is64BitProcess)
        {
        return In16Ex_32(vi, space, offset, out val16);
        }else
        {
        return In16Ex_64(vi, space, offset, out val16);
        }
        }
        /// <summary>Wrapper around viIn16Ex NI-VISA method.</summary>
        public static int viIn16Ex(SafeVisaHandle vi, short space, long offset, out short val16)
        {
        try
        {
        // The returned status decides whether val16 holds a register value.
        return In16Ex(vi, space, offset, out val16);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// For 32-bit reads the value comes back as an int, and offset stays a long for both
        /// bitnesses.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viIn32Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int In32Ex_32(SafeVisaHandle vi, short space, long offset, out int val32);
        [DllImport(VisaDriverFileName64, EntryPoint = "viIn32Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int In32Ex_64(SafeVisaHandle vi, short space, long offset, out int val32);
        /// <summary>
        /// The dispatcher forwards the arguments unchanged.
        /// </summary>
        private static int In32Ex(SafeVisaHandle vi, short space, long offset, out int val32)
        {
        if (!Environment.Is64BitProcess)
        {
        return In32Ex_32(vi, space, offset, out val32);
        }else
        {
        return In32Ex_64(vi, space, offset, out val32);
        }
        }
        /// <summary>Wrapper around viIn32Ex NI-VISA method.</summary>
        public static int viIn32Ex(SafeVisaHandle vi, short space, long offset, out int val32)
        {
        try
        {
        // The returned status decides whether val32 is meaningful.
        return In32Ex(vi, space, offset, out val32);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// For 64-bit reads the value comes back as a long in both imports.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viIn64Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int In64Ex_32(SafeVisaHandle vi, short space, long offset, out long val64);
        [DllImport(VisaDriverFileName64, EntryPoint = "viIn64Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int In64Ex_64(SafeVisaHandle vi, short space, long offset, out long val64);
        /// <summary>
        /// The dispatcher forwards the arguments unchanged.
        /// </summary>
        private static int In64Ex(SafeVisaHandle vi, short space, long offset, out long val64)
        {
        if (!Environment.Is64BitProcess)
        {
        return In64Ex_32(vi, space, offset, out val64);
        }else
        {
        return In64Ex_64(vi, space, offset, out val64);
        }
        }
        /// <summary>Wrapper around viIn64Ex NI-VISA method.</summary>
        public static int viIn64Ex(SafeVisaHandle vi, short space, long offset, out long val64)
        {
        try
        {
        // The returned status decides whether val64 is meaningful.
        return In64Ex(vi, space, offset, out val64);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// The 32-bit import takes an int length and the 64-bit import a long. The public signature
        /// uses long, and the dispatcher narrows it for 32-bit processes.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viMoveIn8Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int MoveIn8Ex_32(SafeVisaHandle vi, short space, long offset, int length, byte* buf8);
        [DllImport(VisaDriverFileName64, EntryPoint = "viMoveIn8Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int MoveIn8Ex_64(SafeVisaHandle vi, short space, long offset, long length, byte* buf8);
        private static unsafe int MoveIn8Ex(SafeVisaHandle vi, short space, long offset, long length, byte* buf8)
        {
        if (!Environment.Is64BitProcess)
        {
        // The cast to ulong turns any negative length into a value above uint.MaxValue, so the
        // check rejects it. For example, -1 becomes 18446744073709551615 and is rejected, while
        // 4096 passes and is sent as 4096.
        if ((ulong)length > uint.MaxValue)
            {
            	// ArgumentOutOfRangeException is not one of the two exception types the public
            	// method catches, so it reaches the caller unchanged.
            	throw new ArgumentOutOfRangeException("length");
            }
                int length32 = (int)length;
        return MoveIn8Ex_32(vi, space, offset, length32, buf8);
        }else
        {
        // On 64-bit processes length goes through as given. buf8 must point at pinned memory with
        // room for length bytes.
        return MoveIn8Ex_64(vi, space, offset, length, buf8);
        }
        }
        /// <summary>Wrapper around viMoveIn8Ex NI-VISA method.</summary>
        public static unsafe int viMoveIn8Ex(SafeVisaHandle vi, short space, long offset, long length, byte* buf8)
        {
        try
        {
        // Loader failures are rethrown here; range failures from the dispatcher pass through
        // untouched.
        return MoveIn8Ex(vi, space, offset, length, buf8);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// length counts 16-bit elements, not bytes, so buf16 needs room for length shorts: 100
        /// elements take 200 bytes.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viMoveIn16Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int MoveIn16Ex_32(SafeVisaHandle vi, short space, long offset, int length, short* buf16);
        [DllImport(VisaDriverFileName64, EntryPoint = "viMoveIn16Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int MoveIn16Ex_64(SafeVisaHandle vi, short space, long offset, long length, short* buf16);
        private static unsafe int MoveIn16Ex(SafeVisaHandle vi, short space, long offset, long length, short* buf16)
        {
        if (!Environment.Is64BitProcess)
        {
        // The same range check as in MoveIn8Ex, applied before the narrowing cast.
        if ((ulong)length > uint.MaxValue)
            {
            	throw new ArgumentOutOfRangeException("length");
            }
                int length32 = (int)length;
        return MoveIn16Ex_32(vi, space, offset, length32, buf16);
        }else
        {
        // The 64-bit path passes length and the pointer unchanged.
        return MoveIn16Ex_64(vi, space, offset, length, buf16);
        }
        }
        /// <summary>Wrapper around viMoveIn16Ex NI-VISA method.</summary>
        public static unsafe int viMoveIn16Ex(SafeVisaHandle vi, short space, long offset, long length, short* buf16)
        {
        try
        {
        // Exceptions are handled as in the 8-bit form.
        return MoveIn16Ex(vi, space, offset, length, buf16);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// length counts 32-bit elements, so 100 elements need 400 bytes behind buf32.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viMoveIn32Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int MoveIn32Ex_32(SafeVisaHandle vi, short space, long offset, int length, int* buf32);
        [DllImport(VisaDriverFileName64, EntryPoint = "viMoveIn32Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int MoveIn32Ex_64(SafeVisaHandle vi, short space, long offset, long length, int* buf32);
        private static unsafe int MoveIn32Ex(SafeVisaHandle vi, short space, long offset, long length, int* buf32)
        {
        if (!Environment.Is64BitProcess)
        {
        // The range check guards the int cast on 32-bit processes.
        if ((ulong)length > uint.MaxValue)
            {
            	throw new ArgumentOutOfRangeException("length");
            }
                int length32 = (int)length;
        return MoveIn32Ex_32(vi, space, offset, length32, buf32);
        }else
        {
        // On 64-bit processes the long length is used directly.
        return MoveIn32Ex_64(vi, space, offset, length, buf32);
        }
        }
        /// <summary>Wrapper around viMoveIn32Ex NI-VISA method.</summary>
        public static unsafe int viMoveIn32Ex(SafeVisaHandle vi, short space, long offset, long length, int* buf32)
        {
        try
        {
        // An out-of-range length surfaces as ArgumentOutOfRangeException, not VisaException.
        return MoveIn32Ex(vi, space, offset, length, buf32);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// length counts 64-bit elements, so 100 elements need 800 bytes behind buf64.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viMoveIn64Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int MoveIn64Ex_32(SafeVisaHandle vi, short space, long offset, int length, long* buf64);
        [DllImport(VisaDriverFileName64, EntryPoint = "viMoveIn64Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int MoveIn64Ex_64(SafeVisaHandle vi, short space, long offset, long length, long* buf64);
        private static unsafe int MoveIn64Ex(SafeVisaHandle vi, short space, long offset, long length, long* buf64)
        {
        if (!Environment.Is64BitProcess)
        {
        // The range check and narrowing follow the other MoveIn forms.
        if ((ulong)length > uint.MaxValue)
            {
            	throw new ArgumentOutOfRangeException("length");
            }
                int length32 = (int)length;
        return MoveIn64Ex_32(vi, space, offset, length32, buf64);
        }else
        {
        // On 64-bit processes the long length is passed through.
        return MoveIn64Ex_64(vi, space, offset, length, buf64);
        }
        }
        /// <summary>Wrapper around viMoveIn64Ex NI-VISA method.</summary>
        public static unsafe int viMoveIn64Ex(SafeVisaHandle vi, short space, long offset, long length, long* buf64)
        {
        try
        {
        // Exceptions are handled as in the other MoveIn forms.
        return MoveIn64Ex(vi, space, offset, length, buf64);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// The output direction takes a managed byte[] instead of a pointer. The array is pinned
        /// for the call and must hold at least length elements.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viMoveOut8Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int MoveOut8Ex_32(SafeVisaHandle vi, short space, long offset, int length, byte[] buf8);
        [DllImport(VisaDriverFileName64, EntryPoint = "viMoveOut8Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int MoveOut8Ex_64(SafeVisaHandle vi, short space, long offset, long length, byte[] buf8);
        private static int MoveOut8Ex(SafeVisaHandle vi, short space, long offset, long length, byte[] buf8)
        {
        if (!Environment.Is64BitProcess)
        {
        // The range check rejects negative lengths before the int cast, as in the MoveIn forms.
        if ((ulong)length > uint.MaxValue)
            {
            	throw new ArgumentOutOfRangeException("length");
            }
                int length32 = (int)length;
        return MoveOut8Ex_32(vi, space, offset, length32, buf8);
        }else
        {
        // On 64-bit processes length and the array go straight to the driver.
        return MoveOut8Ex_64(vi, space, offset, length, buf8);
        }
        }
        /// <summary>Wrapper around viMoveOut8Ex NI-VISA method.</summary>
        public static int viMoveOut8Ex(SafeVisaHandle vi, short space, long offset, long length, byte[] buf8)
        {
        try
        {
        // Only loader failures become VisaException; the range check's exception passes through.
        return MoveOut8Ex(vi, space, offset, length, buf8);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// A short[] supplies 16-bit elements, and length counts elements.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viMoveOut16Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int MoveOut16Ex_32(SafeVisaHandle vi, short space, long offset, int length, short[] buf16);
        [DllImport(VisaDriverFileName64, EntryPoint = "viMoveOut16Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int MoveOut16Ex_64(SafeVisaHandle vi, short space, long offset, long length, short[] buf16);
        private static int MoveOut16Ex(SafeVisaHandle vi, short space, long offset, long length, short[] buf16)
        {
        if (!Environment.Is64BitProcess)
        {
        // This guards the narrowing to int for the 32-bit import.
        if ((ulong)length > uint.MaxValue)
            {
            	throw new ArgumentOutOfRangeException("length");
            }
                int length32 = (int)length;
        return MoveOut16Ex_32(vi, space, offset, length32, buf16);
        }else
        {
        // The 64-bit path takes the long length directly.
        return MoveOut16Ex_64(vi, space, offset, length, buf16);
        }
        }
        /// <summary>Wrapper around viMoveOut16Ex NI-VISA method.</summary>
        public static int viMoveOut16Ex(SafeVisaHandle vi, short space, long offset, long length, short[] buf16)
        {
        try
        {
        // Exceptions are handled as in MoveOut8Ex.
        return MoveOut16Ex(vi, space, offset, length, buf16);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// An int[] supplies 32-bit elements, and length must not exceed buf32.Length.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viMoveOut32Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int MoveOut32Ex_32(SafeVisaHandle vi, short space, long offset, int length, int[] buf32);
        [DllImport(VisaDriverFileName64, EntryPoint = "viMoveOut32Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int MoveOut32Ex_64(SafeVisaHandle vi, short space, long offset, long length, int[] buf32);
        private static int MoveOut32Ex(SafeVisaHandle vi, short space, long offset, long length, int[] buf32)
        {
        if (!Environment.Is64BitProcess)
        {
        // This range check protects the int cast.
        if ((ulong)length > uint.MaxValue)
            {
            	throw new ArgumentOutOfRangeException("length");
            }
                int length32 = (int)length;
        return MoveOut32Ex_32(vi, space, offset, length32, buf32);
        }else
        {
        // The 64-bit path passes length unchanged.
        return MoveOut32Ex_64(vi, space, offset, length, buf32);
        }
        }
        /// <summary>Wrapper around viMoveOut32Ex NI-VISA method.</summary>
        public static int viMoveOut32Ex(SafeVisaHandle vi, short space, long offset, long length, int[] buf32)
        {
        try
        {
        // Exceptions are handled as in the other MoveOut forms.
        return MoveOut32Ex(vi, space, offset, length, buf32);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// A long[] supplies 64-bit elements, and length must not exceed buf64.Length.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viMoveOut64Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int MoveOut64Ex_32(SafeVisaHandle vi, short space, long offset, int length, long[] buf64);
        [DllImport(VisaDriverFileName64, EntryPoint = "viMoveOut64Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int MoveOut64Ex_64(SafeVisaHandle vi, short space, long offset, long length, long[] buf64);
        private static int MoveOut64Ex(SafeVisaHandle vi, short space, long offset, long length, long[] buf64)
        {
        if (!Environment.Is64BitProcess)
        {
        // This range check protects the int cast on 32-bit processes.
        if ((ulong)length > uint.MaxValue)
            {
            	throw new ArgumentOutOfRangeException("length");
            }
                int length32 = (int)length;
        return MoveOut64Ex_32(vi, space, offset, length32, buf64);
        }else
        {
        // The 64-bit path passes length unchanged.
        return MoveOut64Ex_64(vi, space, offset, length, buf64);
        }
        }
        /// <summary>Wrapper around viMoveOut64Ex NI-VISA method.</summary>
        public static int viMoveOut64Ex(SafeVisaHandle vi, short space, long offset, long length, long[] buf64)
        {
        try
        {
        // Exceptions are handled as in the other MoveOut forms.
        return MoveOut64Ex(vi, space, offset, length, buf64);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// Single-value writes need no narrowing: offset is a long and the value keeps its width in
        /// both imports.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viOut8Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int Out8Ex_32(SafeVisaHandle vi, short space, long offset, byte val8);
        [DllImport(VisaDriverFileName64, EntryPoint = "viOut8Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int Out8Ex_64(SafeVisaHandle vi, short space, long offset, byte val8);
        /// <summary>
        /// The dispatcher forwards space, offset and val8 unchanged.
        /// </summary>
        private static int Out8Ex(SafeVisaHandle vi, short space, long offset, byte val8)
        {
        if (!Environment.Is64BitProcess)
        {
        return Out8Ex_32(vi, space, offset, val8);
        }else
        {
        return Out8Ex_64(vi, space, offset, val8);
        }
        }
        /// <summary>Wrapper around viOut8Ex NI-VISA method.</summary>
        public static int viOut8Ex(SafeVisaHandle vi, short space, long offset, byte val8)
        {
        try
        {
        // A rejected write is reported only through the status.
        return Out8Ex(vi, space, offset, val8);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// val16 is a signed short; 16-bit patterns above 32767 are passed as their negative short
        /// value with the same bits.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viOut16Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int Out16Ex_32(SafeVisaHandle vi, short space, long offset, short val16);
        [DllImport(VisaDriverFileName64, EntryPoint = "viOut16Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int Out16Ex_64(SafeVisaHandle vi, short space, long offset, short val16);
        /// <summary>
        /// The dispatcher forwards the arguments unchanged.
        /// </summary>
        private static int Out16Ex(SafeVisaHandle vi, short space, long offset, short val16)
        {
        if (!Environment.Is64BitProcess)
        {
        return Out16Ex_32(vi, space, offset, val16);
        }else
        {
        return Out16Ex_64(vi, space, offset, val16);
        }
        }
        /// <summary>Wrapper around viOut16Ex NI-VISA method.</summary>
        public static int viOut16Ex(SafeVisaHandle vi, short space, long offset, short val16)
        {
        try
        {
        // The status reports success or failure of the write.
        return Out16Ex(vi, space, offset, val16);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// val32 goes as an int in both imports.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viOut32Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int Out32Ex_32(SafeVisaHandle vi, short space, long offset, int val32);
        [DllImport(VisaDriverFileName64, EntryPoint = "viOut32Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int Out32Ex_64(SafeVisaHandle vi, short space, long offset, int val32);
        /// <summary>
        /// The dispatcher forwards the arguments unchanged.
        /// </summary>
        private static int Out32Ex(SafeVisaHandle vi, short space, long offset, int val32)
        {
        if (!Environment.Is64BitProcess)
        {
        return Out32Ex_32(vi, space, offset, val32);
        }else
        {
        return Out32Ex_64(vi, space, offset, val32);
        }
        }
        /// <summary>Wrapper around viOut32Ex NI-VISA method.</summary>
        public static int viOut32Ex(SafeVisaHandle vi, short space, long offset, int val32)
        {
        try
        {
        // The status reports success or failure of the write.
        return Out32Ex(vi, space, offset, val32);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// val64 goes as a long in both imports.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viOut64Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int Out64Ex_32(SafeVisaHandle vi, short space, long offset, long val64);
        [DllImport(VisaDriverFileName64, EntryPoint = "viOut64Ex", CallingConvention = CallingConvention.StdCall)]
        private static extern int Out64Ex_64(SafeVisaHandle vi, short space, long offset, long val64);
        /// <summary>
        /// The dispatcher forwards the arguments unchanged.
        /// </summary>
        private static int Out64Ex(SafeVisaHandle vi, short space, long offset, long val64)
        {
        if (!Environment.Is64BitProcess)
        {
        return Out64Ex_32(vi, space, offset, val64);
        }else
        {
        return Out64Ex_64(vi, space, offset, val64);
        }
        }
        /// <summary>Wrapper around viOut64Ex NI-VISA method.</summary>
        public static int viOut64Ex(SafeVisaHandle vi, short space, long offset, long val64)
        {
        try
        {
        // The status reports success or failure of the write.
        return Out64Ex(vi, space, offset, val64);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// Only length differs between these imports, int against long; both offsets stay long for
        /// either bitness.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viMoveEx", CallingConvention = CallingConvention.StdCall)]
        private static extern int MoveEx_32(SafeVisaHandle vi, short srcSpace, long srcOffset, short srcWidth, short destSpace, long destOffset, short destWidth, int length);
        [DllImport(VisaDriverFileName64, EntryPoint = "viMoveEx", CallingConvention = CallingConvention.StdCall)]
        private static extern int MoveEx_64(SafeVisaHandle vi, short srcSpace, long srcOffset, short srcWidth, short destSpace, long destOffset, short destWidth, long length);
        private static int MoveEx(SafeVisaHandle vi, short srcSpace, long srcOffset, short srcWidth, short destSpace, long destOffset, short destWidth, long length)
        {
        if (!Environment.Is64BitProcess)
        {
        // This check guards the narrowing of length alone. For example, -1 is rejected and 65536
        // is sent as 65536.
        if ((ulong)length > uint.MaxValue)
            {
            	throw new ArgumentOutOfRangeException("length");
            }
                int length32 = (int)length;
        return MoveEx_32(vi, srcSpace, srcOffset, srcWidth, destSpace, destOffset, destWidth, length32);
        }else
        {
        // On 64-bit processes every argument goes through unchanged.
        return MoveEx_64(vi, srcSpace, srcOffset, srcWidth, destSpace, destOffset, destWidth, length);
        }
        }
        /// <summary>Wrapper around viMoveEx NI-VISA method.</summary>
        public static int viMoveEx(SafeVisaHandle vi, short srcSpace, long srcOffset, short srcWidth, short destSpace, long destOffset, short destWidth, long length)
        {
        try
        {
        // Range failures pass through uncaught, and loader failures become VisaException.
        return MoveEx(vi, srcSpace, srcOffset, srcWidth, destSpace, destOffset, destWidth, length);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// cmd goes by value and response comes back by out pointer; mode is passed through
        /// unchanged.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viVxiCommandQuery", CallingConvention = CallingConvention.StdCall)]
        private static extern int VxiCommandQuery_32(SafeVisaHandle vi, short mode, int cmd, out int response);
        [DllImport(VisaDriverFileName64, EntryPoint = "viVxiCommandQuery", CallingConvention = CallingConvention.StdCall)]
        private static extern int VxiCommandQuery_64(SafeVisaHandle vi, short mode, int cmd, out int response);
        /// <summary>
        /// The dispatcher forwards all four arguments to the matching import.
        /// </summary>
        private static int VxiCommandQuery(SafeVisaHandle vi, short mode, int cmd, out int response)
        {
        if (!Environment.Is64BitProcess)
        {
        return VxiCommandQuery_32(vi, mode, cmd, out response);
        }else
        {
        return VxiCommandQuery_64(vi, mode, cmd, out response);
        }
        }
        /// <summary>Wrapper around viVxiCommandQuery NI-VISA method.</summary>
        public static int viVxiCommandQuery(SafeVisaHandle vi, short mode, int cmd, out int response)
        {
        try
        {
        // response is meaningful only when the returned status shows success.
        return VxiCommandQuery(vi, mode, cmd, out response);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// The 32-bit import returns the offset as an int, while the public method exposes a long.
        /// The dispatcher therefore widens the offset after the call.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viMemAlloc", CallingConvention = CallingConvention.StdCall)]
        private static extern int MemAlloc_32(SafeVisaHandle vi, int size, out int offset);
        [DllImport(VisaDriverFileName64, EntryPoint = "viMemAlloc", CallingConvention = CallingConvention.StdCall)]
        private static extern int MemAlloc_64(SafeVisaHandle vi, long size, out long offset);
        private static int MemAlloc(SafeVisaHandle vi, long size, out long offset)
        {
        if (!Environment.Is64BitProcess)
        {
        // This check rejects sizes that cannot be narrowed to the 32-bit import's int, including
        // every negative size.
        if ((ulong)size > uint.MaxValue)
            {
            	throw new ArgumentOutOfRangeException("size");
            }
                int size32 = (int)size;
                int offset32;
                // The native result is held first so that offset can be converted before
                // returning.
                int returnValue = MemAlloc_32(vi, size32, out offset32);
        // Converting through uint zero-extends the value: an offset32 of -1 becomes 4294967295
        // rather than -1, so the 32-bit offset is read as unsigned.
        offset = (uint)offset32;
        return returnValue;
        }else
        {
        // On 64-bit processes size and offset are both long and need no conversion.
        return MemAlloc_64(vi, size, out offset);
        }
        }
        /// <summary>Wrapper around viMemAlloc NI-VISA method.</summary>
        public static int viMemAlloc(SafeVisaHandle vi, long size, out long offset)
        {
        try
        {
        // Range failures pass through unchanged; loader failures are rethrown.
        return MemAlloc(vi, size, out offset);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// Here only size changes width. The 32-bit import already returns a long offset, so no
        /// conversion follows the call.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viMemAllocEx", CallingConvention = CallingConvention.StdCall)]
        private static extern int MemAllocEx_32(SafeVisaHandle vi, int size, out long offset);
        [DllImport(VisaDriverFileName64, EntryPoint = "viMemAllocEx", CallingConvention = CallingConvention.StdCall)]
        private static extern int MemAllocEx_64(SafeVisaHandle vi, long size, out long offset);
        private static int MemAllocEx(SafeVisaHandle vi, long size, out long offset)
        {
        if (!Environment.Is64BitProcess)
        {
        // This check protects the narrowing of size to int.
        if ((ulong)size > uint.MaxValue)
            {
            	throw new ArgumentOutOfRangeException("size");
            }
                int size32 = (int)size;
        return MemAllocEx_32(vi, size32, out offset);
        }else
        {
        // On 64-bit processes both values are long end to end.
        return MemAllocEx_64(vi, size, out offset);
        }
        }
        /// <summary>Wrapper around viMemAllocEx NI-VISA method.</summary>
        public static int viMemAllocEx(SafeVisaHandle vi, long size, out long offset)
        {
        try
        {
        // Exception handling matches viMemAlloc.
        return MemAllocEx(vi, size, out offset);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// offset is a long in both imports, so an offset from viMemAlloc or viMemAllocEx can be
        /// passed back as is.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viMemFreeEx", CallingConvention = CallingConvention.StdCall)]
        private static extern int MemFreeEx_32(SafeVisaHandle vi, long offset);
        [DllImport(VisaDriverFileName64, EntryPoint = "viMemFreeEx", CallingConvention = CallingConvention.StdCall)]
        private static extern int MemFreeEx_64(SafeVisaHandle vi, long offset);
        /// <summary>
        /// The dispatcher forwards the offset unchanged.
        /// </summary>
        private static int MemFreeEx(SafeVisaHandle vi, long offset)
        {
        if (!Environment.Is64BitProcess)
        {
        return MemFreeEx_32(vi, offset);
        }else
        {
        return MemFreeEx_64(vi, offset);
        }
        }
        /// <summary>Wrapper around viMemFreeEx NI-VISA method.</summary>
        public static int viMemFreeEx(SafeVisaHandle vi, long offset)
        {
        try
        {
        // A failed release is reported only through the status.
        return MemFreeEx(vi, offset);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// Of the seven native arguments, access and suggested are not exposed. The dispatcher
        /// always sends 0 and IntPtr.Zero for them.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viMapAddressEx", CallingConvention = CallingConvention.StdCall)]
        private static extern int MapAddressEx_32(SafeVisaHandle vi, short mapSpace, long mapBase, int mapSize, short access, IntPtr suggested, out IntPtr address);
        [DllImport(VisaDriverFileName64, EntryPoint = "viMapAddressEx", CallingConvention = CallingConvention.StdCall)]
        private static extern int MapAddressEx_64(SafeVisaHandle vi, short mapSpace, long mapBase, long mapSize, short access, IntPtr suggested, out IntPtr address);
        private static int MapAddressEx(SafeVisaHandle vi, short mapSpace, long mapBase, long mapSize, out IntPtr address)
        {
        if (!Environment.Is64BitProcess)
        {
        // mapSize is the only argument that is narrowed; mapBase stays long for both bitnesses.
        if ((ulong)mapSize > uint.MaxValue)
            {
            	throw new ArgumentOutOfRangeException("mapSize");
            }
                int mapSize32 = (int)mapSize;
        // On 32-bit processes the narrowed size is sent together with the constant access and
        // suggested values.
        return MapAddressEx_32(vi, mapSpace, mapBase, mapSize32, (short)0, IntPtr.Zero, out address);
        }else
        {
        // On 64-bit processes the long mapSize is passed directly.
        return MapAddressEx_64(vi, mapSpace, mapBase, mapSize, (short)0, IntPtr.Zero, out address);
        }
        }
        /// <summary>Wrapper around viMapAddressEx NI-VISA method.</summary>
        public static int viMapAddressEx(SafeVisaHandle vi, short mapSpace, long mapBase, long mapSize, out IntPtr address)
        {
        try
        {
        // address is the native pointer to the mapped window, the kind of address that viPeek and
        // viPoke take. It is meaningful only while the mapping exists.
        return MapAddressEx(vi, mapSpace, mapBase, mapSize, out address);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// viUnmapAddress takes only the session, so it undoes the mapping held by that session.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viUnmapAddress", CallingConvention = CallingConvention.StdCall)]
        private static extern int UnmapAddress_32(SafeVisaHandle vi);
        [DllImport(VisaDriverFileName64, EntryPoint = "viUnmapAddress", CallingConvention = CallingConvention.StdCall)]
        private static extern int UnmapAddress_64(SafeVisaHandle vi);
        /// <summary>
        /// The dispatcher forwards the session handle to the matching import.
        /// </summary>
        private static int UnmapAddress(SafeVisaHandle vi)
        {
        if (!Environment.Is64BitProcess)
        {
        return UnmapAddress_32(vi);
        }else
        {
        return UnmapAddress_64(vi);
        }
        }
        /// <summary>Wrapper around viUnmapAddress NI-VISA method.</summary>
        public static int viUnmapAddress(SafeVisaHandle vi)
        {
        try
        {
        // After a successful unmap, an address from viMapAddressEx on this session is no longer
        // meaningful.
        return UnmapAddress(vi);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// The Peek and Poke imports return void, so no status comes back. The only failure
        /// reported is a loader failure, as VisaException.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPeek8", CallingConvention = CallingConvention.StdCall)]
        private static extern void Peek8_32(SafeVisaHandle vi, IntPtr address, out byte val8);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPeek8", CallingConvention = CallingConvention.StdCall)]
        private static extern void Peek8_64(SafeVisaHandle vi, IntPtr address, out byte val8);
        /// <summary>
        /// The dispatcher forwards the address and receives one byte.
        /// </summary>
        private static void Peek8(SafeVisaHandle vi, IntPtr address, out byte val8)
        {
        if (!Environment.Is64BitProcess)
        {
        Peek8_32(vi, address, out val8);
        }else
        {
        Peek8_64(vi, address, out val8);
        }
        }
        /// <summary>Wrapper around viPeek8 NI-VISA method.</summary>
        public static void viPeek8(SafeVisaHandle vi, IntPtr address, out byte val8)
        {
        try
        {
        // address must come from a live mapping; nothing here checks it.
        Peek8(vi, address, out val8);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// This form reads 16 bits into a signed short at the given address.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPeek16", CallingConvention = CallingConvention.StdCall)]
        private static extern void Peek16_32(SafeVisaHandle vi, IntPtr address, out short val16);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPeek16", CallingConvention = CallingConvention.StdCall)]
        private static extern void Peek16_64(SafeVisaHandle vi, IntPtr address, out short val16);
        /// <summary>
        /// The dispatcher forwards the address and receives one short.
        /// </summary>
        private static void Peek16(SafeVisaHandle vi, IntPtr address, out short val16)
        {
        if (!Environment.Is64BitProcess)
        {
        Peek16_32(vi, address, out val16);
        }else
        {
        Peek16_64(vi, address, out val16);
        }
        }
        /// <summary>Wrapper around viPeek16 NI-VISA method.</summary>
        public static void viPeek16(SafeVisaHandle vi, IntPtr address, out short val16)
        {
        try
        {
        // No status is returned, so val16 is taken as read.
        Peek16(vi, address, out val16);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// This form reads 32 bits into an int.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPeek32", CallingConvention = CallingConvention.StdCall)]
        private static extern void Peek32_32(SafeVisaHandle vi, IntPtr address, out int val32);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPeek32", CallingConvention = CallingConvention.StdCall)]
        private static extern void Peek32_64(SafeVisaHandle vi, IntPtr address, out int val32);
        /// <summary>
        /// The dispatcher forwards the address and receives one int.
        /// </summary>
        private static void Peek32(SafeVisaHandle vi, IntPtr address, out int val32)
        {
        if (!Environment.Is64BitProcess)
        {
        Peek32_32(vi, address, out val32);
        }else
        {
        Peek32_64(vi, address, out val32);
        }
        }
        /// <summary>Wrapper around viPeek32 NI-VISA method.</summary>
        public static void viPeek32(SafeVisaHandle vi, IntPtr address, out int val32)
        {
        try
        {
        // No status is returned, so val32 is taken as read.
        Peek32(vi, address, out val32);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// This form reads 64 bits into a long.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPeek64", CallingConvention = CallingConvention.StdCall)]
        private static extern void Peek64_32(SafeVisaHandle vi, IntPtr address, out long val64);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPeek64", CallingConvention = CallingConvention.StdCall)]
        private static extern void Peek64_64(SafeVisaHandle vi, IntPtr address, out long val64);
        /// <summary>
        /// The dispatcher forwards the address and receives one long.
        /// </summary>
        private static void Peek64(SafeVisaHandle vi, IntPtr address, out long val64)
        {
        if (!Environment.Is64BitProcess)
        {
        Peek64_32(vi, address, out val64);
        }else
        {
        Peek64_64(vi, address, out val64);
        }
        }
        /// <summary>Wrapper around viPeek64 NI-VISA method.</summary>
        public static void viPeek64(SafeVisaHandle vi, IntPtr address, out long val64)
        {
        try
        {
        // No status is returned, so val64 is taken as read.
        Peek64(vi, address, out val64);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// This form writes one byte to a mapped address and returns nothing.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPoke8", CallingConvention = CallingConvention.StdCall)]
        private static extern void Poke8_32(SafeVisaHandle vi, IntPtr address, byte val8);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPoke8", CallingConvention = CallingConvention.StdCall)]
        private static extern void Poke8_64(SafeVisaHandle vi, IntPtr address, byte val8);
        /// <summary>
        /// The dispatcher forwards the address and value unchanged.
        /// </summary>
        private static void Poke8(SafeVisaHandle vi, IntPtr address, byte val8)
        {
        if (!Environment.Is64BitProcess)
        {
        Poke8_32(vi, address, val8);
        }else
        {
        Poke8_64(vi, address, val8);
        }
        }
        /// <summary>Wrapper around viPoke8 NI-VISA method.</summary>
        public static void viPoke8(SafeVisaHandle vi, IntPtr address, byte val8)
        {
        try
        {
        // Because the call is void, a failed write cannot be detected here.
        Poke8(vi, address, val8);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// This form writes a 16-bit short to the mapped address.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPoke16", CallingConvention = CallingConvention.StdCall)]
        private static extern void Poke16_32(SafeVisaHandle vi, IntPtr address, short val16);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPoke16", CallingConvention = CallingConvention.StdCall)]
        private static extern void Poke16_64(SafeVisaHandle vi, IntPtr address, short val16);
        /// <summary>
        /// The dispatcher forwards the address and value unchanged.
        /// </summary>
        private static void Poke16(SafeVisaHandle vi, IntPtr address, short val16)
        {
        if (!Environment.Is64BitProcess)
        {
        Poke16_32(vi, address, val16);
        }else
        {
        Poke16_64(vi, address, val16);
        }
        }
        /// <summary>Wrapper around viPoke16 NI-VISA method.</summary>
        public static void viPoke16(SafeVisaHandle vi, IntPtr address, short val16)
        {
        try
        {
        // No result is returned to check.
        Poke16(vi, address, val16);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// This form writes a 32-bit int to the mapped address.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPoke32", CallingConvention = CallingConvention.StdCall)]
        private static extern void Poke32_32(SafeVisaHandle vi, IntPtr address, int val32);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPoke32", CallingConvention = CallingConvention.StdCall)]
        private static extern void Poke32_64(SafeVisaHandle vi, IntPtr address, int val32);
        /// <summary>
        /// The dispatcher forwards the address and value unchanged.
        /// </summary>
        private static void Poke32(SafeVisaHandle vi, IntPtr address, int val32)
        {
        if (!Environment.Is64BitProcess)
        {
        Poke32_32(vi, address, val32);
        }else
        {
        Poke32_64(vi, address, val32);
        }
        }
        /// <summary>Wrapper around viPoke32 NI-VISA method.</summary>
        public static void viPoke32(SafeVisaHandle vi, IntPtr address, int val32)
        {
        try
        {
        // No result is returned to check.
        Poke32(vi, address, val32);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// This form writes a 64-bit long to the mapped address.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viPoke64", CallingConvention = CallingConvention.StdCall)]
        private static extern void Poke64_32(SafeVisaHandle vi, IntPtr address, long val64);
        [DllImport(VisaDriverFileName64, EntryPoint = "viPoke64", CallingConvention = CallingConvention.StdCall)]
        private static extern void Poke64_64(SafeVisaHandle vi, IntPtr address, long val64);
        /// <summary>
        /// The dispatcher forwards the address and value unchanged.
        /// </summary>
        private static void Poke64(SafeVisaHandle vi, IntPtr address, long val64)
        {
        if (!Environment.Is64BitProcess)
        {
        Poke64_32(vi, address, val64);
        }else
        {
        Poke64_64(vi, address, val64);
        }
        }
        /// <summary>Wrapper around viPoke64 NI-VISA method.</summary>
        public static void viPoke64(SafeVisaHandle vi, IntPtr address, long val64)
        {
        try
        {
        // No result is returned to check.
        Poke64(vi, address, val64);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// mode and statusID pass through unchanged to the driver.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viAssertIntrSignal", CallingConvention = CallingConvention.StdCall)]
        private static extern int AssertIntrSignal_32(SafeVisaHandle vi, short mode, int statusID);
        [DllImport(VisaDriverFileName64, EntryPoint = "viAssertIntrSignal", CallingConvention = CallingConvention.StdCall)]
        private static extern int AssertIntrSignal_64(SafeVisaHandle vi, short mode, int statusID);
        /// <summary>
        /// The dispatcher forwards all three arguments to the matching import.
        /// </summary>
        private static int AssertIntrSignal(SafeVisaHandle vi, short mode, int statusID)
        {
        if (!Environment.Is64BitProcess)
        {
        return AssertIntrSignal_32(vi, mode, statusID);
        }else
        {
        return AssertIntrSignal_64(vi, mode, statusID);
        }
        }
        /// <summary>Wrapper around viAssertIntrSignal NI-VISA method.</summary>
        public static int viAssertIntrSignal(SafeVisaHandle vi, short mode, int statusID)
        {
        try
        {
        // The status reports whether the signal was asserted.
        return AssertIntrSignal(vi, mode, statusID);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// line is a short passed to the driver exactly as given.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viAssertUtilSignal", CallingConvention = CallingConvention.StdCall)]
        private static extern int AssertUtilSignal_32(SafeVisaHandle vi, short line);
        [DllImport(VisaDriverFileName64, EntryPoint = "viAssertUtilSignal", CallingConvention = CallingConvention.StdCall)]
        private static extern int AssertUtilSignal_64(SafeVisaHandle vi, short line);
        /// <summary>
        /// The dispatcher forwards vi and line to the matching import.
        /// </summary>
        private static int AssertUtilSignal(SafeVisaHandle vi, short line)
        {
        if (!Environment.Is64BitProcess)
        {
        return AssertUtilSignal_32(vi, line);
        }else
        {
        return AssertUtilSignal_64(vi, line);
        }
        }
        /// <summary>Wrapper around viAssertUtilSignal NI-VISA method.</summary>
        public static int viAssertUtilSignal(SafeVisaHandle vi, short line)
        {
        try
        {
        // An unsupported line shows up only in the status.
        return AssertUtilSignal(vi, line);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// mode exists in the native call; the public method below always passes VI_NULL for it.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viMapTrigger", CallingConvention = CallingConvention.StdCall)]
        private static extern int MapTrigger_32(SafeVisaHandle vi, short trigSrc, short trigDest, short mode);
        [DllImport(VisaDriverFileName64, EntryPoint = "viMapTrigger", CallingConvention = CallingConvention.StdCall)]
        private static extern int MapTrigger_64(SafeVisaHandle vi, short trigSrc, short trigDest, short mode);
        /// <summary>
        /// The dispatcher forwards source, destination and mode unchanged.
        /// </summary>
        private static int MapTrigger(SafeVisaHandle vi, short trigSrc, short trigDest, short mode)
        {
        if (!Environment.Is64BitProcess)
        {
        return MapTrigger_32(vi, trigSrc, trigDest, mode);
        }else
        {
        return MapTrigger_64(vi, trigSrc, trigDest, mode);
        }
        }
        /// <summary>Wrapper around viMapTrigger NI-VISA method.</summary>
        public static int viMapTrigger(SafeVisaHandle vi, short trigSrc, short trigDest)
        {
        try
        {
        // VI_NULL, a constant int equal to 0, converts implicitly to the short mode parameter, so
        // callers choose only trigSrc and trigDest.
        return MapTrigger(vi, trigSrc, trigDest, VI_NULL);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// viUnmapTrigger has no mode argument; the source and destination are passed as given.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viUnmapTrigger", CallingConvention = CallingConvention.StdCall)]
        private static extern int UnmapTrigger_32(SafeVisaHandle vi, short trigSrc, short trigDest);
        [DllImport(VisaDriverFileName64, EntryPoint = "viUnmapTrigger", CallingConvention = CallingConvention.StdCall)]
        private static extern int UnmapTrigger_64(SafeVisaHandle vi, short trigSrc, short trigDest);
        /// <summary>
        /// The dispatcher forwards both trigger lines to the matching import.
        /// </summary>
        private static int UnmapTrigger(SafeVisaHandle vi, short trigSrc, short trigDest)
        {
        if (!Environment.Is64BitProcess)
        {
        return UnmapTrigger_32(vi, trigSrc, trigDest);
        }else
        {
        return UnmapTrigger_64(vi, trigSrc, trigDest);
        }
        }
        /// <summary>Wrapper around viUnmapTrigger NI-VISA method.</summary>
        public static int viUnmapTrigger(SafeVisaHandle vi, short trigSrc, short trigDest)
        {
        try
        {
        // Unmapping a pair that was never mapped is reported through the status.
        return UnmapTrigger(vi, trigSrc, trigDest);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// The USB setup fields travel as shorts. A value above 32767, such as a wValue of 0x8000,
        /// must be passed with an unchecked cast: (short)0x8000 is -32768 and keeps the same 16
        /// bits. buf is pinned and should hold at least wLength bytes.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viUsbControlOut", CallingConvention = CallingConvention.StdCall)]
        private static extern int UsbControlOut_32(SafeVisaHandle vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, byte[] buf);
        [DllImport(VisaDriverFileName64, EntryPoint = "viUsbControlOut", CallingConvention = CallingConvention.StdCall)]
        private static extern int UsbControlOut_64(SafeVisaHandle vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, byte[] buf);
        /// <summary>
        /// The dispatcher forwards the setup fields and buffer unchanged.
        /// </summary>
        private static int UsbControlOut(SafeVisaHandle vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, byte[] buf)
        {
        if (!Environment.Is64BitProcess)
        {
        return UsbControlOut_32(vi, bmRequestType, bRequest, wValue, wIndex, wLength, buf);
        }else
        {
        return UsbControlOut_64(vi, bmRequestType, bRequest, wValue, wIndex, wLength, buf);
        }
        }
        /// <summary>Wrapper around viUsbControlOut NI-VISA method.</summary>
        public static int viUsbControlOut(SafeVisaHandle vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, byte[] buf)
        {
        try
        {
        // The status alone reports whether the control transfer succeeded.
        return UsbControlOut(vi, bmRequestType, bRequest, wValue, wIndex, wLength, buf);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
        /// <summary>
        /// buf receives up to wLength bytes and retCnt says how many arrived, so buf must be at
        /// least wLength long. retCnt is a short, matching the 16-bit length field.
        /// </summary>
        [DllImport(VisaDriverFileName32, EntryPoint = "viUsbControlIn", CallingConvention = CallingConvention.StdCall)]
        private static extern int UsbControlIn_32(SafeVisaHandle vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, byte[] buf, out short retCnt);
        [DllImport(VisaDriverFileName64, EntryPoint = "viUsbControlIn", CallingConvention = CallingConvention.StdCall)]
        private static extern int UsbControlIn_64(SafeVisaHandle vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, byte[] buf, out short retCnt);
        /// <summary>
        /// The dispatcher forwards the setup fields, buffer and retCnt unchanged.
        /// </summary>
        private static int UsbControlIn(SafeVisaHandle vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, byte[] buf, out short retCnt)
        {
        if (!Environment.Is64BitProcess)
        {
        return UsbControlIn_32(vi, bmRequestType, bRequest, wValue, wIndex, wLength, buf, out retCnt);
        }else
        {
        return UsbControlIn_64(vi, bmRequestType, bRequest, wValue, wIndex, wLength, buf, out retCnt);
        }
        }
        /// <summary>Wrapper around viUsbControlIn NI-VISA method.</summary>
        public static int viUsbControlIn(SafeVisaHandle vi, short bmRequestType, short bRequest, short wValue, short wIndex, short wLength, byte[] buf, out short retCnt)
        {
        try
        {
        // Only the first retCnt bytes of buf hold data from the device after a successful call.
        return UsbControlIn(vi, bmRequestType, bRequest, wValue, wIndex, wLength, buf, out retCnt);
        }
        catch (DllNotFoundException e)
        {
        throw new VisaException("NI-VISA implementation not found.", e);
        }
        catch (EntryPointNotFoundException e)
        {
        throw new VisaException("NI-VISA operation not found.", e);
        }
        }
    }
}
