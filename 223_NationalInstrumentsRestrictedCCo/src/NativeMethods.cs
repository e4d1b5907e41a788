/*
 * Declares native entry points in kernel32, the CVI debugger, a runtime library, a resource
 * disposer and a formatter library. The formatter imports are private and are reached only through
 * helpers. Those helpers first try, once, to load the library from the path
 * AStyle.GetAStyleDllPath returns. The resulting handle is shared with AStyle through
 * AStyleDllHandle, and the two delegate types describe callbacks handed to the debugger.
 */
using System;
using System.Runtime.InteropServices;
using NationalInstruments.Restricted.CCode.Text;

// NOTE: NativeMethods should be `internal class` because we don't want to expose all the native methods
namespace NationalInstruments.Restricted.CCode
{
    class NativeMethods
    {
        /// <summary>
        /// A library named in DllImport is loaded on the first call to one of its entry points, so
        /// a missing file shows up then as an exception, not at startup.
        /// </summary>
        private const string CVIDebuggerDllPath = ".\\CVI\\cvidebug.dll";
        private const string CVILVRTDllPath = ".\\CVI\\rte\\cvi_lvrt.dll";
        private const string CVIResourceDisposerDllPath = ".\\CVI\\rte\\cviresourcedisposer.dll";
        /// <summary>
        /// This is a bare file name; LoadFormatterIfNeeded loads the library by full path first, so
        /// the later P/Invoke binding finds a module already loaded under this name.
        /// </summary>
        private const string FormatterDllName = "FormatterHelper.dll";
        /// <summary>
        /// Set after the first load attempt whether or not it succeeded, so a failed load is not
        /// retried.
        /// </summary>
        private static bool _haveTriedToLoadFormatterDll;

        #region Windows System Calls

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        internal static extern IntPtr LoadLibrary(string moduleName);

        // WINBASEAPI WINAPI GetCurrentThreadId();
        [DllImport("kernel32")]
        internal static extern uint GetCurrentThreadId();

        #endregion // Windows System Calls

        #region cvidebug.dll

        // See CVIDBG Concept Guide, "SDK" chapter for details.

        // int StartCNodeDebugger( )
        [DllImport(CVIDebuggerDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int StartCNodeDebugger();

        // int EndCNodeDebugger( )
        [DllImport(CVIDebuggerDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int EndCNodeDebugger();

        // int RegisterCNodeSessionIdFunc ( SessionIdForCurrentThread getExecutionId );
        [DllImport(CVIDebuggerDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int RegisterCNodeSessionIdFunc(SessionIdForCurrentThread getExecutionId);

        // int UnregisterCNodeSessionIdFunc ( SessionIdForCurrentThread getExecutionId );
        [DllImport(CVIDebuggerDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int UnregisterCNodeSessionIdFunc(SessionIdForCurrentThread getExecutionId);

        // void * StartCNodeDebugSession ( CollectResponseFromDebugger callback );
        [DllImport(CVIDebuggerDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping=false)]
        internal static extern IntPtr StartCNodeDebugSession(CollectResponseFromDebugger collect);

        // int SendCommandToSession ( void *connection, const char *command );
        [DllImport(CVIDebuggerDllPath, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping=false)]
        internal static extern int SendCommandToSession(IntPtr connection, string command);

        // void _declfunc __cvi_debug_restricted(int restricted) Turn security on or off
        [DllImport(CVIDebuggerDllPath, EntryPoint = "__cvi_debug_restricted", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void CVIDebugRestricted(int restricted);

        #endregion // cvidebug.dll

        #region cvi_lvrt.dll

        // int _dllexport __cdecl isspace (int val)
        [DllImport(CVILVRTDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void isspace(int val);

        #endregion // cvi_lvrt.dll

        #region cviresourcedisposer.dll

        // int _dllexport DisposeCVIResource (void *address);
        [DllImport(CVIResourceDisposerDllPath, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int DisposeCVIResource(UIntPtr address);

        #endregion // cviresourcedisposer

        #region FormatterHelper.dll

        // dllexport char * FormatterMain(const char *stilin, const char *options);
        [DllImport(FormatterDllName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping=false)]
        static extern IntPtr FormatterMain([MarshalAs(UnmanagedType.LPStr)] string stilin, [MarshalAs(UnmanagedType.LPStr)] string options);

        // dllexport void FormatterDispose(char *textOut);
        [DllImport(FormatterDllName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping=false)]
        static extern void FormatterDispose(IntPtr textOut);

        /// <summary>
        /// Returns IntPtr.Zero if the formatter could not be loaded, which AStyle.Format treats as
        /// failure. A non-zero result points to native ANSI text that must be released with
        /// FormatterDisposeHelper after it is read.
        /// </summary>
        internal static IntPtr FormatterMainHelper(string stilin, string options)
        {
            return LoadFormatterIfNeeded() ? FormatterMain(stilin, options) : IntPtr.Zero;
        }

        internal static void FormatterDisposeHelper(IntPtr textOut)
        {
            if (LoadFormatterIfNeeded())
            {
                FormatterDispose(textOut);
            }
        }

        /// <summary>
        /// On the first call the flag is false, so the library at AStyle.GetAStyleDllPath is loaded
        /// and the flag is set. Every call, including that one, then reports success only from
        /// whether AStyleDllHandle is non-zero.
        /// </summary>
        private static bool LoadFormatterIfNeeded()
        {
            if(!_haveTriedToLoadFormatterDll)
            {
                AStyleDllHandle = LoadLibrary(AStyle.GetAStyleDllPath());
                _haveTriedToLoadFormatterDll = true;
            }
            return AStyleDllHandle != IntPtr.Zero;
        }

        /// <summary>
        /// Also writable through AStyle.AStyleDllHandle. A value set before the first load attempt
        /// is overwritten by it, while a non-zero value set afterwards makes LoadFormatterIfNeeded
        /// report success without loading anything.
        /// </summary>
        internal static IntPtr AStyleDllHandle { get; set; }

        #endregion // FormatterHelper.dll

        #region callbacks into the CVI debugger.
        /// <summary>
        /// Passed to StartCNodeDebugSession. The managed delegate must stay referenced for as long
        /// as native code may call it, because the marshalled function pointer does not keep it
        /// alive.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void CollectResponseFromDebugger (
            IntPtr connection,
            [MarshalAs (UnmanagedType.LPStr)] string text);

        /// <summary>
        /// Callback type taken by RegisterCNodeSessionIdFunc and UnregisterCNodeSessionIdFunc; it
        /// is called with cdecl and returns an int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int SessionIdForCurrentThread ();

        #endregion
    } // NativeMethods
} // NationalInstruments.Restricted.CCode
