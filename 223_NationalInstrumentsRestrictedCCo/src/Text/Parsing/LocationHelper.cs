using System.Reflection;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    /// <summary>
    /// Every path is found by walking up from this assembly's folder, taking the first ancestor
    /// under which the suffix exists as a file or folder. Nothing is cached, so each call searches
    /// the file system again.
    /// </summary>
    internal static class LocationHelper
    {
        /// <summary>
        /// Returns the CVI linker directory.
        /// </summary>
        /// <returns></returns>
        public static string GetLinkerDir()
        {
            // An empty suffix resolves to the CVI folder itself, with a trailing separator.
            return GetCVIPathEndingWith(string.Empty);
        }

        /// <summary>
        /// Returns the Clang version being used.
        /// </summary>
        /// <returns></returns>
        public static string GetClangVersion()
        {
            // This string is part of two folder names, the versioned clang folder and the
            // versioned clang include folder. Both must exist under the same value.
            return "3.3";
        }

        /// <summary>
        /// Gets the versioned clang directory (without the /bin)
        /// </summary>
        /// <returns></returns>
        public static string GetVersionedClangDir()
        {
            return GetCVIPathEndingWith(@"clang\" + GetClangVersion());
        }

        /// <summary>
        /// Gets the CVI include directory.
        /// </summary>
        /// <returns></returns>
        public static string GetIncludeDir()
        {
            return GetCVIPathEndingWith(@"include");
        }

        /// <summary>
        /// Gets the ansi directory.
        /// </summary>
        /// <returns></returns>
        public static string GetAnsiIncludeDir()
        {
            return GetCVIPathEndingWith(@"include\ansi");
        }

        /// <summary>
        /// Gets the astyle include directory.
        /// </summary>
        /// <returns></returns>
        /// <remarks>Do not include this in cintools.  The structures are defined differently than those in cintools and will break all builds.</remarks>
        public static string GetAstyleIncludeDir()
        {
            return GetCVIPathEndingWith(@"astyle\x64");
        }

        /// <summary>
        /// Gets the cintools directory.
        /// </summary>
        /// <returns></returns>
        public static string GetLVIncludeDir()
        {
            return GetCVIPathEndingWith(@"cintools");
        }

        /// <summary>
        /// Gets the Clang intrinsic functions directory.
        /// </summary>
        /// <returns></returns>
        public static string GetClangIncludeDir()
        {
            return GetCVIPathEndingWith(@"include\clang");
        }

        /// <summary>
        /// Gets the versioned clang include directory (I.e. where the x86intrin.h header files lives for Clang)
        /// </summary>
        /// <returns></returns>
        public static string GetVersionedClangIncludeDir()
        {
            return GetCVIPathEndingWith($@"include\clang\{GetClangVersion()}");
        }

        /// <summary>
        /// Returns the 64 bit binaries directory.
        /// </summary>
        /// <returns></returns>
        public static string GetWin64BinDir()
        {
            return GetCVIPathEndingWith(@"bin\Win64");
        }

        /// <summary>
        /// Returns the LabVIEW runtime engine directory.
        /// </summary>
        /// <returns></returns>
        public static string GetLVRuntimePath()
        {
            // Unlike the others, this file is searched for directly, not under a CVI folder.
            return GetPathEndingWith(@"Win64\lvffrt.dll");
        }

        /// <summary>
        /// Gets the node allocation function source file.  This function is required to be added to each translation
        /// unit, but is also included in legacy time code for DWARF symbolication.
        /// </summary>
        /// <returns></returns>
        public static string GetAllocationSourceFile()
        {
            return GetCVIPathEndingWith(@"CNodeAllocator.c");
        }

        /// <summary>
        /// Returns the build tool directory.
        /// </summary>
        /// <returns></returns>
        public static string GetBuildToolDir()
        {
            return GetCVIPathEndingWith(@"jam");
        }

        /// <summary>
        /// Returns the SDK headers file.
        /// </summary>
        /// <returns></returns>
        public static string GetSdkHeadersFile()
        {
            return GetCVIPathEndingWith(@"sdk\header_names.txt");
        }

        /// <summary>
        /// Returns the SDK functions file.
        /// </summary>
        /// <returns></returns>
        public static string GetSdkFunctionsFile()
        {
            return GetCVIPathEndingWith(@"sdk\function_names.txt");
        }

        /// <summary>
        /// Returns the Template directory next to the SDK, for LV2013 VIPM template projects.
        /// </summary>
        /// <returns></returns>
        public static string GetTemplateDir()
        {
            // Resolves to the template folder beside sdk, inside the same CVI folder. Whether that
            // template folder exists is not checked.
            return LongPath.Combine(LongPath.GetDirectoryName(GetCVIPathEndingWith(@"sdk")), @"template");
        }

        /// <summary>
        /// Traverses up the current path until the given path:
        /// currentDir\CVI and then appends .end to the end.
        /// Returns null if not found.
        /// </summary>
        /// <param name="endsWith"></param>
        /// <returns></returns>
        private static string GetCVIPathEndingWith(string endsWith)
        {
            // All CVI lookups search for a CVI folder first. Example: with the assembly in
            // X\Y\bin, "include" is tried as X\Y\bin\CVI\include, then X\Y\CVI\include, then
            // X\CVI\include.
            endsWith = @"CVI\" + endsWith;
            return GetPathEndingWith(endsWith);
        }

        private static string GetPathEndingWith(string endsWith)
        {
            return GetPathEndingWith(GetExecutingAssemblyDirectory(), endsWith);
        }

        /// <summary>
        /// Gets the executing assembly location directory where this dll is at.
        /// </summary>
        /// <returns></returns>
        public static string GetExecutingAssemblyDirectory()
        {
            // Location is the file of the assembly containing this class, so the search starts
            // there and not at the process's current directory.
            return LongPath.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Recursion depth is bounded by the number of folders in the path. When no parent is left
        /// (null), null is returned and callers get null.
        /// </summary>
        private static string GetPathEndingWith(string currentdir, string suffix)
        {
            string trycat = LongPath.Combine(currentdir, suffix);
            if (LongPathDirectory.Exists(trycat) || LongPathFile.Exists(trycat))
            {
                return trycat;
            }

            string parent = LongPath.GetDirectoryName(currentdir);
            if (parent == null)
            {
                return null;
            }

            return GetPathEndingWith(parent, suffix);
        }
    }
}
