using System;
using System.Collections.Generic;
using System.IO;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Paths of files.
    /// </summary>
    public static class FileUtilities
    {
        /// <summary>
        /// Joins two paths.
        /// </summary>
        public static string Combine(string path1, string path2)
        {
            return Path.Combine(path1 ?? string.Empty, path2 ?? string.Empty);
        }

        /// <summary>
        /// The file name of a path (with its extension); either separator counts.
        /// </summary>
        public static string GetFileName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }
            var index = path.LastIndexOfAny(new[] { '\\', '/' });
            return index < 0 ? path : path.Substring(index + 1);
        }

        /// <summary>
        /// Copies a directory's files (and, by the options' search option, its subdirectories' files) into another
        /// directory. A file that can't be copied is skipped under <see cref="CopyDirectoryErrorPolicy.IgnoreErrors"/>;
        /// under <see cref="CopyDirectoryErrorPolicy.CleanupOnError"/> the files copied so far are deleted (best effort)
        /// and the error is thrown.
        /// </summary>
        /// <param name="sourceDirectory">The directory to copy.</param>
        /// <param name="destinationDirectory">The directory to copy into (made when missing).</param>
        /// <param name="options">The options, or null for the defaults.</param>
        /// <returns>The files copied and those that failed.</returns>
        public static CopyDirectoryResults CopyDirectory(string sourceDirectory, string destinationDirectory, CopyDirectoryOptions options)
        {
            options = options ?? new CopyDirectoryOptions();
            if (!Directory.Exists(sourceDirectory))
            {
                throw new DirectoryNotFoundException(sourceDirectory);
            }
            if (Directory.Exists(destinationDirectory) && !options.OverwriteDirectory)
            {
                throw new IOException(destinationDirectory);
            }
            var copied = new List<string>();
            var failed = new Dictionary<string, Exception>();
            var source = Path.GetFullPath(sourceDirectory);
            foreach (var file in Directory.GetFiles(source, "*", options.SearchOption))
            {
                var target = Path.Combine(destinationDirectory, file.Substring(source.Length).TrimStart('\\', '/'));
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target, options.OverwriteFiles);
                    if (options.RemoveReadOnly)
                    {
                        File.SetAttributes(target, File.GetAttributes(target) & ~FileAttributes.ReadOnly);
                    }
                    copied.Add(target);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    if (options.ErrorPolicy == CopyDirectoryErrorPolicy.CleanupOnError)
                    {
                        foreach (var done in copied)
                        {
                            try
                            {
                                File.Delete(done);
                            }
                            catch (Exception cleanupError) when (cleanupError is IOException || cleanupError is UnauthorizedAccessException)
                            {
                            }
                        }
                        throw;
                    }
                    failed[file] = e;
                }
            }
            return new CopyDirectoryResults(copied, failed);
        }

        /// <summary>
        /// Whether the file at a path is a .NET assembly (its assembly name can be read).
        /// </summary>
        public static bool IsValidAssembly(this string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return false;
            }
            try
            {
                System.Reflection.AssemblyName.GetAssemblyName(path);
                return true;
            }
            catch (System.BadImageFormatException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends a file to the recycle bin (written new: 361's data files pane deletes recorded files this way).
        /// </summary>
        /// <param name="path">The path of the file.</param>
        public static void RecycleFile(string path)
        {
            Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(path, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
        }
    }
}
