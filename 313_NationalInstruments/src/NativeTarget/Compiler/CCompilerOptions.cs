using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.TextCode.CLanguageParsing;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// A base class which defines the command line definitions, arguments, etc... that are required to
    /// compile code.
    /// </summary>
    public abstract class CCompilerOptions : ICCompilerOptions, IParseOptions
    {
        private readonly DebuggingLevel _debugLevel;

        /// <summary>
        /// initializes a new instance of <see cref="CCompilerOptions" /> .
        /// </summary>
        /// <param name="targetPlatform"> Platform being targeted. </param>
        /// <param name="debugLevel"> Debug options that are passed in the compile and link command lines. </param>
        protected CCompilerOptions(CPlatformTarget targetPlatform, DebuggingLevel debugLevel)
        {
            // Only 64-bit Windows is accepted; every other platform fails here, so PlatformOptions
            // is always a Win64SpecificCompilerOptions instance.
            if (targetPlatform != CPlatformTarget.Win64)
            {
                // The format string has no placeholder, so the platform value is not included in
                // the message.
                throw new PlatformNotSupportedException(string.Format(CultureInfo.InvariantCulture, "unsupported platform", targetPlatform));
            }
            
            _debugLevel = debugLevel;

            PlatformOptions = new Win64SpecificCompilerOptions();
        }

        /// <summary>
        /// Gets the list of directories to include when compiling.
        /// </summary>
        public IEnumerable<string> IncludeDirectories
        {
            get
            {
                // Directories are yielded in a fixed order: built-in include paths, then the SDK
                // headers, then platform paths. Header lookup follows this order, so reordering
                // can change which header wins.
                yield return LocationHelper.GetIncludeDirectory();
                yield return LocationHelper.GetAnsiIncludeDirectory();
                yield return LocationHelper.GetClangIncludeDirectory();
                yield return LocationHelper.GetVersionedClangIncludeDirectory();
                // An SDK header path that is null or empty is skipped, so the base class adds no
                // SDK directory.
                if (!string.IsNullOrEmpty(SdkHeadersLocation))
                {
                    yield return SdkHeadersLocation;
                }

                foreach (string includeDirectory in PlatformOptions.IncludeDirectories)
                {
                    yield return includeDirectory;
                }
            }
        }

        /// <summary>
        /// Gets the list of compiler definitions supplied by the user.
        /// </summary>
        public virtual IEnumerable<string> UsersCompilerDefinitions => Enumerable.Empty<string>();

        /// <summary>
        /// Gets the list of include directories supplies by the user.
        /// </summary>
        public virtual IEnumerable<string> UsersIncludeDirectories => Enumerable.Empty<string>();

        /// <summary>
        /// Gets the list of library files supplies by the user.
        /// </summary>
        public virtual IEnumerable<string> UsersLibraryFiles => Enumerable.Empty<string>();

        /// <summary>
        /// Gets the list of compiler definitions.
        /// </summary>
        public IEnumerable<string> CompilerDefines
        {
            get
            {
                // These defines are yielded lazily on each enumeration. The platform-specific
                // defines always come after the common ones.
                yield return "_NI_LV_C_=1";
                yield return "_CVI_=1300";
                // The debugging define is added for every level except NoDebug, including
                // NoRuntimeChecking.
                if (_debugLevel != DebuggingLevel.None)
                {
                    yield return "_CVI_DEBUG_=1";
                }
                yield return "_CVI_DLL_=1";
                yield return "_LINK_CVIRTE_=1";
                yield return "_CVI_FDS_=1";
                yield return "_CVI_USE_FUNCS_FOR_VARS_=1";
                yield return "__DEFALIGN=8";
                yield return "__FLAT__=1";
                yield return "_PUSHPOP_SUPPORTED=1";
                yield return "DISABLE_ERRNO_ENUM=1";
                yield return "CVI_UTF8";

                foreach (var platformSpecificOption in PlatformOptions.CompilerDefines)
                {
                    yield return platformSpecificOption;
                }
            }
        }

        /// <summary>
        /// Compiler options that are common to both parsing and compilation.
        /// </summary>
        private IEnumerable<string> CommonClangOptions
        {
            get
            {
                // The existing note says "-g" is needed for typedef shims, so it is emitted even
                // when the debug level is NoDebug.
                yield return "-g"; // Needed to shim typedefs
                // NoDebug matches no case here, so no "-cvi-debugging" flag is emitted for it.
                switch (_debugLevel)
                {
                    case DebuggingLevel.Extended:
                        yield return "-cvi-debugging=extended";
                        break;
                    case DebuggingLevel.Standard:
                        yield return "-cvi-debugging=standard";
                        break;
                    case DebuggingLevel.NoRuntimeChecking:
                        yield return "-cvi-debugging=nortc";
                        break;
                }
                yield return "-mdisable-fp-elim";
                yield return "-triple amd64-pc-pharlap";
                yield return "-fno-caret-diagnostics";
                yield return "-ffreestanding";
                yield return "-fms-extensions";
                yield return "-fno-inline-assembly";
                yield return "-mms-bitfields";
                yield return "-Wno-microsoft";
                yield return "-Wno-ignored-attributes";
                yield return "-fmath-errno";
                yield return "-trigraphs";
                yield return "-Wno-trigraphs";
                yield return "-Werror=discard-qual"; 
                yield return "-Werror=implicit-function-declaration"; 
                yield return "-Werror=pointer-arith";
                yield return "-Wuninitialized";
                yield return "-Wuninitialized-runtime";
                
            }
        }

        /// <summary>
        /// Gets the list of extra parse options for the compiler.
        /// </summary>
        public IEnumerable<string> ParseOptions
        {
            get
            {
                // Parsing uses "-nostdinc" to turn off all default include paths. Compilation uses
                // "-nostdsysteminc" instead. Both then share the same common options.
                yield return "-nostdinc";
                foreach (string option in CommonClangOptions)
                {
                    yield return option;
                }
            }
        }

        /// <summary>
        /// Gets the list of extra command line options for the compiler.
        /// </summary>
        public virtual IEnumerable<string> CompilerFlags
        {
            get
            {
                yield return "-nostdsysteminc";
                yield return "-emit-obj";
                foreach (string option in CommonClangOptions)
                {
                    yield return option;
                }
            }
        }

        /// <summary>
        /// Gets the name of the constructor function.
        /// </summary>
        public string LowLevelEntryPointFunctionName
        {
            get
            {
                // The startup function name must agree with the debug defines and the linker
                // flags. Every level other than NoDebug uses the debugging entry point.
                if (_debugLevel != DebuggingLevel.None)
                {
                    return "CVIDllMainStartupCodeForDebugging";
                }
                return "CVIDllMainStartupCode";
            }
        }

        /// <summary>
        /// Gets the list of extra command line options for the linker.
        /// </summary>
        public IEnumerable<string> LinkerFlags
        {
            get
            {
                // The linker debug level goes 3, 2, 1 for Extended, Standard and
                // NoRuntimeChecking. NoDebug yields no flags at all.
                switch (_debugLevel)
                {
                    case DebuggingLevel.Extended:
                        yield return "-debug:3";
                        break;
                    case DebuggingLevel.Standard:
                        yield return "-debug:2";
                        break;
                    case DebuggingLevel.NoRuntimeChecking:
                        yield return "-debug:1";
                        break;
                }
            }
        }

        /// <inheritdoc />
        public virtual string HelperLibraryPath => string.Empty;

        /// <inheritdoc />
        public PlatformSpecificCompilerOptions PlatformSpecificOptions => PlatformOptions;

        /// <inheritdoc />
        public virtual bool HeaderIsInSdk(string headerFile)
        {
            return false;
        }

        /// <inheritdoc />
        public virtual bool FunctionIsInSdk(string functionName)
        {
            return false;
        }

        /// <inheritdoc />
        public virtual string SdkLibsLocation => null;

        /// <inheritdoc />
        public virtual string SdkHeadersLocation => null;

        /// <inheritdoc />
        public virtual bool UseBinaryDiagnosticsOutput => false;

        /// <summary>
        /// Gets the platform-dependent compiler options.
        /// </summary>
        protected PlatformSpecificCompilerOptions PlatformOptions { get; private set; }
    }
}
