using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Wrapper for loading a dll using native methods
    /// </summary>
    public class NativeSharedLibrary : SafeHandleZeroOrMinusOneIsInvalid
    {
        #region Load Library Patch
        /// <summary>
        /// Guards the one-time probe below. The cached result is never reset for the life of the
        /// process.
        /// </summary>
        private static readonly object _systemHasLoadLibraryPatchLock = new object();
        private static bool? _systemHasLoadLibraryPatch = null;

        /// <summary>
        /// Checks to see if the system has the dependency fix
        /// </summary>
        /// <returns>True if the system has the patch, false otherwise or if an error occured</returns>
        private static bool GetSystemHasLoadLibraryPatch()
        {
            // Grab the cached value if not null.
            if (_systemHasLoadLibraryPatch.HasValue)
            {
                return _systemHasLoadLibraryPatch.Value;
            }

            // Double check lock
            lock (_systemHasLoadLibraryPatchLock)
            {
                // Checked again under the lock, because another thread may have filled the cache
                // after the unlocked check.
                if (_systemHasLoadLibraryPatch.HasValue)
                {
                    return _systemHasLoadLibraryPatch.Value;
                }

                // Start by checking if AddDllDirectory exists in kernel32.
                IntPtr hKernel32 = NativeMethods.LoadLibraryEx(
                    LocalizationHelpers.NotLocalized("kernel32.dll"),
                    IntPtr.Zero,
                    NativeMethods.LoadLibraryExFlags.None);

                // If the handle was not valid we have to let the upper levels know we did
                // not check the dependency.
                var lastWin32Error = Marshal.GetLastWin32Error();
                // A failed kernel32 load is cached as false, so the error is reported only once
                // and later loads use the fallback path.
                if (hKernel32 == IntPtr.Zero)
                {
                    Log.ReportErrorInternal(
                        181943896,
                        LocalizationHelpers.NotLocalized("Failed to load kernel32.dll with error code ") + lastWin32Error.ToString(CultureInfo.InvariantCulture));
                    // A null _systemHasLoadLibraryPatch means the probe has not run yet; once set
                    // it holds a final answer.
                    _systemHasLoadLibraryPatch = false;
                    return _systemHasLoadLibraryPatch.Value;
                }

                // We found the file try to see if the function exists.
                IntPtr functionAddress = NativeMethods.GetProcAddress(
                        hKernel32,
                        LocalizationHelpers.NotLocalized("AddDllDirectory"));

                // Set the state of the boolean based on if we found the function export or not
                _systemHasLoadLibraryPatch = functionAddress != IntPtr.Zero;

                // Release the handle obtained above.
                NativeMethods.FreeLibrary(hKernel32);

                // kernel32 has already been freed here, but only the cached bool is kept, not the
                // function address.
                return _systemHasLoadLibraryPatch.Value;
            }
        }

        #endregion

        #region TryLoadLibrary
        /// <summary>
        /// Try to load the specified library, returns a <see cref="NativeSharedLibrary"/> object with the specified library loaded if found.
        /// Otherwise, returns <see langword="null"/> if not found.
        /// </summary>
        /// <param name="libraryPath">The path to the library to load.</param>
        /// <returns>A <see cref="NativeSharedLibrary"/> with the specified library load if found.
        /// Otherwise, returns <see langword="null"/> if not found.</returns>
        public static NativeSharedLibrary TryLoadLibrary(string libraryPath)
        {
            return TryLoadLibraryCore(libraryPath, loadWithAlteredSearchPath: false);
        }

        /// <summary>
        /// Try to load the specified library, returns a <see cref="NativeSharedLibrary"/> object with the specified library loaded if found.
        /// Otherwise, returns <see langword="null"/> if not found.
        /// </summary>
        /// <param name="libraryPath">The path to the library to load.</param>
        /// <returns>A <see cref="NativeSharedLibrary"/> with the specified library load if found.
        /// Otherwise, returns <see langword="null"/> if not found.</returns>
        public static NativeSharedLibrary TryLoadLibraryWithAlteredSearchPath(string libraryPath)
        {
            return TryLoadLibraryCore(libraryPath, loadWithAlteredSearchPath: true);
        }

        /// <summary>
        /// LoadLibrary reports failure as IntPtr.Zero, and -1 is also rejected to match the invalid
        /// values of SafeHandleZeroOrMinusOneIsInvalid. Callers get null instead of an exception.
        /// </summary>
        private static NativeSharedLibrary TryLoadLibraryCore(string libraryPath, bool loadWithAlteredSearchPath)
        {
            var libraryHandle = LoadLibrary(libraryPath, loadWithAlteredSearchPath);
            if (libraryHandle == IntPtr.Zero || libraryHandle == new IntPtr(-1))
            {
                return null;
            }

            // From here on the returned object owns the handle and frees it when disposed.
            return new NativeSharedLibrary(libraryHandle);
        }
        #endregion

        #region Core Constructor/Public Functions

        /// <summary>
        /// The ErrorModes to set in order to prevent this process from surfacing
        /// the dialog boxes that appear when importing a LabVIEW Wrapper DLL. Only
        /// FailCriticalErrors and NoOpenFileErrorBox are set.
        /// </summary>
        private const NativeMethods.ErrorModes RequiredErrorModes =
            NativeMethods.ErrorModes.FailCriticalErrors |
            NativeMethods.ErrorModes.NoOpenFileErrorBox;

        // The process error mode is set on the first call; later calls set the error mode
        // of the calling thread with SetThreadErrorMode.
        static NativeMethods.ErrorModes? _originalErrorModes = null;

        /// <summary>
        /// Sets the error modes on the current thread to prevent modal dialog boxes from
        /// opening when trying to load absent or incompatible wrapper libraries.
        /// </summary>
        static void DisableOSLoadLibraryErrorDialogBox()
        {
            // The first call changes the process-wide error mode and keeps the previous mode.
            // Every later call changes only the calling thread's mode, so other threads that never
            // load through here keep the process mode set on that first call.
            if (null == _originalErrorModes)
            {
                _originalErrorModes = NativeMethods.SetErrorMode(RequiredErrorModes);
            }
            else
            {
                NativeMethods.ErrorModes dummyOriginalErrorMode;
                // The previous thread mode is discarded; it is never restored.
                NativeMethods.SetThreadErrorMode(RequiredErrorModes, out dummyOriginalErrorMode);
            }
        }

        /// <summary>
        /// Loads the specified library into this process using <see cref="NativeMethods.LoadLibraryEx(string, IntPtr, NativeMethods.LoadLibraryExFlags)"/>.
        /// </summary>
        /// <param name="libraryPath">The full path to the library to load.</param>
        /// <param name="loadWithAlteredSearchPath">
        /// If <see langword="true"/>, this will pass to LOAD_WITH_ALTERED_SEARCH_PATH to LoadLibrary.  This is useful for runtime
        /// libraries that do not live in a set directory because the library can not be loaded if the path is relative.
        /// </param>
        /// <returns>
        /// The module handle if successful.  The module handle is the base address of the library or IntPtr.Zero on failure.
        /// </returns>
        private static IntPtr LoadLibrary(string libraryPath, bool loadWithAlteredSearchPath)
        {
            IntPtr libHandle = IntPtr.Zero;

            // Before loading the library make sure Error modes are set to suppress windows system dialog pops.
            DisableOSLoadLibraryErrorDialogBox();

            // Every branch below assigns flags before LoadLibraryEx is called.
            NativeMethods.LoadLibraryExFlags flags;
            // Ask for dependency search to fix CAR 405325
            // If the system has the fix, we ask for absolute path config. Otherwise we default to safe dll search mode.
            bool resetDllDirectory = false;
            StringBuilder sb = null;
            if (!loadWithAlteredSearchPath)
            {
                // The restricted search flags are used only for rooted paths on systems that
                // export AddDllDirectory; relative names or older systems take the fallback
                // branch.
                if (LongPath.IsPathRooted(libraryPath) && GetSystemHasLoadLibraryPatch())
                {
                    flags = NativeMethods.LoadLibraryExFlags.LOAD_LIBRARY_SEARCH_DLL_LOAD_DIR
                        | NativeMethods.LoadLibraryExFlags.LOAD_LIBRARY_SEARCH_DEFAULT_DIRS;
                }
                else
                {
                    flags = NativeMethods.LoadLibraryExFlags.None;

                    // In this case we are using the traditional behaviors that include the directory of the executable and the current directory.
                    // In order to keep the default behaviors we need to retrieve the default loading folder, change the loading folder, load the library
                    // and finally restore the old loading folder.
                    resetDllDirectory = true;
                    // Saves the current DLL directory so it can be restored after the load. A
                    // directory longer than the 1024-character buffer is not handled here.
                    sb = new StringBuilder(1024);
                    int sbLength = NativeMethods.GetDllDirectory(1024, sb);
                    // Trims the builder to the number of characters actually written. If
                    // GetDllDirectory returns 0, the saved value is empty.
                    sb.Length = sbLength;
                    // The library's directory, or the default search when it has none, is used as
                    // the DLL directory for the duration of this load.
                    string libraryDirectory = LongPath.GetDirectoryName(libraryPath);
                    NativeMethods.SetDllDirectory(String.IsNullOrEmpty(libraryDirectory) ? null : libraryDirectory);
                }
            }
            else
            {
                flags = NativeMethods.LoadLibraryExFlags.LOAD_WITH_ALTERED_SEARCH_PATH;
            }

            // libHandle is Zero on failure. The last Win32 error is read by the caller, so nothing
            // between this call and that read may overwrite it.
            libHandle = NativeMethods.LoadLibraryEx(libraryPath, IntPtr.Zero, flags);

            // In case we have changed the loading folder we reset it to the default behavior.
            if (resetDllDirectory)
            {
                // Restores the saved directory even when the load failed. An empty saved value
                // restores the default search order.
                NativeMethods.SetDllDirectory(sb.Length == 0 ? null : sb.ToString());
            }

            return libHandle;
        }

        /// <summary>
        /// Creates from an already assigned handle.
        /// </summary>
        /// <param name="libHandle">The existing handle.</param>
        public NativeSharedLibrary(IntPtr libHandle)
            : base(true)
        {
            // ownsHandle is true, so this object frees the handle passed in; the caller must not
            // free it as well.
            handle = libHandle;

            // Zero and -1 are both rejected, matching the base class's notion of an invalid
            // handle.
            if (IsInvalid)
            {
                throw new ArgumentException("handle cannot be null or negative", nameof(libHandle));
            }
        }

        /// <summary>
        /// Creates a NativeSharedLibrary which loads a shared library.
        /// </summary>
        /// <param name="libraryPath">Filename of the library to load.</param>
        /// <param name="loadWithAlteredSearchPath">
        /// If <see langword="true"/>, this will pass <see cref="NativeMethods.LoadLibraryExFlags.LOAD_WITH_ALTERED_SEARCH_PATH"/>
        /// to <see cref="NativeMethods.LoadLibraryEx(string, IntPtr, NativeMethods.LoadLibraryExFlags)"/>.
        /// This is useful for runtime libraries that do not live in a set directory because the library can not be loaded
        /// if the path is relative.
        /// </param>
        /// <exception cref="NativeSharedLibraryException">LoadLibrary failed, <see cref="NativeSharedLibraryException.ErrorCode"/> indicates Win32 error code.</exception>
        /// <seealso cref="NativeMethods.LoadLibraryEx(string, IntPtr, NativeMethods.LoadLibraryExFlags)"/>
        /// <seealso cref="NativeMethods.LoadLibraryExFlags"/>
        /// <seealso cref="LoadLibrary(string, bool)"/>
        public NativeSharedLibrary(string libraryPath, bool loadWithAlteredSearchPath = false)
            : base(true)
        {
            handle = LoadLibrary(libraryPath, loadWithAlteredSearchPath);

            if (IsInvalid)
            {
                // This must be read before any other native call. SetDllDirectory in the fallback
                // branch of LoadLibrary runs after the load and may already have changed it.
                int lastWin32Error = Marshal.GetLastWin32Error();

                var errorMessage = lastWin32Error.ToString(CultureInfo.CurrentCulture);

                throw new NativeSharedLibraryException(
                    String.Format(
                        CultureInfo.CurrentCulture,
                        "NativeSharedLibrary: err={0} loading: {1}",
                        errorMessage,
                        libraryPath),
                    lastWin32Error);
            }
        }

        /// <summary>
        /// Obtains address of a pointer to a function in the library.
        /// <see cref="NativeSharedLibrary"/>
        /// </summary>
        /// <param name="functionName">Name of the function to obtain the address of.</param>
        /// <returns>A pointer to the function in the library.</returns>
        public IntPtr ObtainFunctionAddress(string functionName)
        {
            // Returns IntPtr.Zero when the export is missing; this method does not throw for that.
            return NativeMethods.GetProcAddress(handle, functionName);
        }

        /// <summary>
        /// Generates a delegate corresponding to the function defined in the library whose name is provided.
        /// </summary>
        /// <typeparam name="T">Type of the delegate into which the pointer to the function will be marshaled.
        /// </typeparam>
        /// <param name="functionName">Name of the function.</param>
        /// <returns>The function as the type provided in the template.</returns>
        public T LoadFunction<T>(string functionName) where T : class
        {
            // A freed or invalid handle throws rather than looking up an export.
            if (!IsInvalid)
            {
                var functionPointer = ObtainFunctionAddress(functionName);
                if (functionPointer != IntPtr.Zero)
                {
                    // The cast is checked because GetDelegateForFunctionPointer yields Delegate,
                    // and T may be a class that is not the delegate type.
                    var func = Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(T)) as T;
                    if (func == null)
                    {
                        throw new InvalidOperationException("LoadFunction failed to get delegate for: " + functionName);
                    }

                    return func;
                }
                else
                {
                    throw new InvalidOperationException("LoadFunction failed to find: " + functionName);
                }
            }

            throw new InvalidOperationException("LoadFunction called with no libraryHandle.");
        }

        /// <summary>
        /// Obtains the full path to the loaded module
        /// </summary>
        public String FullPath
        {
            get
            {
                return NativeMethods.GetModuleFileName(handle);
            }
        }

        /// <summary>
        /// Releases the library handle.
        /// </summary>
        public void FreeLibrary()
        {
            // Frees the handle straight away instead of waiting for dispose. Marking it invalid
            // afterwards keeps the SafeHandle from freeing it a second time.
            if (!IsInvalid && !IsClosed)
            {
                ReleaseHandle();
                SetHandleAsInvalid();
            }
        }

        /// <summary>
        /// Tries to load a wrapper library and import functions "functionName", "abortName", "reserveName", and "unreserveName".
        /// </summary>
        /// <param name="libraryPath">The path of the native wrapper library to load.</param>
        /// <param name="functionName">
        /// The name of the primary function to import from the given library.
        /// Used to determine if a call to this method should throw an exception.
        /// </param>
        /// <param name="abortName">
        /// The name of the abort function to import from the given library.
        /// Used to determine if a call to this method should throw an exception.
        /// </param>
        /// <param name="reserveName">
        /// The name of the reserve function to import from the given library.
        /// Used to determine if a call to this method should throw an exception.
        /// </param>
        /// <param name="unreserveName">
        /// The name of the unreserve function to import from the given library.
        /// Used to determine if a call to this method should throw an exception.
        /// </param>
        /// <returns>
        /// An <see cref="LoadLibraryErrors"/> flag with error type(s) if
        /// the given library could not be loaded or is missing required exports; otherwise None.
        /// </returns>
        public static LoadLibraryErrors CanLoadLibraryAndFunctions(string libraryPath, string functionName, string abortName, string reserveName, string unreserveName)
        {
            try
            {
                // The library is always loaded with the altered search path and is freed again on
                // return; this method only checks whether loading works.
                using (var library = new NativeSharedLibrary(libraryPath, true))
                {
                    // The order of the names must match corespondingErrors index for index.
                    string[] functionNames = {functionName, abortName, reserveName, unreserveName};
                    LoadLibraryErrors[] corespondingErrors =
                        {
                            LoadLibraryErrors.CannotLoadFunction,
                            LoadLibraryErrors.CannotLoadAbort,
                            LoadLibraryErrors.CannotLoadReserve,
                            LoadLibraryErrors.CannotLoadUnreserve
                        };
                    var errors = LoadLibraryErrors.None;
                    for (int index = 0; index < functionNames.Length; ++index)
                    {
                        var function = functionNames[index];
                        try
                        {
                            // A null or blank name is skipped and adds no error, so optional
                            // exports may be left empty.
                            if (!String.IsNullOrWhiteSpace(function) && library.ObtainFunctionAddress(function) == IntPtr.Zero)
                            {
                                errors |= corespondingErrors[index];
                            }
                        }
                        catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                        {
                            // A failed lookup counts the same as a missing export.
                            errors |= corespondingErrors[index];
                        }
                    }

                    return errors;
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                var nativeEx = ex as NativeSharedLibraryException;
                // Error 193 is the Win32 ERROR_BAD_EXE_FORMAT code, which is reported apart from
                // other load failures.
                if (nativeEx != null && nativeEx.ErrorCode == 193)
                {
                    return LoadLibraryErrors.CannotLoadBadExeFormat;
                }
                return LoadLibraryErrors.CannotLoadLibrary;
            }
        }

        /// <summary>
        /// Resolves the location of a library
        /// </summary>
        /// <param name="libraryName">Name of the library</param>
        /// <returns>Full path of the library</returns>
        public static string ResolveLibraryLocation(string libraryName)
        {
            try
            {
                using (var loadedLibrary = new NativeSharedLibrary(libraryName, true))
                {
                    // The path is read while the module is still loaded; it is freed when the
                    // using block is left.
                    return loadedLibrary.FullPath;
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Any caught load failure gives an empty string instead of an exception.
                return String.Empty;
            }
        }

        /// <summary>
        /// How to properly release the handle when disposed.
        /// </summary>
        /// <returns>True if successful, otherwise false.</returns>
        protected override bool ReleaseHandle()
        {
            // The result is passed back to SafeHandle, which treats false as a failed release.
            return NativeMethods.FreeLibrary(handle);
        }

        #endregion
    }
}
