using System;
using System.IO;
using System.Collections.Generic;

namespace NationalInstruments.Core.IO
{
    /// <summary>
    /// Path operations that work on paths longer than the Windows limit of 260 characters. Such paths
    /// get the "\\?\" prefix that lets the Windows file functions accept them; the other operations
    /// look at a path without that prefix.
    /// </summary>
    public static class LongPath
    {
        private const int MaxPath = 260;
        /// <summary>The prefix that marks a long path (the component editor's package builder strips it).</summary>
        public const string LongPathPrefix = @"\\?\";
        private const string LongUncPathPrefix = @"\\?\UNC\";

        public static readonly char DirectorySeparatorChar = Path.DirectorySeparatorChar;

        /// <summary>The alternate directory separator of the platform (<see cref="Path.AltDirectorySeparatorChar"/>).</summary>
        public static readonly char AltDirectorySeparatorChar = Path.AltDirectorySeparatorChar;

        /// <summary>The volume separator of the platform (<see cref="Path.VolumeSeparatorChar"/>).</summary>
        public static readonly char VolumeSeparatorChar = Path.VolumeSeparatorChar;

        /// <summary>The longest path, prefix included, that the long-path file functions accept.</summary>
        public const int MaxTotalPathLength = 32767;

        /// <summary>Compares paths as <see cref="PathNameEquals"/> does (a path and its hash without regard to case or
        /// separator form).</summary>
        public static readonly IEqualityComparer<string> PathEqualityComparer = new PathNameComparer();

        /// <summary>
        /// The path in a form the file functions accept: on Windows, a rooted path of the maximum length
        /// or longer gets the long-path prefix.
        /// </summary>
        public static string EnsureLongPathCompatible(string path)
        {
            if (string.IsNullOrEmpty(path) || Path.DirectorySeparatorChar != '\\' || path.StartsWith(LongPathPrefix, StringComparison.Ordinal))
            {
                return path;
            }
            if (path.Length < MaxPath || !Path.IsPathRooted(path))
            {
                return path;
            }
            return path.StartsWith(@"\\", StringComparison.Ordinal)
                ? LongUncPathPrefix + path.Substring(2)
                : LongPathPrefix + path;
        }

        /// <summary>
        /// Whether <paramref name="path"/> names a location on its own: a drive-letter path with its root directory, or
        /// a UNC path (\\server\share or a \\?\ long path); "C:file" and "\dir" depend on the current drive or directory.
        /// </summary>
        public static bool IsPathFullyQualified(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            if (path.Length >= 2 && IsSeparator(path[0]) && IsSeparator(path[1]))
            {
                return true;
            }
            return path.Length >= 3 && char.IsLetter(path[0]) && path[1] == ':' && IsSeparator(path[2]);
        }

        private static bool IsSeparator(char c)
        {
            return c == '\\' || c == '/';
        }

        /// <summary>
        /// The path without the long-path prefix.
        /// </summary>
        public static string TrimLongPathPrefix(string path)
        {
            if (path == null)
            {
                return null;
            }
            if (path.StartsWith(LongUncPathPrefix, StringComparison.Ordinal))
            {
                return @"\\" + path.Substring(LongUncPathPrefix.Length);
            }
            return path.StartsWith(LongPathPrefix, StringComparison.Ordinal) ? path.Substring(LongPathPrefix.Length) : path;
        }

        public static string Combine(params string[] paths)
        {
            var trimmed = new string[paths.Length];
            for (var i = 0; i < paths.Length; i++)
            {
                trimmed[i] = TrimLongPathPrefix(paths[i]);
            }
            return Path.Combine(trimmed);
        }

        public static string GetDirectoryName(string path)
        {
            return Path.GetDirectoryName(TrimLongPathPrefix(path));
        }

        public static string GetFileName(string path)
        {
            return Path.GetFileName(TrimLongPathPrefix(path));
        }

        public static string GetFileNameWithoutExtension(string path)
        {
            return Path.GetFileNameWithoutExtension(TrimLongPathPrefix(path));
        }

        public static string GetExtension(string path)
        {
            return Path.GetExtension(TrimLongPathPrefix(path));
        }

        public static string ChangeExtension(string path, string extension)
        {
            return Path.ChangeExtension(TrimLongPathPrefix(path), extension);
        }

        public static string GetPathRoot(string path)
        {
            return Path.GetPathRoot(TrimLongPathPrefix(path));
        }

        public static bool IsPathRooted(string path)
        {
            return Path.IsPathRooted(TrimLongPathPrefix(path));
        }

        public static char[] GetInvalidFileNameChars()
        {
            return Path.GetInvalidFileNameChars();
        }

        public static char[] GetInvalidPathChars()
        {
            return Path.GetInvalidPathChars();
        }

        /// <summary>
        /// The absolute form of the path (long paths are resolved through their prefixed form).
        /// </summary>
        public static string GetFullPath(string path)
        {
            return TrimLongPathPrefix(Path.GetFullPath(EnsureLongPathCompatible(TrimLongPathPrefix(path))));
        }

        /// <summary>
        /// The absolute path with "." and ".." parts resolved and separators made uniform.
        /// </summary>
        public static string NormalizePath(string path)
        {
            return GetFullPath(path);
        }

        /// <summary>Creates an empty file of a unique name in the temporary directory and gives its path.</summary>
        public static string GetTempFileName() => Path.GetTempFileName();

        /// <summary>
        /// Whether two paths name the same file: compared after normalizing their separators, without regard to case
        /// (as the file system of the program's platform names files).
        /// </summary>
        public static bool PathNameEquals(string first, string second)
        {
            if (first == null || second == null)
            {
                return first == second;
            }
            return string.Equals(first.Replace('/', '\\').TrimEnd('\\'), second.Replace('/', '\\').TrimEnd('\\'), StringComparison.OrdinalIgnoreCase);
        }

        public static string GetTempPath()
        {
            return Path.GetTempPath();
        }

        /// <summary>A random name for a file or folder (<see cref="Path.GetRandomFileName"/>).</summary>
        public static string GetRandomFileName() => Path.GetRandomFileName();

        /// <summary>
        /// Orders two paths as <see cref="PathNameEquals"/> compares them: zero when they name the same file.
        /// </summary>
        public static int Compare(string first, string second)
        {
            if (first == null || second == null)
            {
                return first == null ? (second == null ? 0 : -1) : 1;
            }
            return string.Compare(NormalizeSeparators(first), NormalizeSeparators(second), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Whether <paramref name="path"/> lies in <paramref name="directory"/> or one of its subdirectories (compared as
        /// <see cref="PathNameEquals"/> compares paths).
        /// </summary>
        public static bool IsPathInDirectory(string path, string directory)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(directory))
            {
                return false;
            }
            var normalizedDirectory = NormalizeSeparators(directory) + "\\";
            return NormalizeSeparators(path).StartsWith(normalizedDirectory, StringComparison.OrdinalIgnoreCase);
        }

        private static string NormalizeSeparators(string path) => path.Replace('/', '\\').TrimEnd('\\');

        private sealed class PathNameComparer : IEqualityComparer<string>
        {
            public bool Equals(string x, string y) => PathNameEquals(x, y);

            public int GetHashCode(string obj) => obj == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(NormalizeSeparators(obj));
        }
    }
}
