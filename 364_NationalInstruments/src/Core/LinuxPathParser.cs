/*
 * Parses and prints Linux-style paths through the IPathParser methods, with '/' as the only
 * separator and a leading '/' marking the root. ParsePath and ToString round-trip up to empty
 * parts: "//a//b" parses as absolute [a, b] and prints as "/a/b".
 */
using System;
using NationalInstruments.DataValues;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Linux paths: "/" is the root, '/' between parts.
    /// </summary>
    public sealed class LinuxPathParser : IPathParser
    {
        private const char Separator = '/';

        /// <summary>
        /// Private, so callers share Instance.
        /// </summary>
        private LinuxPathParser()
        {
        }

        /// <summary>
        /// Gets the shared instance.
        /// </summary>
        public static LinuxPathParser Instance { get; } = new LinuxPathParser();

        /// <inheritdoc />
        public char DirectorySeparatorChar => Separator;

        /// <inheritdoc />
        public string GetFileName(string path) => path.Substring(path.LastIndexOf(Separator) + 1);

        /// <inheritdoc />
        public string GetPathRoot(string path) => path.Length > 0 && path[0] == Separator ? "/" : string.Empty;

        /// <inheritdoc />
        public string GetDirectoryName(string path)
        {
            if (path == "/")
            {
                return null;
            }
            int lastSeparator = path.LastIndexOf(Separator);
            // "/usr" has its separator at 0 and gives "/"; "a" has none and gives an empty string;
            // "/usr/lib" gives "/usr".
            return lastSeparator < 0 ? string.Empty : lastSeparator == 0 ? "/" : path.Substring(0, lastSeparator);
        }

        /// <inheritdoc />
        public NIPath ParsePath(string path)
        {
            var components = path.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
            // An empty string counts as absolute with no components, so ToString turns it into
            // "/".
            return new NIPath(path.Length == 0 || path[0] == Separator ? NIPathType.Absolute : NIPathType.Relative, components);
        }

        /// <inheritdoc />
        public string ToString(NIPath path)
        {
            string text = string.Join("/", path.Components);
            // A relative path with no components prints as an empty string.
            return path.PathType == NIPathType.Absolute ? "/" + text : text;
        }
    }
}
