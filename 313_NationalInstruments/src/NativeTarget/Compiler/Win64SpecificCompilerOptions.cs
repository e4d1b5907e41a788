/*
 * Every path property is computed on each read from directories that LocationHelper reports. The
 * enumerable properties are iterators, so their items are produced again on every enumeration
 * rather than stored. The library list therefore reflects SdkLocation as it stands when it is
 * enumerated, not when the options object is created.
 */
using System.Collections.Generic;
using NationalInstruments.Core.IO;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// The compiler options of 64-bit Windows, the one platform <see cref="CCompilerOptions"/> accepts: the tool
    /// paths, defines, include directories and libraries of the C toolchain installed beside this assembly
    /// (as 223's Win64SpecificBuildOptions gives them to the C code build).
    /// </summary>
    internal class Win64SpecificCompilerOptions : PlatformSpecificCompilerOptions
    {
        /// <summary>
        /// Bare file names; each path property joins one to its LocationHelper directory with
        /// LongPath.Combine.
        /// </summary>
        private const string CompilerName = "clang.exe";
        private const string LinkerName = "cvilink.exe";
        private const string BuildToolName = "jam.exe";

        /// <inheritdoc/>
        public override CPlatformTarget PlatformTarget => CPlatformTarget.Win64;

        /// <inheritdoc/>
        public override string CompilerPath => LongPath.Combine(LocationHelper.GetVersionedClangDirectory(), CompilerName);

        /// <inheritdoc/>
        public override IEnumerable<string> CompilerDefines
        {
            get
            {
                // Macros are given in both leading-underscore and plain spellings, so headers that
                // test either form see a 64-bit Windows build; all but this first one carry an
                // explicit value.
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

        /// <inheritdoc/>
        public override IEnumerable<string> IncludeDirectories
        {
            get
            {
                yield return LocationHelper.GetLVIncludeDirectory();
            }
        }

        /// <inheritdoc/>
        public override string LinkerPath => LongPath.Combine(LocationHelper.GetLinkerDirectory(), LinkerName);

        /// <inheritdoc/>
        public override IEnumerable<string> LibraryPaths
        {
            get
            {
                // The four bin-directory entries come first on every path through this iterator.
                // They are built by appending a backslash and a file name, so the directory is
                // expected without a trailing separator.
                yield return LocationHelper.GetWin64BinDirectory() + @"\cvi_lvrt.lib";
                yield return LocationHelper.GetWin64BinDirectory() + @"\cvipharlap.lib";
                yield return LocationHelper.GetWin64BinDirectory() + @"\advanlys.lib";
                yield return LocationHelper.GetWin64BinDirectory() + @"\toolbox_lvrt.obj";

                // Without an SDK location, one import library of the bin directory stands for the SDK's.
                if (!string.IsNullOrEmpty(SdkLocation))
                {
                    // With a non-empty SdkLocation the list holds ten entries, the four above and
                    // these six; null and empty both take the else branch and give five entries.
                    yield return SdkLocation + @"\kernel32.lib";
                    yield return SdkLocation + @"\user32.lib";
                    yield return SdkLocation + @"\advapi32.lib";
                    yield return SdkLocation + @"\uuid.lib";
                    yield return SdkLocation + @"\gdi32.lib";
                    yield return SdkLocation + @"\winmm.lib";
                }
                else
                {
                    yield return LocationHelper.GetWin64BinDirectory() + @"\coreSDK.lib";
                }
            }
        }

        /// <inheritdoc/>
        public override string BuildToolPath => LongPath.Combine(LocationHelper.GetBuildToolDirectory(), BuildToolName);

        /// <inheritdoc/>
        public override string CNodeHelperLibraryPath => LocationHelper.GetWin64BinDirectory() + @"\cnode_helper.obj";

        /// <inheritdoc/>
        public override string CCodeDocumentHelperLibraryPath => LocationHelper.GetWin64BinDirectory() + @"\lv_c.obj";
    }
}
