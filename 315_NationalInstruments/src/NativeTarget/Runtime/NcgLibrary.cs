using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Wraps one native NCG library per kind. The DLL, the log registration, the feature-toggle
    /// registration and the child log are shared by every instance of that kind in the process.
    /// Each instance loads its own function delegates and its own dispatcher.
    /// </summary>
    public class NcgLibrary
    {
        // We only want one dll for each library loaded into the appdomain. This dictionary keeps track of the currently loaded libraries.
        private static Dictionary<NcgLibraryKind, NativeSharedLibrary> _nativeInstances = new Dictionary<NcgLibraryKind, NativeSharedLibrary>();
        /// <summary>
        /// Kept per kind because only the first instance of a kind creates a child log; later
        /// instances read theirs from here.
        /// </summary>
        private static Dictionary<NcgLibraryKind, CoreEventLog> _coreEventLogs = new Dictionary<NcgLibraryKind, CoreEventLog>();
        /// <summary>
        /// Set only by the instance that initializes the unmanaged runtime; every other instance
        /// leaves it zero.
        /// </summary>
        private IntPtr _client;
        /// <summary>
        /// Only the first instance of a kind creates these registrations. Later instances leave
        /// them null, so disposing a later instance does not unregister the native callbacks.
        /// </summary>
        private NativeLogRegistration? _nativeLogRegistration;
        private NativeFeatureToggleRegistration? _nativeFeatureToggleRegistration;
        private static readonly object _nativeInstanceLock = new object();
        /// <summary>
        /// Static and read only when a kind is loaded for the first time, so a change affects only
        /// kinds not yet loaded.
        /// </summary>
        private static bool _shouldInitializeUnmanagedRuntime = true;

        private InitializeLVClientDelegate _initializeLVClient;
        private WaitLVClientReadyDelegate _waitLVClientReady;
        private AddWhitelistedExternalLib _addWhitelistedExternalLib;
        private ResetWhitelistedExternalLib _resetWhitelistedExternalLibs;
        private UninitializeLVClientDelegate _uninitializeLVClient;
        private PostUserProcedureDelegate _postUserProcedure;
        private SetLanguageDelegate _setLanguage;
        private SetUseSharedErrorFilesDelegate _setUseSharedErrorFiles;
        private IsStartUpThreadDelegate _isStartupThread;

        public NativeSharedLibrary NativeInstance { get; private set; }

        // DataTypes and DataValues presently depend on unmanaged code only being loaded once, so changing this has unexpected consequences.
        public static bool ShouldInitializeUnmanagedRuntime
        {
            get => _shouldInitializeUnmanagedRuntime;
            set => _shouldInitializeUnmanagedRuntime = value;
        }

        private readonly CoreEventLog? _log;

        /// <summary>
        /// Path resolution runs before the lock. If the dependency files are missing from both
        /// candidate directories, FileNotFoundException is thrown before anything is loaded.
        /// </summary>
        public NcgLibrary(NcgLibraryKind kind, string language)
        {
            InitializedLocation = GetRuntimeLibraryPath(kind);

            // The whole check, load and initialize sequence runs under one process-wide lock. Two
            // instances of the same kind therefore cannot both see the kind as unloaded and load
            // the DLL twice.
            lock (_nativeInstanceLock)
            {
                var alreadyLoaded = _nativeInstances.ContainsKey(kind);

                // Only need to initialize the client the first time a NativeSharedLibrary instance is instantiated and
                // store it for future lookups.
                if (!alreadyLoaded)
                {
                    _nativeInstances[kind] = new NativeSharedLibrary(InitializedLocation, false);
                    // Registered before InitLVClient runs below, so native messages logged during
                    // client start-up are already forwarded.
                    _nativeLogRegistration = new NativeLogRegistration(_nativeInstances[kind], HandleLogEntry);
                    _nativeFeatureToggleRegistration = new NativeFeatureToggleRegistration(_nativeInstances[kind]);
                    // The log name depends on the kind: "LVFFRT" for compilation and "LVRTE" for
                    // execution.
                    _log = NationalInstruments.Core.Log.Global.AddChildLog(GetLogNameForLibraryKind(kind));
                    _coreEventLogs[kind] = _log;
                    // Count is 1 only for the first kind loaded in the process, so the handle is
                    // allocated once even when both kinds are loaded. It is not freed here, so the
                    // pointer stays valid for later native use.
                    if (_nativeInstances.Count == 1)
                    {
                        // First time we create a runtime instance we need to call GetAppDomainHandle to set it during
                        // RunTime compile. It is a constant value and will be the same for all future instantiations.
                        AppDomainHandle = GCHandle.ToIntPtr(GCHandle.Alloc(AppDomain.CurrentDomain));
                    }
                }
                else
                {
                    _log = _coreEventLogs[kind];
                }

                // Function pointers are looked up for every instance, including ones that reuse an
                // already loaded DLL, so each instance has callable delegates even when it skips
                // initialization.
                NativeInstance = _nativeInstances[kind];
                _initializeLVClient = NativeInstance.LoadFunction<InitializeLVClientDelegate>("InitLVClient");
                _waitLVClientReady = NativeInstance.LoadFunction<WaitLVClientReadyDelegate>("WaitLVClientReady");
                _postUserProcedure = NativeInstance.LoadFunction<PostUserProcedureDelegate>("NCGLVPostUserProcess");
                _uninitializeLVClient = NativeInstance.LoadFunction<UninitializeLVClientDelegate>("UninitLVClient");
                _addWhitelistedExternalLib = NativeInstance.LoadFunction<AddWhitelistedExternalLib>("NCGSetLoggingOptions");
                _resetWhitelistedExternalLibs = NativeInstance.LoadFunction<ResetWhitelistedExternalLib>("NCGResetLoggingOptions");
                _setLanguage = NativeInstance.LoadFunction<SetLanguageDelegate>("NCGSetLanguage");
                _setUseSharedErrorFiles = NativeInstance.LoadFunction<SetUseSharedErrorFilesDelegate>("NCGSetUseSharedErrorFiles");
                _isStartupThread = NativeInstance.LoadFunction<IsStartUpThreadDelegate>("NCGIsStartUpThread");

                // Initialization runs only for the first instance of a kind. Later instances share
                // the native client that is already running.
                if (!alreadyLoaded)
                {
                    if (ShouldInitializeUnmanagedRuntime)
                    {
                        // The language name is marshaled to native UTF-8 memory, which the finally
                        // block releases even if init or wait fails. Example: "fr-CA" has no exact
                        // entry, falls back to the neutral "fr" and gives "French".
                        var languageStringPtr = Utf8Marshaler.GetInstance(string.Empty).MarshalManagedToNative(GetNcgLanguage(language));
                        try
                        {
                            // WaitLVClientReady needs the client returned here, so the order is
                            // fixed. Any result other than NoError from either call throws
                            // NIErrorException out of the constructor.
                            _initializeLVClient(out _client, ClientKind.kNcgClientKind, languageStringPtr)
                                .ThrowIfError("InitLVClient");

                            _waitLVClientReady(_client)
                                .ThrowIfError("WaitLVClientReady");
                        }
                        catch
                        {
                            // A failed start leaves the kind unloaded, so a retry initializes again.
                            _nativeLogRegistration?.Dispose();
                            _nativeLogRegistration = null;
                            _nativeFeatureToggleRegistration?.Dispose();
                            _nativeFeatureToggleRegistration = null;
                            _nativeInstances.Remove(kind);
                            throw;
                        }
                        finally
                        {
                            Utf8Marshaler.GetInstance(string.Empty).CleanUpNativeData(languageStringPtr);
                        }
                    }

                    // Runs even when unmanaged initialization is switched off, but still only once
                    // per kind.
                    _setUseSharedErrorFiles(true);
                }
            }

            // Each instance subscribes its own handler, so each one disposes its own resources on
            // unload.
            AppDomain.CurrentDomain.DomainUnload += OnAppDomainUnload;

            // Must come after the delegates are loaded because it calls NCGIsStartUpThread and may
            // post to the native UI thread. It returns only once the dispatcher exists.
            DetermineNativeUIThread();

            // Runs for every instance, not only the first, so the native UI thread takes the
            // current UI culture of the most recently created instance. The mask keeps the low 16
            // bits, so Convert.ToUInt16 cannot overflow; for example, LCID 0x0411 stays 0x0411.
            NativeUIThreadDispatcher.Invoke(() =>
            {
                // We are setting the thread language for all UI threads in the DLL in case the user changes the UI
                // language that the execution system tries to format a number, but uses a different UI language
                // from another instance in the same process.  Even though the language formatting uses the thread UI
                // language, this seems preferable to that case where initial DLL thread caches a per DLL UI language
                // for formatting.
                SetThreadUILanguage(Convert.ToUInt16(CultureInfo.CurrentUICulture.LCID & 0xffff));
            }, ".ctor");
        }

        /// <summary>
        /// Windows-only import; the returned value is ignored.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern ushort SetThreadUILanguage(UInt16 locale);

        /// <summary>
        /// The handler unsubscribes first so this unload path runs once per instance.
        /// </summary>
        private void OnAppDomainUnload(object sender, EventArgs e)
        {
            AppDomain.CurrentDomain.DomainUnload -= OnAppDomainUnload;
            // The Finalizer is no longer running at this point, so we need to explicitly dispose.
            DisposeUnmanagedResources();
        }

        /// <summary>
        /// Adds white listed DLLs that are ok to load to the currently initialized dll
        /// </summary>
        /// <param name="whitelistedDlls">White listed DLLs from the language adapter</param>
        public void AddWhitelistedDlls(IEnumerable<string>? whitelistedDlls)
        {
            // A null sequence does nothing. Each name is passed on separately, duplicates
            // included.
            if (whitelistedDlls != null)
            {
                foreach (var dll in whitelistedDlls)
                {
                    _addWhitelistedExternalLib(dll, "PLACEHOLDER_WHITELIST_PASSWORD");
                }
            }
        }

        /// <summary>
        /// Reset white listed DLLs that are ok to load to the currently initialized dll
        /// </summary>
        public void ResetWhitelistedDlls()
        {
            _resetWhitelistedExternalLibs("PLACEHOLDER_RESET_PASSWORD");
        }

        public string InitializedLocation { get; private set; }

        /// <summary>
        /// Gets whether the library's unmanaged resources were released.
        /// </summary>
        public bool IsDisposed { get; private set; }

        public NativeDispatcher NativeUIThreadDispatcher { get; private set; }

        // Returns true if the caller is on the NativeUIThread, in which case the caller is able to make NativeUIThread native calls
        protected bool IsNativeUIThread()
        {
            // Any value other than 0 or 1 fails the assert in debug builds and is treated as true.
            var result = _isStartupThread();
            Debug.Assert(result == 0 || result == 1);
            return result != 0;
        }

        /// <summary>
        /// Clears only what this instance holds. The shared DLL stays in _nativeInstances for other
        /// instances of the same kind. The registrations are non-null only on the first instance of
        /// a kind.
        /// </summary>
        protected virtual void DisposeUnmanagedResources()
        {
            IsDisposed = true;
            NativeUIThreadDispatcher = null!;
            if (_client != IntPtr.Zero)
            {
                _uninitializeLVClient?.Invoke(_client);
            }
            _client = IntPtr.Zero;

            _nativeLogRegistration?.Dispose();
            _nativeLogRegistration = null;
            _nativeFeatureToggleRegistration?.Dispose();
            _nativeFeatureToggleRegistration = null;
            _initializeLVClient = null!;
            _waitLVClientReady = null!;
            _postUserProcedure = null!;
            _uninitializeLVClient = null!;
        }

        /// <summary>
        /// Set once, when the first library kind is loaded, and shared by all instances; it is zero
        /// before that.
        /// </summary>
        public static IntPtr AppDomainHandle { get; private set; }

        /// <summary>
        /// On the native startup thread the current dispatcher is used directly. Posting and then
        /// waiting from that same thread would block it before the posted procedure could run.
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

        private void PostToNativeUIThreadToSetNativeUIThreadDispatcher()
        {
            // The caller stays blocked until the native UI thread runs the posted procedure.
            using var nativeUIThreadDispatcherSetEvent = new ManualResetEvent(false);
            var onNativeThreadDelegate = new PostedUserProcedure((a, b, c, d) =>
            {
                NativeUIThreadDispatcher = new NativeDispatcher(PlatformDispatcher.Current);
                nativeUIThreadDispatcherSetEvent.Set();
            });
            // Native code receives only a function pointer, so KeepAlive below keeps the delegate
            // from being collected before the procedure has run.
            _postUserProcedure(onNativeThreadDelegate);

            // WaitOne has no timeout. If the native UI thread never processes posted procedures,
            // the constructor never returns.
            nativeUIThreadDispatcherSetEvent.WaitOne();
            GC.KeepAlive(onNativeThreadDelegate);
        }

        /// <summary>
        /// Lookup order is exact code, then neutral culture, then "English". Example: "de-AT" has
        /// no exact entry, falls back to "de" and gives "German". "zh-CN" matches directly as
        /// "ChineseS". An unknown culture name throws CultureNotFoundException, which is swallowed,
        /// so the result is "English".
        /// </summary>
        private string GetNcgLanguage(string languageCode)
        {
            string? ncgLanguage = null;

            ncgLanguage = LookUpNcgLanguage(languageCode);

            if (ncgLanguage == null)
            {
                try
                {
                    // If we didn't find an exact match, try looking up the neutral culture.
                    ncgLanguage = LookUpNcgLanguage(LocalizationHelpers.FindNeutralCulture(CultureInfo.GetCultureInfo(languageCode))?.Name ?? CultureInfo.InvariantCulture.Name);
                }
                catch (CultureNotFoundException)
                {
                }
            }

            // Fallback to English if we can't find a match.
            return ncgLanguage ?? "English";
        }

        /// <summary>
        /// Keys use the default case-sensitive comparer, so "FR" does not match "fr". A null or
        /// empty code returns null. The map is rebuilt on every call.
        /// </summary>
        private static string? LookUpNcgLanguage(string? languageCode)
        {
            // Neutral cultures can be looked up in the dictionary.
            var cultureToLanguageMap = new Dictionary<string, string>()
            {
                { "fr", "French" },
                { "de", "German" },
                { "ja", "Japanese" },
                { "en", "English" },
                { "ko", "Korean" },
                { "zh-CN", "ChineseS" }
            };

            string? language = null;
            if (!string.IsNullOrEmpty(languageCode))
            {
                cultureToLanguageMap.TryGetValue(languageCode, out language);
            }

            return language;
        }

        /// <summary>
        /// Called from native code through the log registration. Entries go to the shared log of
        /// this instance's kind.
        /// </summary>
        internal void HandleLogEntry(string? file, int line, string rcsid, DebugOutputLevel level, int uid, string message)
        {
            LoggingSupport.HandleLogEntry(Log, file, line, rcsid, level, uid, message);
        }

        /// <summary>
        /// Non-null once the constructor has run, because both branches of the constructor assign
        /// it.
        /// </summary>
        public CoreEventLog Log => _log!;

        /// <summary>
        /// An unexpected kind reports an internal error but still returns a name, so construction
        /// continues.
        /// </summary>
        private static string GetLogNameForLibraryKind(NcgLibraryKind kind)
        {
            switch (kind)
            {
                case NcgLibraryKind.Compilation:
                    return "LVFFRT";
                case NcgLibraryKind.Execution:
                    return "LVRTE";
                default:
                    NationalInstruments.Core.Log.ReportErrorInternal(0x5879DB6A, $"Unexpected {nameof(NcgLibraryKind)} - {kind}");
                    return "Unknown NCG Library";
            }
        }

        private static string ExecutingDirectory => AssemblyExtensions.GetAssemblyDirectory(Assembly.GetExecutingAssembly());

        /// <summary>
        /// Selects the release subfolder according to process bitness.
        /// </summary>
        private static string Platform => Environment.Is64BitProcess ? "Win64" : "Win32";

        /// <summary>
        /// Gets a sequence containing dependency files required by the LVFFRT library.
        /// </summary>
        /// <remarks>
        /// This sequence does not include service dependencies which may or may not be required by this particular
        /// DLL based upon features being used at runtime. As the additional service dependencies should all be located
        /// in the same directory, earlier call to <see cref="VerifyNcgDirectory(string,NcgLibraryKind)"/> should be sufficient.
        /// </remarks>
        private static IEnumerable<string> CompilationDependencyFiles
        {
            get
            {
                yield return "lvffrt.dll";
                yield return "labview.rsc";
                yield return "lvicon.rsc";
                yield return "lvobject.rsc";
                yield return "lvserver.rsc";
                yield return GetLocalizedResourceFile("lvstring.rsc");
            }
        }

        /// <summary>
        /// Gets a sequence containing dependency files required by the LVRT library.
        /// </summary>
        /// <remarks>
        /// This sequence does not include service dependencies which may or may not be required by this particular
        /// DLL based upon features being used at runtime. As the additional service dependencies should all be located
        /// in the same directory, earlier call to <see cref="VerifyNcgDirectory(string,NcgLibraryKind)"/> should be sufficient.
        /// </remarks>
        private static IEnumerable<string> ExecutionDependencyFiles
        {
            get
            {
                yield return "lvrt.dll";
                yield return "lvanlys.dll";
                yield return "LVSceneGraph.dll";
                yield return "mesa.dll";
                yield return "niCPULib.dll";
                yield return "nimdnsResponder.dll";
                yield return "nitaglv.dll";
                yield return "tdms.dll";
            }
        }

        /// <summary>
        /// Always resolves under the "English" folder, whatever language the client was started in.
        /// </summary>
        private static string GetLocalizedResourceFile(string resource)
        {
            return LongPath.Combine("English", resource);
        }

        /// <summary>
        /// Tries the assembly directory first, then the platform subfolder. Example: for Execution
        /// in a 64-bit process, it tries &lt;dir&gt;\lvrt.dll and then &lt;dir&gt;\Win64\lvrt.dll.
        /// </summary>
        public static string GetRuntimeLibraryPath(NcgLibraryKind kind)
        {
            var ncgDllName = kind == NcgLibraryKind.Compilation ? "lvffrt" : "lvrt";
            var debugPath = LongPath.Combine(ExecutingDirectory, ncgDllName + ".dll");
            if (VerifyNcgDirectory(debugPath, kind))
            {
                return debugPath;
            }

            var releasePath = LongPath.Combine(ExecutingDirectory, Platform, ncgDllName + ".dll");
            if (VerifyNcgDirectory(releasePath, kind))
            {
                return releasePath;
            }

            throw new FileNotFoundException("Missing NCG dependencies: " + ExecutingDirectory);
        }

        /// <summary>
        /// Returns false only when the first listed file is missing, which lets the caller try the
        /// next directory. The main DLL is listed first, so its absence alone rules a directory
        /// out. Returns true only when every listed file exists.
        /// </summary>
        private static bool VerifyNcgDirectory(string path, NcgLibraryKind kind)
        {
            var dependencyDirectoryPath = LongPath.GetDirectoryName(path)!;
            var dependencyFiles = kind == NcgLibraryKind.Compilation
                ? CompilationDependencyFiles
                : ExecutionDependencyFiles;

            int dependencyCounter = 0;
            foreach (var file in dependencyFiles)
            {
                var dependencyFile = LongPath.Combine(dependencyDirectoryPath, file);
                if (!LongPathFile.Exists(dependencyFile))
                {
                    // If some dependencies are not in the same directory as the main NCG library and others are, assume
                    // that the main NCG library is in the same directory as non-NCG components within the global
                    // NIFPGA directory. In this case, throw a meaningful exception rather than failing to load the
                    // main DLL.
                    if (dependencyCounter > 0)
                    {
                        Debug.Fail("Failed to locate a required NCG dependency.");

                        throw new FileNotFoundException("Missing NCG dependency: " + dependencyFile);
                    }

                    return false;
                }
                dependencyCounter += 1;
            }
            return true;
        }

        /// <summary>
        /// Answers native feature-toggle queries through
        /// FeatureToggleSupport.TryGetIsFeatureEnabled for as long as the registration lives.
        /// </summary>
        private sealed class NativeFeatureToggleRegistration : IDisposable
        {
            private int _disposeCount;

            private RegisterIsFeatureEnabledCallbackDelegate? _registerIsFeatureEnabledCallback;
            private UnregisterIsFeatureEnabledCallbackDelegate? _unregisterIsFeatureEnabledCallback;

            /// <summary>
            /// Held in a field so the delegate given to native code stays reachable; unregistering
            /// passes this same instance.
            /// </summary>
            private IsFeatureEnabledDelegate _callback;

            public NativeFeatureToggleRegistration(NativeSharedLibrary instance)
            {
                _callback = FeatureToggleSupport.TryGetIsFeatureEnabled!;
                _registerIsFeatureEnabledCallback = instance.LoadFunction<RegisterIsFeatureEnabledCallbackDelegate>("NCGRegisterIsFeatureEnabledCallback");
                _unregisterIsFeatureEnabledCallback = instance.LoadFunction<UnregisterIsFeatureEnabledCallbackDelegate>("NCGUnregisterIsFeatureEnabledCallback");
                _registerIsFeatureEnabledCallback(_callback);
            }

            ~NativeFeatureToggleRegistration()
            {
                Dispose();
            }

            public void Dispose()
            {
                // Only the first Dispose call unregisters, whether it comes from user code, the
                // finalizer or another thread. Every later call returns at once.
                if (Interlocked.CompareExchange(ref _disposeCount, 1, 0) != 0)
                {
                    return;
                }

                _registerIsFeatureEnabledCallback = null;
                _unregisterIsFeatureEnabledCallback?.Invoke(_callback);
                _unregisterIsFeatureEnabledCallback = null;

                GC.SuppressFinalize(this);
            }

            private delegate bool IsFeatureEnabledDelegate(
                [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler")] string featureToggleName, // This string does not need to be released since it is allocated by managed code
                out bool isFeatureToggleEnabled);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
            private delegate void RegisterIsFeatureEnabledCallbackDelegate(IsFeatureEnabledDelegate isFeatureEnabledDelegate);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
            private delegate void UnregisterIsFeatureEnabledCallbackDelegate(IsFeatureEnabledDelegate isFeatureEnabledDelegate);
        }

        /// <summary>
        /// Forwards native log entries to the given callback for as long as the registration lives.
        /// </summary>
        private sealed class NativeLogRegistration : IDisposable
        {
            private int _disposeCount;

            private RegisterGlobalLogEntryCallback? _registerGlobalLogEntryCallback;
            private UnregisterGlobalLogEntryCallback? _unregisterGlobalLogEntryCallback;
            /// <summary>
            /// Held in a field so the delegate given to native code stays reachable; unregistering
            /// passes this same instance.
            /// </summary>
            LogEntryCallback _callback;

            public NativeLogRegistration(NativeSharedLibrary instance, LogEntryCallback callback)
            {
                _callback = callback;
                _registerGlobalLogEntryCallback = instance.LoadFunction<RegisterGlobalLogEntryCallback>("NCGRegisterGlobalLogEntryCallback");
                _unregisterGlobalLogEntryCallback = instance.LoadFunction<UnregisterGlobalLogEntryCallback>("NCGUnregisterGlobalLogEntryCallback");
                // The minimum level is read once, at registration. Native code forwards only
                // entries at or above that level.
                _registerGlobalLogEntryCallback(LoggingSupport.MinimumLoggingLevel, _callback);
            }

            ~NativeLogRegistration()
            {
                Dispose();
            }

            public void Dispose()
            {
                // Only the first Dispose call unregisters, whether it comes from user code, the
                // finalizer or another thread. Every later call returns at once.
                if (Interlocked.CompareExchange(ref _disposeCount, 1, 0) != 0)
                {
                    return;
                }

                _registerGlobalLogEntryCallback = null;
                _unregisterGlobalLogEntryCallback?.Invoke(_callback);
                _unregisterGlobalLogEntryCallback = null;

                GC.SuppressFinalize(this);
            }

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void RegisterGlobalLogEntryCallback(DebugOutputLevel minimumLevel, LogEntryCallback callback);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            private delegate void UnregisterGlobalLogEntryCallback(LogEntryCallback callback);
        }

        /// <summary>
        /// Add a white listed DLL that can be loaded into the address space.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void AddWhitelistedExternalLib([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler")] string libName, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler")] string password); // This string does not need to be released since it is allocated by managed code

        /// <summary>
        /// Initialize the LabVIEW Client.
        /// </summary>
        /// <param name="client">out param.  Holds the LabVIEW Client ref.</param>
        /// <param name="kind">LV Client kind. Must always pass kNcgClientKind</param>
        /// <param name="initializer">optional initialization info</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode InitializeLVClientDelegate(out IntPtr client, ClientKind kind, IntPtr initializer);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int IsStartUpThreadDelegate();

        /// <summary>
        /// Posts a delegate to be run on the LabVIEW user interface thread.  Does not wait for the posted delegate to finish.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void PostUserProcedureDelegate(PostedUserProcedure procedure);

        /// <summary>
        /// Native code passes four arguments, all of which are ignored.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void PostedUserProcedure(IntPtr ignoredParameter1, IntPtr ignoredParameter2, IntPtr ignoredParameter3, IntPtr ignoredParameter4);

        /// <summary>
        /// Resets the white listed DLLs. The process can load only standard LabVIEW DLLs after the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void ResetWhitelistedExternalLib([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler")] string password); // This string does not need to be released since it is allocated by managed code

        /// <summary>
        /// Sets the language used for LabVIEW strings.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void SetLanguageDelegate(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler")] string language); // This string does not need to be released since it is allocated by managed code

        /// <summary>
        /// Sets whether shared or exclusive error files should be used when reporting compiler errors.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void SetUseSharedErrorFilesDelegate(
            bool useSharedErrorFiles);

        /// <summary>
        /// Unloads a dlls that uses NcgClient modules
        /// </summary>
        /// <param name="client">LabVIEW Client ref returned from InitializeLVClient.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode UninitializeLVClientDelegate(IntPtr client);

        /// <summary>
        /// Wait if the client is not ready.
        /// </summary>
        /// <param name="client">LabVIEW Client ref returned from InitializeLVClient.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode WaitLVClientReadyDelegate(IntPtr client);
    }
}
