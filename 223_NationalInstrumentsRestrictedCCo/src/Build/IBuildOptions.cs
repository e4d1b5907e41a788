#region Using Directives

using System.Collections.Generic;

using NationalInstruments.TextCode.CLanguageParsing;

#endregion

namespace NationalInstruments.Restricted.CCode.Build
{
    /// <summary>
    /// The optimization level requested by the client.
    /// </summary>
    public enum DebuggingLevel
    {
        /// <summary>
        /// No optimization set. The Host is responsible to set the appropriate
        /// optimization.
        /// </summary>
        None,

        /// <summary>
        /// Enforces minimal runtime checking. The client is responsible
        /// to ensure safety of calls.
        /// </summary>
        NoRuntimeChecking,

        /// <summary>
        /// Enforces standard runtime checking. The safety of code execution is
        /// handled by the infrastructure.
        /// </summary>
        /// <remarks>Default option</remarks>
        Standard,

        /// <summary>
        /// Enforced extended runtime checking and sets some
        /// of the underlying infrastructure in debug mode.
        /// </summary>
        Extended
    }

    /// <summary>
    /// Interface to an IBuildRequest item.
    /// </summary>
    /// <remarks>
    /// This interface defines the minimum build report query
    /// needed for compiling a target description and references
    /// for the PP build system.
    /// </remarks>
    public interface IBuildOptions : IParseOptions
    {
        /// <summary>
        /// Enumerate all given C and LLVM compiler options.
        /// </summary>
        IEnumerable<string> CompilerOptions { get; }

        /// <summary>
        /// Gets function symbol that will serve as core execution engine of target.
        /// </summary>
        /// <remarks>
        /// If this property returns a non-empty string then a proxy is generated that implements the desired execution
        /// engine interface by relaying arguments and results to a low level function with the given name. Otherwise the
        /// code generator generates a callable that implements the execution engine interface and presumes that its body
        /// (as decorated in the native AST) is defined elsewhere (e.g. part of the runtime library or provided by further
        /// compilation units).
        /// </remarks>
        string LowLevelEntryPointFunctionName { get; }

        /// <summary>
        /// Enumerate all given linker options.
        /// </summary>
        IEnumerable<string> LinkerOptions { get; }

        /// <summary>
        /// The get path of the helper library, or empty string.
        /// </summary>
        string HelperLibraryPath { get; }

        /// <summary>
        /// Gets platform specific build options.
        /// </summary>
        PlatformSpecificBuildOptions PlatformSpecificOptions { get; }

        /// <summary>
        /// Gets the path to the cNode sdk's compiled libs, or empty if the c node sdk is not available
        /// </summary>
        string SdkLibsLocation { get; }

        /// <summary>
        /// Gets the path to the cNode sdk's headers, or empty if the c node sdk is not available
        /// </summary>
        string SdkHeadersLocation { get; }

        /// <summary>
        /// Checks if a header file is meant to be included from the cNode sdk
        /// </summary>
        bool HeaderIsInSdk(string headerFile);

        /// <summary>
        /// Checks if a function is either declared in a file included from a header in the cNode sdk,  or is defined in a lib provided by the cNode sdk
        /// </summary>
        bool FunctionIsInSdk(string functionName);

        /// <summary>
        /// Return a flag indicating whether we should produce binary diagnostics
        /// output files during a debug build.
        /// </summary>
        bool UseBinaryDiagnosticsOutput { get; }

        /// <summary>
        /// The set of user library files to be linked together for the entire call graph
        /// </summary>
        IEnumerable<string> UsersLibraryFiles { get; }
    }
}
