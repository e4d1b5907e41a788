/*
 * Splits and joins Windows path strings for the IPathParser interface. GetPathRoot finds the
 * drive, UNC or single-separator root, and GetDirectoryName and GetFileName measure from it.
 * ParsePath breaks a string into NIPath components, with the drive or "\\server" as the first one,
 * and ToString joins them with '\' again.
 */
using System;
using System.Linq;
using NationalInstruments.DataValues;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Windows paths: a drive ("C:\dir\file") or UNC ("\\server\share\dir") root, '\' (or '/') between parts.
    /// </summary>
    public sealed class WindowsPathParser : IPathParser
    {
        /// <summary>
        /// Both separators are accepted when reading a path; ToString joins components with '\'
        /// only.
        /// </summary>
        private static readonly char[] _separators = { '\\', '/' };

        private WindowsPathParser()
        {
        }

        /// <summary>
        /// Gets the shared instance.
        /// </summary>
        public static WindowsPathParser Instance { get; } = new WindowsPathParser();

        /// <inheritdoc />
        public char DirectorySeparatorChar => '\\';

        /// <inheritdoc />
        public string GetFileName(string path)
        {
            // The colon of a drive counts as a separator, so "C:file" gives "file" and "C:" gives
            // an empty name; with no separator and no drive the whole path is the name.
            return path.Substring(Math.Max(path.LastIndexOfAny(_separators), HasDrive(path) ? 1 : -1) + 1);
        }

        /// <inheritdoc />
        public string GetPathRoot(string path)
        {
            if (IsUnc(path))
            {
                // \\server\share: the root ends at the separator after the share.
                int shareStart = path.IndexOfAny(_separators, 2);
                int shareEnd = shareStart < 0 ? -1 : path.IndexOfAny(_separators, shareStart + 1);
                // With no separator after the share, the whole path is the root: "\\server\share"
                // stays as it is.
                return shareEnd < 0 ? path : path.Substring(0, shareEnd);
            }
            if (HasDrive(path))
            {
                return path.Length > 2 && _separators.Contains(path[2]) ? path.Substring(0, 3) : path.Substring(0, 2);
            }
            return path.Length > 0 && _separators.Contains(path[0]) ? path.Substring(0, 1) : string.Empty;
        }

        /// <inheritdoc />
        public string GetDirectoryName(string path)
        {
            string root = GetPathRoot(path);
            if (path.Length <= root.Length)
            {
                // A bare root such as "C:\" has no parent and gives null; an empty path gives an
                // empty string.
                return root.Length > 0 ? null : string.Empty;
            }
            int lastSeparator = path.LastIndexOfAny(_separators);
            if (lastSeparator < root.Length)
            {
                // E.g. "C:\file": the last separator is at 2 and the root length is 3, so the
                // directory is "C:\" and keeps its separator.
                return root;
            }
            return path.Substring(0, lastSeparator);
        }

        /// <inheritdoc />
        public NIPath ParsePath(string path)
        {
            if (path.Length == 0)
            {
                return new NIPath();
            }
            if (IsUnc(path))
            {
                var uncComponents = path.Substring(2).Split(_separators, StringSplitOptions.RemoveEmptyEntries);
                if (uncComponents.Length > 0)
                {
                    // "\\server\share\dir" gives "\\server", "share", "dir", so ToString writes
                    // the UNC prefix back.
                    uncComponents[0] = @"\\" + uncComponents[0];
                }
                return new NIPath(NIPathType.Absolute, uncComponents);
            }
            var components = path.Split(_separators, StringSplitOptions.RemoveEmptyEntries);
            return new NIPath(HasDrive(path) ? NIPathType.Absolute : NIPathType.Relative, components);
        }

        /// <inheritdoc />
        public string ToString(NIPath path)
        {
            string text = string.Join(@"\", path.Components);
            // A drive alone is written with its root separator: "C:\".
            return path.PathType == NIPathType.Absolute && path.Components.Count == 1 && HasDrive(text) ? text + @"\" : text;
        }

        private static bool IsUnc(string path) => path.StartsWith(@"\\", StringComparison.Ordinal);

        private static bool HasDrive(string path) => path.Length >= 2 && path[1] == ':' && char.IsLetter(path[0]);
    }
}
