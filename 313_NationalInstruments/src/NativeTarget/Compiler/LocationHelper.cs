using NationalInstruments.Core.IO;
using System.Reflection;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Point to interesting files in the CVI folder.
    /// </summary>
    public static class LocationHelper
    {
        /// <summary>
        /// Get the CVIPATH folder from known files.
        /// </summary>
        public static string GetLinkerDirectory()
        {
            // An empty suffix resolves to the first folder named "CVI" found while walking up from
            // this assembly.
            return GetCVIPathEndingWith(string.Empty);
        }

        /// <summary>
        /// Get the clang version in the CVIPATH\clang directory.
        /// </summary>
        public static string GetClangVersion()
        {
            // The value is fixed; the versioned clang paths below are built from it.
            return "3.3";
        }

        /// <summary>
        /// Get the clang version folder in the CVIPATH\clang directory.
        /// </summary>
        public static string GetVersionedClangDirectory()
        {
            return GetCVIPathEndingWith(@"clang\" + GetClangVersion());
        }

        /// <summary>
        /// Get the CVIPATH\include folder from known files.
        /// </summary>
        public static string GetIncludeDirectory()
        {
            return GetCVIPathEndingWith(@"include");
        }

        /// <summary>
        /// Get the CVIPATH\include\ansi folder from known files.
        /// </summary>
        public static string GetAnsiIncludeDirectory()
        {
            return GetCVIPathEndingWith(@"include\ansi");
        }

        /// <summary>
        /// Get the CVIPATH\astyle\x64 folder from known files.
        /// </summary>
        public static string GetAStyleIncludeDirectory()
        {
            return GetCVIPathEndingWith(@"astyle\x64");
        }

        /// <summary>
        /// Get the CVIPATH\cintools folder from known files.
        /// </summary>
        public static string GetLVIncludeDirectory()
        {
            return GetCVIPathEndingWith(@"cintools");
        }

        /// <summary>
        /// Get the CVIPATH\include\clang folder from known files.
        /// </summary>
        public static string GetClangIncludeDirectory()
        {
            return GetCVIPathEndingWith(@"include\clang");
        }

        /// <summary>
        /// Get the versioned CVIPATH\include\clang folder from known files.
        /// </summary>
        public static string GetVersionedClangIncludeDirectory()
        {
            return GetCVIPathEndingWith(@"include\clang\" + GetClangVersion());
        }

        /// <summary>
        /// Get the CVIPATH\bin\Win64 folder from known files.
        /// </summary>
        public static string GetWin64BinDirectory()
        {
            return GetCVIPathEndingWith(@"bin\Win64");
        }

        /// <summary>
        /// Get the Win64\lvffrt.dll file from known files.
        /// </summary>
        public static string GetLVRuntimePath()
        {
            // This searches without the "CVI" prefix, unlike the other lookups.
            return GetPathEndingWith(@"Win64\lvffrt.dll");
        }

        /// <summary>
        /// Get the CVIPATH\CNodeAllocator.c file
        /// </summary>
        public static string GetAllocationSourceFile()
        {
            return GetCVIPathEndingWith("CNodeAllocator.c");
        }

        /// <summary>
        /// Get the CVIPATH\jam folder from known files.
        /// </summary>
        public static string GetBuildToolDirectory()
        {
            return GetCVIPathEndingWith("jam");
        }

        /// <summary>
        /// Get the CVIPATH\sdk\header_names.txt file.
        /// </summary>
        public static string GetSdkHeadersFile()
        {
            return GetCVIPathEndingWith(@"sdk\header_names.txt");
        }

        /// <summary>
        /// Get the CVIPATH\sdk\function_names.txt file.
        /// </summary>
        public static string GetSdkFunctionsFile()
        {
            return GetCVIPathEndingWith(@"sdk\function_names.txt");
        }

        /// <summary>
        /// Get the CVIPATH\template folder.
        /// </summary>
        public static string GetTemplateDirectory()
        {
            // This finds "CVI\sdk", then takes its parent and appends "template", so "template"
            // resolves as a sibling of "sdk".
            return LongPath.Combine(LongPath.GetDirectoryName(GetCVIPathEndingWith("sdk")), "template");
        }

        /// <summary>
        /// Find the path to the directory this assembly is in, then walks
        /// up a number of directories to get to the CVI folder.
        /// </summary>
        private static string GetCVIPathEndingWith(string endsWith)
        {
            // Every CVI lookup is rooted at a folder named "CVI" somewhere above the assembly
            // directory.
            endsWith = @"CVI\" + endsWith;
            return GetPathEndingWith(endsWith);
        }

        /// <summary>
        /// Find the path to the directory this assembly is in, then walks
        /// up a number of directories to get to the folder.
        /// </summary>
        private static string GetPathEndingWith(string endsWith)
        {
            return GetPathEndingWith(GetExecutingAssemblyDirectory(), endsWith);
        }

        ///<summary>
        /// Returns the directory of the currently executing assembly
        /// (this may be different from a dll we are loading)
        /// </summary>
        public static string GetExecutingAssemblyDirectory()
        {
            // This is the directory of the assembly containing this code, not the entry
            // executable.
            return LongPath.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// This walks upward one directory per call and returns the first existing file or folder
        /// at directory plus suffix. For example, from "X\bin\a" with suffix "CVI\jam" it tries
        /// "X\bin\a\CVI\jam", then "X\bin\CVI\jam", then "X\CVI\jam".
        /// </summary>
        private static string GetPathEndingWith(string currentDirectory, string suffix)
        {
            var pathToCheck = LongPath.Combine(currentDirectory, suffix);
            // Both files and folders count as a match, so one helper serves the directory and file
            // lookups.
            if (LongPathDirectory.Exists(pathToCheck) || LongPathFile.Exists(pathToCheck))
            {
                return pathToCheck;
            }

            var parent = LongPath.GetDirectoryName(currentDirectory);
            // Past the root, GetDirectoryName returns null, which ends the search; callers then
            // receive null.
            if (parent == null)
            {
                return null;
            }

            return GetPathEndingWith(parent, suffix);
        }
    }
}
