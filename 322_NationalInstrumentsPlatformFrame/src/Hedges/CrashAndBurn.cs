/*
 * Triggers one chosen kind of failure on demand so that crash and error reporting can be
 * exercised. A caller sets SelectedCrashType, through the constructor or the public field, and
 * then calls Crash, which switches on that value. Two cases fault inside private helpers, one
 * throws directly, and two go through the Log reporting calls. The last case loads a native
 * library that sits beside the executing assembly and calls it through an unmanaged delegate.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.PlatformFramework.Diagnostics.Hedges
{
    public enum CrashType
    {
        DereferenceNull,
        ThrowException,
        ArrayOutOfBounds,
        ReportError,
        ReportErrorInternal,
        CrashInFfrt
    }

    internal class CrashAndBurn
    {
        /// <summary>
        /// Public and mutable, so a caller can build the object with the default constructor and
        /// choose the failure afterwards.
        /// </summary>
        public CrashType SelectedCrashType;

        public CrashAndBurn()
            : this(CrashType.DereferenceNull)
        {
        }

        public CrashAndBurn(CrashType type)
        {
            SelectedCrashType = type;
        }

        static string ExecutingDirectory
        {
            get
            {
                // CodeBase is a URI string, so it is wrapped in a Uri and its LocalPath is taken
                // to get a file path before the directory is extracted.
                return LongPath.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            }
        }

        static string Platform
        {
            get
            {
                // Picks the subfolder that matches the bitness of the running process.
                return Environment.Is64BitProcess ? "Win64" : "Win32";
            }
        }

        string GetFfrtPath()
        {
            string dllName = LocalizationHelpers.NotLocalized("lvffrt");
            // For example, a 64-bit process resolves to the assembly's directory plus
            // Win64\lvffrt.dll.
            return LongPath.Combine(ExecutingDirectory, Platform, dllName + LocalizationHelpers.NotLocalized(".dll"));
        }

        NativeSharedLibrary LoadFfrtLibrary()
        {
            return new NativeSharedLibrary(GetFfrtPath(), false);
        }

        public void Crash()
        {
            switch (SelectedCrashType)
            {
                case CrashType.DereferenceNull:
                    DereferenceNull();
                    break;
                case CrashType.ThrowException:
                    // Throws straight out of Crash, so this case needs no break.
                    throw new Exception();
                case CrashType.ArrayOutOfBounds:
                    GoOutsideArrayBounds();
                    break;
                case CrashType.ReportError:
                    // These two cases raise no fault themselves; they pass a fixed id and message
                    // to the Log reporting methods.
                    Log.ReportError(2072756792, "sample ReportError message");
                    break;
                case CrashType.ReportErrorInternal:
                    Log.ReportErrorInternal(2179452279, "sample ReportErrorInternal message");
                    break;
                case CrashType.CrashInFfrt:
                    // The library is loaded again on every call, and the delegate declares a
                    // single 64-bit integer parameter for the exported function.
                    var getAppVersion = LoadFfrtLibrary().LoadFunction<WrongMgGetAppApiVersionDelegate>("MGGetAppAPIVersion");
                    // Passes the literal 8 as the interface pointer argument.
                    getAppVersion(8);
                    break;
                default:
                    // Reached only by a CrashType value outside the declared members, such as an
                    // integer cast to the enum.
                    Log.ReportError(1277734958, "Unexpected HedgesSpecialButton CrashType: " + SelectedCrashType);
                    break;
            }
        }

        private string DereferenceNull()
        {
            // ReturnsNull always yields null, so calling ToString on it raises
            // NullReferenceException.
            return ReturnsNull().ToString(CultureInfo.InvariantCulture);
        }

        private string ReturnsNull()
        {
            return null;
        }

        private int GoOutsideArrayBounds()
        {
            int[] ints = new int[1];
            // The array holds one element, so reading index 3 raises IndexOutOfRangeException.
            return ints[3];
        }

        // This is to reproduce issue iss s44cyy12 and iss s44cyvvk. Discussion about both are at d17m5220
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, SetLastError = false, ThrowOnUnmappableChar = true)]
        private delegate UInt32 WrongMgGetAppApiVersionDelegate(Int64 mgAppInterfacePointer);
    }
}
