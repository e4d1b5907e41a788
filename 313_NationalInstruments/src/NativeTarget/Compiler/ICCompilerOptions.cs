using System.Buffers;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.TextCode.CLanguageParsing;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Options that drive C compilation and linking for a native target.
    /// </summary>
    public interface ICCompilerOptions : IParseOptions
    {
        /// <summary>
        /// Additional compiler flags to be passed onto the C compiler.
        /// </summary>
        IEnumerable<string> CompilerFlags { get; }

        /// <summary>
        /// The entry point for the C function code (may be empty/NULL if this code should not be
        /// directly called, e.g. for a library)
        /// </summary>
        string LowLevelEntryPointFunctionName { get; }

        /// <summary>
        /// The list of files which should be linked to flatten the "static link library".
        /// </summary>
        IEnumerable<string> LinkerFlags { get; }

        /// <summary>
        /// Path to a static library of helper functions for this SDK (for instance, functions that generate a bad pseudovariant VARIANT).
        /// </summary>
        string HelperLibraryPath { get; }

        /// <summary>
        /// The implementation of the ITargetPlatform interface of MocCommon is not allowed
        /// to return a CToolConfiguration since that is a "native target" property. So we have
        /// to store CToolConfiguration in a field and not as part of the ICompilerOptions.
        /// </summary>
        PlatformSpecificCompilerOptions PlatformSpecificOptions { get; }

        /// <summary>
        /// Target SDK location where all the libraries and .exps are located.
        /// </summary>
        string SdkLibsLocation { get; }

        /// <summary>
        /// Target SDK location where all the headers are located.
        /// </summary>
        string SdkHeadersLocation { get; }

        /// <summary>
        /// Test a header file for possibly being in the SDK - used for leak detection
        /// </summary>
        /// <param name="headerFile">Fully path to the header you want to check</param>
        /// <returns>True if the file is likely to be part of the SDK; false if it should be part of LabVIEW code</returns>
        bool HeaderIsInSdk(string headerFile);

        /// <summary>
        /// Test a function name for possibly being in the SDK - used for leak detection
        /// </summary>
        /// <param name="functionName">LabVIEW function name (not mangled)</param>
        /// <returns>True if the function is a member of the SDK; false if it should be part of LabVIEW code</returns>
        bool FunctionIsInSdk(string functionName);

        /// <summary>
        /// RTC builds emit output in a binary format to make deserialization faster, LLG builds emit text output (faster on dev machines)
        /// </summary>
        /// <remarks>
        /// WARNING: v8.0 and earlier don't support binary output, so all archive/component builds (and safemode)
        /// require using text output (a compile cfg is shipped with LVRT that sets this). Don't try to change this
        /// without understanding the legacy ramifications!
        /// </remarks>
        bool UseBinaryDiagnosticsOutput { get; }

        /// <summary>
        /// Full pathnames to libraries called by functions declared in the headers 
        /// </summary>
        IEnumerable<string> UsersLibraryFiles { get; }
    }
}
