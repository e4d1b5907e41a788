using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.Restricted.CCode.Text.Parsing;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.CCode.Build
{
    /// <summary>
    /// An abstract build options class for some platform-specific options.
    /// </summary>
    public abstract class PlatformSpecificBuildOptions
    {
        /// <summary>
        /// Gets the <see cref="PlatformTarget"/> that these build options are
        /// intended to be used for.
        /// </summary>
        public abstract PlatformTarget PlatformTarget { get; }

        /// <summary>
        /// Gets the path of the compiler corresponding to this platform.
        /// </summary>
        public abstract string CompilerPath { get; }

        /// <summary>
        /// Gets the C defines required when compiling for the given platform.
        /// </summary>
        public abstract IEnumerable<string> CompilerDefines { get; }

        /// <summary>
        /// Gets the C include directories required when compiling for the given platform.
        /// </summary>
        public abstract IEnumerable<string> IncludeDirectories { get; }

        /// <summary>
        /// Gets the path of the linker required when compiling for the given platform.
        /// </summary>
        public abstract string LinkerPath { get; }

        /// <summary>
        /// Gets the library directories required when linking for the given platform.
        /// </summary>
        public abstract IEnumerable<string> LibraryPaths { get; }

        /// <summary>
        /// Gets the path of the tool used to build the library.
        /// </summary>
        public abstract string BuildToolPath { get; }

        /// <summary>
        /// Gets the path where the CNode helper library is located.
        /// </summary>
        public abstract string CNodeHelperLibraryPath { get; }

        /// <summary>
        /// Gets the path where the library to load a C document is located.
        /// </summary>
        public abstract string CCodeDocumentHelperLibraryPath { get; }

        /// <summary>
        /// Path to the library of the platform's native headers.
        /// </summary>
        /// <example>
        /// On win64, you may set this to something like
        /// "C:\Program Files (x86)\Windows Kits\10\Lib\10.0.10150.0\um\x64"
        /// </example>
        public string SdkLocation { get; set; }
    }


    /// <summary>
    /// Helper class for win64-specific build options.
    /// </summary>
    internal class Win64SpecificBuildOptions : PlatformSpecificBuildOptions
    {
        /// <summary>
        /// The three tool file names are joined onto their LocationHelper directories by
        /// CompilerPath, LinkerPath and BuildToolPath.
        /// </summary>
        private const string CompilerName = "clang.exe";
        private const string LinkerName = "cvilink.exe";
        private const string BuildToolName = "jam.exe";

        public override PlatformTarget PlatformTarget { get { return PlatformTarget.Win64; } }

        /// <summary>
        /// The file path to the C compiler for win64.
        /// </summary>
        public override string CompilerPath => LongPath.Combine(LocationHelper.GetVersionedClangDir(), CompilerName);

        /// <summary>
        /// The compiler defines to use when building for win64.
        /// </summary>
        public override IEnumerable<string> CompilerDefines
        {
            get
            {
                // These platform defines are appended after the generic defines in
                // CBuildOptions.CompilerDefines. The sequence is rebuilt on every enumeration.
                yield return "WIN32_LEAN_AND_MEAN";
                yield return "_NI_mswin_=1";
                yield return "_NI_mswin64_=1";
                yield return "_NI_x64_=1";
                yield return "_NI_VC_=220";
                yield return "_WIN32=1";
                yield return "WIN32=1";
                yield return "__WIN32__=1";
                yield return "_WIN64=1";
                yield return "WIN64=1";
                yield return "__WIN64__=1";
                yield return "_WINDOWS=1";
                yield return "__NT__=1";
                yield return "_M_X64=1";
                yield return "_M_AMD64=1";
            }
        }

        /// <summary>
        /// The C include directories to use when building for win64.
        /// </summary>
        public override IEnumerable<string> IncludeDirectories
        {
            get
            {
                yield return LocationHelper.GetLVIncludeDir();
            }
        }

        /// <summary>
        /// The linker path for win64.
        /// </summary>
        public override string LinkerPath => LongPath.Combine(LocationHelper.GetLinkerDir(), LinkerName);

        /// <summary>
        /// The library paths to for win64.
        /// </summary>
        public override IEnumerable<string> LibraryPaths
        {
            get
            {
                // These paths are joined by plain string concatenation with a backslash, not by
                // LongPath.Combine as the tool paths are.
                yield return LocationHelper.GetWin64BinDir() + @"\cvi_lvrt.lib";
                yield return LocationHelper.GetWin64BinDir() + @"\cvipharlap.lib";
                yield return LocationHelper.GetWin64BinDir() + @"\advanlys.lib";
                yield return LocationHelper.GetWin64BinDir() + @"\toolbox_lvrt.obj";

                // If SdkLocation is null or empty, the six SDK import libraries are replaced by a
                // single coreSDK.lib from the Win64 bin directory.
                if (!string.IsNullOrEmpty(SdkLocation))
                {
                    yield return SdkLocation + @"\kernel32.lib";
                    yield return SdkLocation + @"\user32.lib";
                    yield return SdkLocation + @"\advapi32.lib";
                    yield return SdkLocation + @"\uuid.lib";
                    yield return SdkLocation + @"\gdi32.lib";
                    yield return SdkLocation + @"\winmm.lib";
                }
                else
                {
                    yield return LocationHelper.GetWin64BinDir() + @"\coreSDK.lib";
                }
            }
        }

        /// <summary>
        /// The library build tool path for win64.
        /// </summary>
        public override string BuildToolPath => LongPath.Combine(LocationHelper.GetBuildToolDir(), BuildToolName);

        /// <summary>
        /// The path where the CNode helper library is located for win64.
        /// </summary>
        public override string CNodeHelperLibraryPath => LocationHelper.GetWin64BinDir()+ @"\cnode_helper.obj";

        /// <summary>
        /// The path where the library used load a C document is located for win64.
        /// </summary>
        public override string CCodeDocumentHelperLibraryPath => LocationHelper.GetWin64BinDir()+@"\lv_c.obj";

    }

    /// <summary>
    /// A (generic) set of options used to control the compilation of C code.
    /// </summary>
    public abstract class CBuildOptions : IBuildOptions, IParseOptions, INamedLanguageService
    {
        /// <summary>
        /// The debug level is fixed at construction. The defines, clang options, linker options and
        /// entry point name are all derived from it.
        /// </summary>
        private readonly DebuggingLevel _debugLevel;

        /// <summary>
        /// Initializes a new instance of the <see cref="CBuildOptions"/> class.
        /// </summary>
        /// <param name="targetPlatform">Platform to build for.</param>
        /// <param name="debugLevel">Debug level for the build.</param>
        protected CBuildOptions(PlatformTarget targetPlatform, DebuggingLevel debugLevel)
        {
            // Only Windows64 is accepted. Any other target throws before a field is set, so a
            // constructed instance always holds a Win64SpecificBuildOptions.
            if (targetPlatform != PlatformTarget.Win64)
            {
                throw new PlatformNotSupportedException(
                    string.Format(CultureInfo.InvariantCulture, CNodeStrings.PlatformUnsupportedMsg, targetPlatform));
            }
            _debugLevel = debugLevel;
            // PlatformOptions has a private setter and is assigned only here.
            PlatformOptions = new Win64SpecificBuildOptions();
        }

        /// <summary>
        /// Gets the include directories.
        /// </summary>
        public IEnumerable<string> IncludeDirectories
        {
            get
            {
                // Directories are yielded in a fixed order: generic directories first, then the
                // SDK headers directory, then platform directories. Consumers that keep this order
                // keep this precedence.
                yield return LocationHelper.GetIncludeDir();
                yield return LocationHelper.GetAnsiIncludeDir();
                yield return LocationHelper.GetClangIncludeDir();
                yield return LocationHelper.GetVersionedClangIncludeDir();

                // SdkHeadersLocation is null unless a subclass overrides it. An empty value is
                // skipped the same way as null.
                if (!string.IsNullOrEmpty(SdkHeadersLocation))
                {
                    yield return SdkHeadersLocation;
                }
                
                foreach (var includeDir in PlatformOptions.IncludeDirectories)
                {
                    yield return includeDir;
                }
            }
        }

        /// <summary>
        /// Gets the users compiler definitions.
        /// By default this is empty. Override to add definitions.
        /// </summary>
        public virtual IEnumerable<string> UsersCompilerDefinitions => Enumerable.Empty<string>();

        /// <summary>
        /// Gets the users include directories.
        /// By default this is empty. Override to add include directories.
        /// </summary>
        public virtual IEnumerable<string> UsersIncludeDirectories => Enumerable.Empty<string>();

        /// <summary>
        /// Gets the users library files.
        /// By default this is empty. Override to add library files.
        /// </summary>
        public virtual IEnumerable<string> UsersLibraryFiles => Enumerable.Empty<string>();

        /// <summary>
        /// Gets the necessary build flags.
        /// </summary>
        public IEnumerable<string> CompilerDefines
        {
            get
            {
                // These are the generic defines. Platform defines follow them, so the generic ones
                // always come first in the list.
                yield return "_NI_LV_C_=1";
                yield return "_CVI_=1300";
                // This is the same test LowLevelEntryPointFunctionName uses. Any level other than
                // None gets both this define and the debugging entry point.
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

                foreach (string define in PlatformOptions.CompilerDefines)
                {
                    yield return define;
                }
            }
        }

        /// <summary>
        /// These options are shared by parsing and compilation, so both see the same target,
        /// language extensions and diagnostics.
        /// </summary>
        private IEnumerable<string> CommonClangOptions
        {
            get
            {
                // "-g" is emitted at every level, including None. The switch has no default case,
                // so None adds no -cvi-debugging flag.
                yield return "-g";
                switch (_debugLevel)
                {
                    case DebuggingLevel.Extended:
                        yield return "-cvi-debugging=extended"; break;
                    case DebuggingLevel.Standard:
                        yield return "-cvi-debugging=standard"; break;
                    case DebuggingLevel.NoRuntimeChecking:
                        yield return "-cvi-debugging=nortc"; break;
                }

                yield return "-mdisable-fp-elim";
                // The flag and its value are yielded as one string holding a space.
                yield return "-triple amd64-pc-pharlap";
                yield return "-fno-caret-diagnostics";
                yield return "-ffreestanding";
                yield return "-fms-extensions";
                yield return "-fno-inline-assembly";
                yield return "-mms-bitfields";
                yield return "-Wno-microsoft";
                yield return "-Wno-ignored-attributes";
                yield return "-fmath-errno";
                // "-trigraphs" turns trigraph processing on, and "-Wno-trigraphs" silences clang's
                // warnings about the trigraphs it finds.
                yield return "-trigraphs";
                yield return "-Wno-trigraphs";
                // These warnings are raised to errors. Implicit function declarations, discarded
                // qualifiers and pointer arithmetic fail the build instead of only warning.
                yield return "-Werror=discard-qual";
                yield return "-Werror=implicit-function-declaration";
                yield return "-Werror=pointer-arith";
                yield return "-Wuninitialized";
                yield return "-Wuninitialized-runtime";
            }
        }

        /// <summary>
        /// Gets the list of clang command line options used for parsing.
        /// </summary>
        public IEnumerable<string> ParseOptions
        {
            get
            {
                // Parsing prepends "-nostdinc" and never adds "-emit-obj", so parsing produces no
                // object file.
                yield return "-nostdinc";
                
                foreach (string head in CommonClangOptions)
                {
                    yield return head;
                }
            }
        }

        /// <summary>
        /// Gets the list of clang command line options used for compiliation.
        /// </summary>
        public virtual IEnumerable<string> CompilerOptions
        {
            get
            {
                // This property is virtual. Overrides replace the whole sequence and must yield
                // the common options themselves if they still need them.
                yield return "-nostdsysteminc";
                yield return "-emit-obj";

                foreach (string head in CommonClangOptions)
                {
                    yield return head;
                }
            }
        }

        /// <summary>
        /// Gets the name of the entry function.
        /// </summary>
        public string LowLevelEntryPointFunctionName
        {
            get
            {
                // This uses the same condition as the _CVI_DEBUG_ define, so the entry point
                // always matches how the code was compiled.
                if (_debugLevel != DebuggingLevel.None)
                {
                    return "CVIDllMainStartupCodeForDebugging";
                }
                else
                {
                    return "CVIDllMainStartupCode";
                }
            }
        }

        /// <summary>
        /// Gets the linker options.
        /// </summary>
        public IEnumerable<string> LinkerOptions
        {
            get
            {
                // Linker debug levels mirror the compiler flag: Extended gives 3, Standard gives 2
                // and NoRuntimeChecking gives 1. None yields an empty sequence.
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

        /// <summary>
        /// Gets the helper library if required for this build options.
        /// </summary>
        public virtual string HelperLibraryPath => string.Empty;

        /// <summary>
        /// Gets the part of the build options that are platform-specific.
        /// </summary>
        public PlatformSpecificBuildOptions PlatformSpecificOptions => PlatformOptions;

        /// <summary>
        /// Indiciates whether a file is from OS or SDK.
        /// </summary>
        /// <param name="headerFile">A file name.</param>
        /// <returns>
        /// false by default.
        /// </returns>
        public virtual bool HeaderIsInSdk(string headerFile) => false;
        
        /// <summary>
        /// Indiciates whether a function is from OS or SDK.
        /// </summary>
        /// <param name="functionName">A function name.</param>
        /// <returns>
        /// false by default.
        /// </returns>
        public virtual bool FunctionIsInSdk(string functionName) => false;

        /// <summary>
        /// Path to the library of the platform's native headers.
        /// This value will generally be set by the build manager or whatever code calls an implementation of <see cref="CBuildOptions"/>.
        /// </summary>
        public virtual string SdkLibsLocation => null;

        /// <summary>
        /// Path to the directory containing the platform's native headers.
        /// This value will generally be set by the build manager or whatever code calls an implementation of <see cref="CBuildOptions"/>.
        /// </summary>
        public virtual string SdkHeadersLocation => null;

        /// <summary>
        /// Indicates that the compiler needs to emit errors in binary instead of JSON format.
        /// </summary>
        public virtual bool UseBinaryDiagnosticsOutput => false;

        /// <summary>
        /// Gets our language identifier as a string.  This is used by the
        /// platform to match up proppy language providers with specific
        /// services.  It should be equal to the Language Id attribute on
        /// our 'language extension' element.
        /// </summary>
        public string LanguageIdentifier => "NationalInstruments.C.Implementation";


        /// <summary>
        /// Gets the platform-specific properties for the specific platform these build options are meant for.
        /// </summary>
        protected PlatformSpecificBuildOptions PlatformOptions { get; private set; }

    }
}
