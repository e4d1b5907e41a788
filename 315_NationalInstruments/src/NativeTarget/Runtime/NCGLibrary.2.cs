/*
 * Wraps one of two native libraries, chosen by NCGLibraryKind, and shares a single loaded copy of
 * each kind among all managed instances through static dictionaries guarded by
 * _nativeInstanceLock. The constructor first resolves and checks the library path, then loads or
 * reuses the native library and its log callback, binds the entry points, and, only for the first
 * instance of a kind, starts the native client. It then finds the native UI thread and sets that
 * thread's UI language. A static count of live instances decides when Dispose releases the shared
 * log registrations.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Native execution/Compilation (NCG and NCGf) library
    /// </summary>
    public class NCGLibrary : IDisposable
    {
        /// <summary>
        /// Managed implementation wrapping native NCG library.
        /// </summary>
        public NCGLibrary(NCGLibraryKind kind, string language)
        {
            IsDisposed = false;
  
            // Throws FileNotFoundException before any shared state is touched if neither candidate
            // folder holds a complete set of dependency files.
            InitializedLocation = GetRuntimeLibraryPath(kind);

            // Everything that reads or changes the shared static dictionaries and the live count
            // runs under this lock, so two constructors for the same kind cannot both load and
            // initialize the library.
            lock (_nativeInstanceLock)
            {
                // This flag is checked again after the entry points are bound, so the native
                // client is started only by the constructor that actually loaded the library.
                bool instanceExists = _nativeInstances.ContainsKey(kind);
                if (!instanceExists)
                {
                    _nativeInstances[kind] = new NativeSharedLibrary(InitializedLocation, false);
                    // The native side calls HandleLogEntry on this instance, which writes to the
                    // child log shared by all instances of the same kind.
                    _nativeLogRegistrations[kind] = new NativeLogRegistration(
                        _nativeInstances[kind],
                        HandleLogEntry);
                    _log = NationalInstruments.Core.Log.Global.AddChildLog(GetLogNameForLibraryKind(kind));
                    _coreEventLogs[kind] = _log;
                    // The AppDomain handle is allocated once, when the first kind of library is
                    // loaded; loading the second kind does not allocate another.
                    if (_nativeInstances.Count == 1)
                    {
                        AppDomainHandle = GCHandle.ToIntPtr(GCHandle.Alloc(AppDomain.CurrentDomain));
                    }
                }
                else
                {
                    // A reused library shares the log created by the first instance of its kind.
                    _log = _coreEventLogs[kind];
                    // The registration can be missing when an earlier Dispose brought the live
                    // count to zero and cleared all registrations while leaving the library
                    // loaded, so it is registered again here.
                    if (!_nativeLogRegistrations.ContainsKey(kind))
                    {
                        _nativeLogRegistrations[kind] = new NativeLogRegistration(
                            _nativeInstances[kind],
                            HandleLogEntry);
                    }
                }
 
                NativeInstance = _nativeInstances[kind];
                
                // Entry points are looked up by exported name for each instance, even when the
                // library itself is shared.
                _initLVClient = NativeInstance.LoadFunction<InitLVClientDelegate>("InitLVClient");
                _waitLVClientReady = NativeInstance.LoadFunction<WaitLVClientReadyDelegate>("WaitLVClientReady");
                _postUserProcedure = NativeInstance.LoadFunction<PostUserProcedureDelegate>("NCGLVPostUserProcess");
                _uninitLVClient = NativeInstance.LoadFunction<UninitLVClientDelegate>("UninitLVClient");
                _addWhitelistedExternalLib = NativeInstance.LoadFunction<AddWhitelistedExternalLib>("NCGSetLoggingOptions");
                _resetWhitelistedExternalLibs = NativeInstance.LoadFunction<ResetWhitelistedExternalLib>("NCGResetLoggingOptions");
                _setLanguage = NativeInstance.LoadFunction<SetLanguageDelegate>("NCGSetLanguage");
                _setUseSharedErrorFiles = NativeInstance.LoadFunction<SetUseSharedErrorFilesDelegate>("NCGSetUseSharedErrorFiles");
                _isStartupThread = NativeInstance.LoadFunction<IsStartUpThreadDelegate>("NCGIsStartUpThread");

                if (!instanceExists)
                {
                    if (ShouldInitializeUnmanagedRuntime)
                    {
                        // The language code is first mapped to an NCG language name, then
                        // marshaled to a native UTF-8 string that must be freed in the finally
                        // block below.
                        IntPtr initParam = Utf8Marshaler.GetInstance(string.Empty).MarshalManagedToNative(GetNCGLanguage(language));
                        try
                        {
                            // ThrowIfError turns a failing native status into an exception tagged
                            // with the name of the call, and the client handle is kept only by the
                            // instance that created it.
                            _initLVClient(out _client, ClientKind.kNCGClientKind, initParam).ThrowIfError("InitLVClient");
                            _waitLVClientReady(_client).ThrowIfError("WaitLVClientReady");
                        }
                        catch
                        {
                            // On failure, the log registration and the library entry are removed
                            // so that the next constructor for this kind sees no instance and
                            // tries to initialize again.
                            _nativeLogRegistrations[kind].Dispose();
                            _nativeLogRegistrations.Remove(kind);
                            _nativeInstances.Remove(kind);
                            throw;
                        }
                        finally
                        {
                            Utf8Marshaler.GetInstance(string.Empty).CleanUpNativeData(initParam);
                        }
                    }
                    // Runs for the first instance of a kind even when unmanaged initialization is
                    // turned off.
                    _setUseSharedErrorFiles(true);
                }
                // Counted only after initialization succeeds, so a constructor that throws leaves
                // the count unchanged.
                _liveInstanceCount++;
            }

            // Runs outside the lock because it may block until the native UI thread runs a posted
            // procedure.
            DetermineNativeUIThread();
            // The LCID is masked to its low 16 bits for the native language call; for example
            // en-US is 1033, which stays 1033.
            Action setLocale = () => SetThreadUILanguage(Convert.ToUInt16(CultureInfo.CurrentUICulture.LCID & ushort.MaxValue));
            NativeUIThreadDispatcher.Invoke(setLocale);
            
        }

        /// <summary>
        /// Adds a new whitelisted libraries for mapping external nodes to use.
        /// </summary>
        /// <param name="whitelistedDlls"></param>
        public void AddWhitelistedDlls(IEnumerable<string> whitelistedDlls)
        {
            // A null sequence is ignored, and each name is passed to the native side one call at a
            // time.
            if (whitelistedDlls != null)
            {
                foreach (string dllName in whitelistedDlls)
                {
                    // The second argument is a fixed, non-localized string passed with each name.
                    _addWhitelistedExternalLib(dllName, LocalizationHelpers.NotLocalized("<whitelist-add-password>"));
                }
            }
        }

        /// <summary>
        /// Reset NCG whitelisted DLLs for mapping ExternalNodeInfos to.
        /// </summary>
        public void ResetWhitelistedDlls()
        {
            // Passes a fixed, non-localized string to the native reset call.
            _resetWhitelistedExternalLibs(LocalizationHelpers.NotLocalized("<whitelist-reset-password>"));
        }

        /// <summary>
        /// Gets the native library
        /// </summary>
        public NativeSharedLibrary NativeInstance { get; private set; }

        /// <summary>
        /// Determines if InitLVClient will be called.  This is to call unexported methods in unit testing.
        /// </summary>
        public static bool ShouldInitializeUnmanagedRuntime
        {
            // Static, so the setting affects every later constructor for every kind.
            get { return _shouldInitializeUnmanagedRuntime; }
            set { _shouldInitializeUnmanagedRuntime = value; }
        }

        /// <summary>
        /// Gets the path the Runtime component was initialized from
        /// </summary>
        public string InitializedLocation { get; private set; }

        /// <summary>
        /// Gets the Native UI thread in the app domain.
        /// </summary>
        public NativeDispatcher NativeUIThreadDispatcher { get; private set; }

        /// <summary>
        /// Gets if this native runtime has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }
        
        /// <summary>
        /// Releases the log registrations and native entry points.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The native call returns an int, and any nonzero value means the calling thread is the
        /// native startup thread.
        /// </summary>
        private bool IsNativeUIThread()
        {
            return _isStartupThread() != 0;
        }

        private void Dispose(bool disposing)
        {
            // Guarded by IsDisposed, so repeated calls decrement the live count only once.
            if (!IsDisposed)
            {
                NativeUIThreadDispatcher = null;
                // Only the managed copy of the client handle is cleared here; no native shutdown
                // call is made.
                _client = IntPtr.Zero;

                // The log registrations are static and shared by all instances, so they are
                // unregistered only when the last live instance is disposed.
                lock (_nativeInstanceLock)
                {
                    // Registrations for both library kinds are disposed together, and only when
                    // the last live instance of any kind goes away; the loaded libraries stay in
                    // _nativeInstances.
                    _liveInstanceCount--;
                    if (_liveInstanceCount == 0)
                    {
                        foreach (var instance in _nativeLogRegistrations.Values)
                        {
                            instance.Dispose();
                        }

                        _nativeLogRegistrations.Clear();
                    }
                }
               
                // The language, logging-option and startup-thread entry points are not cleared
                // here.
                _initLVClient = null;
                _waitLVClientReady = null;
                _postUserProcedure = null;
                _uninitLVClient = null;
                IsDisposed = true;

            }
        }

        /// <summary>
        /// Gets the native integer representing the app domain.
        /// </summary>
        public static IntPtr AppDomainHandle { get; private set; }

        
        /// <summary>
        /// If the constructor already runs on the native UI thread, the dispatcher is created
        /// directly; otherwise it must be created on that thread through a posted procedure.
        /// </summary>
        private void DetermineNativeUIThread()
        {
            if (IsNativeUIThread())
            {
                NativeUIThreadDispatcher = new NativeDispatcher(PlatformDispatcher.Current);
            }
            else
            {
                PostToNativeUIThreadToSetNativeUIThreadDispatcher();
            }
        }

        /// <summary>
        /// Blocks the calling thread until the native UI thread has run the posted procedure, so
        /// NativeUIThreadDispatcher is set when this returns.
        /// </summary>
        private void PostToNativeUIThreadToSetNativeUIThreadDispatcher()
        {
            using var nativeUIThreadDispatcherSetEvent = new ManualResetEvent(false);
            // The four native arguments are ignored; the procedure only captures the current
            // dispatcher of the thread it runs on and signals the waiting thread.
            PostedUserProc setNativeUIThreadDispatcher = (ignoredParameter1, ignoredParameter2, ignoredParameter3, ignoredParameter4) =>
            {
                NativeUIThreadDispatcher = new NativeDispatcher(PlatformDispatcher.Current);
                nativeUIThreadDispatcherSetEvent.Set();
            };
            // The delegate is marshaled to a native function pointer, which stays valid only while
            // the managed delegate is reachable.
            _postUserProcedure(setNativeUIThreadDispatcher);
            nativeUIThreadDispatcherSetEvent.WaitOne();
            // Keeps the delegate reachable until after the wait, so the garbage collector cannot
            // collect it while the native side may still call it.
            GC.KeepAlive(setNativeUIThreadDispatcher);
        }

        /// <summary>
        /// Convert a language code to the NCG values of this locale.
        /// </summary>
        private string GetNCGLanguage(string languageCode)
        {
            // Both full culture names and bare language codes are mapped, except Chinese, which is
            // mapped only from zh-CN.
            var languages = new Dictionary<string, string>
            {
                {"fr-FR", "French"},
                {"fr", "French"},
                {"de-DE", "German"},
                {"de", "German"},
                {"ja-JP", "Japanese"},
                {"ja", "Japanese"},
                {"en-US", "English"},
                {"en", "English"},
                {"ko-KR", "Korean"},
                {"ko", "Korean"},
                {"zh-CN", "ChineseS"}
            };

            // Default to English.
            string language = "English";
            // A null code keeps English without reporting anything; an unknown code such as es-ES
            // reports an internal error and falls back to English, because the failed lookup sets
            // language to null.
            if (languageCode != null && !languages.TryGetValue(languageCode, out language))
            {
                Log.ReportErrorInternal(56434134, "Language code" + languageCode + " not supported by NCG?");
                language = "English";
            }
            return language;
        }

        /// <summary>
        /// Called from native code through the log registration and forwarded to the shared logging
        /// support together with this instance's log.
        /// </summary>
        internal void HandleLogEntry(
            string file,
            int line,
            string rcsid,
            DebugOutputLevel level,
            int uid,
            string message)
        {
            LoggingSupport.HandleLogEntry(Log, file, line, rcsid, level, uid, message);
        }

        /// <summary>
        /// Gets a log for receiving log messages from the NCG library
        /// </summary>
        public CoreEventLog Log { get { return _log; } }

   
        /// <summary>
        /// Gets the error message to display to the user an exception we don't know how to deal with happens.
        /// </summary>
        public static readonly string ExceptionAcrossBoundariesErrorMessage =
            LocalizationHelpers.NotLocalized("An exception was caught originating from native code. " +
                                             "The stack may not have unwound correctly so the runtime " +
                                             "may be in a corrupt state. Save your work and restart.");
        
        /// <summary>
        /// The returned name becomes the child log name under the global log; an unexpected kind
        /// reports an internal error and still returns a fallback name.
        /// </summary>
        private static string GetLogNameForLibraryKind(NCGLibraryKind kind)
        {
            switch (kind)
            {
                case NCGLibraryKind.Compilation:
                    // don't localize - log name.
                    return LocalizationHelpers.NotLocalized("LVFFRT");
                case NCGLibraryKind.Execution:
                    // don't localize - log name.
                    return LocalizationHelpers.NotLocalized("LVRTE");
                default:
                    NationalInstruments.Core.Log.ReportErrorInternal(1484381034, string.Format("Unexpected NCGLibraryKind - {0}", kind));
                    return LocalizationHelpers.NotLocalized("Unknown NCG Library"); //don't localize, bug path
            }
        }

        /// <summary>
        /// Converts the executing assembly's CodeBase URI to a local file path and takes its
        /// directory.
        /// </summary>
        private static string ExecutingDirectory
        {
            get
            {
                return LongPath.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            }
        }

        /// <summary>
        /// Chooses the platform subfolder used by the second candidate path from the bitness of the
        /// current process.
        /// </summary>
        private static string Platform
        {
            get
            {
                // x86 or x64
                return Environment.Is64BitProcess ? "Win64" : "Win32";
            }
        }

        /// <summary>
        /// The first entry must be the library itself, because VerifyNCGDirectory treats a missing
        /// first file as a directory without the library rather than a broken install.
        /// </summary>
        private static IEnumerable<string> CompilationDependencyFiles
        {
            get
            {
                yield return "lvffrt.dll";
                yield return "labview.rsc";
                yield return "lvicon.rsc";
                yield return "lvobject.rsc";
                yield return "lvserver.rsc";
                // Resolves to English\lvstring.rsc relative to the candidate directory.
                yield return GetLocalizedResourceFile("lvstring.rsc");  
            }
        }

        /// <summary>
        /// As with the compilation list, lvrt.dll comes first so that its absence only rules out
        /// the candidate directory.
        /// </summary>
        private static IEnumerable<string> ExecutionDependencyFiles
        {
            get
            {
                yield return "lvrt.dll";
                yield return "LV150000_BLASLAPACK.dll";
                yield return "lvanlys.dll";
                yield return "LVSceneGraph.dll";
                yield return "lvSimController.dll";
                yield return "mesa.dll";
                yield return "nicont.dll";
                yield return "nicontdt.dll";
                yield return "niCPULib.dll";
                yield return "nimdnsResponder.dll";
                yield return "nitaglv.dll";
                yield return "tdms.dll";
            }
        }

        /// <summary>
        /// Always combines the resource with the English subfolder, whatever the current culture
        /// is.
        /// </summary>
        private static string GetLocalizedResourceFile(string resource)
        {
            return LongPath.Combine(LocalizationHelpers.NotLocalized("English"), /* currently we only support English runtime */ resource);
        }

        /// <summary>
        /// Walks up from the executing directory one parent at a time until a folder contains an
        /// Imports subfolder, then returns that folder's Imports\lvffrt path.
        /// </summary>
        private static string FindFFRTDevelopmentDirectory()
        {
            var current = ExecutingDirectory;
            try
            {
                while (!string.IsNullOrEmpty(current))
                {
                    var candidate = LongPath.Combine(current, "Imports");
                    if (LongPathDirectory.Exists(candidate))
                    {
                        return LongPath.Combine(candidate, "lvffrt");
                    }
                    // Getting the parent of a root yields null or empty, which ends the loop.
                    current = LongPath.GetDirectoryName(current);
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
            // Returned when no Imports folder is found or a directory cannot be read because
            // access is denied.
            return string.Empty;
        }

        /// <summary>
        /// Gets the path the NCG library will be loaded from
        /// </summary>
        public static string GetRuntimeLibraryPath(NCGLibraryKind kind)
        {
            // Any kind other than Compilation resolves to the execution library.
            string libraryBaseName = (kind == NCGLibraryKind.Compilation)
                ? LocalizationHelpers.NotLocalized("lvffrt")
                : LocalizationHelpers.NotLocalized("lvrt");
           
            // NCG runtime.
            string pathAsCopiedInInstalledConfiguration = LongPath.Combine(ExecutingDirectory,
                                                                                libraryBaseName + LocalizationHelpers.NotLocalized(".dll"));
            // The installed layout, with the library next to the executing assembly, is tried
            // before the platform-specific development layout.
            if (VerifyNCGDirectory(pathAsCopiedInInstalledConfiguration, kind))
            {
                return pathAsCopiedInInstalledConfiguration;
            }

            // Runtime development config. Platform specific.
            string pathAsCopiedInRuntimeDevelopment = LongPath.Combine(ExecutingDirectory, Platform, libraryBaseName + LocalizationHelpers.NotLocalized(".dll"));
            // For example, a 64-bit process whose executing folder lacks lvrt.dll next checks the
            // Win64 subfolder; if both checks fail, the method throws.
            if (VerifyNCGDirectory(pathAsCopiedInRuntimeDevelopment, kind))
            {
                return pathAsCopiedInRuntimeDevelopment;
            }

            // Looks like we haven't found the dependencies lets throw
            throw new FileNotFoundException("Missing NCG dependencies: " + ExecutingDirectory);
        }

        /// <summary>
        /// Checks the dependency files in order inside the folder of the given path, and uses only
        /// the directory part of that path.
        /// </summary>
        private static bool VerifyNCGDirectory(string path, NCGLibraryKind kind)
        {
            string directory = LongPath.GetDirectoryName(path);
            IEnumerable<string> dependencyFiles = kind == NCGLibraryKind.Compilation ? CompilationDependencyFiles : ExecutionDependencyFiles;
            int index = 0;
            foreach (string fileName in dependencyFiles)
            {
                string fullPath = LongPath.Combine(directory, fileName);
                if (!LongPathFile.Exists(fullPath))
                {
                    // Only the first file, the library itself, may be missing and still give
                    // false; for example, if lvrt.dll is present but tdms.dll is not, this throws
                    // a FileNotFoundException naming the full path of tdms.dll.
                    if (index > 0)
                    {
                        // We basically found our target dll but we are missing some dependency. 
                        // This suggestss that there is something wrong with the loader.
                        throw new FileNotFoundException(LocalizationHelpers.NotLocalized("Missing NCG dependency: ") + fullPath);
                    }
                    return false;
                }
                index++;
            }

            return true;
        }

        #region fields

        /// <summary>
        /// One loaded library per kind, shared by all instances and kept even after every instance
        /// is disposed.
        /// </summary>
        private static Dictionary<NCGLibraryKind, NativeSharedLibrary> _nativeInstances =
            new Dictionary<NCGLibraryKind, NativeSharedLibrary>();

        private static readonly object _nativeInstanceLock = new object();
        /// <summary>
        /// Number of constructed instances not yet disposed, across both kinds; Dispose releases
        /// the log registrations when it reaches zero.
        /// </summary>
        private static int _liveInstanceCount;
        /// <summary>
        /// Set only by the instance that started the native client for its kind, and stays
        /// IntPtr.Zero in the others.
        /// </summary>
        private IntPtr _client;
        private readonly CoreEventLog _log;
        /// <summary>
        /// Defaults to true, so the native client is started unless this is set to false before the
        /// first constructor of a kind runs.
        /// </summary>
        private static bool _shouldInitializeUnmanagedRuntime = true;
        /// <summary>
        /// Dictionary of log callback registrations for each kind; entries are removed when client
        /// initialization fails and cleared when the last live instance is disposed.
        /// </summary>
        private static Dictionary<NCGLibraryKind, NativeLogRegistration> _nativeLogRegistrations = new Dictionary<NCGLibraryKind, NativeLogRegistration>();
        /// <summary>
        /// Dictionary of logs per kind; it keeps a kind's log after its registration is cleared, so
        /// a new registration writes to the same log.
        /// </summary>
        private static Dictionary<NCGLibraryKind, CoreEventLog> _coreEventLogs = new Dictionary<NCGLibraryKind, CoreEventLog>();
        #endregion

        #region native methods

        #region native delegates

        /// <summary>
        /// Every native entry point uses the Cdecl calling convention, and calls that can fail
        /// return an MgErr status, which the constructor checks with ThrowIfError.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate MgErr InitLVClientDelegate(out IntPtr client, ClientKind kind, IntPtr init);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void SetUseSharedErrorFilesDelegate(bool useSharedErrorFiles);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate MgErr WaitLVClientReadyDelegate(IntPtr client);

        /// <summary>
        /// Queues a procedure that the native side runs on its UI thread.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void PostUserProcedureDelegate(PostedUserProc proc);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate MgErr UninitLVClientDelegate(
           IntPtr client);

        /// <summary>
        /// String arguments are marshaled as UTF-8 through the custom Utf8Marshaler named in each
        /// attribute.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void AddWhitelistedExternalLib([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler")] string libName, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler")] string password);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void ResetWhitelistedExternalLib([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler")] string password);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void SetLanguageDelegate([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler")] string language);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int IsStartUpThreadDelegate();

        /// <summary>
        /// Matches the native callback signature; the managed handler ignores all four pointer
        /// arguments.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void PostedUserProc(
            IntPtr ignoredParameter1,
            IntPtr ignoredParameter2,
            IntPtr ignoredParameter3,
            IntPtr ignoredParameter4);

        #endregion

        #region native function declarations

        /// <summary>
        /// Bound by the constructor from the shared native library; Dispose clears only the
        /// client-related ones.
        /// </summary>
        private InitLVClientDelegate _initLVClient;
        private WaitLVClientReadyDelegate _waitLVClientReady;
        private AddWhitelistedExternalLib _addWhitelistedExternalLib;
        private ResetWhitelistedExternalLib _resetWhitelistedExternalLibs;
        private UninitLVClientDelegate _uninitLVClient;
        private PostUserProcedureDelegate _postUserProcedure;
        private SetLanguageDelegate _setLanguage;
        private SetUseSharedErrorFilesDelegate _setUseSharedErrorFiles;
        private IsStartUpThreadDelegate _isStartupThread;

        #endregion

        #region dll imports

        /// <summary>
        /// Sets the UI language of the calling thread; the constructor invokes it on the native UI
        /// thread.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern ushort SetThreadUILanguage(ushort locale);

        #endregion

        #endregion

        /// <summary>
        /// Handle for the log messages from the native API
        /// </summary>
        private sealed class NativeLogRegistration : IDisposable
        {
            private NCGRegisterGlobalLogEntryCallback _registerGlobalLogEntryCallback;
            private NCGUnregisterGlobalLogEntryCallback _unregisterGlobalLogEntryCallback;
            /// <summary>
            /// The callback is kept in a field so it stays reachable, and valid as a native
            /// function pointer, for as long as the native side holds it.
            /// </summary>
            private LogEntryCallback _callback;

            /// <summary>
            /// Registration happens in the constructor, with LoggingSupport.MinimumLoggingLevel as
            /// the lowest level passed to the native side.
            /// </summary>
            public NativeLogRegistration(NativeSharedLibrary instance, LogEntryCallback callback)
            {
                _callback = callback;
                _registerGlobalLogEntryCallback = instance.LoadFunction<NCGRegisterGlobalLogEntryCallback>("NCGRegisterGlobalLogEntryCallback");
                _unregisterGlobalLogEntryCallback = instance.LoadFunction<NCGUnregisterGlobalLogEntryCallback>("NCGUnregisterGlobalLogEntryCallback");
                _registerGlobalLogEntryCallback(LoggingSupport.MinimumLoggingLevel, _callback);
            }

            /// <summary>
            /// The finalizer still unregisters the callback, so a registration that was never
            /// disposed does not leave the native side holding the callback.
            /// </summary>
            ~NativeLogRegistration()
            {
                Dispose(false);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Unregisters with the same delegate that was registered, and nulls the unregister
            /// entry point so later calls do nothing.
            /// </summary>
            private void Dispose(bool isDisposing)
            {
                _registerGlobalLogEntryCallback = null;
                if (_unregisterGlobalLogEntryCallback != null)
                {
                    _unregisterGlobalLogEntryCallback(_callback);
                    _unregisterGlobalLogEntryCallback = null;
                }
            }

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void NCGRegisterGlobalLogEntryCallback(DebugOutputLevel minimumLevel, LogEntryCallback callback);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void NCGUnregisterGlobalLogEntryCallback(LogEntryCallback callback);
        }


    }
}
