using System;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core.IO;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Copies of a project on disk. Written new (declared in no part): 341's soft front panel launcher copies a template
    /// project to a temporary folder before it opens it, and 322's localization copies a project into a language folder.
    /// </summary>
    public static class StorageExtensions
    {
        /// <summary>
        /// Copies a project file to a new path under a new name and, when asked, the other files of its folder (with their
        /// subfolders) beside it; files under <paramref name="destinationRootPath"/> are not copied again when that root
        /// stands inside the project's folder.
        /// </summary>
        /// <param name="host">The composition host of the caller.</param>
        /// <param name="sourceProjectPath">The path of the project file to copy.</param>
        /// <param name="newProjectName">The name of the copy (the name of its file when the new path gives none).</param>
        /// <param name="newProjectFilePath">The path of the copied project file.</param>
        /// <param name="destinationRootPath">The folder the copies are made under.</param>
        /// <param name="copyProjectFolderFiles">Whether the other files of the project's folder are copied too.</param>
        /// <returns>The path of the copied project file.</returns>
        public static string CopyAndRenameDiskProject(this ICompositionHost host, string sourceProjectPath, string newProjectName, string newProjectFilePath, string destinationRootPath, bool copyProjectFolderFiles)
        {
            if (string.IsNullOrEmpty(LongPath.GetFileName(newProjectFilePath)))
            {
                newProjectFilePath = LongPath.Combine(newProjectFilePath, newProjectName + LongPath.GetExtension(sourceProjectPath));
            }
            var sourceFolder = LongPath.GetDirectoryName(LongPath.GetFullPath(sourceProjectPath));
            var destinationFolder = LongPath.GetDirectoryName(LongPath.GetFullPath(newProjectFilePath));
            var excludedRoot = string.IsNullOrEmpty(destinationRootPath) ? destinationFolder : LongPath.GetFullPath(destinationRootPath);
            LongPathDirectory.CreateDirectory(destinationFolder);
            if (copyProjectFolderFiles)
            {
                var files = LongPathDirectory.EnumerateFiles(sourceFolder, "*", SearchOption.AllDirectories)
                    .Where(file => !IsUnder(file, excludedRoot) && !string.Equals(LongPath.GetFullPath(file), LongPath.GetFullPath(sourceProjectPath), StringComparison.OrdinalIgnoreCase))
                    .ToList();
                foreach (var file in files)
                {
                    var destination = LongPath.Combine(destinationFolder, file.Substring(sourceFolder.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                    LongPathDirectory.CreateDirectory(LongPath.GetDirectoryName(destination));
                    LongPathFile.Copy(file, destination, true);
                }
            }
            LongPathFile.Copy(sourceProjectPath, newProjectFilePath, true);
            return newProjectFilePath;
        }

        private static bool IsUnder(string path, string folder)
        {
            var fullFolder = folder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return LongPath.GetFullPath(path).StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }
    }
}
