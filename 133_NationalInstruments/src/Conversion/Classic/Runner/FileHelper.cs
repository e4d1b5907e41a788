using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Provides helper methods for dealing with <see cref="ClassicFile"/>s
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Instantiates a <see cref="ClassicFileType"/> of the appropriate type.
        /// </summary>
        /// <param name="fileName">The name of the file, for which we should instantiate a <see cref="ClassicFileType"/>.</param>
        /// <param name="certainty">How certain we are that the file type is correct. Highly certain types will cause us to load the file.</param>
        /// <param name="host">The composition host to use to choose the classic file type.</param>
        /// <returns>The <see cref="ClassicFileType"/>, which has discovered the appropriate type.</returns>
        public static ClassicFileType DetermineClassicFileType(string fileName, FileTypeCertainty certainty, ICompositionHost host)
        {
            // The string is turned into an LVPath, and the same rules apply to it.
            return DetermineClassicFileType(LVPathHelper.CreateLVPath(fileName), certainty, host);
        }

        /// <summary>
        /// Instantiates a <see cref="ClassicFileType"/> of the appropriate type.
        /// </summary>
        /// <param name="fileName">The name of the file, for which we should instantiate a <see cref="ClassicFileType"/>.</param>
        /// <param name="certainty">How certain we are that the file type is correct. Highly certain types will cause us to load the file.</param>
        /// <param name="host">The composition host to use to choose the classic file type.</param>
        /// <returns>The <see cref="ClassicFileType"/>, which has discovered the appropriate type.</returns>
        public static ClassicFileType DetermineClassicFileType(LVPath fileName, FileTypeCertainty certainty, ICompositionHost host)
        {
            // The extension is always checked first. With certainty ExtensionOnly the file is never opened.
            ClassicFileType fileByName = DetermineClassicFileTypeBasedOnExtension(fileName, host);

            if (certainty == FileTypeCertainty.ExtensionOnly)
            {
                return fileByName;
            }

            var cache = host.GetSharedExportedValue<FileHeaderTypeCache>();
            ClassicFileType fileByHeader = cache.GetFileHeaderType(fileName);
            // A type found from the header always wins. With no header type, the extension result
            // is used unless it was NonNIFileType; in that case the file is InvalidType.
            if (fileByHeader == null)
            {
                if (!(fileByName is NonNIFileType))
                {
                    return fileByName;
                }
                fileByHeader = host.GetSharedExportedValue<InvalidType>();
            }
            return fileByHeader;
        }

        /// <summary>
        /// Instantiates a <see cref="ClassicFileType"/> of the appropriate type.
        /// </summary>
        /// <param name="filePath">The file path for which we should instantiate a <see cref="ClassicFileType"/>.</param>
        /// <param name="host">The composition host to use to choose the classic file type.</param>
        /// <returns>The <see cref="ClassicFileType"/>, which has discovered the appropriate type.</returns>
        internal static ClassicFileType DetermineClassicFileTypeBasedOnExtension(LVPath filePath, ICompositionHost host)
        {
            string extension = LVPathHelper.GetExtension(filePath);
            IEnumerable<ClassicFileType> candidateTypes = Enumerable.Empty<ClassicFileType>();
            // A file without an extension never matches an exported type.
            if (!string.IsNullOrEmpty(extension))
            {
                candidateTypes = host.GetSharedExportedValues<ClassicFileType>().Where(
                    (fileType) => fileType.SupportedFileExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase));
            }

            // An extension that no exported type claims gives NonNIFileType.
            if (!candidateTypes.Any())
            {
                return host.GetSharedExportedValue<NonNIFileType>();
            }

            ClassicFileType result;
            // Exactly one type may claim an extension, ignoring case. Two claims to the same
            // extension throw here.
            if (EnumerableHelper.TryGetSingleElement(candidateTypes, out result))
            {
                return result;
            }
            else
            {
                throw new ArgumentException("Multiple ClassicFileTypes exported for the extension " + extension);
            }
        }

        /// <summary>
        /// Calculates the common root from a list of paths.
        /// </summary>
        /// <param name="paths">A list that contains file objects.</param>
        /// <returns>
        /// The common root directory of the paths, or null if there is no common root.
        /// </returns>
        public static LVPath CalculateCommonRoot(this IEnumerable<LVPath> paths)
        {
            // An in-memory path counts only when it has an originating directory. It is placed
            // under that directory.
            IEnumerable<LVPath> diskPaths = paths.Where(
                path => !(path is InMemoryFilePath));
            IEnumerable<LVPath> inMemoryPaths = paths.OfType<InMemoryFilePath>().Where(
                (path) => path.OriginatingDirectory != null).Select((path) => LVPathHelper.Combine(path.OriginatingDirectory, path.ToString()));
            // Union drops duplicates. ToList stops the queries below from rebuilding the sequence
            // each time.
            diskPaths = diskPaths.Union(inMemoryPaths).ToList();

            if (diskPaths.IsEmpty())
            {
                return null;
            }

            // This finds the longest character prefix that every path starts with, comparing
            // case-sensitively. It tries lengths from the shortest path's length minus one down to
            // 0. Length 0 gives an empty prefix that always matches, so First never throws.
            // Example: "C:\ab\x.vi" and "C:\ac\y.vi" share "C:\a", which ends partway through a
            // folder name.
            var match = 
                (from length in Enumerable.Range(0, (from filename in diskPaths
                    select LVPathHelper.Length(filename)).Min()).Reverse()
                    select new { length, match = LVPathHelper.Substring(diskPaths.First(), 0, length) })
                    .Where(a => diskPaths.All(x => LVPathHelper.StartsWith(x, a.match, StringComparison.Ordinal)))
                    .Select(a => a.match).First();

            // An empty prefix, as with paths on different drives, means there is no common root.
            if (!LVPathHelper.IsNullOrEmpty(match))
            {
                // Taking the prefix's directory drops any partial folder or file name left at its
                // end.
                LVPath directoryMatch = LVPathHelper.GetDirectoryName(match);
                // When the prefix has no directory part, its root is returned instead.
                return LVPathHelper.IsNullOrEmpty(directoryMatch) ? LVPathHelper.GetPathRoot(match) : directoryMatch;
            }

            return null;
        }

        /// <summary>
        /// Function that gets all the files and directories within <paramref name="directory"/> and below.
        /// </summary>
        /// <param name="filesInDirectory">An array of files to include in the project file.</param>
        /// <param name="directory">The directory to search in.</param>
        /// <param name="recurseOnSubdirectories">Specifies whether to recurse on subdirectories.</param>
        public static void EnumerateDirectory(System.Collections.ObjectModel.Collection<LVPath> filesInDirectory, string directory, bool recurseOnSubdirectories)
        {
            // This runs on every call, including each recursive call.
            TestLogger.LogCommandLine("DoNotRecurse", !recurseOnSubdirectories);

            try
            {
                // Recursion is done by hand below. An access error in one subdirectory is caught
                // inside that call, so only that subtree is skipped. Files added before the error
                // stay in the list.
                foreach (string filename in LongPathDirectory.GetFiles(directory, "*.*", System.IO.SearchOption.TopDirectoryOnly))
                {
                    filesInDirectory.Add(LVPathHelper.CreateLVPath(filename));
                }

                if (recurseOnSubdirectories)
                {
                    LongPathDirectory.GetDirectories(directory).ForEach(
                        (sub) => EnumerateDirectory(filesInDirectory, sub, true));
                }
            }
            catch (UnauthorizedAccessException)
            {
                // This may seem strange, but we want to continue anyway, since it probably is nominal to have a directory you don't have access to.
            }
        }
    }
}
