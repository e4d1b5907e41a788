using System.IO;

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
    }
}
